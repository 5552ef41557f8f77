/*
 * Reads site-wide firm content through stored procedures, each call building its own
 * ConnectionFunctions with a culture parameter.
 */
#region

using System.Collections.Generic;
using System.Linq;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using SQLDBConnection;

#endregion

namespace PortalWeb.DAL
{
	public class VariosDAL : IVariosDAL
	{
		public PerfilFirma GetPerfilFirma(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// Returns null when the procedure yields no row.
			return cn.Select<PerfilFirma>("SP_PortalWeb2023_Varios_GetPerfilFirma").FirstOrDefault();
		}

		/// <summary>
		/// The rows of one firm page: seccion is 'internacional' or 'cultura'.
		/// </summary>
		public List<Varios> GetBySeccion(string seccion, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Seccion", seccion, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// ToList turns Select's result into the List this method declares.
			return cn.Select<Varios>("SP_PortalWeb2023_Varios_GetBySeccion").ToList();
		}
	}
}
