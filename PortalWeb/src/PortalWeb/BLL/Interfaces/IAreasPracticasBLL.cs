/*
 * Contract that AreasPracticasBLL implements by passing each member, with an identical signature,
 * to IAreasPracticasDAL. Most members take a culture string that goes through untouched.
 */
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL.Interfaces
{
    public interface IAreasPracticasBLL
    {
        IList<AreaPractica> Get(string culture);
        IList<AreaPractica> GetAreasPracticasByProfesionalId(int id, string culture);
        AreaPractica GetDetalleAreaPractica(int id, string culture);
        IList<AreaPracticaItem> GetItemByArea(int idArea, string culture);
        string GetNombre(int id, string culture);
        /// <summary>
        /// The only member that takes a QAreaPractica instead of a culture.
        /// </summary>
        IList<AreaPractica> ObtenerAreasPracticasByBusqueda(QAreaPractica qAreaPractica);
        IList<Basic> ObtenerComboAreas(string culture);
        IList<Basic> ObtenerComboAreasByPremios(string culture);
        IList<Varios> ObtenerInternationalDesk(string culture);
    }
}
