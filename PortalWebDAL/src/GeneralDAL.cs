/*
 * Groups assorted data access for the portal: a person lookup by login, home-page meta texts,
 * visitor checks, search result totals and a record of shared emails. Each of these makes its own
 * stored-procedure call on a new ConnectionFunctions. Two methods never touch the database and
 * only pass strings to EncryptionService for encryption or decryption.
 */
#region


using PortalWeb.DAL.Interfaces;
using SQLDBConnection;
using System.Linq;
using PortalWeb.Models;
using PortalWeb.Models.DTO;
using PortalWeb.Services;

#endregion

namespace PortalWeb.DAL
{
	public class GeneralDAL : IGeneralDAL
	{
		public Persona ObtenerUsuarioPorIniciales(string login)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("login", login, System.Data.ParameterDirection.Input);
			// Only the first matching row is kept, and with no match the result is the type's
			// default.
			return cn.Select<Persona>("SP_CAP_GetPersonaByIniciales").FirstOrDefault();
		}
		/// <summary>
		/// There is no database access here; the value goes straight to EncryptionService, and
		/// Desencriptar below does the same for the reverse direction.
		/// </summary>
		public string Encriptar(string val)
		{
			return EncryptionService.Encrypt(val);
		}
		public string Desencriptar(string val)
		{
			return EncryptionService.Decrypt(val);
		}

		public TextoMetaDTO GetTextoMetaHome(string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			return cn.Select<TextoMetaDTO>("SP_PortalWeb2023_GetTextosMetaHome").FirstOrDefault();
		}
		public int CheckVisitanteId(int visitanteId)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("VisitanteId", visitanteId, System.Data.ParameterDirection.Input);
			// Returns the procedure's scalar as an int, whose meaning is set by the procedure.
			return cn.SelectEscalar<int>("SP_PortalWeb2023_CheckVisitanteId");
		}
		public string GetEmailByVisitanteId(int visitanteId)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("VisitanteId", visitanteId, System.Data.ParameterDirection.Input);
			return cn.SelectEscalar<string>("SP_PortalWeb2023_LandingPage_GetEmailByVisitanteId");
		}

		public Buscador ObtenerCantidadTotalResultados(string palabras, string culture)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Palabras", palabras, System.Data.ParameterDirection.Input);
			cn.AddParam("culture", culture, System.Data.ParameterDirection.Input);
			// The totals come back as a single Buscador row, and an empty result gives the type's
			// default.
			return cn.Select<Buscador>("SP_PortalWeb2023_Busqueda_CantidadTotalDeResultados").FirstOrDefault();
		}

		public bool GuardarRegistroEnvioEmail(QEmail q)
		{
			var cn = new ConnectionFunctions();
			cn.AddParam("Destinatarios", q.Destinatarios, System.Data.ParameterDirection.Input);
			cn.AddParam("Remitente", q.Remitente, System.Data.ParameterDirection.Input);
			cn.AddParam("Comentario", q.Comentario, System.Data.ParameterDirection.Input);
			cn.AddParam("Item_Id", q.IdItem, System.Data.ParameterDirection.Input);
			cn.AddParam("Tipo", q.Tipo, System.Data.ParameterDirection.Input);
			// Writes one audit row for a shared item, with IdItem sent as Item_Id, and returns the
			// bool that Insert reports.
			return cn.Insert("SP_PortalWeb2023_Auditoria_InsertShare");
		}
	
	}
}
