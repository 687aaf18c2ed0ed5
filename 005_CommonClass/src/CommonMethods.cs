/*
 * Provides static helpers that a web application uses for permission checks, ID decoding, outgoing
 * mail and file logging. Rights are checked either through a stored procedure run by the dal
 * command executor or against a rights list cached in application state. Every log writer takes
 * one shared lock, reads a folder from app settings, creates it through CreateDirectory and
 * appends to a file named for the current day. The error logger also mails each message on a
 * background task through Email. DecodeString and DecodeArray accept either plain integers or
 * strings that BAL.EncodeDecode can decode, and CheckRightsByCompany depends on DecodeString for
 * its company ID.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Data;
using System.Net;
using System.Web;
using System.Web.Hosting;
using System.Threading.Tasks;
using System.Net.Mail;
using dal;

namespace CommonClass
{
    public class CommonMethods
    {
        public static string Connection = string.Empty;
        /// <summary>
        /// Serializes every log writer and CreateDirectory, so two requests never append to the
        /// same day file at once. Monitor locks are reentrant, so a writer that already holds this
        /// lock can call CreateDirectory or WriteErrLogs on the same thread without deadlocking.
        /// </summary>
        private static readonly object ErrLogLock = new object();
       
        /// <summary>
        /// Asks the pi_CheckRight procedure whether the entity holds the right for the given access
        /// ID. A scalar above zero means granted. Any failure, including a connection or procedure
        /// error, is reported as false, so callers cannot tell a denial from a fault.
        /// </summary>
        public static bool CheckRights(string SRightID, int AppAccessID, string BMCEntityID)
        {
            try
            {

                dal.CommandExecutor rce = new dal.CommandExecutor("PIController");
                dal.SpParameters rParams;
                rParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                string[] sTables = { "brname" };

                rParams.Add("SPRightID", DbType.String, SRightID, ParameterDirection.Input);
                rParams.Add("SPAppAccessID", DbType.Int32, AppAccessID, ParameterDirection.Input);
                rParams.Add("SPEntityID", DbType.String, BMCEntityID, ParameterDirection.Input);

                dynamic retRowId;
                retRowId = rce.ExecuteScalar(CommandType.StoredProcedure, "pi_CheckRight", rParams);
                // The scalar is dynamic, so the comparison is bound at run time. A value that
                // cannot be compared with zero throws, and the catch below turns that into false.
                if (retRowId > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception Ex)
            {
                return false;

            }

        }
        /// <summary>
        /// Works like CheckRights but also scopes the check to one company through
        /// pi_CheckRight_ByCompany.
        /// </summary>
        public static bool CheckRightsByCompany(string SRightID, int AppAccessID, string BMCEntityID, string CompanyID)
        {
            try
            {

                dal.CommandExecutor rce = new dal.CommandExecutor("PIController");
                dal.SpParameters rParams;
                rParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                DataSet ds = new DataSet();
                string[] sTables = { "brname" };

                rParams.Add("SPRightID", DbType.String, SRightID, ParameterDirection.Input);
                rParams.Add("SPAppAccessID", DbType.Int32, AppAccessID, ParameterDirection.Input);
                rParams.Add("SPEntityID", DbType.String, BMCEntityID, ParameterDirection.Input);
                // A null company ID is sent as 0. Otherwise DecodeString accepts either a plain
                // number, such as "42", or an encoded value. If decoding throws, the outer catch
                // returns false.
                rParams.Add("SPCompanyID", DbType.Int32, (CompanyID == null ? 0 : CommonMethods.DecodeString(CompanyID)), ParameterDirection.Input);


                dynamic retRowId;
                retRowId = rce.ExecuteScalar(CommandType.StoredProcedure, "pi_CheckRight_ByCompany", rParams);
                if (retRowId > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                return false;

            }

        }
        /// <summary>
        /// Used only for access type 503, which is checked in memory against the list stored under
        /// Application["Rights"], with no database call. Every other access type is granted
        /// outright.
        /// </summary>
        public static bool CheckRights(string SRightID, int AppAccessID, string BMCEntityID, int CompanyID, int AppAccessTypeID)
        {
            try
            {
                if (AppAccessTypeID == 503)
                {
                    // A match needs RightID, BMEntityID and AppAccessID to agree. If the
                    // application entry is missing or is not a List<Rights>, the as cast yields
                    // null, FindAll throws, and the catch returns false.
                    var valuesCompany = (HttpContext.Current.Application["Rights"] as List<Rights>).FindAll(A => A.RightID == SRightID && A.BMEntityID == BMCEntityID && A.AppAccessID == AppAccessID);
                    if (valuesCompany.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return true;
                }


            }
            catch (Exception ex)
            {
                return false;

            }

        }

        /// <summary>
        /// Appends a separator line and a time-stamped entry to a daily text file under the site's
        /// LogFiles folder, creating the folder first when needed.
        /// </summary>
        public static void CreateLog(string textToWrite)
        {
            try
            {
                string logFilePath = HostingEnvironment.MapPath("~/LogFiles");
                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }

                // The file is named with the ddMMyyyy format, so every entry on one calendar day
                // goes to the same file and later calls append to it.
                StreamWriter Tex = System.IO.File.AppendText(logFilePath + "\\" + DateTime.Now.ToString("ddMMyyyy") + ".txt");
                Tex.WriteLine("------------------");
                Tex.WriteLine(DateTime.Now.ToString("ddMMyyyyhhmmss") + " ## " + textToWrite);
                Tex.Flush();
                Tex.Close();
            }
            catch (Exception Ex)
            {
                // Any IO or path failure is replaced by a generic exception with a fixed message,
                // and the original exception is not kept.
                throw new Exception("Error in writing Log File");
            }


        }
        /// <summary>
        /// Finds the client address, preferring the X-Forwarded-For header set by proxies over the
        /// direct connection address.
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

            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
        /// <summary>
        /// Sends an HTML mail from the fixed support account. To, CC and BCC are each
        /// semicolon-separated lists.
        /// </summary>
        public static void Email(string EmailFromDisplay, string EmailSubject, string EmailTo, string EmailCC, string EmailBCC, string EmailBody, string EmailSignature)
        {
            string Email = "support@mail.example";
            string Password = "YOUR_SMTP_PASSWORD";

            MailMessage mail = new MailMessage();
            mail.From = new MailAddress(Email, EmailFromDisplay);
            string[] emailTosId = EmailTo.Split(';');
            foreach (string email in emailTosId)
            {
                if (!string.IsNullOrEmpty(email))
                    mail.To.Add(new MailAddress(email));
            }

            string[] emailCCsId = EmailCC.Split(';');
            foreach (string email in emailCCsId)
            {
                if (!string.IsNullOrEmpty(email))
                    mail.CC.Add(new MailAddress(email));
            }

            string[] emailBCCsId = EmailBCC.Split(';');
            foreach (string email in emailBCCsId)
            {
                if (!string.IsNullOrEmpty(email))
                    mail.Bcc.Add(new MailAddress(email));
            }

            mail.Subject = EmailSubject;
            mail.Body = EmailBody;
            mail.IsBodyHtml = true;

            SmtpClient smtp = new SmtpClient();
            smtp.Host = "smtp.gmail.com";
            smtp.Port = 587;
            // This order is required. Setting UseDefaultCredentials to true installs the default
            // network credentials, and the next line then replaces them with the explicit account.
            // If the two lines were swapped, the explicit login would be lost.
            smtp.UseDefaultCredentials = true;
            smtp.Credentials = new NetworkCredential(Email, Password);
            // Port 587 with EnableSsl upgrades the connection through STARTTLS before
            // authenticating.
            smtp.EnableSsl = true;
            try
            {
                smtp.Send(mail);
            }
            finally
            {
                smtp.Dispose();
                mail.Dispose();
            }

        }

        /// <summary>
        /// Extends Email. CC and BCC may be null or empty, the signature is appended to the body,
        /// and a single attachment can be fetched from a path or URL.
        /// </summary>
        public static void Email_Advance(string EmailFromDisplay, string EmailSubject, string EmailTo, string EmailCC, string EmailBCC, string EmailBody, string IsAttachmentPath, string EmailSignature)
        {
            try
            {
                string Email = "Email";
                string Password = "*******";

                MailMessage mail = new MailMessage();
                mail.From = new MailAddress(Email, EmailFromDisplay);
                string[] emailTosId = EmailTo.Split(';');
                foreach (string email in emailTosId)
                {
                    if (!string.IsNullOrEmpty(email))
                        mail.To.Add(new MailAddress(email));
                }

                if (!string.IsNullOrEmpty(EmailCC))
                {
                    string[] emailCCsId = EmailCC.Split(';');
                    foreach (string email in emailCCsId)
                    {
                        if (!string.IsNullOrEmpty(email))
                            mail.CC.Add(new MailAddress(email));
                    }
                }

                if (!string.IsNullOrEmpty(EmailBCC))
                {
                    string[] emailBCCsId = EmailBCC.Split(';');
                    foreach (string email in emailBCCsId)
                    {
                        if (!string.IsNullOrEmpty(email))
                            mail.Bcc.Add(new MailAddress(email));
                    }
                }
               
                // The signature is placed after two line breaks, and the whole body is
                // HTML-decoded next. Entity-encoded markup such as "&lt;b&gt;" is therefore
                // rendered as real tags.
                EmailBody = EmailBody + "</br></br>" + EmailSignature;

                mail.Subject = EmailSubject;
                mail.Body = System.Web.HttpUtility.HtmlDecode(EmailBody); ;
                mail.IsBodyHtml = true;
                // An empty string means no attachment. The content is read through WebClient, so
                // both local paths and web addresses are accepted.
                if (IsAttachmentPath != "")
                {
                    Stream stream;
                    using (WebClient client = new WebClient())
                    {
                        stream = client.OpenRead(IsAttachmentPath);
                    }
                    // The attachment name is the last path segment, so "files/report.pdf" is
                    // attached as "report.pdf".
                    string orgName = System.IO.Path.GetFileName(IsAttachmentPath);

                    Attachment attachment = new Attachment(stream, orgName);
                    mail.Attachments.Add(attachment);
                }

                SmtpClient smtp = new SmtpClient();
                smtp.Host = "smtp.gmail.com";
                smtp.Port = 587;
                smtp.UseDefaultCredentials = true;
                smtp.Credentials = new NetworkCredential(Email, Password);
                smtp.EnableSsl = true;
                try
                {
                    smtp.Send(mail);
                }
                finally
                {
                    smtp.Dispose();
                    mail.Dispose();
                }
            }
            catch
            {
                throw;
            }

        }


        /// <summary>
        /// Marks the response object as unauthorised, with code "3", when no connection string is
        /// supplied. The object is returned in every case, and it is left unchanged when a
        /// connection is present.
        /// </summary>
        public static dynamic CheckValidConnection(string connection, dynamic ObjClass)
        {
            try
            {
                if (string.IsNullOrEmpty(connection))
                {
                    ObjClass.responseCode = "3";
                    ObjClass.responseMessage = "Unauthorised access";
                }
                else
                {
                    return ObjClass;
                }
            }
            catch (Exception ex)
            { }
            return ObjClass;
        }

        /// <summary>
        /// Decodes each entry in place, which overwrites the caller's array, and joins the results
        /// with commas. Entries that already parse as integers are kept as they are, and all others
        /// go through BAL.EncodeDecode.Decode. For example, {"7", "9"} becomes "7,9". An empty
        /// array gives an empty string.
        /// </summary>
        public static string DecodeArray(string[] Values)
        {
            int TrynumForEncoding;
            for (int I = 0; I < Values.Length; I++)
            {


                if (int.TryParse(Values[I], out TrynumForEncoding))
                {
                    Values[I] = Convert.ToString(Values[I]);
                }
                else
                {
                    Values[I] = Convert.ToString(BAL.EncodeDecode.Decode(Values[I]));

                }


            }
            return string.Join(",", Values);
        }

        /// <summary>
        /// Turns either a plain integer string or an encoded string into an int. Null, empty and
        /// whitespace input are treated as "0", so " " returns 0.
        /// </summary>
        public static int DecodeString(string Values)
        {
            int NewDecodeVal = 0;
            try
            {
                if (string.IsNullOrWhiteSpace(Values))
                {
                    Values = "0";
                }
                int TrynumForEncoding;
                if (int.TryParse(Values, out TrynumForEncoding))
                {
                    NewDecodeVal = Convert.ToInt32(Values);
                }
                else
                {
                    NewDecodeVal = Convert.ToInt32(BAL.EncodeDecode.Decode(Values));
                }
                return NewDecodeVal;
            }
            catch (Exception Ex)
            {
                // Every parse or decode failure is replaced by a message-less exception. Callers
                // such as CheckRightsByCompany rely on catching it.
                throw new Exception();
            }


        }

        /// <summary>
        /// Appends a time-stamped line to the daily error log in the ErrorLog folder, then mails
        /// the message to support.
        /// </summary>
        public static void WriteErrLogs(string sMsg)
        {
            lock (ErrLogLock)
            {
                string logString;
                try
                {
                    logString = DateTime.Now.ToString() + "|" + sMsg;

                    // A missing ErrorLog setting throws at ToString. The catch below swallows it,
                    // so nothing is written or mailed.
                    string LogFilePath = System.Configuration.ConfigurationManager.AppSettings["ErrorLog"].ToString();
                    CreateDirectory(LogFilePath);



                    // The true argument opens the file for appending, so one yyyy-MM-dd.log file
                    // collects every entry for that day.
                    StreamWriter sw = new StreamWriter(LogFilePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", true);
                    sw.WriteLine(logString);
                    sw.Flush();
                    sw.Close();


                    // The check is case-insensitive because the message is lowered first. Messages
                    // that mention a localhost address are not mailed, which keeps local runs from
                    // sending support mail.
                    if (!sMsg.ToLower().Contains("http://localhost"))
                    {
                        // The returned task is not awaited. The mail goes out in the background,
                        // and logging does not wait on SMTP.
                        ErrorMailSend(sMsg);

                    }

                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                }
                finally
                {
                    logString = null;
                }
            }
        }


        /// <summary>
        /// Writes to a Template log folder derived from the Logs setting. The folder name is plain
        /// string concatenation, so a setting of "D:\Logs\" gives "D:\Logs\Template", while
        /// "D:\Logs" gives "D:\LogsTemplate".
        /// </summary>
        public static void WriteImageCreationLogs(string sMsg)
        {
            lock (ErrLogLock)
            {
                string logString;
                try
                {
                    logString = DateTime.Now.ToString() + "|" + sMsg;
                    string LogFilePath = System.Configuration.ConfigurationManager.AppSettings["Logs"].ToString() + "Template";
                    CreateDirectory(LogFilePath);



                    StreamWriter sw = new StreamWriter(LogFilePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", true);
                    sw.WriteLine(logString);
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                }
                finally
                {
                    logString = null;
                }
            }
        }

        /// <summary>
        /// Sends the error text to the support address on a thread-pool task. Empty CC and BCC
        /// strings are passed so that Email's Split calls succeed. Send failures are swallowed, and
        /// the task always completes with "done".
        /// </summary>
        public static Task<string> ErrorMailSend(string MailMessage)
        {
            return Task.Run(() =>
            {
                try
                {
                    Email("Application Support Team", "Service_Error|", "errors@mail.example", "", "", MailMessage, "");
                }
                catch (Exception ex)
                {

                }
                return "done";
            });
        }


        /// <summary>
        /// Writes general process logs to the folder named by the Logs setting.
        /// </summary>
        public static void WriteLogs(string sMsg)
        {
            lock (ErrLogLock)
            {
                StreamWriter sw = null;

                try
                {
                    string logString = DateTime.Now.ToString() + "|" + sMsg;

                    string LogFilePath = System.Configuration.ConfigurationManager.AppSettings["Logs"].ToString();

                    // A blank path, a missing setting or any write failure is caught and passed to
                    // WriteErrLogs. That call takes ErrLogLock again on the same thread, which
                    // works because the lock is reentrant.
                    if (LogFilePath == string.Empty)
                        throw new Exception("Log path can't be blank !");

                    CreateDirectory(LogFilePath);


                    sw = new StreamWriter(LogFilePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", true);
                    sw.WriteLine(logString);
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    WriteErrLogs("Error in Utility.WriteProcessLog : " + ex.Message);
                }
                finally
                {
                    if (sw != null)
                        sw = null;
                }
            }
        }


        /// <summary>
        /// Keeps invoice entries in their own daily file under the InvoiceLog folder. Failures are
        /// swallowed here, as they are in the error logger.
        /// </summary>
        public static void WriteInvoiceLogs(string sMsg)
        {
            lock (ErrLogLock)
            {
                string logString;
                try
                {
                    logString = DateTime.Now.ToString() + "|" + sMsg;
                    string LogFilePath = System.Configuration.ConfigurationManager.AppSettings["InvoiceLog"].ToString();
                    CreateDirectory(LogFilePath);

                    StreamWriter sw = new StreamWriter(LogFilePath + "\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".log", true);
                    sw.WriteLine(logString);
                    sw.Flush();
                    sw.Close();
                }
                catch (Exception ex)
                {
                    string str = ex.Message;
                }
                finally
                {
                    logString = null;
                }
            }
        }

        /// <summary>
        /// Creates the folder, including any missing parent folders, only when it does not already
        /// exist. Errors are rethrown to the calling log writer, which catches them.
        /// </summary>
        private static void CreateDirectory(string DirectoryName)
        {
            lock (ErrLogLock)
            {
                try
                {
                    if (!Directory.Exists(DirectoryName))
                    {
                        DirectoryInfo di = new DirectoryInfo(DirectoryName);
                        di.Create();
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
        /// <summary>
        /// Removes the session token identified by the token ID and company code, both converted to
        /// strings first. It returns "OK" whenever RemoveToken returns normally, and any exception
        /// it throws reaches the caller.
        /// </summary>
        public static string TokenRemoved(CommonClass.BO.AuthenticateParam AuthenticateParam)
        {
            CommonClass.BO.Token.RemoveToken(Convert.ToString(AuthenticateParam.TokenID), Convert.ToString(AuthenticateParam.CompanyCode));
            return "OK";
        }



    }
}
