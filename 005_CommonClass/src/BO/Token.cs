/*
 * Keeps a process-wide cache that maps token numbers to a database key, held in one static DataSet
 * and mirrored to tokens.xml in the application root. LoadTokensInMemory rebuilds the cache from
 * that file. AddToken and RemoveToken change it under TokenLock and rewrite or delete the file,
 * while TokenExist and GetDBKeyFromTokenCache read it. AddToken also stores the token and key in
 * the current session. TableData is a separate value/display row shape with no use shown here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Hosting;
using System.Xml;
using System.Diagnostics;
using System.Linq;

namespace CommonClass.BO
{
    public class TableData
    {
        public string ValueField { get; set; }
        public string SValueField { get; set; }
        public string DisplayField { get; set; }
        public string Key { get; set; }
        public bool IsDefault { get; set; }

        public int TotalCount { get; set; }
        public string TypeField { get; set; }

    }
    public class Token
    {
        /// <summary>
        /// Null until LoadTokensInMemory finds the file or AddToken creates it; later code assumes
        /// its first table has TokenNo and dbKey columns.
        /// </summary>
        private  static DataSet  DSToken;
        private static readonly object TokenLock = new object();
        private System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        #region " Methods "
        public static void LoadTokensInMemory()
        {
            try
            {
                string xmlFileName = HostingEnvironment.MapPath("~/tokens.xml");
                // When the file is missing, the current cache, or null, is left as it is.
                if (System.IO.File.Exists(xmlFileName))
                {
                    DSToken = new DataSet();
                    XmlDocument xml = new XmlDocument();
                    xml.Load(xmlFileName);
                    DSToken.ReadXml(new XmlNodeReader(xml));

                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        protected internal static void SaveTokensInXML()
        {
            try
            {
                string xmlFileName = HostingEnvironment.MapPath("~/tokens.xml");
                // An empty table is never written, so RemoveToken deletes the file instead when
                // the last row goes.
                if (DSToken != null && DSToken.Tables.Count == 1 && DSToken.Tables[0].Rows.Count > 0)
                {
                    DSToken.WriteXml(xmlFileName);
                }

            }
            catch
            {
                throw;
            }
        }

        protected internal static void AddToken(string TokenNo, string DBKey)
        {
            try
            {
                lock (TokenLock)
                {
                    if (DSToken == null)
                    {
                        DSToken = new DataSet();
                        DataTable dt = new DataTable();
                        dt.Columns.Add("TokenNo", typeof(string));
                        dt.Columns.Add("dbKey", typeof(string));
                        DSToken.Tables.Add(dt);
                    }

                    // Only tokens longer than 8 characters with keys longer than 1 are stored, so
                    // "12345678" is rejected and "123456789" is kept. A null argument makes Length
                    // throw.
                    if (Convert.ToString(TokenNo).Length > 8 && Convert.ToString(DBKey).Length > 1)
                    {
                        DSToken.Tables[0].Rows.Add(TokenNo, DBKey);
                    }


                    // Runs even when no row was added, rewriting the file from the current cache.
                    SaveTokensInXML();
                }

                // These session values are set outside the lock, whether or not the token was
                // cached.
                HttpContext.Current.Session["Company"] = DBKey;
                HttpContext.Current.Session["Token"] = TokenNo;
            }
            catch
            {
                throw;
            }
        }

        public  static void RemoveToken(string TokenNo, string DBKey)
        {
            try
            {
                if (DSToken != null)
                {
                    lock (TokenLock)
                    {
                        // DBKey is not used when matching.
                        if (DSToken.Tables[0].Rows.Count > 0)
                        {
                            // Every row with this token is removed, whatever its key.
                            var drs = DSToken.Tables[0].Select("TokenNo='" + EscapeFilterValue(TokenNo) + "'");
                            foreach (DataRow dr in drs)
                            {
                                DSToken.Tables[0].Rows.Remove(dr);
                            }
                            if (DSToken.Tables[0].Rows.Count > 0)
                            {
                                SaveTokensInXML();
                            }
                            else
                            {
                                // With no rows left, the file is deleted so a later
                                // LoadTokensInMemory cannot bring back removed tokens.
                                System.IO.File.Delete(HostingEnvironment.MapPath("~/tokens.xml"));
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        public  static bool TokenExist(string TokenNo, string Key)
        {
            bool isTokenExist = false;
            try
            {
                if (DSToken != null)
                {
                    var query = from s in DSToken.Tables[0].AsEnumerable()
                                where (string)s["TokenNo"] == Convert.ToString(TokenNo) &&
                                (string)s["dbKey"] == Convert.ToString(Key)
                                select s;

                    // CopyToDataTable throws when the query has no rows, so a missing token
                    // reaches the catch and yields false; a DBNull cell in either column also ends
                    // there.
                    if (query.CopyToDataTable().Rows.Count > 0)
                    {
                        isTokenExist = true;
                    }
                }
            }
            catch (Exception)
            {
                isTokenExist = false;
            }

            return isTokenExist;
        }
        protected internal static string GetDBKeyFromTokenCache(string TokenNo)
        {
            try
            {
                if (DSToken == null)
                {
                    throw new Exception("Caching not created");
                }
                if (DSToken.Tables.Count == 0)
                {
                    throw new Exception("Caching not created");
                }
                // Exactly one matching row is required; no match and duplicate matches raise the
                // same exception.
                if (DSToken.Tables[0].Select("TokenNo='" + EscapeFilterValue(TokenNo) + "'").Length != 1)
                {
                    throw new Exception("Caching not created");
                }

                // AddToken names the column dbKey; DataRow lookup by name falls back to a
                // case-insensitive match, so DBKey still finds it.
                return DSToken.Tables[0].Select("TokenNo='" + EscapeFilterValue(TokenNo) + "'")[0]["DBKey"].ToString();
            }
            catch
            {
                throw;
            }
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so the value stays inside the quoted filter literal, for
            // example a'b becomes a''b; null becomes an empty string.
            return (value ?? String.Empty).Replace("'", "''");
        }

        #endregion
    }
}
