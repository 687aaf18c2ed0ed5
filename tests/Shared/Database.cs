using System;
using System.Collections;
using System.IO;
using System.Web;
using Xunit;

namespace Quamerio.Tests
{
    /// <summary>Gives the business layer what its host gives it: HttpContext.Current with Application["Setting"] (the connection string and company key SCH01).</summary>
    static class Database
    {
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("QUAMERIO_DB")
            ?? "Server=127.0.0.1;Port=3307;Database=quamerio;User ID=quamerio;Password=quamerio";

        public static void Use()
        {
            // The dal reads its appSettings before a web context exists, as it does in the host.
            Assert.Equal(dal.RdbmsType.MySql, dal.DALStrings.RDBMSType);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            HttpContext.Current.Application["Setting"] = new Hashtable { { "ConnectionString", ConnectionString }, { "SCH01", ConnectionString } };
        }

        /// <summary>Runs SQL on the test database (rows no operation writes); @p0, @p1... take the values; answers the first column of the first row.</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (var connection = new MySqlConnector.MySqlConnection(ConnectionString))
            using (var command = new MySqlConnector.MySqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }
    }
}
