namespace PortalWeb.Models.Filters
{
    /// <summary>
    /// Filters of the awards: area, year and search words; IdPremio and Type pick one award.
    /// </summary>
    public class QPremio : QPaginacion
    {
        public int? Areas { get; set; }
        public int? Year { get; set; }
        public string Palabras { get; set; }
        public string Cultura { get; set; }
        public int IdPremio { get; set; }
        public string Type { get; set; }
    }
}
