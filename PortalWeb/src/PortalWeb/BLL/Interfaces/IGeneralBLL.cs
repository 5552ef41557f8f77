/*
 * Contract of GeneralBLL. Each member maps to an IGeneralDAL member, and GetTextosMeta maps to
 * GetTextoMetaHome.
 */
using PortalWeb.Models;
using PortalWeb.Models.DTO;

namespace PortalWeb.BLL.Interfaces
{
    public interface IGeneralBLL
    {
        TextoMetaDTO GetTextosMeta(string culture);
        int CheckVisitanteId(int visitanteId);
        Buscador ObtenerCantidadTotalResultados(string palabras, string culture);
        bool GuardarRegistroEnvioEmail(QEmail q);
        string Desencriptar(string val);
    }
}
