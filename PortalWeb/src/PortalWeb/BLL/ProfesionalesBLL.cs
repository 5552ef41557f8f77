/*
 * Answers IProfesionalesBLL by delegating to two data interfaces given to the constructor. Every
 * Profesional lookup, the parameter search, GetIdiomas and GetIdiomasByProfesionalId go to
 * IProfesionalesDAL under the same member name; only GetAreasPracticas goes to IAreasPracticasDAL.
 * No step between caller and data layer changes arguments or results.
 */
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL
{
    public class ProfesionalesBLL : IProfesionalesBLL
    {
        private readonly IProfesionalesDAL _profesionalesDAL;
        /// <summary>
        /// Used only by GetAreasPracticas.
        /// </summary>
        private readonly IAreasPracticasDAL _areasPracticasDAL;

        public ProfesionalesBLL(IProfesionalesDAL profesionalesDAL, IAreasPracticasDAL areasPracticasDAL)
        {
            _profesionalesDAL = profesionalesDAL;
            _areasPracticasDAL = areasPracticasDAL;
        }

        public IList<Profesional> GetProfesionalesByArticulo(int idArticulo, string culture) => _profesionalesDAL.GetProfesionalesByArticulo(idArticulo, culture);

        public IList<Profesional> GetProfesionalesByDossier(int idDossier, string culture) => _profesionalesDAL.GetProfesionalesByDossier(idDossier, culture);

        public IList<Profesional> GetProfesionalesByCasoEstudio(int idCasoEstudio, string culture) => _profesionalesDAL.GetProfesionalesByCasoEstudio(idCasoEstudio, culture);

        public IList<Profesional> GetProfesionalesByNovedad(int idNovedad, string culture) => _profesionalesDAL.GetProfesionalesByNovedad(idNovedad, culture);

        public IList<Profesional> GetProfesionalesByArea(int idAreaPractica, string culture) => _profesionalesDAL.GetProfesionalesByArea(idAreaPractica, culture);

        public IList<Profesional> GetProfesionalesByEdicionEvento(int idEdicionEvento, string culture) => _profesionalesDAL.GetProfesionalesByEdicionEvento(idEdicionEvento, culture);

        public IList<Profesional> GetProfesionalByInternationalDesk(int idInternationalDesk, string culture) => _profesionalesDAL.GetProfesionalByInternationalDesk(idInternationalDesk, culture);

        /// <summary>
        /// q is the caller's own QProfesionales instance, so values the data layer sets on it
        /// remain visible afterwards.
        /// </summary>
        public IList<Profesional> GetProfesionalesByParams(QProfesionales q) => _profesionalesDAL.GetProfesionalesByParams(q);

        public Profesional GetProfesionalById(int id, string culture) => _profesionalesDAL.GetProfesionalById(id, culture);

        public IList<string> GetIdiomasByProfesionalId(int id, string culture) => _profesionalesDAL.GetIdiomasByProfesionalId(id, culture);

        public IList<Basic> GetIdiomas(string culture) => _profesionalesDAL.GetIdiomas(culture);

        /// <summary>
        /// This is the same call AreasPracticasBLL.ObtenerComboAreas makes, so for one culture both
        /// services return what that single DAL method returns, and a change to it affects both.
        /// </summary>
        public IList<Basic> GetAreasPracticas(string culture) => _areasPracticasDAL.ObtenerComboAreas(culture);
    }
}
