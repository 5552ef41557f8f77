
namespace PortalWeb.BLL.Interfaces
{
    public interface IOportunidadesBLL
    {
    }
}
