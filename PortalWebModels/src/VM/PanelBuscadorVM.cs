/*
 * Pairs a Buscador with a search word.
 */
namespace PortalWeb.Models.VM
{
    public class PanelBuscadorVM
    {
        public Buscador? Buscador { get; set; }
        /// <summary>
        /// Needs Buscador set. It is recomputed on every read by adding the four totals.
        /// </summary>
        public int Total => Buscador.ProfesionalesTotal + Buscador.AreasPracticasTotal + Buscador.PremiosReconocimientosTotal + Buscador.ContenidosTotal;
        public string Palabra { get; set; }
    }
}
