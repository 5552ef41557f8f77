/*
 * Implemented by PodcastsDAL; GetPodcastsEpisodiosByParams also writes paging totals into q.
 */
using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface IPodcastsDAL
	{
		IList<Podcast> GetPodcasts(string culture);
		Podcast GetPodcast(QPodcast q);
		IList<PodcastEpisodio> GetPodcastsEpisodiosByParams(QPodcast q);
	}
}
