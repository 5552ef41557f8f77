/*
 * Serializable pair of an Id and a Descripcion. Id is int?, so it may be null, unlike the string
 * Id of BasicS.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Serializable]
    public partial class Basic
    {
        [Column("Id")]
        public int? Id { get; set; }

        [Column("Descripcion")]
        public string Descripcion { get; set; }
    }
}
