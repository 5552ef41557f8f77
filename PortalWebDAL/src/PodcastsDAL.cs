/*
 * Each method builds a fresh ConnectionFunctions, adds named input parameters and calls Select<T>
 * with an SP_ name. The episode search also copies paging totals back into its QPodcast.
 */
#region

using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using SQLDBConnection;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace PortalWeb.DAL
{
	public class PodcastsDAL : IPodcastsDAL
	{
		public IList<Podcast> GetPodcasts(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Podcast>("SP_PortalWeb2023_Podcast_Get");
		}

		public Podcast GetPodcast(QPodcast q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("IdPodcast", q.IdPodcast, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			// FirstOrDefault yields null when no row comes back, and PodcastsBLL passes that null
			// on.
			return cn.Select<Podcast>("SP_PortalWeb2023_Podcast_GetById").FirstOrDefault();
		}

		public IList<PodcastEpisodio> GetPodcastsEpisodiosByParams(QPodcast q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("key", q.Palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("profesionales", q.Profesionales, System.Data.ParameterDirection.Input);
			cn.AddParam("areaspracticas", q.AreaPractica, System.Data.ParameterDirection.Input);
			cn.AddParam("IdPodcast", q.IdPodcast, System.Data.ParameterDirection.Input);
			cn.AddParam("fechadesde", q.FechaDesde, System.Data.ParameterDirection.Input);
			cn.AddParam("fechahasta", q.FechaHasta, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", q.Culture, System.Data.ParameterDirection.Input);
			cn.AddParam("pageNumber", q.NroPag, System.Data.ParameterDirection.Input);
			cn.AddParam("PageSize", q.PageSize, System.Data.ParameterDirection.Input);
			var lst = cn.Select<PodcastEpisodio>("SP_PortalWeb2023_PodcastEpisodio_GetByParams");
			// Read only after Select has run. q is what carries the totals back to the caller.
			q.TotalCount = cn.TotalCount;
			// Rounds TotalCount / PageSize up. For example, 25 rows at 10 per page gives 24/10+1 =
			// 3.4, truncated to 3; 20 rows gives 2.9, so 2; 0 rows gives 0.9, so 0.
			q.TotalPages = (int)Math.Truncate((cn.TotalCount - 1) / (double)q.PageSize + 1);
			return lst;
		}
	}
}
