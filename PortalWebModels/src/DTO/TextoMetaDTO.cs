namespace PortalWeb.Models.DTO
{
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Title and meta description of a page, in one culture.
    /// </summary>
    public class TextoMetaDTO
    {
        [Column("Title")]
        public string Title { get; set; }
        [Column("Description")]
        public string Description { get; set; }
    }
}
