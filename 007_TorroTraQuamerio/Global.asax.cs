using System.Collections;
using System.Configuration;
using System.Web;

namespace TorroTra.Quamerio
{
    public class Global : HttpApplication
    {
        protected void Application_Start()
        {
            // The business layer reads its connection strings from Application["Setting"]: "ConnectionString", and a company's Key for that company's.
            Hashtable setting = new Hashtable();
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                setting[key] = ConfigurationManager.AppSettings[key];
            Application["Setting"] = setting;
        }

        // As IIS's customHeaders would (Mono's ASP.NET reads no system.webServer): the web UI, on another origin, may post JSON here; a preflight ends here.
        protected void Application_BeginRequest()
        {
            Response.AppendHeader("Access-Control-Allow-Origin", "*");
            if (Request.HttpMethod != "OPTIONS")
                return;
            Response.AppendHeader("Access-Control-Allow-Methods", "POST");
            Response.AppendHeader("Access-Control-Allow-Headers", "Content-Type");
            CompleteRequest();
        }
    }
}
