/*
 * Data contract behind GeneralBLL. GetTextoMetaHome is reached through GeneralBLL.GetTextosMeta;
 * the rest are reached under the same name.
 */
using PortalWeb.Models;
using PortalWeb.Models.DTO;

namespace PortalWeb.DAL.Interfaces
{
	public interface IGeneralDAL
	{
		string Desencriptar(string val);
		TextoMetaDTO GetTextoMetaHome(string culture);
		int CheckVisitanteId(int visitanteId);
		Buscador ObtenerCantidadTotalResultados(string palabras, string culture);
		bool GuardarRegistroEnvioEmail(QEmail q);
	}
}
