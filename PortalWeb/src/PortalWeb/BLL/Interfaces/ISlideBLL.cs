/*
 * Contract of SlideBLL; its one member is forwarded to ISlideDAL unchanged.
 */
using PortalWeb.Models;

namespace PortalWeb.BLL.Interfaces
{
    public interface ISlideBLL
    {
        IList<Slide> GetSlidesBySectionName(string sectionName, string culture);
    }
}
