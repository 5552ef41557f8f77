/*
 * Forwards the three INovedadesBLL calls to the INovedadesDAL from the constructor, passing
 * arguments and results through unchanged.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    public class NovedadesBLL : INovedadesBLL
    {
        private readonly INovedadesDAL _novedadesDAL;

        public NovedadesBLL(INovedadesDAL novedadesDAL)
        {
            _novedadesDAL = novedadesDAL;
        }

        public IList<Novedad> ObtenerPanelGeneral(string culture) => _novedadesDAL.ObtenerPanelGeneral(culture);

        /// <summary>
        /// q is the same QNovedad instance the caller holds, so any values set on it downstream are
        /// visible afterwards.
        /// </summary>
        public IList<Novedad> GetNovedadesByParams(QNovedad q) => _novedadesDAL.GetNovedadesByParams(q);

        public Novedad GetNovedad(int id, string culture) => _novedadesDAL.GetNovedad(id, culture);
    }
}
