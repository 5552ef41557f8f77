/*
 * Same shape as DestacadosVM: a Slide list and an image path, both starting null.
 */
namespace PortalWeb.Models
{
    using System.Collections.Generic;

    public class InstitucionalVM
    {
        public IList<Slide> lstInstitucional { get; set; }

        public string rutaImagenes { get; set; }
    }
}
