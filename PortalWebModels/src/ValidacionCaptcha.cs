/*
 * Three fields with lowercase and underscore names; challenge_ts is kept as a string.
 */
namespace PortalWeb.Models
{
    public class ValidacionCaptcha
    {
        public bool success { get; set; }
        public string challenge_ts { get; set; }
        public string hostname { get; set; }
    }
}
