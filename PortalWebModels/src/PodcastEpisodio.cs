/*
 * Extends Contenido with an int Numero and Duracion, two link strings, a Speakers string, and both
 * an int IdPodcastPadre and a string SlugPodcastPadre. All of them are bound by ColumnAttribute.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class PodcastEpisodio : Contenido
    {
        [Column("Titulo_Podcast")]
        public string Titulo_Podcast { get; set; }
        [Column("Numero")]
        public int Numero { get; set; }
        /// <summary>
        /// Duracion is a plain int, and this type states no unit for it.
        /// </summary>
        [Column("Duracion")]
        public int Duracion { get; set; }
        [Column("Link_Spotify")]
        public string Link_Spotify { get; set; }
        [Column("Link_ITunes")]
        public string Link_ITunes { get; set; }
        [Column("IdPodcastPadre")]
        public int IdPodcastPadre { get; set; }
        [Column("SlugPodcastPadre")]
        public string SlugPodcastPadre { get; set; }
        [Column("Speakers")]
        public string Speakers { get; set; }
        /// <summary>
        /// FechaEdicion is a DateTime, separate from the string FechaPublicacion inherited from
        /// Contenido.
        /// </summary>
        [Column("FechaEdicion")]
        public DateTime FechaEdicion { get; set; }
    }
}
