/*
 * Data contract wrapped one to one by NovedadesBLL.
 */
using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface INovedadesDAL
	{
		IList<Novedad> ObtenerPanelGeneral(string culture);
		IList<Novedad> GetNovedadesByParams(QNovedad q);
		Novedad GetNovedad(int id, string culture);
	}
}
