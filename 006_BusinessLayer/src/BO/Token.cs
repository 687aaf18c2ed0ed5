/*
 * Keeps one static in-memory table of token and key pairs. AddToken fills it, RemoveToken prunes
 * it, and TokenExist and GetDBKeyFromTokenCache read it. Every add or remove rewrites an XML file
 * in the application root, and LoadTokensInMemory rebuilds the same static DataSet from that file,
 * for example after a restart. AddToken also stores the key and the token in the caller's session.
 * Only adding and removing take the lock; the two lookups read the shared table without it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Diagnostics;
using System.Web;
using System.Web.Hosting;

namespace BusinessLayer.BO
{
    /// <summary>
    /// Process-wide token cache, a static DataSet mirrored to ~/tokens.xml and shared across all
    /// requests; adding and removing tokens is done under a lock.
    /// </summary>
    public class Token
    {
        private StackTrace stackTrace = new StackTrace();
        /// <summary>
        /// Null until LoadTokensInMemory finds the file or AddToken first runs. AddToken builds it
        /// with one table of two string columns, TokenNo and dbKey, and every other method reads
        /// that table as Tables[0].
        /// </summary>
        private static DataSet DSToken;
        private static readonly object TokenLock = new object();

        public static void LoadTokensInMemory()
        {
            try
            {
                string file = HostingEnvironment.MapPath("~/tokens.xml");

                // When the file is missing, DSToken keeps what it already held, so tokens in
                // memory survive and a null cache stays null.
                if (File.Exists(file))
                {
                    DSToken = new DataSet();
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(file);
                    // ReadXml infers the table and its columns from the element names that
                    // SaveTokensInXML wrote, so a reload gives back the TokenNo and dbKey columns.
                    DSToken.ReadXml(new System.Xml.XmlNodeReader(doc));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected internal static void SaveTokensInXML()
        {
            //Save Tokens in XML File
            try
            {
                string file = HostingEnvironment.MapPath("~/tokens.xml");
                // An empty table is never written; the file is deleted instead when the last token
                // is removed.
                if (DSToken != null && DSToken.Tables.Count == 1 && DSToken.Tables[0].Rows.Count > 0)
                {
                    DSToken.WriteXml(file);
                }
                else if (DSToken != null && DSToken.Tables.Count == 1)
                {
                    // File.Delete does not throw when the file is already gone, so removing from
                    // an already empty table does not fail here.
                    File.Delete(file);
                }
            }
            catch
            { throw; }
        }

        protected internal static void AddToken(string TokenNo, string DBKey)
        {
            //Add Tokens In Memory
            try
            {
                lock (TokenLock)
                {
                    if (DSToken == null)
                    {
                        DSToken = new DataSet();

                        DataTable dtTokens = new DataTable();
                        dtTokens.Columns.Add("TokenNo", typeof(string));
                        dtTokens.Columns.Add("dbKey", typeof(string));

                        DSToken.Tables.Add(dtTokens);
                    }
                    // A row is kept only when the token is longer than 8 characters and the key
                    // longer than 1: a 9-character token with a 2-character key is stored, an
                    // 8-character token is not. Existing tokens are not checked, so adding the
                    // same token twice leaves two rows, and GetDBKeyFromTokenCache then throws for
                    // it until RemoveToken deletes both.
                    if (Convert.ToString(TokenNo).Length > 8 && Convert.ToString(DBKey).Length > 1)
                        DSToken.Tables[0].Rows.Add(TokenNo, DBKey);

                    SaveTokensInXML();
                }
                // These run outside the lock, even when the row was rejected above, so the caller
                // needs a current request with a session.
                System.Web.HttpContext.Current.Session["Company"] = DBKey;
                System.Web.HttpContext.Current.Session["Token"] = TokenNo;
            }
            catch
            { throw; }
        }
        public static void RemoveToken(string TokenNo, string DBKey)
        {
            try
            {
                //Remove from Memory
                lock (TokenLock)
                {
                    if (DSToken != null && DSToken.Tables[0].Rows.Count > 0)
                    {
                        // Select returns an array, so rows can be removed while this loop walks
                        // it. Quotes are doubled for the filter expression, so a token a'b becomes
                        // the literal 'a''b'. Only TokenNo is matched.
                        foreach (DataRow row in DSToken.Tables[0].Select("TokenNo='" + Convert.ToString(TokenNo).Replace("'", "''") + "'"))//Remove Old  rows 
                        {
                            DSToken.Tables[0].Rows.Remove(row);
                        }

                        SaveTokensInXML();
                    }
                }
            }
            catch
            { throw; }
        }
        public static bool TokenExist(string TokenNo, string Key)
        {
            bool Result = false;
            try
            {
                if (DSToken != null)
                {
                    // A match needs both the token and the key to be equal. CopyToDataTable throws
                    // when no row matches, and the catch turns that into false.
                    if (DSToken.Tables[0].AsEnumerable().Where(w => w.Field<string>("TokenNo") == Convert.ToString(TokenNo) && w.Field<string>("dbKey") == Convert.ToString(Key)).Select(s => s).CopyToDataTable().Rows.Count > 0)
                        Result = true;
                }
            }
            catch (Exception ex)
            {
                Result = false;
            }
            return Result;
        }
        protected internal static string GetDBKeyFromTokenCache(string TokenNo)
        {
            try
            {
                string filter = "TokenNo='" + Convert.ToString(TokenNo).Replace("'", "''") + "'";
                // A null cache, a cache with no table, no matching row and more than one matching
                // row all throw the same message, so callers cannot tell these cases apart.
                if (DSToken == null)
                {
                    throw new Exception("Caching not created");
                }
                else if (DSToken.Tables.Count == 0)
                {
                    throw new Exception("Caching not created");
                }
                else if (DSToken.Tables[0].Select(filter).Length != 1)
                {
                    throw new Exception("Caching not created");
                }
                else
                {
                    // The filter runs a second time here. The row indexer finds the dbKey column
                    // even though the case differs, because DataColumnCollection falls back to a
                    // case-insensitive match on the name.
                    return DSToken.Tables[0].Select(filter)[0]["DBKey"].ToString();
                }
            }
            catch { throw; }
        }
    }
}
