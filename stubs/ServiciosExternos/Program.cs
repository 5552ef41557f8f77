// Stand-in for the outside services the portal calls, on this machine (servicios.sh starts it on
// http://127.0.0.1:5100): the marketing-forms loader, which renders a plain form for a form id (the
// values of its query as hidden fields) and keeps what is sent through it in formularios.jsonl
// beside the program; the reCAPTCHA widget
// script and its verify address; the HiringRoom API (access/refresh tokens, vacancies from
// vacantes.json).
using System.Net;
using System.Text.Json;

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/formularios/{id}", (string id, HttpRequest request) => Results.Content($"""
    <form method="post" action="/formularios/{WebUtility.UrlEncode(id)}" style="font-family: sans-serif">
        {string.Concat(request.Query.Select(c => $"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(c.Key)}\" value=\"{WebUtility.HtmlEncode(c.Value)}\">"))}
        <p><label>Nombre / Name <input name="nombre" required></label></p>
        <p><label>E-mail <input name="email" type="email" required></label></p>
        <p><button type="submit">Enviar / Send</button></p>
    </form>
    """, "text/html; charset=utf-8"));

app.MapPost("/formularios/{id}", async (string id, HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var envio = new { formulario = id, fecha = DateTime.Now, campos = form.ToDictionary(c => c.Key, c => c.Value.ToString()) };
    await File.AppendAllTextAsync(Path.Combine(AppContext.BaseDirectory, "formularios.jsonl"), JsonSerializer.Serialize(envio) + "\n");
    return Results.Content("<p style=\"font-family: sans-serif\">Gracias / Thank you</p>", "text/html; charset=utf-8");
});

// reCAPTCHA verify stand-in
// Valid only with the secret it is set with (setting SecretoCaptcha, by default the placeholder the
// site sends) and a non-empty response, as the widget below gives once its box is ticked.
string secretoCaptcha = app.Configuration["SecretoCaptcha"] ?? "RECAPTCHA_SECRET_KEY_PLACEHOLDER";
app.MapPost("/recaptcha/api/siteverify", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    bool valido = form["secret"] == secretoCaptcha && !string.IsNullOrEmpty(form["response"]);
    return Results.Json(new { success = valido, challenge_ts = DateTime.UtcNow.ToString("o"), hostname = "127.0.0.1" });
});

// The widget: each .g-recaptcha gets a checkbox that sets its g-recaptcha-response field to a token;
// grecaptcha.getResponse() and reset() as in the real API.
app.MapGet("/recaptcha/api.js", () => Results.Content("""
    document.querySelectorAll('.g-recaptcha:not([data-hecho])').forEach(function (el) {
        el.setAttribute('data-hecho', '1');
        el.innerHTML = '<label style="border: 1px solid #ccc; padding: 8px"><input type="checkbox"> No soy un robot / I am not a robot</label>'
            + '<input type="hidden" name="g-recaptcha-response" value="">';
        el.querySelector('input[type=checkbox]').onchange = function () {
            el.querySelector('[name=g-recaptcha-response]').value = this.checked ? 'token-' + Date.now() : '';
        };
    });
    window.grecaptcha = {
        getResponse: function () { var r = document.querySelector('[name=g-recaptcha-response]'); return r ? r.value : ''; },
        reset: function () {
            document.querySelectorAll('.g-recaptcha [type=checkbox]').forEach(function (c) { c.checked = false; c.onchange(); });
        }
    };
    """, "text/javascript"));

// HiringRoom API stand-in
// POST /hiringroom/token gives an access/refresh token pair (the access token lasts ten minutes);
// POST /hiringroom/token/refresh (form field refreshToken) gives a new pair once per refresh
// token; GET /hiringroom/vacantes with "Authorization: Bearer <access token>" answers vacantes.json,
// or 401 for an unknown or expired token; POST /hiringroom/token/caducar expires every access token.
var accesos = new System.Collections.Concurrent.ConcurrentDictionary<string, DateTime>();
var refrescos = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
IResult NuevoPar()
{
    string token = Guid.NewGuid().ToString("N"), refreshToken = Guid.NewGuid().ToString("N");
    accesos[token] = DateTime.UtcNow.AddMinutes(10);
    refrescos[refreshToken] = true;
    return Results.Json(new { token, refreshToken });
}
app.MapPost("/hiringroom/token", NuevoPar);
app.MapPost("/hiringroom/token/refresh", async (HttpRequest request) =>
    refrescos.TryRemove((await request.ReadFormAsync())["refreshToken"].ToString(), out _) ? NuevoPar() : Results.Unauthorized());
app.MapPost("/hiringroom/token/caducar", () => { foreach (var token in accesos.Keys) accesos[token] = DateTime.MinValue; });
app.MapGet("/hiringroom/vacantes", (HttpRequest request) =>
    accesos.TryGetValue(request.Headers.Authorization.ToString().Replace("Bearer ", ""), out var vence) && vence > DateTime.UtcNow
        ? Results.Text(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "vacantes.json")), "application/json")
        : Results.Unauthorized());

app.Run();
