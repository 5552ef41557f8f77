/*
 * Panel model over Evento. The constructor starts items empty, sets VerTodosVisible true and
 * VerPaginacion false, and creates a blank VerTodos. Titulo, Identif and RutaBaseImagenes stay
 * null until set.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelEventoVM
    {
        public IList<Evento>? items { get; set; }
        public string? RutaBaseImagenes { get; set; }
        public bool VerTodosVisible { get; set; }
        public VerTodos VerTodos { get; set; }
        public bool VerPaginacion { get; set; }
        public string? Titulo { get; set; }
        public string? Identif { get; set; }
        public PanelEventoVM()
        {
            this.items = new List<Evento>();
            VerTodosVisible = true;
            VerPaginacion = false;
            VerTodos = new VerTodos();
        }
    }
}
