/*
 * Single-column row type whose one string, Item, is bound to the Item column.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class AreaPracticaItem
    {
        [Column("Item")]
        public string Item { get; set; }
    }
}
