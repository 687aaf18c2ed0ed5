using System;
using System.Net.Http;
using System.Text;
using MySqlConnector;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Posts to the started API site (stubs/WebHost serving 007_TorroTraQuamerio at /Quamerio), as the web UI does.</summary>
    static class Api
    {
        static readonly string Service = Environment.GetEnvironmentVariable("QUAMERIO_API") ?? "http://127.0.0.1:8090/Quamerio/BridaDex.svc";
        static readonly string ConnectionString = Environment.GetEnvironmentVariable("QUAMERIO_DB")
            ?? "Server=127.0.0.1;Port=3307;Database=quamerio;User ID=quamerio;Password=quamerio";
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };

        /// <summary>Posts the wrapped JSON body to the operation and answers its "...Result".</summary>
        public static JToken Post(string operation, string body)
        {
            HttpResponseMessage response = Client.PostAsync(Service + "/" + operation, new StringContent(body, Encoding.UTF8, "application/json")).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode && text.Length > 0, operation + ": " + (int)response.StatusCode + " " + text);
            return JObject.Parse(text)[operation + "Result"];
        }

        /// <summary>Posts and checks that the operation answered responseCode "1".</summary>
        public static JToken Ok(string operation, string body)
        {
            JToken result = Post(operation, body);
            Assert.True((string)result["responseCode"] == "1", operation + ": " + result);
            return result;
        }

        /// <summary>Runs SQL on the API's database, for a row that no operation writes; @p0, @p1... take the values. Answers the first column of the first row.</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }
    }
}
