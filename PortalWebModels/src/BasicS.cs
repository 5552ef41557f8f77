/*
 * Serializable pair shaped like Basic but with a string Id; each property is bound to its
 * same-named column.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    public partial class BasicS
    {
        [Column("Id")]
        public string Id { get; set; }

        [Column("Descripcion")]
        public string Descripcion { get; set; }
    }
}
