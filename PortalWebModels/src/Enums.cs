namespace PortalWeb.Models
{
    public static class Enums
    {
        public enum TipoInsight
        {
            Articulo = 1,
            Dossier = 2,
            CasoEstudio = 3
        }

        /// <summary>
        /// Maps the English type name to a TipoInsight value; matching is exact and case-sensitive.
        /// </summary>
        public static int ObtenerTipoInsightPorNombre(string tipo)
        {
            int id = 0;
            switch (tipo)
            {
                case "Article":
                    id = (int)TipoInsight.Articulo;
                    break;
                case "Dossier":
                    id = (int)TipoInsight.Dossier;
                    break;
                case "CaseStudy":
                    id = (int)TipoInsight.CasoEstudio;
                    break;
                // Any unknown name, and null, yields 0, which no TipoInsight member uses.
                default:
                    break;
            }

            return id;
        }

    }
}
