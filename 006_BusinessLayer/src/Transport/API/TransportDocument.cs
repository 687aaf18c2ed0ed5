/*
 * Wraps the "PromoteTransport" stored procedure behind a shared instance, turning a request object
 * into SQL parameters and the procedure's outputs into a response object. SaveGetPromoteTransport
 * packs the selected transport ids into a one-column table parameter and adds the scalar fields,
 * mapping nulls and blanks to defaults. It then reads back the return code, the message and the
 * first result table. The connection string comes from the application-wide "Setting" hashtable
 * and the caller address from the current request, so the method needs a live HttpContext.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public partial class TransportDocument
    {
        #region###################### Singleton ####################
        /// <summary>
        /// Holds the shared instance, which stays null until _getInstance is first read, then is
        /// created once and reused.
        /// </summary>
        static TransportDocument objectTransportDocument;
        public static TransportDocument _getInstance
        {
            get
            {
                if (objectTransportDocument == null)
                {
                    objectTransportDocument = new TransportDocument();
                }
                return TransportDocument.objectTransportDocument;
            }
        }
        #endregion

        #region ######################## Handle DBNull Object ########################
        private object GetStringOrDbNull(string value)
        {
            // Blank or whitespace-only strings become DBNull so the procedure receives SQL NULL;
            // for example "  " gives DBNull while "Move" passes through unchanged.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            // A null value is replaced by defaultValue, so a missing id or branch is sent as 0
            // rather than NULL.
            return value.GetValueOrDefault(defaultValue);
        }
        #endregion

        public static string GetString(DataRow dr, string columnName)
        {
            // Returns an empty string when the column is absent or holds DBNull, so callers can
            // read optional columns without checking first.
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }
        public static int GetInt(DataRow dr, string columnName)
        {
            // Follows the same rule for integers and yields 0 for an absent or DBNull column.
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }




        public static string GetIPAddress()
        {
            HttpContext Context = System.Web.HttpContext.Current;
            string ipAddress = Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(ipAddress))
            {
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }
            // Without the forwarded header, the address of the direct connection is used.
            return Context.Request.ServerVariables["REMOTE_ADDR"];
        }

        public ResponseTransportDocumentBO SaveGetPromoteTransport(TransportDocumentBO objSaveGetPromoteTransport)
        {
            ResponseTransportDocumentBO Response = new ResponseTransportDocumentBO();
            try
            {
                CommandExecutor ceAssignedCourseToBranch = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsResponse = new DataSet();
                string[] TblNames = new string[] { "Transport Promote" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // One row is added per selected transport, and a null id becomes a row holding 0.
                // An empty list sends an empty table, and a null list throws inside the foreach,
                // which the catch below handles.
                DataTable dtIds = new DataTable();
                dtIds.Columns.Add("TransportId", typeof(int));
                foreach (TransportNameIdList cId in objSaveGetPromoteTransport.transportNameIdList)
                {
                    dtIds.Rows.Add(GetIntOrDefault(cId.TransportId, 0));
                }
                spParameters.AddSQL("@SelectedIds", SqlDbType.Structured, dtIds, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, GetStringOrDbNull(objSaveGetPromoteTransport.Action), ParameterDirection.Input);
                spParameters.Add("@OldBranchId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.BranchId, 0), ParameterDirection.Input);
                spParameters.Add("@NewBranchId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.NewBranchId, 0), ParameterDirection.Input);
                spParameters.Add("@CompanyMasterId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.CompanyMasterId, 0), ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.CreatedBy, 0), ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);

                // These output parameters are filled by the procedure and read back after
                // execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceAssignedCourseToBranch.ExecuteDataSet(CommandType.StoredProcedure, "PromoteTransport", dsResponse, TblNames, spParameters);
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Only the first result table is serialized to JSON. The result is an empty string
                // when the procedure returns no table or no rows.
                string dataRowsAsString = dsResponse.Tables.Count > 0 && dsResponse.Tables[0].Rows.Count > 0
                    ? Newtonsoft.Json.JsonConvert.SerializeObject(dsResponse.Tables[0])
                    : string.Empty;
                Response.responseCode = rCode;
                Response.responseMessage = rMessage;
                Response.RecordCount = dsResponse.Tables.Count > 0 ? dsResponse.Tables[0].Rows.Count : 0;
                Response.responseObject = new List<TransportDocumentBO>()
                {
                    new TransportDocumentBO()
                    {
                        dtasstring = dataRowsAsString
                    }
                };
            }

            catch (Exception ex)
            {
                // On any exception the code is "0" and the message is the exception text.
                // responseObject and RecordCount are left unset.
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
            }
            return Response;
        }
    }
}
