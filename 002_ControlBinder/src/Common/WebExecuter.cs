/*
 * Fetches a URL with a plain web request and returns the whole response body as a string.
 */
using System.Net;
using System.IO;

namespace ControlBinder.Common
{
    public class WebExecuter
    {
        public static string executeWebRequest(string strURL)
        {
            string resXML = "";
            try
            {
                
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strURL);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    resXML = sr.ReadToEnd();
                }
                return resXML;
            }
            catch
            {
                // Any failure, including an error status that GetResponse raises as an exception,
                // yields an empty string, the same result as an empty body.
                return "";
            }
        }
    }
}
