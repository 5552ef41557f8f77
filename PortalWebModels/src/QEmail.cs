/*
 * Input model checked by DataAnnotations. Destinatarios and Remitente must be present, must pass
 * EmailAddressAttribute and must stay within 500 characters. Comentario is only length-capped.
 * Error texts are looked up by resource name in RModalEmail.
 */
namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.Net.Mail;
    using Resources;

    public class QEmail
    {
        //La propiedad Contenido se asignara con el texto del item a compartir
        public string Contenido { get; set; } = string.Empty;
        public string Subject { get; set; } = string.Empty;
        /// <summary>
        /// EmailAddressAttribute and StringLength both accept null, so a missing value is caught
        /// only by Required. A 501-character value fails with valLenght.
        /// </summary>
        [Required(ErrorMessageResourceName = "valRequiredEmail", ErrorMessageResourceType = typeof(RModalEmail))]
        [EmailAddress(ErrorMessageResourceName = "valRegularExEmail", ErrorMessageResourceType = typeof(RModalEmail))]
        [StringLength(maximumLength: 500, ErrorMessageResourceName = "valLenght", ErrorMessageResourceType = typeof(RModalEmail))]
        public string Destinatarios { get; set; }
        /// <summary>
        /// Attachment comes from System.Net.Mail and implements IDisposable.
        /// </summary>
        public Attachment Adjunto { get; set; }
        //Son los emails los cuales recibiran copia del articulo que le estan enviando
        public string DestinatariosCopia { get; set; } = string.Empty;
        [Required(ErrorMessageResourceName = "valRequiredEmail", ErrorMessageResourceType = typeof(RModalEmail))]
        [EmailAddress(ErrorMessageResourceName = "valRegularExEmail", ErrorMessageResourceType = typeof(RModalEmail))]
        [StringLength(maximumLength: 500, ErrorMessageResourceName = "valLenght", ErrorMessageResourceType = typeof(RModalEmail))]
        public string Remitente { get; set; }
        /// <summary>
        /// Nombre has no validation attributes, so it may be null or of any length.
        /// </summary>
        public string Nombre { get; set; }
        /// <summary>
        /// Comentario has no Required, so null or empty passes; only text over 500 characters
        /// fails.
        /// </summary>
        [StringLength(maximumLength: 500, ErrorMessageResourceName = "valLenght", ErrorMessageResourceType = typeof(RModalEmail))]
        public string Comentario { get; set; }
        public int IdItem { get; set; }
        public TypoItemCompartido Tipo { get; set; }
    }
}
