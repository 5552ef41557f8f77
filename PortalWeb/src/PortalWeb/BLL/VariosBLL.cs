/*
 * Forwards both IVariosBLL calls to the IVariosDAL from the constructor. GetBySeccion keeps the
 * concrete List type the data layer returns.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    public class VariosBLL : IVariosBLL
    {
        private readonly IVariosDAL _variosDAL;

        public VariosBLL(IVariosDAL variosDAL)
        {
            _variosDAL = variosDAL;
        }

        public PerfilFirma GetPerfilFirma(string culture) => _variosDAL.GetPerfilFirma(culture);

        public List<Varios> GetBySeccion(string seccion, string culture) => _variosDAL.GetBySeccion(seccion, culture);
    }
}
