#region

using PortalWeb.DAL.Interfaces;

#endregion

namespace PortalWeb.DAL
{
	public class VariosDAL : IVariosDAL
	{
	}
}
