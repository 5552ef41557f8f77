/*
 * Carries a request id for the error page, shown only when non-empty.
 */
namespace PortalWeb.Models
{
    public class ErrorViewModel
    {
        public string RequestId { get; set; }

        public bool ShowRequestId => !string.IsNullOrEmpty(RequestId);
    }
}
