using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Npgsql;

// One test at a time: NuevoId picks ids that a test running beside it could pick too.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PortalWeb.Tests
{
    /// <summary>
    /// The site as Program starts it, against the tests' own database, which servicios.sh loads
    /// with the same schema as the site's.
    /// </summary>
    public class Sitio : IDisposable
    {
        public const string ConnectionString = "Host=127.0.0.1;Port=5432;Database=portalweb_pruebas;Username=portalweb;Password=portalweb";

        static Sitio()
        {
            Environment.SetEnvironmentVariable("ConnectionStrings__PortalWeb", ConnectionString);
        }

        // Production, as the README starts it: errors go through the ExceptionMiddleware.
        private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseEnvironment("Production"));

        public HttpClient Cliente(bool ajax = false, string baseAddress = "http://localhost")
        {
            var client = _factory.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false, BaseAddress = new Uri(baseAddress) });
            if (ajax) client.DefaultRequestHeaders.Add("X-Requested-With", "XMLHttpRequest");
            return client;
        }

        public void Dispose()
        {
            _factory.Dispose();
        }

        /// <summary>
        /// Runs one statement with its values as parameters @p0, @p1...; returns the first column
        /// of the first row, if any.
        /// </summary>
        public static object Sql(string sql, params object[] values)
        {
            using var cn = new NpgsqlConnection(ConnectionString);
            cn.Open();
            using var cmd = new NpgsqlCommand(sql, cn);
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// An id no row of the table holds yet.
        /// </summary>
        public static int NuevoId(string tabla)
        {
            return Convert.ToInt32(Sql($"SELECT coalesce(max(id), 0) + 1 + floor(random() * 1000)::int FROM {tabla}"));
        }
    }
}
