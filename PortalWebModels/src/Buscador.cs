/*
 * Holds four integer totals, each read from its same-named column. PanelBuscadorVM.Total adds all
 * four, so counts of 3, 2, 0 and 5 give 10.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Buscador
    {
        [Column("ProfesionalesTotal")]
        public int ProfesionalesTotal { get; set; }
        [Column("AreasPracticasTotal")]
        public int AreasPracticasTotal { get; set; }
        [Column("PremiosReconocimientosTotal")]
        public int PremiosReconocimientosTotal { get; set; }
        [Column("ContenidosTotal")]
        public int ContenidosTotal { get; set; }
    }
}
