namespace PortalWeb.Models
{
    using System.Collections.Generic;

    /// <summary>
    /// Slides for the featured banner; the list may be null.
    /// </summary>
    public class DestacadosVM
    {
        public IList<Slide> destacados { get; set; }

        public string rutaImagenes { get; set; }
    }
}
