/*
 * Extends Contenido with an Introduction and three title-and-content pairs, plus a form id. All of
 * them are strings bound by ColumnAttribute.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Insight : Contenido
    {
        [Column("Introduction")]
        public string Introduction { get; set; }
        [Column("Challenge_Title")]
        public string Challenge_Title { get; set; }
        [Column("Challenge_Content")]
        public string Challenge_Content { get; set; }
        [Column("Solution_Title")]
        public string Solution_Title { get; set; }
        [Column("Solution_Content")]
        public string Solution_Content { get; set; }
        [Column("Result_Title")]
        public string Result_Title { get; set; }
        [Column("Result_Content")]
        public string Result_Content { get; set; }
        /// <summary>
        /// The property FormID is bound to the column FormId, whose name differs only in letter
        /// case. If the property is renamed, the attribute still decides which column is read.
        /// </summary>
        [Column("FormId")]
        public string FormID { get; set; }
    }
}
