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
    }
}
