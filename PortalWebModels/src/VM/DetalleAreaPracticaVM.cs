/*
 * View model around one AreaPractica. The constructor creates share and an empty Items list, while
 * AreaPractica and RutaBaseImagenes stay null until set.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class DetalleAreaPracticaVM
    {
        public AreaPractica AreaPractica { get; set; }
        public IList<AreaPracticaItem> Items { get; set; }
        public Share share { get; set; }
        public string RutaBaseImagenes { get; set; }
        public DetalleAreaPracticaVM()
        {
            this.share = new Share();
            this.Items = new List<AreaPracticaItem>();
        }
    }
}
