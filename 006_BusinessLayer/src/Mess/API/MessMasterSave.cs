/*
 * Saves one or more mess records by packing the request's name and location pairs into a
 * table-valued parameter and calling the Mess.AddMess stored procedure. The connection string
 * comes from the application-level Setting hashtable, so the call must run inside an ASP.NET
 * request where HttpContext.Current is set. A lazily created shared instance is handed out through
 * _getInstance, and AddMessMaster keeps its working data in locals. The procedure's @Rcode and
 * @Rmessage outputs decide the response, and any exception becomes a response with code "0" and
 * the exception text.
 */
namespace BusinessLayer.Mess.API
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using dal;
    using BusinessLayer;
    using BusinessLayer.CommonClass;
    using BusinessLayer.Mess.BO;

    public class MessMasterSave
    {
        /// <summary>
        /// Backing field for _getInstance; it is created on the first read and reused by every
        /// later caller.
        /// </summary>
        static MessMasterSave messMaster;

        public static MessMasterSave _getInstance
        {
            get
            {
                if (messMaster == null)
                {
                    messMaster = new MessMasterSave();
                }
                return messMaster;
            }
        }

        public List<BusinessLayer.Mess.BO.MessList> objMessList { get; set; }
        public List<MessMasterSaveBO> objMessMasterSaveBOList { get; set; }
        public ResponseMessMasterSaveBO AddMessMaster(MessMasterSaveBO objMessMasterSaveBO)
        {
            DataSet ds = new DataSet();
            string ReturnCode = "";
            string ReturnMsg = "";
            // Column order must match the database table type, because SQL Server maps
            // table-valued parameter columns by position.
            DataTable dtMessMasterList = new DataTable();
            dtMessMasterList.Columns.Add("MessName");
            dtMessMasterList.Columns.Add("MessLocation");
            ResponseMessMasterSaveBO objOutPut = new ResponseMessMasterSaveBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                string[] TableNames = new string[1]; TableNames[0] = "Mess Master";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objMessMasterSaveBO.Action, ParameterDirection.Input);
                if (objMessMasterSaveBO.Action.ToLower() == "save")
                {
                    foreach (var p in objMessMasterSaveBO.MessList)
                    {
                        dtMessMasterList.Rows.Add(p.MessName, p.MessLocation);
                    }
                    // On save @MessId goes as NULL, so the request's own id fields play no part
                    // here.
                    spParameters.Add("@MessId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.AddSQL("@List", SqlDbType.Structured, dtMessMasterList, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objMessMasterSaveBO.BranchId, ParameterDirection.Input);
                    // The comparison ignores case, so "Active" or "ACTIVE" becomes 1 and any other
                    // text, such as "Inactive", becomes 0.
                    if (objMessMasterSaveBO.IsActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParameters.Add("@CreatedBy", DbType.Int32, objMessMasterSaveBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddMess", ds, TableNames, spParameters);
                // Convert.ToString turns a NULL output into an empty string, which is not "0" and
                // so takes the first branch below.
                ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Any non-zero code is passed through with the procedure's message; only "0" gets
                // the fixed text and a RecordCount of 0.
                if (ReturnCode != "0")
                {
                    objOutPut.responseCode = ReturnCode;
                    objOutPut.responseMessage = ReturnMsg;
                }
                else
                {
                    objOutPut.responseMessage = "Record not save in database";
                    objOutPut.RecordCount = 0;
                    objOutPut.responseCode = "0";

                }

            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }
    }
}
