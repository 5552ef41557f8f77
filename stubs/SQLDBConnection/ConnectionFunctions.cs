// Stand-in for the firm's own SQLDBConnection library, which is not served by any registry.
// It runs each stored procedure as the PostgreSQL function of the same name (db/schema.sql),
// passing every value as a parameter, and maps the returned columns to properties by their
// [Column] name (else the property name), without regard to case.
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Npgsql;

namespace SQLDBConnection
{
    public class ConnectionFunctions
    {
        // Read from the running program's appsettings.json and the environment
        // (ConnectionStrings__PortalWeb), as the application's own configuration is.
        private static readonly Lazy<NpgsqlDataSource> _dataSource = new(() => NpgsqlDataSource.Create(new ConfigurationBuilder()
            .SetBasePath(AppContext.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true)
            .AddEnvironmentVariables()
            .Build()
            .GetConnectionString("PortalWeb")));

        private readonly List<(string Name, object Value)> _params = new();

        /// <summary>
        /// Set by Select when the function returns a TotalCount column.
        /// </summary>
        public int TotalCount { get; set; }

        public void AddParam(string name, object value, ParameterDirection direction)
        {
            // Enums travel as their number, as SQL Server's client sends them.
            _params.Add((name, value is Enum ? Convert.ToInt32(value) : value));
        }

        public IList<T> Select<T>(string procedure) where T : new()
        {
            var list = new List<T>();
            using var cmd = Command("SELECT * FROM " + Call(procedure));
            using var reader = cmd.ExecuteReader();
            var props = typeof(T).GetProperties().Where(p => p.CanWrite).ToList();
            var map = new PropertyInfo[reader.FieldCount];
            int totalCount = -1;
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string column = reader.GetName(i);
                if (column.Equals("TotalCount", StringComparison.OrdinalIgnoreCase)) totalCount = i;
                map[i] = props.FirstOrDefault(p => string.Equals(p.GetCustomAttribute<ColumnAttribute>()?.Name ?? p.Name, column, StringComparison.OrdinalIgnoreCase));
            }
            TotalCount = 0;
            while (reader.Read())
            {
                var item = new T();
                for (int i = 0; i < map.Length; i++)
                {
                    if (map[i] != null && !reader.IsDBNull(i))
                        map[i].SetValue(item, ChangeType(reader.GetValue(i), map[i].PropertyType));
                }
                if (totalCount >= 0 && !reader.IsDBNull(totalCount)) TotalCount = Convert.ToInt32(reader.GetValue(totalCount));
                list.Add(item);
            }
            return list;
        }

        public T SelectEscalar<T>(string procedure)
        {
            using var cmd = Command("SELECT " + Call(procedure));
            object value = cmd.ExecuteScalar();
            return value == null || value is DBNull ? default : (T)ChangeType(value, typeof(T));
        }

        /// <summary>
        /// The function returns boolean: whether the row was inserted.
        /// </summary>
        public bool Insert(string procedure)
        {
            return SelectEscalar<bool>(procedure);
        }

        /// <summary>
        /// The function returns the number of rows it changed.
        /// </summary>
        public int Update(string procedure)
        {
            return SelectEscalar<int>(procedure);
        }

        private string Call(string procedure)
        {
            return procedure + "(" + string.Join(", ", _params.Select((p, i) => "\"" + p.Name.ToLowerInvariant() + "\" => @p" + i)) + ")";
        }

        private NpgsqlCommand Command(string sql)
        {
            // A data source command opens its own connection and closes it when done.
            var cmd = _dataSource.Value.CreateCommand(sql);
            for (int i = 0; i < _params.Count; i++)
                cmd.Parameters.AddWithValue("p" + i, _params[i].Value ?? DBNull.Value);
            return cmd;
        }

        private static object ChangeType(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
        }
    }
}
