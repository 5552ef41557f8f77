using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;

namespace PortalWeb.BLL
{
    public class OportunidadesBLL : IOportunidadesBLL
    {
        private readonly IHiringRoomDAL _hiringRoomDAL;

        public OportunidadesBLL(IHiringRoomDAL hiringRoomDAL)
        {
            _hiringRoomDAL = hiringRoomDAL;
        }
    }
}
