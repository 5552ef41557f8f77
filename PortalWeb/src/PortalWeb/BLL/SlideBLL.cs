/*
 * Forwards GetSlidesBySectionName to the ISlideDAL from the constructor, with section name and
 * culture as given, and returns its list unchanged.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    public class SlideBLL : ISlideBLL
    {
        private readonly ISlideDAL _slideDAL;

        public SlideBLL(ISlideDAL slideDAL)
        {
            _slideDAL = slideDAL;
        }

        public IList<Slide> GetSlidesBySectionName(string sectionName, string culture) => _slideDAL.GetSlidesBySectionName(sectionName, culture);
    }
}
