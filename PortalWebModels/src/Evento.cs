/*
 * Row type that adds event columns on top of the shared Contenido ones, each bound by
 * ColumnAttribute to its same-named column.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    public partial class Evento : Contenido
    {
        /// <summary>
        /// FechaDesde is a plain DateTime, while FechaHasta is DateTime?, so a row can have a start
        /// with no end.
        /// </summary>
        [Column("FechaDesde")]
        public DateTime FechaDesde { get; set; }
        [Column("FechaHasta")]
        public DateTime? FechaHasta { get; set; }
        [Column("Formato")]
        public string Formato { get; set; }
        [Column("Hora")]
        public string Hora { get; set; }
        [Column("Header")]
        public string Header { get; set; }
        /// <summary>
        /// FechaString and HoraString are text columns that sit beside the typed FechaDesde and the
        /// Hora string. Nothing in this type derives one value from another, so each is filled
        /// independently.
        /// </summary>
        [Column("FechaString")]
        public string FechaString { get; set; }

        [Column("HoraString")]
        public string HoraString { get; set; }
        [Column("Lugar")]
        public string Lugar { get; set; }
        /// <summary>
        /// This property has the same name as the base class Contenido. In expressions inside
        /// Evento, the simple name Contenido means this string property.
        /// </summary>
        [Column("Contenido")]
        public string Contenido { get; set; }
        [Column("Cita")]
        public string Cita { get; set; }
        [Column("CitaExtra")]
        public string CitaExtra { get; set; }
        [Column("Slug")]
        public string Slug { get; set; }
        [Column("ImagenPrincipal")]
        public string ImagenPrincipal { get; set; }
        [Column("ImagenFooter")]
        public string ImagenFooter { get; set; }
        [Column("ArchivoVideo")]
        public string ArchivoVideo { get; set; }
        [Column("ImagenPrincipalDescripcion")]
        public string ImagenPrincipalDescripcion { get; set; }
        [Column("ImagenFooterDescripcion")]
        public string ImagenFooterDescripcion { get; set; }
        [Column("UrlTeaser")]
        public string UrlTeaser { get; set; }
        [Column("ArchivoAgenda")]
        public string ArchivoAgenda { get; set; }
        /// <summary>
        /// FormID_es and FormEventoID are two separate string columns. Insight has its own FormID,
        /// bound to a column named FormId.
        /// </summary>
        [Column("FormID_es")]
        public string FormID_es { get; set; }
        [Column("FormEventoID")]
        public string FormEventoID { get; set; }
    }
}
