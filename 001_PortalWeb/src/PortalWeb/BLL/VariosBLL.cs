using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;

namespace PortalWeb.BLL
{
    public class VariosBLL : IVariosBLL
    {
        private readonly IVariosDAL _variosDAL;

        public VariosBLL(IVariosDAL variosDAL)
        {
            _variosDAL = variosDAL;
        }
    }
}
