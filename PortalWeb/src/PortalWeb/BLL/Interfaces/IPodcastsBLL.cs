/*
 * Contract of PodcastsBLL; all three members are forwarded unchanged to IPodcastsDAL.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface IPodcastsBLL
    {
        IList<Podcast> GetPodcasts(string culture);
        Podcast GetPodcast(QPodcast q);
        IList<PodcastEpisodio> GetPodcastsEpisodiosByParams(QPodcast q);
    }
}
