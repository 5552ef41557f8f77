/*
 * Same shape as BasicSVM but over Basic items. The constructor leaves iLista as an empty List
 * rather than null.
 */
namespace PortalWeb.Models
{
    using System.Collections.Generic;

    public class BasicVM
    {
        public IList<Basic> iLista { get; set; }

        public string nombre { get; set; }

        public string placeholder { get; set; }

        public BasicVM()
        {
            this.iLista = new List<Basic>();
        }
    }
}
