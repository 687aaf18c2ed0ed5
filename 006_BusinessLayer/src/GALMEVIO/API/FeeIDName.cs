/*
 * Calls two stored procedures and turns the first result table of each into a response object: one
 * returns fee id and name pairs for a branch and student, the other staff id and name pairs for a
 * school. Both methods read the connection string from the "Setting" hashtable in the web
 * application's state, so they need a current HTTP context. Each call stores its new list on a
 * public property of the instance. Callers share one instance through _getInstance, so that
 * property holds whichever call ran last. Exceptions are caught and returned as response code "0"
 * with the exception's message.
 */
namespace BusinessLayer.GALMEVIO.API
{
    using BusinessLayer.GALMEVIO.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Web;

    public class FeeIDName
    {
        /// <summary>
        /// Stays null until _getInstance is first read.
        /// </summary>
        private static FeeIDName FeeIDNameObject = null;
        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read.
        /// </summary>
        public static FeeIDName _getInstance
        {
            get
            {
                if (FeeIDNameObject == null)
                {
                    FeeIDNameObject = new FeeIDName();
                }
                return FeeIDNameObject;
            }
        }

        /// <summary>
        /// Set to a new list on each GetFeeIDName call before any rows are read, so it stays empty
        /// when no rows come back.
        /// </summary>
        public List<FeeIDNameList> objFeeIDNameList { get; set; }
        /// <summary>
        /// Passes BranchId and StudentId to Fee.GetFeeIDName, maps each row's FeeId and FeeName
        /// into the list, and wraps the list in one FeeIDNameBO inside responseObject.
        /// </summary>
        public ResponseFeeIDNameBO GetFeeIDName(FeeIDNameBO objFeeIDNameBO)
        {
            ResponseFeeIDNameBO objResultFeeIDNameBO = new ResponseFeeIDNameBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable htParamValues = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBranchDetail = new DataSet();
                string[] arrBranchDetailTablesName = { "FeeStructure" };
                SpParameters objBranchDetailParam = new SpParameters(RdbmsType.SqlServer);
                objBranchDetailParam.Add("@BranchId", DbType.Int32, objFeeIDNameBO.BranchId, ParameterDirection.Input);
                objBranchDetailParam.Add("@StudentId", DbType.Int32, objFeeIDNameBO.StudentId, ParameterDirection.Input);
                // These output parameters carry the procedure's own status code and message. Their
                // initial values only fill the slots.
                objBranchDetailParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objBranchDetailParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result set is loaded into a table named "FeeStructure", which the code
                // below reads as Tables[0].
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeIDName", dsBranchDetail, arrBranchDetailTablesName, objBranchDetailParam);
                // Turns the Int16 code into text to fit the string responseCode. For example, 1
                // becomes "1".
                string Rcode = Convert.ToString(objBranchDetailParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objBranchDetailParam.GetOutputParamValue("@Rmessage"));
                List<FeeIDNameList> lstFeeIDName = new List<FeeIDNameList>();
                objFeeIDNameList = lstFeeIDName;
                if (dsBranchDetail != null)
                {
                    if (dsBranchDetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drRow in dsBranchDetail.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull FeeId, and the catch below turns
                            // that into a "0" response.
                            lstFeeIDName.Add(new FeeIDNameList()
                            {
                                FeeId = Convert.ToInt32(drRow["FeeId"]),
                                FeeName = Convert.ToString(drRow["FeeName"]),
                            });
                        }
                        // Holds one item whose FeeIDNameListObject carries all fee rows, so
                        // callers read responseObject[0] rather than one item per row.
                        List<FeeIDNameBO> LIstFeeIDName = new List<FeeIDNameBO>();
                        LIstFeeIDName.Add(new FeeIDNameBO()
                        {
                            FeeIDNameListObject = lstFeeIDName
                        });
                        objResultFeeIDNameBO.responseCode = Rcode;
                        objResultFeeIDNameBO.responseMessage = Rmessage;
                        // Counts fee rows, so three rows give 3 while responseObject stays a
                        // one-element list.
                        objResultFeeIDNameBO.RecordCount = dsBranchDetail.Tables[0].Rows.Count;
                        objResultFeeIDNameBO.responseObject = LIstFeeIDName;
                    }
                    else
                    {
                        // With no rows, the procedure's output code and message are not used and
                        // responseObject is left unset.
                        objResultFeeIDNameBO.responseMessage = "Record not exist in database";
                        objResultFeeIDNameBO.RecordCount = 0;
                        objResultFeeIDNameBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Code "0" is also used for the empty case, so callers tell a failure from no data
                // only by responseMessage.
                objResultFeeIDNameBO.responseCode = "0";
                objResultFeeIDNameBO.responseMessage = ex.Message;
            }
            return objResultFeeIDNameBO;
        }

        /// <summary>
        /// Set to a new list on each GetStaffDetailOfFeeModule call, so it holds only the last
        /// call's rows.
        /// </summary>
        public List<FeeAssignNameList> objFeeAssignNameList { get; set; }
        /// <summary>
        /// Follows the same flow as GetFeeIDName but is keyed only on SchoolId. It maps StaffId and
        /// StaffName into FeeAssignNameList items.
        /// </summary>
        public ResponseFeeIDNameBO GetStaffDetailOfFeeModule(FeeIDNameBO objFeeIDNameBO)
        {
            ResponseFeeIDNameBO objResultFeeIDNameBO = new ResponseFeeIDNameBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable htParamValues = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBranchDetail = new DataSet();
                // The staff rows also go into a table named "FeeStructure", and only its position
                // Tables[0] is read.
                string[] arrBranchDetailTablesName = { "FeeStructure" };
                SpParameters objBranchDetailParam = new SpParameters(RdbmsType.SqlServer);
                objBranchDetailParam.Add("@SchoolId", DbType.Int32, objFeeIDNameBO.SchoolId, ParameterDirection.Input);
                objBranchDetailParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objBranchDetailParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetStaffDetailOfFeeModule]", dsBranchDetail, arrBranchDetailTablesName, objBranchDetailParam);
                string Rcode = Convert.ToString(objBranchDetailParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objBranchDetailParam.GetOutputParamValue("@Rmessage"));
                List<FeeAssignNameList> lstFeeAssignName = new List<FeeAssignNameList>();
                objFeeAssignNameList = lstFeeAssignName;
                if (dsBranchDetail != null)
                {
                    if (dsBranchDetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drRow in dsBranchDetail.Tables[0].Rows)
                        {
                            lstFeeAssignName.Add(new FeeAssignNameList()
                            {
                                StaffId = Convert.ToInt32(drRow["StaffId"]),
                                StaffName = Convert.ToString(drRow["StaffName"]),
                            });
                        }
                        // The staff list goes into FeeAssignNameList on a single FeeIDNameBO, and
                        // its fee list is left unset.
                        List<FeeIDNameBO> LIstFeeAssignName = new List<FeeIDNameBO>();
                        LIstFeeAssignName.Add(new FeeIDNameBO()
                        {
                            FeeAssignNameList = lstFeeAssignName
                        });
                        objResultFeeIDNameBO.responseCode = Rcode;
                        objResultFeeIDNameBO.responseMessage = Rmessage;
                        objResultFeeIDNameBO.RecordCount = dsBranchDetail.Tables[0].Rows.Count;
                        objResultFeeIDNameBO.responseObject = LIstFeeAssignName;
                    }
                    else
                    {
                        // As in GetFeeIDName, an empty result sets code "0" instead of the
                        // procedure's output code.
                        objResultFeeIDNameBO.responseMessage = "Record not exist in database";
                        objResultFeeIDNameBO.RecordCount = 0;
                        objResultFeeIDNameBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Database errors and failed StaffId conversions both end here as code "0" with
                // the exception text.
                objResultFeeIDNameBO.responseCode = "0";
                objResultFeeIDNameBO.responseMessage = ex.Message;
            }
            return objResultFeeIDNameBO;
        }
    }
}
