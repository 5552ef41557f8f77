/*
 * Implemented by PremiosDAL. GetPremiosByParamsPaginado and GetPremiosByBusqueda also write
 * TotalCount and TotalPages into the QPremio passed in.
 */
using PortalWeb.Models;
using PortalWeb.Models.Filters;

namespace PortalWeb.DAL.Interfaces
{
	public interface IPremiosDAL
	{
		IList<Premios> GetPremiosByParams(QPremio q);
		IList<Premios> GetPremiosByParamsPaginado(QPremio q);
		IList<Premios> GetPremiosByBusqueda(QPremio q);
		Premios GetById(QPremio q);
		IList<Basic> GetComboYearsByArea(int? idArea);
		IList<Premios> GetByDiversidad(string culture);
	}
}
