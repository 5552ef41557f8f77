/*
 * Panel model over AreaPractica. The constructor creates an empty list and a blank VerTodos,
 * VerPaginacion defaults to false, and Titulo and Identif stay null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelAreasPracticasVM
    {
        public IList<AreaPractica>? AreasPracticas { get; set; }
        public string? Titulo { get; set; }
        public string? Identif { get; set; }
        public VerTodos VerTodos { get; set; }
        public bool VerPaginacion { get; set; }
        public PanelAreasPracticasVM()
        {
            this.AreasPracticas = new List<AreaPractica>();
            this.VerTodos = new VerTodos();
        }
    }
}
