/*
 * Same defaults as PanelEventoVM but over Insight: an empty items list, VerTodosVisible true,
 * VerPaginacion false and a fresh VerTodos. The three strings start null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelInsightsVM
    {
        public IList<Insight>? items { get; set; }
        public string? RutaBaseImagenes { get; set; }
        public bool VerTodosVisible { get; set; }
        public VerTodos VerTodos { get; set; }
        public bool VerPaginacion { get; set; }
        public string? Titulo { get; set; }
        public string? Identif { get; set; }
        public PanelInsightsVM()
        {
            this.items = new List<Insight>();
            VerTodosVisible = true;
            VerPaginacion = false;
            VerTodos = new VerTodos();
        }
    }
}
