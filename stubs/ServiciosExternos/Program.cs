// Stand-in for the outside services the portal calls, on this machine (servicios.sh starts it on
// http://127.0.0.1:5100): the marketing-forms loader, which renders a plain form for a form id and
// keeps what is sent through it in formularios.jsonl beside the program.
using System.Net;
using System.Text.Json;

var app = WebApplication.CreateBuilder(args).Build();

app.MapGet("/formularios/{id}", (string id) => Results.Content($"""
    <form method="post" action="/formularios/{WebUtility.UrlEncode(id)}" style="font-family: sans-serif">
        <p><label>Nombre / Name <input name="nombre" required></label></p>
        <p><label>E-mail <input name="email" type="email" required></label></p>
        <p><button type="submit">Enviar / Send</button></p>
    </form>
    """, "text/html"));

app.MapPost("/formularios/{id}", async (string id, HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var envio = new { formulario = id, fecha = DateTime.Now, campos = form.ToDictionary(c => c.Key, c => c.Value.ToString()) };
    await File.AppendAllTextAsync(Path.Combine(AppContext.BaseDirectory, "formularios.jsonl"), JsonSerializer.Serialize(envio) + "\n");
    return Results.Content("<p style=\"font-family: sans-serif\">Gracias / Thank you</p>", "text/html");
});

// reCAPTCHA verify stand-in (issue 9)

// HiringRoom API stand-in (issue 10)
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
