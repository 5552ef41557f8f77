
namespace PortalWeb.BLL.Interfaces
{
    public interface IVariosBLL
    {
    }
}
