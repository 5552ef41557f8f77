/*
 * Row type of an int Orden and four lowercase-named strings, each bound to its same-named column.
 * DestacadosVM and InstitucionalVM hold lists of it.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Slide
    {
        [Column("Orden")]
        public int Orden { get; set; }
        [Column("image")]
        public string image { get; set; }
        [Column("title")]
        public string title { get; set; }
        [Column("header")]
        public string header { get; set; }
        [Column("link")]
        public string link { get; set; }
    }
}
