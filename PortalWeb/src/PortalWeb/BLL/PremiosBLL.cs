/*
 * Forwards every IPremiosBLL call to the IPremiosDAL from the constructor, with unchanged
 * arguments and results.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Filters;

namespace PortalWeb.BLL
{
    public class PremiosBLL : IPremiosBLL
    {
        private readonly IPremiosDAL _premiosDAL;

        public PremiosBLL(IPremiosDAL premiosDAL)
        {
            _premiosDAL = premiosDAL;
        }

        public IList<Premios> GetPremiosByParams(QPremio q) => _premiosDAL.GetPremiosByParams(q);

        /// <summary>
        /// The same QPremio object goes down, so with PremiosDAL its TotalCount and TotalPages are
        /// filled when this returns. The same holds for GetPremiosByBusqueda.
        /// </summary>
        public IList<Premios> GetPremiosByParamsPaginado(QPremio q) => _premiosDAL.GetPremiosByParamsPaginado(q);

        public IList<Premios> GetPremiosByBusqueda(QPremio q) => _premiosDAL.GetPremiosByBusqueda(q);

        public Premios GetById(QPremio q) => _premiosDAL.GetById(q);

        public IList<Basic> GetComboYearsByArea(int? idArea) => _premiosDAL.GetComboYearsByArea(idArea);

        public IList<Premios> GetByDiversidad(string culture) => _premiosDAL.GetByDiversidad(culture);
    }
}
