/*
 * Creates a folder under the web application's root when it is absent, mapping the relative path
 * through the current request's server object.
 */
using System.IO;
using System.Web;

namespace Quamerio.ClassLib
{
    public static class Utility
    {
        public static void CreateFolderIfMissing(string path)
        
        
        {
            bool folderExists = Directory.Exists(HttpContext.Current.Server.MapPath("~/" + path));
            if (!folderExists)             
                Directory.CreateDirectory(HttpContext.Current.Server.MapPath("~/" + path));
        }
    }
}
