/*
 * Contract of NovedadesBLL, whose three members match INovedadesDAL exactly and are forwarded to
 * it.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface INovedadesBLL
    {
        IList<Novedad> ObtenerPanelGeneral(string culture);
        IList<Novedad> GetNovedadesByParams(QNovedad q);
        Novedad GetNovedad(int id, string culture);
    }
}
