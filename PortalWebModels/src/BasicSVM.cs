/*
 * Holds a list of BasicS with two strings. The constructor starts iLista as an empty List, so
 * callers can add items without a null check.
 */
namespace PortalWeb.Models
{
    using System.Collections.Generic;

    public class BasicSVM
    {
        public IList<BasicS> iLista { get; set; }

        public string nombre { get; set; }

        public string placeholder { get; set; }

        public BasicSVM()
        {
            this.iLista = new List<BasicS>();
        }
    }
}
