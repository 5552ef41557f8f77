/*
 * Data contract behind AreasPracticasBLL and ProfesionalesBLL. Every member is reached through
 * AreasPracticasBLL under the same name, and ObtenerComboAreas is also reached through
 * ProfesionalesBLL.GetAreasPracticas, so a change to it affects both.
 */
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.DAL.Interfaces
{
	public interface IAreasPracticasDAL
	{
		IList<Basic> ObtenerComboAreas(string culture);
		IList<AreaPractica> GetAreasPracticasByProfesionalId(int id, string culture);
		IList<AreaPractica> Get(string culture);
		string GetNombre(int id, string culture);
		AreaPractica GetDetalleAreaPractica(int id, string culture);
		IList<Basic> ObtenerComboAreasByPremios(string culture);
		IList<Varios> ObtenerInternationalDesk(string culture);
		IList<AreaPractica> ObtenerAreasPracticasByBusqueda(QAreaPractica qAreaPractica);
		IList<AreaPracticaItem> GetItemByArea(int idArea, string culture);
	}
}
