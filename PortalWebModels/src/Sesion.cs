/*
 * Plain holder with no ColumnAttribute mapping. EsAdmin is a bool while Success is an int, and
 * Nombre, Rol, Interno and RutaFoto are the members marked nullable.
 */
namespace PortalWeb.Models
{
    public partial class Sesion
    {
        public bool EsAdmin { get; set; }
        public string UserID { get; set; }
        public int LoginID { get; set; }
        public string? Nombre { get; set; }
        public int? Rol { get; set; }
        public string? Interno { get; set; }
        public string? RutaFoto { get; set; }
        public int Success { get;  set; }
        public string Cookie { get; set; }
    }
}
