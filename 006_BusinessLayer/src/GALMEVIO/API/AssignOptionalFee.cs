/*
 * Wraps three SQL Server stored procedures for optional-fee assignments, each called through the
 * dal CommandExecutor with SpParameters. AddUpdateGetAssignOptionalFee and
 * RemoveUnAssignOptionalFee use the request's Action to choose which inputs to send. They pack the
 * request's item list into a table-valued parameter and return the first result set as a JSON
 * string. RemoveAssignOptionalFee sends the item list with no Action and returns only the
 * procedure's code and message. Every method reads the @Rcode and @Rmessage outputs and turns any
 * exception into responseCode "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using System;
using System.Collections;
using System.Data;
using System.Web;
using dal;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.API
{
    public class AssignOptionalFee
    {
        /// <summary>
        /// Created on the first read of _getInstance and then reused, so every caller that goes
        /// through that property shares one object.
        /// </summary>
        private static AssignOptionalFee objectAssignOptionalFee = null;

        public static AssignOptionalFee _getInstance
        {
            get
            {
                if (objectAssignOptionalFee == null)
                {
                    objectAssignOptionalFee = new AssignOptionalFee();
                }
                return objectAssignOptionalFee;
            }
        }

        public List<AssignOptionalFeeList> objAssignOptionalFeeList
        {
            get;
            set;
        }

        public ResponseAssignOptionalFeeBO AddUpdateGetAssignOptionalFee(AssignOptionalFeeBO objAssignOptionalFeeBO)
        {
            ResponseAssignOptionalFeeBO objResponseBO = new ResponseAssignOptionalFeeBO();
            string json = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                // The connection string is read from the application-wide Setting hashtable.
                // Outside a web request HttpContext.Current is null, so this line throws and the
                // catch reports the error.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // Columns added without a type are string columns, so each item's values are
                // stored as text. A structured parameter's columns are matched to the SQL table
                // type by position, so reordering these columns changes which value lands in which
                // table-type column.
                DataTable dtCompare = new DataTable();
                dtCompare.Columns.Add("BranchId");
                dtCompare.Columns.Add("MonthValue");
                dtCompare.Columns.Add("FeeId");
                dtCompare.Columns.Add("StudentId");
                dtCompare.Columns.Add("IsActive");
                CommandExecutor commandExecutor = new CommandExecutor(connectionString, true);
                string[] array = new string[1]
                {
                    "AssignOptionalFee"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAssignOptionalFeeBO.Action, ParameterDirection.Input);
                string text = "";
                if (objAssignOptionalFeeBO.Action.ToLower() == "get")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objAssignOptionalFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CurrentClassId", DbType.Int32, objAssignOptionalFeeBO.CurrentClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, objAssignOptionalFeeBO.SectionId, ParameterDirection.Input);
                    spParameters.Add("@FeeId", DbType.Int32, objAssignOptionalFeeBO.FeeId, ParameterDirection.Input);
                    // dtCompare has no rows at this point, so a get call sends a detail table with
                    // zero rows.
                    spParameters.AddSQL("@AssignOptionalFeeDetails", SqlDbType.Structured, dtCompare, ParameterDirection.Input);                   
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Admno", DbType.String, objAssignOptionalFeeBO.AdmissionNo, ParameterDirection.Input);
                    if (text.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignOptionalFeeBO.Action.ToLower() == "save")
                {
                    // A null assignOptionalFeeList throws here and is reported through the catch.
                    // An empty list sends a detail table with zero rows.
                    foreach (AssignOptionalFeeList item in objAssignOptionalFeeBO.assignOptionalFeeList)
                    {
                        dtCompare.Rows.Add(item.BranchId, item.MonthValue, item.FeeId, item.StudentId, item.IsActive);
                    }
                    spParameters.Add("@BranchId", DbType.Int32, objAssignOptionalFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CurrentClassId", DbType.Int32, objAssignOptionalFeeBO.CurrentClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, objAssignOptionalFeeBO.SectionId, ParameterDirection.Input);
                    // Save sends no fee filter and no admission number; each row's FeeId travels
                    // inside the detail table instead.
                    spParameters.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);                  
                    spParameters.AddSQL("@AssignOptionalFeeDetails", SqlDbType.Structured, dtCompare, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objAssignOptionalFeeBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@Admno", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (text.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // Only the write path records the caller's IP address; get sends null.
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                // The outputs are registered after the branch, so every Action gets them,
                // including values that matched neither branch.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills dataSet from the procedure. The code below reads Tables[0], so a call that
                // yields no table fails there and ends in the catch.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetAssignOptionalFee", dataSet, array, spParameters);
                objAssignOptionalFeeList = new List<AssignOptionalFeeList>();

                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode can be "" as well as the procedure's code.
                string text3 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string text4 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // With zero rows, json stays string.Empty rather than "[]". Otherwise
                    // Newtonsoft writes the table as a JSON array with one object per row, keyed
                    // by column name. For example, two rows give [{...},{...}] and RecordCount 2.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        json = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    // The result is wrapped as a one-element list whose only populated field is
                    // optionalAssignStatus.
                    List<AssignOptionalFeeBO> list = new List<AssignOptionalFeeBO>();
                    list.Add(new AssignOptionalFeeBO
                    {
                        optionalAssignStatus = json
                    });
                    objResponseBO.responseCode = text3;
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseBO.responseObject = list;
                    objResponseBO.responseMessage = text4;
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here, whether from the Action, the setting lookup, the
                // database or a missing result table. The response carries "0" and the exception
                // text, and responseObject stays unset.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        public ResponseAssignOptionalFeeBO RemoveUnAssignOptionalFee(AssignOptionalFeeBO objAssignOptionalFeeBO)
        {
            ResponseAssignOptionalFeeBO objResponseBO = new ResponseAssignOptionalFeeBO();
            string json = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtCompare = new DataTable();
                dtCompare.Columns.Add("BranchId");
                dtCompare.Columns.Add("MonthId");
                dtCompare.Columns.Add("FeeId");
                dtCompare.Columns.Add("StudentId");
                dtCompare.Columns.Add("IsActive");
                CommandExecutor commandExecutor = new CommandExecutor(connectionString, true);
                string[] array = new string[1]
                {
                    "AssignOptionalFee"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAssignOptionalFeeBO.Action, ParameterDirection.Input);
                string text = "";
                if (objAssignOptionalFeeBO.Action.ToLower() == "get")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objAssignOptionalFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CurrentClassId", DbType.Int32, objAssignOptionalFeeBO.CurrentClassId, ParameterDirection.Input);
                    // Unlike the get in AddUpdateGetAssignOptionalFee, this get filters by
                    // MonthValue and sends no admission number.
                    spParameters.Add("@MonthValue", DbType.Int32, objAssignOptionalFeeBO.MonthValue, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, objAssignOptionalFeeBO.SectionId, ParameterDirection.Input);
                    spParameters.Add("@FeeId", DbType.Int32, objAssignOptionalFeeBO.FeeId, ParameterDirection.Input);                                    
                    spParameters.Add("@ToMonth", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.AddSQL("@AssignOptionalFeeDetails", SqlDbType.Structured, dtCompare, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (text.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignOptionalFeeBO.Action.ToLower() == "remove")
                {
                    // A null assignOptionalFeeList throws here and is reported through the catch.
                    // Each row's second column holds the item's MonthValue.
                    foreach (AssignOptionalFeeList item in objAssignOptionalFeeBO.assignOptionalFeeList)
                    {
                        dtCompare.Rows.Add(item.BranchId, item.MonthValue, item.FeeId, item.StudentId, item.IsActive);
                    }
                    spParameters.Add("@BranchId", DbType.Int32, objAssignOptionalFeeBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CurrentClassId", DbType.Int32, objAssignOptionalFeeBO.CurrentClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, objAssignOptionalFeeBO.SectionId, ParameterDirection.Input);
                    spParameters.Add("@MonthValue", DbType.Int32, objAssignOptionalFeeBO.MonthValue, ParameterDirection.Input);                    
                    // Only remove passes a ToMonth value; get sends it as null.
                    spParameters.Add("@ToMonth", DbType.Int32, objAssignOptionalFeeBO.ToMonth, ParameterDirection.Input);
                    spParameters.Add("@FeeId", DbType.Int32, objAssignOptionalFeeBO.FeeId, ParameterDirection.Input);                    
                    spParameters.AddSQL("@AssignOptionalFeeDetails", SqlDbType.Structured, dtCompare, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objAssignOptionalFeeBO.CreatedBy, ParameterDirection.Input);
                    if (text.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // As in AddUpdateGetAssignOptionalFee, the code below assumes the call filled at
                // least one table.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.RemoveGetAssignOptionalFee2", dataSet, array, spParameters);
                objAssignOptionalFeeList = new List<AssignOptionalFeeList>();

                string text3 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string text4 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // With zero rows, optionalAssignStatus is an empty string and RecordCount is
                    // 0.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        json = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }
                    List<AssignOptionalFeeBO> list = new List<AssignOptionalFeeBO>();
                    list.Add(new AssignOptionalFeeBO
                    {
                        optionalAssignStatus = json
                    });
                    objResponseBO.responseCode = text3;
                    objResponseBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseBO.responseObject = list;
                    objResponseBO.responseMessage = text4;
                }
            }
            catch (Exception ex)
            {
                // The response gets "0" and the exception text; responseObject is left unset.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        public ResponseAssignOptionalFeeBO RemoveAssignOptionalFee(AssignOptionalFeeBO objAssignOptionalFeeBO)
        {
            ResponseAssignOptionalFeeBO objResponseBO = new ResponseAssignOptionalFeeBO();
            string json = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtCompare = new DataTable();
                dtCompare.Columns.Add("BranchId");
                dtCompare.Columns.Add("MonthValue");
                dtCompare.Columns.Add("FeeId");
                dtCompare.Columns.Add("StudentId");
                dtCompare.Columns.Add("IsActive");
                CommandExecutor commandExecutor = new CommandExecutor(connectionString, true);
                string[] array = new string[1]
                {
                    "AssignOptionalFee"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The rows are built on every call, with no Action check. A null list throws and
                // is reported through the catch.
                foreach (AssignOptionalFeeList item in objAssignOptionalFeeBO.assignOptionalFeeList)
                {
                    dtCompare.Rows.Add(item.BranchId, item.MonthValue, item.FeeId, item.StudentId, item.IsActive);
                }
                spParameters.Add("@BranchId", DbType.Int32, objAssignOptionalFeeBO.BranchId, ParameterDirection.Input);
                spParameters.AddSQL("@AssignOptionalFeeDetails", SqlDbType.Structured, dtCompare, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Fee].[RemoveAssignOptionalFee]", spParameters);
                objAssignOptionalFeeList = new List<AssignOptionalFeeList>();

                // A null or DBNull output becomes "" here.
                string text3 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string text4 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = text3;

                objResponseBO.responseMessage = text4;
            }
            catch (Exception ex)
            {
                // The response gets "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
    }
}
