/*
 * Same defaults as the other panel models, but the list is named PodcastEpisodios instead of
 * items. The constructor makes it empty, sets VerTodosVisible true and VerPaginacion false, and
 * creates a VerTodos.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelPodcastEpisodioVM
    {
        public IList<PodcastEpisodio> PodcastEpisodios { get; set; }
        public string RutaBaseImagenes { get; set; }
        public bool VerTodosVisible { get; set; }
        public VerTodos VerTodos { get; set; }
        public bool VerPaginacion { get; set; }
        public string Titulo { get; set; }
        public string Identif { get; set; }
        public PanelPodcastEpisodioVM()
        {
            this.PodcastEpisodios = new List<PodcastEpisodio>();
            VerTodosVisible = true;
            VerPaginacion = false;
            VerTodos = new VerTodos();
        }
    }
}
