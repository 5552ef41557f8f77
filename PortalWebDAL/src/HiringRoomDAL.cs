/*
 * Stores and reads a pair of access and refresh tokens through three stored procedures. It can
 * read the first stored row, insert a new pair, or update with a new pair, and each call uses its
 * own ConnectionFunctions.
 */
#region


using PortalWeb.DAL.Interfaces;
using SQLDBConnection;
using System.Linq;
using PortalWeb.Models;

#endregion

namespace PortalWeb.DAL
{
	public class HiringRoomDAL : IHiringRoomDAL
	{
		public HiringRoom GetTokens()
		{
			var cn = new ConnectionFunctions();
			// No parameters are sent, and only the first row is returned, or the type's default
			// when none exists.
			return cn.Select<HiringRoom>("SP_PortalWeb2023_HiringRoom_Get").FirstOrDefault();
		}
		public bool Insert(HiringRoom hr)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("AccessToken", hr.token, System.Data.ParameterDirection.Input);
			cn.AddParam("RefreshToken", hr.refreshToken, System.Data.ParameterDirection.Input);
			return cn.Insert("SP_PortalWeb2023_HiringRoom_Insert");
		}

		public bool Update(HiringRoom hr)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("AccessToken", hr.token, System.Data.ParameterDirection.Input);
			cn.AddParam("RefreshToken", hr.refreshToken, System.Data.ParameterDirection.Input);
			// Success here means the procedure affected at least one row, so an affected count of
			// 0 returns false.
			return cn.Update("SP_PortalWeb2023_HiringRoom_Update") > 0;
		}
	}
}
