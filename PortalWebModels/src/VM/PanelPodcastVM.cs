namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    /// <summary>
    /// The podcasts list, or one podcast on its detail page.
    /// </summary>
    public class PanelPodcastVM
    {
        public IList<Podcast> Podcasts { get; set; }
        public Podcast Podcast { get; set; }
        public string RutaBaseImagenes { get; set; }

        public PanelPodcastVM()
        {
            this.Podcasts = new List<Podcast>();
        }
    }
}
