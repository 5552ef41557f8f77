namespace PortalWeb.DAL.Interfaces
{
	public interface IVariosDAL
	{
	}
}
