/*
 * Implemented by OportunidadesBLL, which reads the list over HTTP rather than from a DAL.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface IOportunidadesBLL
    {
        List<Vacante> GetVacantes();
    }
}
