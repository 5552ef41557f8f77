/*
 * Two string columns, Historia and PerfilEstudio, with no Id, each read from its same-named
 * column.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class PerfilFirma
    {
        [Column("Historia")]
        public string Historia { get; set; }
        [Column("PerfilEstudio")]
        public string PerfilEstudio { get; set; }

    }
}
