using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Quamerio
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Quamerio", action = "Login", id = UrlParameter.Optional });

            // The business layer reads its connection strings from Application["Setting"]: "ConnectionString", and a company's Key for that company's.
            Hashtable setting = new Hashtable();
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                setting[key] = ConfigurationManager.AppSettings[key];
            Application["Setting"] = setting;
        }
    }
}
