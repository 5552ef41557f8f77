/*
 * Base row type shared by six derived types: Evento, Insight, Novedad, Podcast, PodcastEpisodio
 * and Premios. Each property is bound by ColumnAttribute to a column named like it. A derived type
 * read from one row therefore gets both these shared fields and its own.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;
    public partial class Contenido
    {
        [Column("Id")]
        public int Id { get; set; }
        [Column("Picture")]
        public string Picture { get; set; }
        [Column("Picture_Description")]
        public string Picture_Description { get; set; }
        [Column("Titulo")]
        public string Titulo { get; set; }
        [Column("Copete")]
        public string Copete { get; set; }
        [Column("Descripcion")]
        public string Descripcion { get; set; }
        /// <summary>
        /// FechaPublicacion is a string, not a DateTime, so this type does no date parsing or
        /// ordering.
        /// </summary>
        [Column("FechaPublicacion")]
        public string FechaPublicacion { get; set; }
        [Column("Route")]
        public string Route { get; set; }
        [Column("TipoPublicacion")]
        public string TipoPublicacion { get; set; } //-Insight, evento
        [Column("AreasPracticas")]
        public string AreasPracticas { get; set; }
        [Column("SlugsAreas")]
        public string SlugsAreas { get; set; }
        /// <summary>
        /// AreasPracticasId is a single string even though its sibling columns hold names and
        /// slugs. Any list of ids therefore arrives as one text value.
        /// </summary>
        [Column("AreasPracticasId")]
        public string AreasPracticasId { get; set; }
        [Column("Autores")]
        public string Autores { get; set; }
        [Column("SlugsAutores")]
        public string SlugsAutores { get; set; }

        [Column("MetaTitle")]
        public string MetaTitle { get; set; }
        [Column("MetaDescription")]
        public string MetaDescription { get; set; }

    }
}
