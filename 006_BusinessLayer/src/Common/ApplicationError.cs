/*
 * Stores an exception, the request URL and the browser type as one errorlog row and returns the
 * database-generated ErrorLogID, or Int64.MinValue when nothing was logged.
 */
using System;

namespace BusinessLayer.Common
{
    public static class ApplicationError
    {
        public static Int64 ErrorHandling(Exception ex, String strQueryString, String strBrowserType)
        {
            string strMessage = string.Empty;
            Int64 ErrorId = Int64.MinValue;
            try
            {//nothing to add for this error
                // An exception whose message is exactly "File does not exist." is not logged.
                if (ex.Message != "File does not exist.")
                {
                    if (ex.InnerException != null)
                    {
                        // Stores the inner exception's full text, including its type and stack;
                        // when there is no inner exception the column gets an empty string.
                        strMessage = ex.InnerException.ToString();
                    }
                    using (DataLayer.EDMX.epsEntities1 context = new DataLayer.EDMX.epsEntities1())
                    {
                        DataLayer.EDMX.errorlog el = new DataLayer.EDMX.errorlog();
                        el.Message = ex.Message;
                        el.Source = ex.Source;
                        el.TargetSite = ex.TargetSite.ToString();
                        el.StackTrace = ex.StackTrace;
                        el.InnerException = strMessage;
                        el.RequestURL = strQueryString;
                        el.BrowserType = strBrowserType;
                        el.AuditDate = Convert.ToDateTime(DateTime.Now);
                        context.errorlogs.AddObject(el);
                        context.SaveChanges();
                        // The key is read after SaveChanges, once the database has assigned it.
                        ErrorId= el.ErrorLogID;

                    }
                }
            }
            catch
            {
            }
            // Any failure while logging, such as a null TargetSite or a database error, is
            // swallowed and leaves Int64.MinValue.
            return ErrorId;
        }
      
    }
}
