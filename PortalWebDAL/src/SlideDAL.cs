/*
 * Fetches the slides of one named section in the given culture through a single stored procedure
 * call, using a fresh ConnectionFunctions per call and no shared state.
 */
#region

using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using SQLDBConnection;
using System.Collections.Generic;

#endregion

namespace PortalWeb.DAL
{
	public class SlideDAL : ISlideDAL
	{
		public IList<Slide> GetSlidesBySectionName(string sectionName, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("SectionName", sectionName, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<Slide>("SP_PortalWeb2023_Slide_GetBySectionName");
		}
	}
}
