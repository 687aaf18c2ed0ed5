/*
 * Sends one request about compulsory-field assignments to the stored procedure
 * [Greeting].[AddUpdateGetAssignCompulsoryField] and turns its first result table into a list of
 * AssignCompulsoryFieldBO inside a ResponseAssignCompulsoryFieldBO. Callers reach a single lazily
 * created instance through _getInstance and call AddUpateGetAssignCompulsoryField. That method
 * reads the connection string from the application's "Setting" table, picks the parameters by
 * Action, runs the procedure and copies its Rcode and Rmessage outputs into the response. Any
 * exception becomes response code "0" with a fixed message instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;
using BusinessLayer.SuperAdmin.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class AssignCompulsoryField
    {
       
        /// <summary>
        /// Backing field for the shared instance; it stays null until the first read of
        /// _getInstance and is reused by every later read.
        /// </summary>
        private static AssignCompulsoryField assignCompulsoryField;
        public static AssignCompulsoryField _getInstance
        {
            get
            {
                if (assignCompulsoryField == null)
                {
                    assignCompulsoryField = new AssignCompulsoryField();
                }

                return assignCompulsoryField;
            }
        }
        /// <summary>
        /// Holds the rows from the last call on the shared instance; each call answers with its
        /// own list.
        /// </summary>
        public List<AssignCompulsoryFieldBO> objAssignCompulsoryFieldBOList { get; set; }
        public List<AssignCompulsoryFieldBO> objAssignCompulsoryFieldImagesList { get; set; }
        /// <summary>
        /// Builds the parameters from the request, runs the procedure once and maps its rows.
        /// "save" and "update" send the assignment fields, while any other Action sends only
        /// BranchId and ColumnType and leaves every other input null. The result code and message
        /// come from the procedure's output parameters, not from the return value of
        /// ExecuteDataSet.
        /// </summary>
        public ResponseAssignCompulsoryFieldBO AddUpateGetAssignCompulsoryField(AssignCompulsoryFieldBO objAssignCompulsoryFieldBO)
        {
            ResponseAssignCompulsoryFieldBO responseobj;
            DataSet dsInformation;
            responseobj = new ResponseAssignCompulsoryFieldBO();
            try
            {
                Hashtable Tb = new Hashtable();
                // Needs a live HttpContext and an Application["Setting"] Hashtable; if either is
                // missing the lookup throws and the call ends in the catch with code "0".
                Tb = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.ICommandExecutor objCommand = new CommandExecutor((string)Tb["ConnectionString"], true);
                dsInformation = new DataSet();
                String[] Tables = { "tblAssignCompulsoryField" };
                dal.SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objAssignCompulsoryFieldBO.Action, ParameterDirection.Input);
                // Action is compared in lower case, so "Save" and "SAVE" take this branch too; a
                // null Action throws here and is reported through the catch.
                if (objAssignCompulsoryFieldBO.Action.ToLower() == "save" || objAssignCompulsoryFieldBO.Action.ToLower() == "update")
                {
                    if (objAssignCompulsoryFieldBO.Action.ToLower() == "save")
                    {
                        // A save sends a null AssignId, while an update passes the request's
                        // AssignId.
                        objParam.Add("@AssignId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@AssignId", DbType.Int32, objAssignCompulsoryFieldBO.AssignId, ParameterDirection.Input);
                    }
                
                    // Id, IsActive and CreatedOn are always null from this method; Ids is passed
                    // as the request's string without parsing.
                    objParam.Add("@Id", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, objAssignCompulsoryFieldBO.SchoolId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objAssignCompulsoryFieldBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@ColumnType", DbType.String, objAssignCompulsoryFieldBO.ColumnType, ParameterDirection.Input);
                    objParam.Add("@Ids", DbType.String, objAssignCompulsoryFieldBO.Ids, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.String, objAssignCompulsoryFieldBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any Action other than save or update sends only BranchId and ColumnType as
                    // values.
                    objParam.Add("@AssignId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Id", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objAssignCompulsoryFieldBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@ColumnType", DbType.String, objAssignCompulsoryFieldBO.ColumnType, ParameterDirection.Input);
                    objParam.Add("@Ids", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }

                objParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Rcode and Rmessage are outputs; 0 and "" are only starting values and are read
                // back after the call.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                int retVal;
                retVal = objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[AddUpdateGetAssignCompulsoryField]", dsInformation, Tables, objParam);
                String ResCode;
                String ResMessage;
                // Convert.ToString turns a null or DBNull output into an empty string, so ResCode
                // is "" rather than null when the procedure sets nothing.
                ResCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                ResMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                // The list is attached to the instance before the row check, so after a call with
                // no rows the property holds an empty list.
                List<AssignCompulsoryFieldBO> objRows = new List<AssignCompulsoryFieldBO>();
                objAssignCompulsoryFieldBOList = objRows;
                if (dsInformation != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the caller gets
                    // code "0" from the catch.
                    if (dsInformation.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsInformation.Tables[0].Rows)
                        {
                            // Columns are read by name. Convert.ToInt32 throws on DBNull, so a
                            // null in AssignId, Id, SchoolId, BranchId or IsActive fails the whole
                            // call, while the string columns turn null into "".
                            objRows.Add(new AssignCompulsoryFieldBO
                            {
                                AssignId = Convert.ToInt32(dr["AssignId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                CompulsoryColumnName = Convert.ToString(dr["CompulsoryColumnName"]),
                                ColumnType = Convert.ToString(dr["ColumnType"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])

                            });
                        }
                        responseobj.responseObject = objRows;
                        responseobj.responseCode = ResCode;
                        // RecordCount equals the number of rows mapped; for example, three rows
                        // give a list of three and RecordCount 3.
                        responseobj.RecordCount = dsInformation.Tables[0].Rows.Count;
                        responseobj.responseMessage = ResMessage;
                    }
                    else
                    {
                        // When no rows come back, the procedure's Rcode and Rmessage are still
                        // passed on to the caller.
                        responseobj.responseCode = ResCode;
                        responseobj.responseMessage = ResMessage;
                        responseobj.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, whether from settings, the database or a column cast, ends
                // here; its details are dropped and responseObject is not set.
                responseobj.responseCode = "0";
                responseobj.RecordCount = 0;
                responseobj.responseMessage = "Message Not Available";
            }
            return responseobj;
        }

    }
}
