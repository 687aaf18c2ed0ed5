// Stand-in for the services the notifications send through, which can't be reached from here (and no run or test
// may call them): the four SMS gateways of dal.SendSMS (sendMessage's primary, secondary and tertiary gateway and
// sendMessage2's gateway) and Firebase Cloud Messaging (the OAuth token endpoint that a service account's token_uri
// names, and FCM v1 messages:send). The dal's settings point each base address here. It answers the way each service
// answers and keeps every message it accepts; GET /messages lists them (JSON: Sms, Push).
// Usage: mono Notify.exe [port]   (default 8190; loopback only)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;

namespace Notify
{
    public static class Program
    {
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer();
        static readonly List<object> Sms = new List<object>(), Push = new List<object>();
        static readonly HashSet<string> Tokens = new HashSet<string>();
        static int sent;

        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8190") + "/");
            listener.Start();
            Console.WriteLine("Notify stand-in at " + listener.Prefixes.First());
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                int status = 200;
                string answer;
                try
                {
                    lock (Sms)
                        answer = Answer(context.Request, ref status);
                }
                catch (Exception ex)
                {
                    status = 500;
                    answer = ex.Message;
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = answer.StartsWith("{") ? "application/json" : answer.StartsWith("<") ? "text/xml" : "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        static string Answer(HttpListenerRequest request, ref int status)
        {
            string path = request.Url.AbsolutePath;
            var q = request.QueryString;
            switch (path.ToLowerInvariant())
            {
                case "/messages":
                    return Json.Serialize(new { Sms, Push });
                case "/vendorsms/pushsms.aspx":
                    return Keep("primary", q["msisdn"], q["sid"], q["msg"])
                        ? "{\"ErrorCode\":\"000\",\"ErrorMessage\":\"Success\",\"JobId\":\"" + sent + "\"}"
                        : "{\"ErrorCode\":\"-13\",\"ErrorMessage\":\"Invalid mobile number\"}";
                case "/sendurl.aspx":
                    return Keep("secondary", q["mobileno"], q["senderid"], q["msgtext"])
                        ? "Message sent successfully. MsgId: " + sent : "-13 Invalid mobile number";
                case "/api/v3/sendsms/plain":
                    return "<results><result><status>" + (Keep("tertiary", q["GSM"], q["sender"], q["SMSText"]) ? "0" : "-13")
                        + "</status><messageid>" + sent + "</messageid><destination>" + HttpUtility.HtmlEncode(q["GSM"]) + "</destination></result></results>";
                case "/api/v2/sendsms":
                    return Keep("apikey", q["MobileNumbers"], q["SenderId"], q["Message"])
                        ? "{\"ErrorCode\":0,\"ErrorDescription\":\"Success\",\"Data\":[{\"MessageId\":\"" + sent + "\"}]}"
                        : "{\"ErrorCode\":-13,\"ErrorDescription\":\"Invalid mobile number\",\"Data\":null}";
                case "/token":
                    // The service account's signed JWT comes as a jwt-bearer grant; any such assertion gets a token.
                    var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                    if (form["grant_type"] != "urn:ietf:params:oauth:grant-type:jwt-bearer" || (form["assertion"] ?? "").Split('.').Length != 3)
                    {
                        status = 400;
                        return "{\"error\":\"invalid_grant\"}";
                    }
                    string token = "stand-in-" + Guid.NewGuid().ToString("N");
                    Tokens.Add(token);
                    return Json.Serialize(new { access_token = token, token_type = "Bearer", expires_in = 3600 });
            }
            Match send = Regex.Match(path, "^/v1/projects/([^/]+)/messages:send$");
            if (send.Success && request.HttpMethod == "POST")
            {
                string bearer = (request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
                if (!Tokens.Contains(bearer))
                {
                    status = 401;
                    return "{\"error\":{\"code\":401,\"message\":\"Request had invalid authentication credentials.\",\"status\":\"UNAUTHENTICATED\"}}";
                }
                var message = (Dictionary<string, object>)Json.Deserialize<Dictionary<string, object>>(new StreamReader(request.InputStream).ReadToEnd())["message"];
                var notification = (Dictionary<string, object>)message["notification"];
                Push.Add(new { Token = message["token"], Title = notification["title"], Body = notification["body"] });
                return "{\"name\":\"projects/" + send.Groups[1].Value + "/messages/" + ++sent + "\"}";
            }
            status = 404;
            return "not found";
        }

        /// <summary>Keeps an SMS whose numbers (comma-separated, 10 digits, or 12 with the country code 91) are valid.</summary>
        static bool Keep(string gateway, string numbers, string sender, string text)
        {
            if (!(numbers ?? "").Split(',').All(n => Regex.IsMatch(n, "^(91)?[0-9]{10}$")))
                return false;
            Sms.Add(new { Gateway = gateway, Number = numbers, Sender = sender, Text = text });
            sent++;
            return true;
        }
    }
}
