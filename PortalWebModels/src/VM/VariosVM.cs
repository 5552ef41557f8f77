/*
 * Wraps Varios rows with an image base path; the list starts empty, not null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class VariosVM
    {
        public IList<Varios> ListVarios { get; set; }
        public string RutaBaseImagenes { get; set; }

        public VariosVM()
        {
            this.ListVarios = new List<Varios>();
        }
    }
}
