/*
 * Fetches transport id and name pairs from SQL Server through SP_GETDelTransportList. It returns
 * them in a ResponseTransport together with the procedure's output code and message. The one
 * shared instance comes from _getInstance, which creates it on first use. Each call builds its
 * connection from the application "Setting" hashtable of the current HTTP request.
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
    public class Transport
    {
        static Transport transport;

        public static Transport _getInstance
        {
            get
            {
                if (transport == null)
                    transport = new Transport();
                return transport;
            }
        }

        List<BusinessLayer.VALRIVEX.BO.Transport> objTransportList { get; set; }





        /// <summary>
        /// Sends the caller's Action and TransportId to the procedure. Any exception, such as a
        /// null objCommon or no current HttpContext, comes back as code "0" with the exception
        /// message and a null list.
        /// </summary>
        public ResponseTransport GetTransportList(BusinessLayer.VALRIVEX.BO.Transport objTransport, BO.Common objCommon)
        {
            ResponseTransport Response = new ResponseTransport();
            string Rcode = "";
            string Rmessage = "";
            try
            {
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsInfo = new DataSet();
                string[] tableNames = { "Transport Master" };
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                pCollection.Add("@TransportId", DbType.Int32, objTransport.TransportId, ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelTransportList", dsInfo, tableNames, pCollection);
                Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                List<BO.Transport> objTransportList = new List<BO.Transport>();

                // An empty first table still returns the procedure's Rcode and Rmessage with an
                // empty list. The staff timetable lookups, by contrast, switch to code "0" in that
                // case.
                if (dsInfo != null && dsInfo.Tables.Count > 0 && dsInfo.Tables[0] != null)
                {
                    foreach (DataRow dr in dsInfo.Tables[0].Rows)
                    {
                        // A DBNull TransportId aborts the whole call through the catch. A DBNull
                        // TransportName maps to an empty string.
                        objTransportList.Add(new BO.Transport
                        {
                            TransportId = Convert.ToInt32(dr["TransportId"]),
                            TransportName = Convert.ToString(dr["TransportName"])
                        });
                    }
                }
                Response = new ResponseTransport { responseCode = Rcode, responseMessage = Rmessage, responseObject = objTransportList };


            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                Response = new ResponseTransport { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }

            return Response;
        }
    }

}
