/*
 * Forwards the three IPodcastsBLL calls unchanged to IPodcastsDAL. With PodcastsDAL, GetPodcast
 * returns null when no row matches.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    public class PodcastsBLL : IPodcastsBLL
    {
        private readonly IPodcastsDAL _podcastsDAL;

        public PodcastsBLL(IPodcastsDAL podcastsDAL)
        {
            _podcastsDAL = podcastsDAL;
        }

        public IList<Podcast> GetPodcasts(string culture) => _podcastsDAL.GetPodcasts(culture);

        public Podcast GetPodcast(QPodcast q) => _podcastsDAL.GetPodcast(q);

        /// <summary>
        /// q is the caller's own instance, so the paging totals PodcastsDAL writes into it reach
        /// the caller.
        /// </summary>
        public IList<PodcastEpisodio> GetPodcastsEpisodiosByParams(QPodcast q) => _podcastsDAL.GetPodcastsEpisodiosByParams(q);
    }
}
