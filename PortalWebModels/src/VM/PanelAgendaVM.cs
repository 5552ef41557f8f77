/*
 * All four members are nullable and there is no constructor, so a new instance has every member
 * null.
 */
namespace PortalWeb.Models.VM
{
    using System.Collections.Generic;

    public class PanelAgendaVM
    {
        public IList<Agenda>? Agenda { get; set; }
        public Evento? Evento { get; set; }
        public string? RutaBase { get; set; }
        public string? AgendaSeleccionada { get; set; }
    }
}
