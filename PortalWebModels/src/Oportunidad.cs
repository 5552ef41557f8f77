/*
 * Holds no data; its only member is an empty public constructor.
 */
namespace PortalWeb.Models
{
    public class Oportunidad
    {
        public Oportunidad()
        {

        }
    }
}
