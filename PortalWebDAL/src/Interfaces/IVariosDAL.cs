/*
 * Wrapped by VariosBLL; GetBySeccion returns a concrete List, not IList.
 */
using System.Collections.Generic;
using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface IVariosDAL
	{
		PerfilFirma GetPerfilFirma(string culture);
		List<Varios> GetBySeccion(string seccion, string culture);
	}
}
