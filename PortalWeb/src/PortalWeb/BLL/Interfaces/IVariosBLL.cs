/*
 * Contract of VariosBLL, used by VariosController; both members go to IVariosDAL.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface IVariosBLL
    {
        PerfilFirma GetPerfilFirma(string culture);
        List<Varios> GetBySeccion(string seccion, string culture);
    }
}
