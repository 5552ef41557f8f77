/*
 * Three strings with no defaults. Each panel view model creates one, so there it starts non-null.
 */
namespace PortalWeb.Models
{
    public class VerTodos
    {
        public string Href { get; set; }
        public string Param { get; set; }
        public string Value { get; set; } 

    }
}
