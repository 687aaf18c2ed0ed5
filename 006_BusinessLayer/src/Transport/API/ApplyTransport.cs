/*
 * Adds, fetches, deletes or changes the status of student transport applications through one
 * stored procedure, Fee.AddGetApplyTransport, chosen by the request's Action text. The method
 * copies fields from the request's applyTransportList and fills a fixed set of parameters with
 * values or DBNull according to the action. It then runs the procedure and maps the rows of its
 * first result set into ApplyTransportList items. The shared instance is created lazily on first
 * access, and all outcomes, including exceptions, come back in a ResponseApplyTransportBO rather
 * than being thrown.
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class ApplyTransport
    {
        public List<ApplyTransportList> objApplyTransportList { get; set; }
        private static ApplyTransport applyTransport;
        /// <summary>
        /// Builds the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static ApplyTransport _getInstance
        {
            get
            {
                if (applyTransport == null)
                {
                    applyTransport = new ApplyTransport();
                }
                return applyTransport;
            }
        }

        public ResponseApplyTransportBO AddGetApplyTransport(ApplyTransportBO objApplyTransportBO)
        {

            // The response is created before the try so the catch block can fill the same object.
            ResponseApplyTransportBO objResponse = new ResponseApplyTransportBO();
            try
            {
                DataSet resultDataSet = new DataSet();
                DataTable dtGetResponse = new DataTable();
                Hashtable appSettings = new Hashtable();
                appSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string databaseFrom = (string)appSettings["ConnectionString"];
                CommandExecutor dbCon = new CommandExecutor(databaseFrom, true);
                String[] tableNames = { "ApplyTransport" };
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.Add("@Action", DbType.String, objApplyTransportBO.Action, ParameterDirection.Input);
                // These defaults are sent when the list is empty: 0 for the ids and "" for the
                // strings.
                int BranchId = 0;
                int ApplyId = 0;
                int StudentId = 0;
                int TransportId = 0;
                string Status = "";
                string ApplyDate = "";
                if (objApplyTransportBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last item counts. With items
                    // for branch 3 and then branch 5, @BranchId is 5. A null list throws, and the
                    // error is reported through the catch.
                    foreach (var item in objApplyTransportBO.applyTransportList)
                    {
                        BranchId = item.BranchId;
                        ApplyId = item.ApplyId;
                        StudentId = item.StudentId;
                        TransportId = item.TransportId;
                        Status = item.Status;
                        ApplyDate = item.ApplyDate;
                    }
                    cmdParms.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    // Save passes @ApplyId as DBNull even though ApplyId was copied from the item,
                    // so the procedure gets no apply id for this action.
                    cmdParms.Add("@ApplyId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    cmdParms.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    cmdParms.Add("@Status", DbType.String, Status, ParameterDirection.Input);
                    cmdParms.Add("@ApplyDate", DbType.String, ApplyDate, ParameterDirection.Input);
                }
                else if (objApplyTransportBO.Action.ToLower() == "get")
                {
                    foreach (var item in objApplyTransportBO.applyTransportList)
                    {
                        BranchId = item.BranchId;
                        ApplyId = item.ApplyId;
                        StudentId = item.StudentId;
                        TransportId = item.TransportId;
                        Status = item.Status;
                        ApplyDate = item.ApplyDate;
                    }
                    // Get filters by branch and student only. The other four inputs are sent as
                    // DBNull.
                    cmdParms.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    cmdParms.Add("@ApplyId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
                    cmdParms.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@ApplyDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objApplyTransportBO.Action.ToLower() == "getall")
                {
                    foreach (var item in objApplyTransportBO.applyTransportList)
                    {
                        BranchId = item.BranchId;
                        ApplyId = item.ApplyId;
                        StudentId = item.StudentId;
                        TransportId = item.TransportId;
                        Status = item.Status;
                        ApplyDate = item.ApplyDate;
                    }
                    // Getall sends only the branch. Every other input is DBNull.
                    cmdParms.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    cmdParms.Add("@ApplyId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@ApplyDate", DbType.String, DBNull.Value, ParameterDirection.Input); 
                   
                }
                else if (objApplyTransportBO.Action.ToLower() == "delete")
                {
                    foreach (var item in objApplyTransportBO.applyTransportList)
                    {
                        // Only ApplyId is copied for delete, so @BranchId is sent as its default
                        // of 0.
                        ApplyId = item.ApplyId;
                    }
                    cmdParms.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    cmdParms.Add("@ApplyId", DbType.Int32, ApplyId, ParameterDirection.Input);
                    cmdParms.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@ApplyDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objApplyTransportBO.Action.ToLower()== "status")
                {                  
                    foreach (var item in objApplyTransportBO.applyTransportList)
                    {
                        // Status copies ApplyId, Status and BranchId from the last item. Those
                        // three are the only inputs that are not null.
                        ApplyId= item.ApplyId;
                        Status= item.Status;
                        BranchId = item.BranchId;
                    }
                    cmdParms.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    cmdParms.Add("@ApplyId", DbType.Int32, ApplyId, ParameterDirection.Input);
                    cmdParms.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    cmdParms.Add("@Status", DbType.String, Status, ParameterDirection.Input);
                    cmdParms.Add("@ApplyDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Both outputs are added last, for every action. After the call they are read back
                // and converted to strings, so an @Rcode of 1 becomes "1".
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and loads its first result set into resultDataSet under the
                // name "ApplyTransport".
                dbCon.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddGetApplyTransport", resultDataSet, tableNames, cmdParms);
                string rCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // This local list, not the property of the same name, receives the rows and goes
                // into the response.
                List<ApplyTransportList> objApplyTransportList = new List<ApplyTransportList>();
                if (resultDataSet != null)
                {
                    // Tables[0] is read without a count check. If the procedure returns no result
                    // set, the exception here is reported through the catch block. For delete or
                    // status with no rows, the procedure's code and message are returned; other
                    // actions with no rows get "Record not exist in database" with code "0".
                    if (resultDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in resultDataSet.Tables[0].Rows)
                        {
                            // Columns are read without DBNull checks. Convert.ToString turns a
                            // null into "", but a null in an integer column makes Convert.ToInt32
                            // throw, and the catch then reports that message with code "0".
                            objApplyTransportList.Add(new ApplyTransportList()
                            {
                                ApplyId = Convert.ToInt32(dr["ApplyId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                Status = Convert.ToString(dr["Status"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                TransportName = Convert.ToString(dr["TransportName"])
                            });
                        }
                        // The rows are wrapped in a one-element list of ApplyTransportBO, the same
                        // shape as the request.
                        List<ApplyTransportBO> str = new List<ApplyTransportBO>();
                        str.Add(new ApplyTransportBO()
                        {
                            applyTransportList = objApplyTransportList,
                        });
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMessage;
                        // RecordCount is the number of rows in the first result set.
                        objResponse.RecordCount = resultDataSet.Tables[0].Rows.Count;
                        objResponse.responseObject = str;
                    }
                    else if (objApplyTransportBO.Action.ToLower() == "delete" || objApplyTransportBO.Action.ToLower() == "status")
                    {
                        objResponse.responseMessage = rMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = rCode;
                    }
                    else
                    {
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // The exception text replaces the message and the code becomes "0". responseObject
                // and RecordCount are not cleared here.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
