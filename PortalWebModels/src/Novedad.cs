namespace PortalWeb.Models
{
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class Novedad : Contenido
    {
    }
}
