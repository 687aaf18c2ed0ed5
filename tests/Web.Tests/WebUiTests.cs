/*
 * Drives the started web UI over HTTP. xUnit makes a new class instance for each test, so each
 * test gets its own client, and with it its own cookies and session. Helper methods block on the
 * async calls and return response bodies as strings. SignIn creates a fresh account through the
 * API, then opens a site session with it. The tests check the login page, the API's CORS
 * preflight, the gated fee screen, file upload and the online fee payment round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Web.Tests
{
    // Runs over HTTP against the started web UI: mono stubs/WebHost/bin/WebHost.exe 004_QuamerioControllers $WEB_PORT /
    public class WebUiTests
    {
        static readonly Uri Site = new Uri("http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WEB_PORT") ?? "8081") + "/");
        static readonly string ApiAddress = Environment.GetEnvironmentVariable("QUAMERIO_API") ?? "http://127.0.0.1:8090/Quamerio/BridaDex.svc";
        /// <summary>
        /// Redirects are not followed, so tests can see the 302 from gated screens. The cookie
        /// container keeps the cookies the site sets, so later requests in the same test carry
        /// them.
        /// </summary>
        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = Site, Timeout = TimeSpan.FromMinutes(2) };

        string Read(HttpResponseMessage response)
        {
            // Blocks on the async read with .Result.
            return response.Content.ReadAsStringAsync().Result;
        }

        HttpResponseMessage Fetch(string path)
        {
            return client.GetAsync(path).Result;
        }

        string Get(string path)
        {
            return Read(Fetch(path));
        }

        string Post(string path, HttpContent content)
        {
            return Read(client.PostAsync(path, content).Result);
        }

        /// <summary>
        /// fields alternate name and value: ("a","1","b","2") posts a=1&amp;b=2. An odd count
        /// throws at fields[i + 1].
        /// </summary>
        string Post(string path, params string[] fields)
        {
            List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Post(path, new FormUrlEncodedContent(form));
        }

        // Signs in with an account that the API's SignUpUser makes (the mobile number is the user name).
        void SignIn()
        {
            // Next's upper bound is exclusive, so this gives a ten-digit number from 9100000000 to
            // 9999999998, drawn anew on each call.
            string mobile = "9" + new Random().Next(100000000, 999999999);
            Assert.Contains("\"responseCode\":\"1\"", Post(ApiAddress + "/SignUpUser", new StringContent(
                new JObject { ["objUser"] = new JObject { ["Name"] = "Tester", ["Password"] = "web-pw", ["MobileNo1"] = mobile } }.ToString(), Encoding.UTF8, "application/json")));
            // The site answers "1" when it accepts the user name and password just signed up.
            Assert.Equal("1", Post("Home/CreateUserSession", "AppAccessUID", mobile, "AppAccessPWD", "web-pw"));
        }

        [Fact]
        public void LoginRendersAndClearsTheSession()
        {
            SignIn();
            Assert.Contains("<title>Login</title>", Get("Quamerio/Login"));
            // Rendering the login page ends the session that SignIn opened.
            Assert.Equal("false", Post("Home/checkUserSession"));
        }

        [Fact]
        public async Task LoginPostsToTheApiWhichAllowsThePage()
        {
            // Uses the same fallback as ApiAddress.
            string validateUser = (Environment.GetEnvironmentVariable("QUAMERIO_API") ?? "http://127.0.0.1:8090/Quamerio/BridaDex.svc") + "/ValidateUser";
            // The login page embeds the ValidateUser address as a quoted string.
            Assert.Contains("\"" + validateUser + "\"", Get("Quamerio/Login"));
            string origin = Site.GetLeftPart(UriPartial.Authority);
            HttpRequestMessage preflight = new HttpRequestMessage(HttpMethod.Options, validateUser);
            preflight.Headers.Add("Origin", origin);
            preflight.Headers.Add("Access-Control-Request-Method", "POST");
            preflight.Headers.Add("Access-Control-Request-Headers", "content-type");
            HttpResponseMessage answer = await client.SendAsync(preflight);
            Assert.True(answer.IsSuccessStatusCode, "preflight: " + (int)answer.StatusCode);
            Assert.Contains(answer.Headers.GetValues("Access-Control-Allow-Origin").Single(), new[] { "*", origin });
            Assert.Contains("POST", answer.Headers.GetValues("Access-Control-Allow-Methods").Single());
            // Lowercased because header names compare case-insensitively.
            Assert.Contains("content-type", answer.Headers.GetValues("Access-Control-Allow-Headers").Single().ToLowerInvariant());
        }

        [Fact]
        public void GatedScreenOpensOnlyWithTheSession()
        {
            HttpResponseMessage refused = Fetch("Fee/StudentFees");
            Assert.Equal(HttpStatusCode.Redirect, refused.StatusCode);
            // Location may be relative, so it is resolved against Site.
            Assert.Contains("<title>Login</title>", Get(new Uri(Site, refused.Headers.Location).ToString()));
            // Rejected credentials answer "0" and open no session.
            Assert.Equal("0", Post("Home/CreateUserSession", "AppAccessId", "7", "AppAccessTypeID", "1", "AppAccessUID", "nobody", "AppAccessPWD", "guess"));
            Assert.Equal(HttpStatusCode.Redirect, Fetch("Fee/StudentFees").StatusCode);
            SignIn();
            Assert.Contains("<title>StudentFees</title>", Get("Fee/StudentFees"));
        }

        [Fact]
        public void UploadSavesTheFileAndAnswersItsName()
        {
            SignIn();
            MultipartFormDataContent form = new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes("fee receipt")), "file", "receipt.txt" } };
            // The body is a JSON string; parsing it strips the quotes, leaving "name|path".
            string answer = (string)JToken.Parse(Post("Quamerio/UploadProjectFile", form));
            Assert.StartsWith("receipt.txt|../Content/AppDoc/", answer);
            // Starting at "Content/" drops the "../": "receipt.txt|../Content/AppDoc/x.txt"
            // becomes "Content/AppDoc/x.txt".
            Assert.Equal("fee receipt", Get(answer.Substring(answer.IndexOf("Content/"))));
        }

        [Fact]
        public void OnlineFeePaymentComesBackUnpaid()
        {
            JObject request = JObject.Parse(Post("OnlinePayFee/StudentOnlinePayFee", "StudentId", "5", "order_id", "ORD-42", "amount", "1500.00", "currency", "INR"));
            Assert.Equal("1", (string)request["responseCode"]);
            // Posts the encrypted request back as encResp, as a gateway reply would be posted.
            string status = Post("Fee/TransectionStatus", "encResp", (string)request["strEncRequest"]);
            Assert.Contains("<dt>ChallanNo</dt><dd>ORD-42</dd>", status);
            Assert.Contains("<dt>Order_Status</dt><dd>Unpaid</dd>", status);
        }
    }
}
