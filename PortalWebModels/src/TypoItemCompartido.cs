namespace PortalWeb.Models
{
    /// <summary>
    /// Kind of item shared by e-mail; saved as a number in the audit row beside its id.
    /// </summary>
    public enum TypoItemCompartido
    {
        Articulo = 1,
        Dossier = 2,
        CasoEstudio = 3,
        Novedad = 4,
        Evento = 5
    }
}
