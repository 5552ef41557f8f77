/*
 * Holds a concrete List of Vacante, created empty so callers can loop over it without a null
 * check.
 */
using System.Collections.Generic;

namespace PortalWeb.Models.VM
{
    public class PanelOportunidadesVM
    {
        public List<Vacante> Vacantes { get; set; }

        public PanelOportunidadesVM()
        {
            Vacantes = new List<Vacante>();
        }
    }
}
