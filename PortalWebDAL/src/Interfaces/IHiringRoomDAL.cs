/*
 * Token store for OportunidadesBLL: Insert for the first pair, Update afterwards.
 */
using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface IHiringRoomDAL
	{
		HiringRoom GetTokens();
		bool Insert(HiringRoom hr);
		bool Update(HiringRoom hr);
	}
}
