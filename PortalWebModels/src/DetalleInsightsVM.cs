namespace PortalWeb.Models
{
    public class DetalleInsightsVM
    {
        public Insight item { get; set; }
        public Share share { get; set; }
        public string? RutaBaseImagenes { get; set; }

        /// <summary>
        /// Share starts empty; item stays null until set.
        /// </summary>
        public DetalleInsightsVM()
        {
            share = new Share();
        }
    }
}
