/*
 * Extends Contenido with a Slug, a TotalEpisodios value and a DateTime FechaEdicion.
 * TotalEpisodios is stored as a string, not an int.
 */
namespace PortalWeb.Models
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Podcast : Contenido
    {
        [Column("Slug")]
        public string Slug { get; set; }
        [Column("TotalEpisodios")]
        public string TotalEpisodios { get; set; }
        [Column("FechaEdicion")]
        public DateTime FechaEdicion { get; set; }

    }
}
