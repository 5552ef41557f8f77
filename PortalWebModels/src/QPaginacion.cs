/*
 * Paging base for the Q query types. PageSize starts at 12, and the other three start at 0.
 */
namespace PortalWeb.Models
{
    public class QPaginacion
    {
        public int NroPag { get; set; }
        public int PageSize { get; set; } = 12;
        public int TotalCount { get; set; }
        public int TotalPages { get; set; }
    }
}
