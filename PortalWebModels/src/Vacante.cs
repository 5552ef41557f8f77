/*
 * Two strings; fechaCreacion is text, not a DateTime, so no parsing happens here.
 */
namespace PortalWeb.Models
{
    public class Vacante
    {
        public string nombre { get; set; }
        public string fechaCreacion { get; set; }
    }
}
