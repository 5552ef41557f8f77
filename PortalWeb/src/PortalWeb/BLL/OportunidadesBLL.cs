/*
 * GetVacantes sends one bearer-authorised request with the stored token. If no token is stored or
 * the answer is 401, PedirTokens gets a new pair, the store is written, and the request is retried
 * once. Each HTTP call blocks on .Result.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using PortalWeb.BLL.Interfaces;
using PortalWeb.DAL.Interfaces;
using PortalWeb.Models;

namespace PortalWeb.BLL
{
    /// <summary>
    /// Vacancies from the HiringRoom API (AppSettings:URL_HIRINGROOM), with the access token kept
    /// by HiringRoomDAL; a refused token is replaced by a new pair, which is stored.
    /// </summary>
    public class OportunidadesBLL : IOportunidadesBLL
    {
        /// <summary>
        /// One client is shared by all instances. The 15-second timeout applies to each of the up
        /// to four calls a single GetVacantes can make.
        /// </summary>
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        private readonly IHiringRoomDAL _hiringRoomDAL;
        private readonly string _url;

        public OportunidadesBLL(IHiringRoomDAL hiringRoomDAL, IConfiguration configuration)
        {
            _hiringRoomDAL = hiringRoomDAL;
            // Paths are appended by plain concatenation, so this base must end with its separator.
            _url = configuration.GetValue<string>("AppSettings:URL_HIRINGROOM");
        }

        public List<Vacante> GetVacantes()
        {
            HiringRoom tokens = _hiringRoomDAL.GetTokens();
            HttpResponseMessage respuesta = tokens == null ? null : PedirVacantes(tokens.token);
            // Only a 401 triggers renewal. Any other failure throws at EnsureSuccessStatusCode,
            // and so does a 401 on the single retry.
            if (respuesta == null || respuesta.StatusCode == HttpStatusCode.Unauthorized)
            {
                HiringRoom nuevos = PedirTokens(tokens?.refreshToken);
                // The new pair is stored before the retry, so it is kept even if the retry fails.
                if (tokens == null)
                {
                    _hiringRoomDAL.Insert(nuevos);
                }
                else
                {
                    _hiringRoomDAL.Update(nuevos);
                }
                respuesta = PedirVacantes(nuevos.token);
            }
            respuesta.EnsureSuccessStatusCode();
            return respuesta.Content.ReadFromJsonAsync<List<Vacante>>().Result;
        }

        private HttpResponseMessage PedirVacantes(string token)
        {
            // A fresh message is built per call because an HttpRequestMessage cannot be sent
            // twice. The token goes on the message, not on the shared client.
            var pedido = new HttpRequestMessage(HttpMethod.Get, _url + "vacantes");
            pedido.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return _http.SendAsync(pedido).Result;
        }

        /// <summary>
        /// A new pair for the refresh token; without one, or when it is refused too, a first pair.
        /// </summary>
        private HiringRoom PedirTokens(string refreshToken)
        {
            HttpResponseMessage respuesta = null;
            if (refreshToken != null)
            {
                respuesta = _http.PostAsync(_url + "token/refresh", new FormUrlEncodedContent(new Dictionary<string, string> { ["refreshToken"] = refreshToken })).Result;
            }
            if (respuesta == null || !respuesta.IsSuccessStatusCode)
            {
                respuesta = _http.PostAsync(_url + "token", null).Result;
            }
            return respuesta.EnsureSuccessStatusCode().Content.ReadFromJsonAsync<HiringRoom>().Result;
        }
    }
}
