/*
 * Shared helpers for the business layer. GetIPAddress gives the caller's address that the chat
 * APIs pass to their procedures. SaveFileAtServer decodes a base64 file into a site folder under a
 * fixed hosting root and returns its relative path, or "1" on any failure. ResponseClass<T> is a
 * generic reply envelope. Token creates and checks tokens through the SP_CreateValidateToken
 * procedure, using the same connection string from application state as the chat APIs.
 */
using BAL;
using dal;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Collections;
using System.Data;
using System.Web;

namespace BusinessLayer.CommonClass
{
    public class CommonMethods
    {
        /// <summary>
        /// Requires a current HTTP request; with none, the context is null and the first member
        /// access throws.
        /// </summary>
        public static string GetIPAddress()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ipAddress))
            {
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }

            // Used when no forwarded header was sent; this is the address of the direct
            // connection.
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }

        /// <summary>
        /// Returns folderName + "/" + a new GUID + "." + extension. For folder "uploads" and
        /// extension "png" this is "uploads/&lt;guid&gt;.png". The string "1" means failure,
        /// whether from a rejected path, a bad extension or any exception.
        /// </summary>
        public string SaveFileAtServer(string folderName, string imgStr, string extension, string weburl)
        {
            string filename = Guid.NewGuid().ToString();
            try
            {
                // Drops the first seven characters of weburl and then every "/". A weburl shorter
                // than seven characters throws here, and the catch turns that into "1".
                string fName = weburl.Substring(7);
                if (fName.Contains("/")) // If the fName contains a forward slash, remove it.
                {
                    fName = fName.Replace("/", "");
                }
                string hostingRoot = "C:/HostingSpaces/testingwebsites/";
                string siteRoot = hostingRoot + fName + "/wwwroot/";
                string virtualPathToBeSavedAt = siteRoot + folderName + "/";
                // Both checks normalize the paths first, so a site name or folderName containing
                // ".." that points outside its parent is rejected with "1" before anything is
                // created.
                if (!IsWithinFolder(siteRoot, hostingRoot) || !IsWithinFolder(virtualPathToBeSavedAt, siteRoot))
                {
                    return "1";
                }
                // Rejects extensions containing characters that are not allowed in file names,
                // such as a directory separator. A null extension is let through and yields a name
                // ending in ".".
                if (extension != null && extension.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    return "1";
                }
                // The folder is created before the data is decoded, so a bad base64 string can
                // still leave an empty folder behind.
                if (!Directory.Exists(virtualPathToBeSavedAt))
                {
                    Directory.CreateDirectory(virtualPathToBeSavedAt);
                }
                else
                {
                    // The name is a new GUID each call, so this delete only matters in the
                    // unlikely case that a file with it already exists.
                    if (System.IO.File.Exists(virtualPathToBeSavedAt + filename + "." + extension))
                    {
                        System.IO.File.Delete(virtualPathToBeSavedAt + filename + "." + extension);
                    }
                }

                string result = filename + "." + extension;
                string imageName = Path.Combine(virtualPathToBeSavedAt, result);
                // An invalid base64 string throws FormatException, which the catch reports as "1".
                byte[] imageBytes = Convert.FromBase64String(imgStr);
                System.IO.File.WriteAllBytes(imageName, imageBytes);
                // The returned path is relative to the site root and always uses "/", whatever the
                // platform separator.
                result = folderName + "/" + filename + "." + extension;

                return result;
            }
            catch (Exception ex)
            {
                return "1";
            }
        }

        /// <summary>
        /// Both paths are made absolute and given exactly one trailing separator before the prefix
        /// test. This way "C:/a/bc" does not count as inside "C:/a/b", while "C:/a/b/c" does. The
        /// comparison ignores case.
        /// </summary>
        private static bool IsWithinFolder(string path, string baseFolder)
        {
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }
    }
    /// <summary>
    /// A generic reply with the same code, message, count and list layout as the chat response
    /// types, except that the count is named recordCount.
    /// </summary>
    public class ResponseClass<T>
    {
        public List<T> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int recordCount { get; set; }

        public ResponseClass()
        {

        }

        /// <summary>
        /// Arguments come in the order message, code, count; the list defaults to null.
        /// </summary>
        public ResponseClass(string rMessage, string rCode, int rCount, List<T> list = null)
        {
            responseMessage = rMessage;
            responseCode = rCode;
            recordCount = rCount;
            responseObject = list;
        }
    }
    /// <summary>
    /// One data point pairing a stage name with its count.
    /// </summary>
    public class OpportunityStageGraph
    {
        public string OpportunityStage { get; set; }
        public int SourceCount { get; set; }
    }
    public class Token
    {
        /// <summary>
        /// Stores the token through the "CREATE" action and returns it only when the procedure
        /// reports code "1"; otherwise returns an empty string. Database exceptions are not caught
        /// here.
        /// </summary>
        public static string GenerateToken(string username, string password, string CompanyCode)
        {
            // The token encodes the user name, password and company code followed by the current
            // time as text, so tokens made at different times differ.
            string TokenKey = EncodeDecode.Encode(username + password + CompanyCode + DateTime.Now.ToString());
            CommandExecutor ObjDataBase = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            string[] dsName = new string[] { "Token" };
            SpParameters param = new SpParameters(RdbmsType.SqlServer);
            param.Add("@Action", DbType.String, "CREATE", ParameterDirection.Input);
            param.Add("@TokenKey", DbType.String, TokenKey, ParameterDirection.Input);
            param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            ObjDataBase.ExecuteDataSet(CommandType.StoredProcedure, "SP_CreateValidateToken", ds, dsName, param);

            string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
            if (rCode == "1")
                return TokenKey;
            else
                return string.Empty;
        }
        /// <summary>
        /// Returns true only when the "ISVALID" action reports code "1". Any other code, including
        /// a NULL output turned into an empty string, gives false.
        /// </summary>
        public static bool IsTokenValidGenerateToken(string TokenNo)
        {
            CommandExecutor ObjDataBase = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet ds = new DataSet();
            // The name given to the result table; the method never reads the table, only @Rcode.
            string[] dsName = new string[] { "Expired Exam" };
            SpParameters param = new SpParameters(RdbmsType.SqlServer);
            param.Add("@Action", DbType.String, "ISVALID", ParameterDirection.Input);
            param.Add("@TokenKey", DbType.String, TokenNo, ParameterDirection.Input);
            param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

            ObjDataBase.ExecuteDataSet(CommandType.StoredProcedure, "SP_CreateValidateToken", ds, dsName, param);

            string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
            if (rCode == "1")
                return true;
            else
                return false;
        }
    }
}
