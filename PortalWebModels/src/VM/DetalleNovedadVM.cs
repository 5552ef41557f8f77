/*
 * Wraps one Novedad. The constructor creates share and leaves Novedad null.
 */
namespace PortalWeb.Models.VM
{
    public class DetalleNovedadVM
    {
        public Novedad Novedad { get; set; }
        public Share share { get; set; }
        public DetalleNovedadVM()
        {
            this.share = new Share();
        }
    }
}
