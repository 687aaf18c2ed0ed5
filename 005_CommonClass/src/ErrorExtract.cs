/*
 * Turns a database exception message into a short error code and readable text, through a lazily
 * created singleton that CreateAppAccess's catch block calls.
 */
using System;
using System.Web;
using System.Diagnostics;
using dal;

namespace CommonClass
{
    public class ErrorExtract
    {
        private string Connection = String.Empty;
        /// <summary>
        /// Singleton class 
        /// </summary>
        private static ErrorExtract errorExtract;
        public static ErrorExtract _getInstance
        {
            get
            {
                if (errorExtract == null)
                    errorExtract = new ErrorExtract();
                return errorExtract;
            }
        }
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();

        /// <summary>
        /// Starts from code "0" and the unchanged message, then checks lowercase substrings in
        /// order. A later match overrides an earlier one, so a message containing both "unknown
        /// database" and "access denied for user" ends as 102. A null message makes ToLower throw.
        /// </summary>
        public void GetErrorCode(string OriginalMessage, out string ErrorCode, out String Errormessage)
        {
            ErrorCode = "0";
            Errormessage = OriginalMessage;

            string sErrMsg = String.Empty;
            sErrMsg = OriginalMessage.ToLower();

            // A "procedure or function" message maps to 103 only when it also says "cannot be
            // found in database"; in that case the else-if check for "does not exist" is skipped.
            if (sErrMsg.Contains("procedure or function"))
            {
                if (sErrMsg.Contains("cannot be found in database"))
                {
                    ErrorCode = "103";
                    Errormessage = "Procedure or Funtion Not Found";
                }
            }
            else if (sErrMsg.Contains("procedure") && sErrMsg.Contains("does not exist"))
            {
                ErrorCode = "103";
                Errormessage = "Procedure or Funtion Not Found";
            }

            // Both phrases must appear, so "Unknown column 'x' in 'field list'" gives 109.
            if (sErrMsg.Contains("unknown column") && sErrMsg.Contains("field list"))
            {
                ErrorCode = "109";
                Errormessage = "Column Not Found";
            }

            if (sErrMsg.Contains("unknown database"))
            {
                ErrorCode = "110";
                Errormessage = "Unknown Database";
            }

            if (sErrMsg.Contains("access denied for user"))
            {
                ErrorCode = "102";
                Errormessage = "Application not able to connect Database Server.";
            }
            else if (sErrMsg.Contains("unable to connect to any of the specified mysql hosts"))
            {
                ErrorCode = "102";
                Errormessage = "Application not able to connect Database Server.";
            }
        }



    }
}
