/*
 * Serves the podcast section. It has full pages for the listing and for one podcast's detail, plus
 * AJAX-only partial fragments: the initial podcast panel, the search form, paged episode lists,
 * and small episode blocks tied to a professional or a practice area. Most data actions build or
 * receive a QPodcast query, set its culture, pass it to IPodcastsBLL, and wrap the result in a
 * view model with the image base path and localized titles. Partial actions log any exception
 * through GrabarErrorLog and answer with empty content, as they also do when nothing is found. The
 * two full-page actions render _ErrorCargaVista when an exception is raised.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using PortalWeb.BLL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.VM;

namespace PortalWeb.Controllers
{
    /// <summary>
    /// Takes configuration, logger and IGeneralBLL to pass on to BaseController, whose GetCultura,
    /// GetRutaBaseImagenes and GrabarErrorLog helpers the actions rely on.
    /// </summary>
    public class PodcastsController : BaseController
    {
        private IGeneralBLL _generalBLL;
        private IPodcastsBLL _podcastsBLL;

        public PodcastsController(IConfiguration configuration, ILogger<PodcastsController> logger, IGeneralBLL generalBLL, IPodcastsBLL podcastsBLL) : base(configuration, logger, generalBLL)
        {
            _generalBLL = generalBLL;
            _podcastsBLL = podcastsBLL;
        }

        [AjaxOnly]
        public IActionResult Buscador()
        {
            // Binds the search form partial to a new QPodcast, so the form starts from that type's
            // default values.
            return PartialView("_BuscadorPodcastEpisodios",new QPodcast());
        }

        [AjaxOnly]
        public IActionResult ContenidoInicial()
        {
            PanelPodcastVM oPortadasVM = new PanelPodcastVM();

            try
            {
                oPortadasVM.Podcasts = _podcastsBLL.GetPodcasts(GetCultura());
                // An empty list gives empty content and skips the image path and title. A null
                // list would throw here and also end as empty content through the catch.
                if(oPortadasVM.Podcasts.Count == 0) return Content("");

                oPortadasVM.RutaBaseImagenes = GetRutaBaseImagenes();

                ViewBag.Title = Resources.RPodcast.MetaTitulo;

            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPodcast", oPortadasVM);
        }

         [AjaxOnly]
        public IActionResult ObtenerPodcastsRelPorProfesional(int idProfesional)
        {
            PanelPodcastEpisodioVM Model = new PanelPodcastEpisodioVM();

            try
            {

                // Asks for page 1 at 4 per page, so the block shows at most four matching episodes
                // instead of a paged list.
                QPodcast oQSearch = new QPodcast();
                // Culture here comes from the current thread's culture name, not from GetCultura.
                oQSearch.Culture = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
                oQSearch.Profesionales = idProfesional;
                oQSearch.NroPag = 1;
                oQSearch.PageSize = 4;

                Model.VerTodosVisible = true;
                Model.VerPaginacion = false;

                // The image base path is read directly from the AppSettings:DIR_REPOSITORIO_URL
                // setting. GetValue yields null when that key is missing.
                Model.RutaBaseImagenes = _configuration.GetValue<string>("AppSettings:DIR_REPOSITORIO_URL");
                Model.Titulo = Resources.RMenu.Podcast;
                Model.Identif = "Podcast";

                Model.PodcastEpisodios = _podcastsBLL.GetPodcastsEpisodiosByParams(oQSearch);

                // VerTodos gets Href /podcast, Param hProfesional and the id as text, so id 27
                // gives Value "27".
                Model.VerTodos.Href = "/podcast";
                Model.VerTodos.Param = "hProfesional";
                Model.VerTodos.Value = idProfesional.ToString();

                ViewBag.TituloPodcast = Resources.RPodcast.Titulo;

                // This check runs after the model is filled, so an empty result throws that work
                // away. A null list throws here and is caught, again giving empty content.
                if(Model.PodcastEpisodios.Count == 0) return Content("");
                
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPodcastEpisodio", Model);
        }

        [AjaxOnly]
        public IActionResult ObtenerPodcastRelPorArea(int idArea)
        {
            PanelPodcastEpisodioVM Model = new PanelPodcastEpisodioVM();

            try
            {
                // Same four-item block as the professional variant, but filtered by practice area,
                // with hAreas as the VerTodos parameter. Here the empty check comes right after
                // the query.
                QPodcast oQSearch = new QPodcast();
                oQSearch.NroPag = 1;
                oQSearch.PageSize = 4;
                oQSearch.AreaPractica = idArea;
                oQSearch.Culture = GetCultura();

                Model.PodcastEpisodios = _podcastsBLL.GetPodcastsEpisodiosByParams(oQSearch);
                if (Model.PodcastEpisodios.Count == 0) return Content("");

                Model.VerPaginacion = false;
                Model.VerTodosVisible = true;

                Model.Titulo = Resources.RMenu.Podcast;
                Model.Identif = "Podcast";

                Model.VerTodos.Href = "/podcast";
                Model.VerTodos.Param = "hAreas";
                Model.VerTodos.Value = idArea.ToString();

                Model.RutaBaseImagenes = GetRutaBaseImagenes();

                ViewBag.TituloPodcast = Resources.RPodcast.Titulo;
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPodcastEpisodio", Model);
        }

        [AjaxOnly]
        public IActionResult ObtenerEpisodios(QPodcast q)
        {

            PanelPodcastEpisodioVM Model = new PanelPodcastEpisodioVM();

            try
            {
                // Page size is forced to 12 whatever the client sent. NroPag and the filters keep
                // the values bound from the request.
                q.PageSize = 12;
                q.Culture = GetCultura();

                Model.PodcastEpisodios = _podcastsBLL.GetPodcastsEpisodiosByParams(q);

                Model.VerPaginacion = true;
                Model.VerTodosVisible = false;

                Model.Titulo = Resources.RMenu.Podcast;
                Model.Identif = "Podcast";

                Model.RutaBaseImagenes = GetRutaBaseImagenes();

                // The paging values are read from q after the BLL call, so the view receives
                // whatever totals q holds once the query has run.
                ViewBag.CurrentPage = q.NroPag;
                ViewBag.TotalCount = q.TotalCount;
                ViewBag.TotalPages = q.TotalPages;
                ViewBag.TituloPodcast = Resources.RPodcast.Episodios;

            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPodcastEpisodio", Model);
        }

        public IActionResult Podcast()
        {
            try
            {
                ViewBag.Title = Resources.RPodcast.MetaTitulo;
                // The description is set to an empty string, while the title comes from the
                // podcast resources.
                ViewBag.Description = "";

            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return View("_ErrorCargaVista");
            }

            return View("Podcast");
        }

        public IActionResult Detalle(int id, string slug)
        {
            PanelPodcastVM Model = new PanelPodcastVM();
            try
            {
                QPodcast oQSearch = new QPodcast()
                {
                    IdPodcast = id,
                    Culture = GetCultura()
                };

                Model.Podcast = _podcastsBLL.GetPodcast(oQSearch);
                // A podcast that is not found returns empty content rather than the error view
                // used for exceptions.
                if(Model.Podcast == null) return Content("");
                
                // Page meta title and description come from the podcast record itself.
                ViewBag.Title = Model.Podcast.MetaTitle;
                ViewBag.Description = Model.Podcast.MetaDescription;

                Model.RutaBaseImagenes = GetRutaBaseImagenes();

            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return View("_ErrorCargaVista");
            }

            return View("PodcastDetalle", Model);
        }

        [AjaxOnly]
        public IActionResult PodcastsParaBuscador(QPodcast qPodcast)
        {
            PanelPodcastEpisodioVM Model = new PanelPodcastEpisodioVM();

            try
            {
                // Only the culture is overwritten. Page number and page size come from the posted
                // query as they are, unlike ObtenerEpisodios, which fixes 12 per page.
                qPodcast.Culture = GetCultura();

                Model.PodcastEpisodios = _podcastsBLL.GetPodcastsEpisodiosByParams(qPodcast);
                Model.VerPaginacion = true;

                ViewBag.CurrentPage = qPodcast.NroPag;
                ViewBag.TotalCount = qPodcast.TotalCount;
                ViewBag.TotalPages = qPodcast.TotalPages;

                // The paging values are stored before this check. When no episodes match, the
                // response is empty content instead of the search results partial.
                if(Model.PodcastEpisodios.Count == 0) return Content("");
            }
            catch (Exception e)
            {
                GrabarErrorLog(e);
                return Content("");
            }

            return PartialView("_PanelPodcastBuscador",Model);
        }

    }
}
