/*
 * Carries a list of Insight, an image base path and a flag. The constructor starts items empty and
 * VerTodosVisible true, so a caller must set the flag false to turn it off.
 */
namespace PortalWeb.Models
{
    using System.Collections.Generic;

    public class CarruselInsightsVM
    {
        public IList<Insight> items { get; set; }
        public string RutaBaseImagenes { get; set; }
        public bool VerTodosVisible { get; set; }

        public CarruselInsightsVM()
        {
            this.items = new List<Insight>();
            VerTodosVisible = true;
        }
    }

}
