/*
 * Contract of ProfesionalesBLL: lookups of Profesional lists keyed by one related id and a
 * culture, a parameter search, a single lookup and two Basic lists. Every member except
 * GetAreasPracticas maps to the IProfesionalesDAL member of the same name.
 */
using PortalWeb.Models;
using PortalWeb.Models.Q;

namespace PortalWeb.BLL.Interfaces
{
    public interface IProfesionalesBLL
    {
        IList<Profesional> GetProfesionalesByArticulo(int idArticulo, string culture);
        IList<Profesional> GetProfesionalesByDossier(int idDossier, string culture);
        IList<Profesional> GetProfesionalesByCasoEstudio(int idCasoEstudio, string culture);
        IList<Profesional> GetProfesionalesByNovedad(int idNovedad, string culture);
        IList<Profesional> GetProfesionalesByArea(int idAreaPractica, string culture);
        IList<Profesional> GetProfesionalesByEdicionEvento(int idEdicionEvento, string culture);
        IList<Profesional> GetProfesionalByInternationalDesk(int idInternationalDesk, string culture);
        IList<Profesional> GetProfesionalesByParams(QProfesionales q);
        Profesional GetProfesionalById(int id, string culture);
        IList<string> GetIdiomasByProfesionalId(int id, string culture);
        IList<Basic> GetIdiomas(string culture);
        /// <summary>
        /// Served by IAreasPracticasDAL.ObtenerComboAreas, not by IProfesionalesDAL.
        /// </summary>
        IList<Basic> GetAreasPracticas(string culture);
    }
}
