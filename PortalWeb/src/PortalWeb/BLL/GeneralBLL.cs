/*
 * Delegates each IGeneralBLL call to the IGeneralDAL from the constructor, passing the same
 * arguments and returning the same result.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.DTO;

namespace PortalWeb.BLL
{
    public class GeneralBLL : IGeneralBLL
    {
        private readonly IGeneralDAL _generalDAL;

        public GeneralBLL(IGeneralDAL generalDAL)
        {
            _generalDAL = generalDAL;
        }

        /// <summary>
        /// This is the one member whose name differs from the data layer's: it is answered by
        /// IGeneralDAL.GetTextoMetaHome, with the culture passed as is.
        /// </summary>
        public TextoMetaDTO GetTextosMeta(string culture) => _generalDAL.GetTextoMetaHome(culture);

        public int CheckVisitanteId(int visitanteId) => _generalDAL.CheckVisitanteId(visitanteId);

        public Buscador ObtenerCantidadTotalResultados(string palabras, string culture) => _generalDAL.ObtenerCantidadTotalResultados(palabras, culture);

        public bool GuardarRegistroEnvioEmail(QEmail q) => _generalDAL.GuardarRegistroEnvioEmail(q);

        public string Desencriptar(string val) => _generalDAL.Desencriptar(val);
    }
}
