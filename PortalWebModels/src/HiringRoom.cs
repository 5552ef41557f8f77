/*
 * Holds two token strings. The token property is bound to the AccessToken column, not to a column
 * named token.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class HiringRoom
    {
        [Column("AccessToken")]
        public string token { get; set; }

        [Column("refreshToken")]
        public string refreshToken { get; set; }
    }
}
