/*
 * Wrapped by SlideBLL, which passes section name and culture through.
 */
using PortalWeb.Models;

namespace PortalWeb.DAL.Interfaces
{
	public interface ISlideDAL
	{
		IList<Slide> GetSlidesBySectionName(string sectionName, string culture);
	}
}
