/*
 * Passes every IAreasPracticasBLL call straight to the IAreasPracticasDAL given to the
 * constructor, with the same arguments, and returns its result unchanged. Nothing checks, caches
 * or converts anything in between, so null results, empty lists and exceptions from the data layer
 * reach the caller as they are.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL
{
    public class AreasPracticasBLL : IAreasPracticasBLL
    {
        /// <summary>
        /// Set once by the constructor and never reassigned. It is not checked for null, so a null
        /// argument fails only when a method is first called.
        /// </summary>
        private readonly IAreasPracticasDAL _areasPracticasDAL;

        public AreasPracticasBLL(IAreasPracticasDAL areasPracticasDAL)
        {
            _areasPracticasDAL = areasPracticasDAL;
        }

        public IList<AreaPractica> Get(string culture) => _areasPracticasDAL.Get(culture);

        public IList<AreaPractica> GetAreasPracticasByProfesionalId(int id, string culture) => _areasPracticasDAL.GetAreasPracticasByProfesionalId(id, culture);

        public AreaPractica GetDetalleAreaPractica(int id, string culture) => _areasPracticasDAL.GetDetalleAreaPractica(id, culture);

        public IList<AreaPracticaItem> GetItemByArea(int idArea, string culture) => _areasPracticasDAL.GetItemByArea(idArea, culture);

        public string GetNombre(int id, string culture) => _areasPracticasDAL.GetNombre(id, culture);

        public IList<AreaPractica> ObtenerAreasPracticasByBusqueda(QAreaPractica qAreaPractica) => _areasPracticasDAL.ObtenerAreasPracticasByBusqueda(qAreaPractica);

        public IList<Basic> ObtenerComboAreas(string culture) => _areasPracticasDAL.ObtenerComboAreas(culture);

        public IList<Basic> ObtenerComboAreasByPremios(string culture) => _areasPracticasDAL.ObtenerComboAreasByPremios(culture);

        public IList<Varios> ObtenerInternationalDesk(string culture) => _areasPracticasDAL.ObtenerInternationalDesk(culture);
    }
}
