using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Api.Tests
{
    /// <summary>Posts to the started API site (stubs/WebHost serving 007_TorroTraQuamerio at /Quamerio), as the web UI does.</summary>
    public class ApiTests
    {
        static readonly string Service = Environment.GetEnvironmentVariable("QUAMERIO_API") ?? "http://127.0.0.1:8090/Quamerio/BridaDex.svc";
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };

        static JToken Post(string operation, string body)
        {
            HttpResponseMessage response = Client.PostAsync(Service + "/" + operation, new StringContent(body, Encoding.UTF8, "application/json")).Result;
            string text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode && text.Length > 0, operation + ": " + (int)response.StatusCode + " " + text);
            return JObject.Parse(text)[operation + "Result"];
        }

        [Fact]
        public void OneParameterOperationAnswersTheBusinessLayersJson()
        {
            JToken result = Post("GetDelChapterList", "{\"objChapter\":{\"ClassSubjectId\":7}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal(new[] { "Real Numbers", "Polynomials" }, result["responseObject"].Select(c => (string)c["ChapterName"]));
        }

        [Fact]
        public void TwoParameterOperationReadsBothParameters()
        {
            JToken result = Post("CreateAppAccess", "{\"objAppAccess\":{\"AppAccessTypeID\":3,\"SchoolId\":1,\"BRID\":\"BR-42\"},\"ObjCommon\":{\"InsertedUserID\":5}}");
            Assert.Equal("1", (string)result["responseCode"]);
            Assert.Equal("App access created for BR BR-42 by user 5", (string)result["responseMessage"]);
        }

        [Fact]
        public void OperationWhoseProcedureIsMissingAnswersTheErrorResponse()
        {
            JToken result = Post("GetDelPackageList", "{\"objPackage\":{\"PackageId\":1},\"objCommon\":{\"InsertedUserID\":5}}");
            Assert.Equal("0", (string)result["responseCode"]);
            Assert.Contains("does not exist", (string)result["responseMessage"]);
        }
    }
}
