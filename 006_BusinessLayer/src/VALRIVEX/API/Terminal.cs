/*
 * Fetches terminal id and name pairs from SQL Server through the SP_GETDelTerminalList stored
 * procedure. It returns them in a ResponseTerminal together with the procedure's output code and
 * message. Callers reach the one shared instance through _getInstance, which creates it on first
 * use. Each call to GetTerminalList builds its connection from the application-level "Setting"
 * hashtable of the current HTTP request, so an active HttpContext is required.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Web;
using System.Net.Http;

namespace BusinessLayer.VALRIVEX.API
{
    public class Terminal
    {
        static Terminal terminal;

        public static Terminal _getInstance
        {
            get
            {
                if (terminal == null)
                    terminal = new Terminal();
                return terminal;
            }
        }

        List<BusinessLayer.VALRIVEX.BO.Terminal> objTerminalList { get; set; }





        /// <summary>
        /// Passes the caller's Action, TransportId and TerminalId to the procedure. Any exception,
        /// such as a null argument or no current HttpContext, is caught and returned as code "0"
        /// with the exception text and a null list, instead of being thrown.
        /// </summary>
        public ResponseTerminal GetTerminalList(BusinessLayer.VALRIVEX.BO.Terminal objTerminal, BO.Common objCommon)
        {
            ResponseTerminal Response = new ResponseTerminal();
            string Rcode = "";
            string Rmessage = "";
            try
            {
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsInfo = new DataSet();
                string[] tableNames = { "Terminal Master" };
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                pCollection.Add("@TransportId", DbType.Int32, objTerminal.TransportId, ParameterDirection.Input);
                pCollection.Add("@TerminalId", DbType.Int32, objTerminal.TerminalId, ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelTerminalList", dsInfo, tableNames, pCollection);
                // The output parameters are read only after execution has finished; an Int16
                // output of 1 becomes the string "1".
                Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                List<BO.Terminal> objTerminalList = new List<BO.Terminal>();

                // An empty first table still gives a response that carries the procedure's code
                // and message with an empty, non-null list.
                if (dsInfo != null && dsInfo.Tables.Count > 0 && dsInfo.Tables[0] != null)
                {
                    foreach (DataRow dr in dsInfo.Tables[0].Rows)
                    {
                        // A DBNull TerminalId makes Convert.ToInt32 throw, so a single bad row
                        // turns the whole call into the catch response. A DBNull TerminalName
                        // becomes an empty string.
                        objTerminalList.Add(new BO.Terminal
                        {
                            TerminalId = Convert.ToInt32(dr["TerminalId"]),
                            TerminalName = Convert.ToString(dr["TerminalName"])
                        });
                    }
                }
                Response = new ResponseTerminal { responseCode = Rcode, responseMessage = Rmessage, responseObject=objTerminalList };


            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                Response = new ResponseTerminal { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return Response;
        }
    }

}
