/*
 * Wraps SQL Server stored procedures for branch user lists, last admission numbers and staff
 * codes, letter numbers, staff salary and student lists, each behind one public method of this
 * partial class. Every method reads the connection string from the Hashtable in application state
 * under "Setting", sends its inputs plus @Rcode and @Rmessage output parameters, and copies those
 * two outputs into responseCode and responseMessage. Most methods return the first result table as
 * a JSON string in one Student's dtasstring. The letter-number calls return one Student per row,
 * and the admission-number lookup returns a single scalar. The three salary methods first pack
 * StaffSalaryDetail into an untyped DataTable that is sent as a table-valued parameter. Any
 * exception is caught and returned as responseCode "0" with the exception message instead of being
 * thrown.
 */
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Web;

using System.Data.SqlClient;


using System.Net.Http.Headers;
using db = dal.CommandExecutor;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        public ResponseStudent BranchwiseUserList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Starts empty, so a call whose first table has no rows still returns a Student whose
            // dtasstring is "".
            string Str = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string is looked up on every call. Outside a web request
                // HttpContext.Current is null, and a missing "Setting" entry makes the cast chain
                // fail. Either way the catch returns code "0".
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // These names are handed to the executor along with ds. The method itself reads
                // the result only by position, through ds.Tables[0].
                string[] TableNames = { "CountList" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs so the procedure's status can be
                // read back after the call. Their initial values 0 and "" are only what is sent
                // in.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BranchwiseUserList]", ds, TableNames, objParam);
                // Outputs are read only after the procedure has run. Convert.ToString turns the
                // Int16 code into text, so a code of 1 reaches the caller as "1".
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();


                // Indexing Tables[0] assumes the procedure returned at least one result set. If
                // none came back, the index throws and the catch answers with code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes a DataTable as an array of objects keyed by column name; for
                    // example, two rows give "[{...},{...}]".
                    Str = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    dtasstring = Str,
                });
                // Code and message come straight from the procedure and Rcode is not inspected
                // here, so a status reported through @Rcode still arrives with a non-null
                // responseObject.
                return new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // Every exception, from the connection-string lookup to the database call, becomes
                // responseCode "0" with the exception text and a null responseObject.
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public ResponseStudent GetLastEnteredAdmNo(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string Str = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "CountList" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // SchoolId is the only input sent. Action and BranchId on the request object play
                // no part in this call.
                objParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[lastEnteredAdmissionNo]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();


                // An empty first table leaves dtasstring as "", while Rcode and Rmessage still
                // come from the procedure.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Str = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    dtasstring = Str,
                });
                return new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // Failures reach the caller only as code "0" plus ex.Message; no partial result is
                // returned.
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public ResponseStudent GetLastEnteredStaffCode(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string Str = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The table name differs from the admission-number call, but the result is still
                // read by position from Tables[0].
                string[] TableNames = { "LastEnteredStaffCode" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLastEnteredStaffCode]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();


                // As in the methods above, no rows means dtasstring stays "" and the response list
                // still holds one Student.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Str = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    dtasstring = Str,
                });
                return new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public ResponseStudent GetSaveLetterNo_TuitionFeeSOLROTIA(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParam.Add("@LetterNo", DbType.Int32, objStudent.LetterNo, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSaveLetterNo_TuitionFeeSOLROTIA", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Rows are mapped only when exactly one table comes back. Zero tables, or two or
                // more, leave the list empty while the response still carries Rcode and Rmessage.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // Each row must have BranchId and LetterNo columns. A missing column
                        // throws ArgumentException, and a DBNull value makes Convert.ToInt32 throw
                        // InvalidCastException; both end in the catch with code "0". A string
                        // value "12" converts to 12.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            LetterNo = Convert.ToInt32(item["LetterNo"]),
                        });
                    }
                }
                return new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // On failure responseObject is null, unlike success, where it is a list that may
                // be empty.
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Saves one month's salary lines for a branch through
        /// Fee.SaveStaffSalleryDetailsForCommon, sending all lines at once as a table-valued
        /// parameter. It returns only the procedure's code and message, never data.
        /// </summary>
        public ResponseStudent SalaryStaffDetailsForCommon(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Starts null and is assigned in both the try and the catch, so each path returns a
            // freshly built response.
            ResponseStudent objeResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "Staff Salary" };
                // Columns are added without a type, so DataTable makes each one a string column
                // and stores the values as text. SQL Server matches a structured parameter's
                // columns by position, not by name, so the order of these Add calls must follow
                // the server table type's column order.
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId");
                dt.Columns.Add("MonthId");
                dt.Columns.Add("Branchid");
                dt.Columns.Add("LWOP");
                dt.Columns.Add("BasicConsolePay");
                dt.Columns.Add("EffSalary");
                dt.Columns.Add("EPfSalary");
                dt.Columns.Add("EPFMain");
                dt.Columns.Add("FPF");
                dt.Columns.Add("EPF");
                dt.Columns.Add("HMAll");
                dt.Columns.Add("Effec");
                dt.Columns.Add("BoardingAll");
                dt.Columns.Add("spcBoardingAll");
                dt.Columns.Add("TDSRecove");
                dt.Columns.Add("TDS");
                dt.Columns.Add("NETDeb");
                dt.Columns.Add("SigCLEncashment");
                dt.Columns.Add("SecurityPerMonth");
                dt.Columns.Add("NetSalary");
                dt.Columns.Add("OverTime");
                // A null StaffSalaryDetail makes this loop throw NullReferenceException, which the
                // catch reports as code "0". An empty list sends an empty table, and three salary
                // items produce three rows.
                foreach (var item in objStudent.StaffSalaryDetail)
                {
                    // Rows.Add assigns values by position, so this argument list must keep the
                    // same order as the columns above; item.Branchid fills the "Branchid" column.
                    dt.Rows.Add(item.StaffId, item.MonthId, item.Branchid, item.LWOP, item.BasicConsolePay, item.EffSalary,
                        item.EPfSalary, item.EPFMain, item.FPF, item.EPF, item.HMAll, item.Effec, item.BoardingAll,
                        item.spcBoardingAll, item.TDSRecove, item.TDS, item.NETDeb, item.SigCLEncashment,
                        item.SecurityPerMonth, item.NetSalary, item.OverTime);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured carries the DataTable, since the DbType enum
                // used by Add has no table-valued type.
                objParam.AddSQL("@SalaryDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @BranchId and @MonthId are sent at request level, separately from the per-row
                // Branchid and MonthId columns inside the table.
                objParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);

                objParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);

                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No DataSet is passed to this call. Only the output parameters are read back
                // afterwards.
                objCmd.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveStaffSalleryDetailsForCommon", objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                // responseObject stays null on success too, so callers learn the outcome only from
                // responseCode and responseMessage.
                objeResponse = new ResponseStudent();
                objeResponse.responseCode = Rcode;
                objeResponse.responseMessage = Rmessage;
                objeResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objeResponse = new ResponseStudent();
                objeResponse.responseCode = "0";
                objeResponse.responseMessage = ex.Message;
                objeResponse.responseObject = null;
                return objeResponse;
            }
            return objeResponse;
        }
        public ResponseStudent EditDeleteStaffSalaryCommon(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objeResponse = new ResponseStudent();
            try
            {
                string Str = string.Empty;
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "Staff Salary" };
                // This layout ends with Paid and Remarks, two columns beyond the one in
                // SalaryStaffDetailsForCommon. The column list here and the Rows.Add arguments
                // below must change together.
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId");
                dt.Columns.Add("MonthId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("LWOP");
                dt.Columns.Add("BasicConsolePay");
                dt.Columns.Add("EffSalary");
                dt.Columns.Add("EPfSalary");
                dt.Columns.Add("EPFMain");
                dt.Columns.Add("FPF");
                dt.Columns.Add("EPF");
                dt.Columns.Add("HMAll");
                dt.Columns.Add("Effec");
                dt.Columns.Add("BoardingAll");
                dt.Columns.Add("spcBoardingAll");
                dt.Columns.Add("TDSRecove");
                dt.Columns.Add("TDS");
                dt.Columns.Add("NETDeb");
                dt.Columns.Add("SigCLEncashment");
                dt.Columns.Add("SecurityPerMonth");
                dt.Columns.Add("NetSalary");
                dt.Columns.Add("OverTime");
                dt.Columns.Add("Paid");
                dt.Columns.Add("Remarks");
                foreach (var item in objStudent.StaffSalaryDetail)
                {
                    dt.Rows.Add(item.StaffId, item.MonthId, item.Branchid, item.LWOP, item.BasicConsolePay, item.EffSalary,
                        item.EPfSalary, item.EPFMain, item.FPF, item.EPF, item.HMAll, item.Effec, item.BoardingAll,
                        item.spcBoardingAll, item.TDSRecove, item.TDS, item.NETDeb, item.SigCLEncashment,
                        item.SecurityPerMonth, item.NetSalary, item.OverTime, item.Paid, item.Remarks);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed through as given; this method itself does not branch on it.
                objParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParam.AddSQL("@SalaryDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                // @StaffId comes from the request object, independent of the StaffId values inside
                // each table row.
                objParam.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[EditDeleteStaffSalaryCommon]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Reading Tables[0] assumes at least one result set. With none, the index
                    // throws and the catch returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Str = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objeResponse = new ResponseStudent();
                        objeResponse.responseCode = "0";
                        objeResponse.responseMessage = "No record exist";
                        objeResponse.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = Str,
                    });
                    // These assignments run whether or not rows came back. An empty first table
                    // therefore still yields Rcode, Rmessage, RecordCount 0 and one Student whose
                    // dtasstring is "".
                    objeResponse.responseCode = Rcode;
                    // RecordCount is the row count of the first returned table. For example, 12
                    // rows give 12, whatever number of salary rows was sent in.
                    objeResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objeResponse.responseObject = objStudentList;
                    objeResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objeResponse = new ResponseStudent();
                objeResponse.responseCode = "0";
                objeResponse.responseMessage = ex.Message;
                objeResponse.responseObject = null;
                return objeResponse;
            }
            return objeResponse;
        }
        /// <summary>
        /// Sends master salary figures for a branch's staff to
        /// [salary].[GetStaffForMasterSalaryEntry] as a structured parameter. It returns the
        /// procedure's first table as JSON with its row count.
        /// </summary>
        public ResponseStudent GetStaffForMasterSalaryEntry(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objeResponse = new ResponseStudent();
            try
            {
                string Str = string.Empty;
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "Staff Salary" };
                // This table has its own 14-column layout, starting with StaffId, BranchId and
                // BasicSalary, and does not share the monthly salary layout. Its column order must
                // match both the Rows.Add call below and the server's table type.
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("BasicSalary");
                dt.Columns.Add("HMAll");
                dt.Columns.Add("BoardingAll");
                dt.Columns.Add("TDSPerMonth");
                dt.Columns.Add("AdvancePerMonth");
                dt.Columns.Add("TotalAdvance");
                dt.Columns.Add("SecurityPerMonth");
                dt.Columns.Add("TotalSecurity");
                dt.Columns.Add("txtOtherAllowance1");
                dt.Columns.Add("txtOtherAllowance2");
                dt.Columns.Add("txtOtherdeduction1");
                dt.Columns.Add("txtOtherdeduction2");
                foreach (var item in objStudent.StaffSalaryDetail)
                {
                    // item.Branchid is written into the "BranchId" column. Values are placed by
                    // position, so the difference in spelling does not matter.
                    dt.Rows.Add(item.StaffId, item.Branchid, item.BasicSalary, item.HMAll, item.BoardingAll,
                        item.TDSPerMonth, item.AdvancePerMonth, item.TotalAdvance, item.SecurityPerMonth,
                        item.TotalSecurity, item.txtOtherAllowance1, item.txtOtherAllowance2, item.txtOtherdeduction1, item.txtOtherdeduction2);
                }
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParam.AddSQL("@SalaryDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                // No @MonthId is sent here, unlike the two monthly salary methods above.
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                objParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);

                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[GetStaffForMasterSalaryEntry]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // When the first table has rows they are serialized; otherwise dtasstring
                    // stays "".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Str = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objeResponse = new ResponseStudent();
                        objeResponse.responseCode = "0";
                        objeResponse.responseMessage = "No record exist";
                        objeResponse.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = Str,
                    });
                    // The procedure's code and message replace any values set in the empty-table
                    // branch, so the caller always sees Rcode and Rmessage.
                    objeResponse.responseCode = Rcode;
                    objeResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objeResponse.responseObject = objStudentList;
                    objeResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objeResponse = new ResponseStudent();
                objeResponse.responseCode = "0";
                objeResponse.responseMessage = ex.Message;
                objeResponse.responseObject = null;
                return objeResponse;
            }
            return objeResponse;
        }
        /// <summary>
        /// Looks up an admission number for a branch and fee group with SqlConnection and
        /// SqlCommand directly, not through the command executor. It returns the number as text in
        /// a single AdmissionList item.
        /// </summary>
        public ResponseClass<AdmissionList> GetAdmissionNumberBasedOnFeeGroup(int branchId, int feeGroupId)
        {
            ResponseClass<AdmissionList> objeResponse = new ResponseClass<AdmissionList>();
            try
            {
                // The using blocks dispose the command and the connection even when a call inside
                // throws, so the connection is closed on every path.
                using (SqlConnection conn = new SqlConnection((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]))
                {
                    using (SqlCommand cmd = new SqlCommand("Sp_GetAdmissionNoBasedOnFeeGroup", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        // Input parameters
                        cmd.Parameters.AddWithValue("@BranchId", branchId);
                        cmd.Parameters.AddWithValue("@FeeGroupId", feeGroupId);

                        // Output parameters
                        SqlParameter paramRcode = new SqlParameter("@Rcode", SqlDbType.Int)
                        {
                            Direction = ParameterDirection.Output
                        };
                        // The declared size of 50 caps the message the procedure can send back at
                        // 50 characters.
                        SqlParameter paramRmessage = new SqlParameter("@Rmessage", SqlDbType.NVarChar, 50)
                        {
                            Direction = ParameterDirection.Output
                        };

                        cmd.Parameters.Add(paramRcode);
                        cmd.Parameters.Add(paramRmessage);

                        conn.Open();

                        // ExecuteScalar returns only the first column of the first row. It returns
                        // null when no row comes back.
                        object result = cmd.ExecuteScalar();
                        // A SQL NULL and an empty result both end as 0: DBNull is caught by the
                        // test, and Convert.ToInt32(null) returns 0. A scalar of 1045 becomes 1045
                        // and then the string "1045".
                        int admissionNumber = result != DBNull.Value ? Convert.ToInt32(result) : 0;


                        // Output parameters are read after ExecuteScalar has finished and closed
                        // its reader, which is when SqlClient fills them in. A NULL output becomes
                        // "" through DBNull.ToString.
                        objeResponse.responseCode = paramRcode.Value.ToString();
                        objeResponse.responseMessage = paramRmessage.Value.ToString();
                        objeResponse.responseObject = new List<AdmissionList> { new AdmissionList { AdmissionNumber = admissionNumber.ToString() } };
                    }
                }
            }
            catch (Exception ex)
            {
                // Only code and message are set on failure. responseObject keeps whatever value
                // the new ResponseClass started with.
                objeResponse.responseMessage = ex.Message;
                objeResponse.responseCode = "0";
            }
            return objeResponse;
        }
        /// <summary>
        /// Fetches a record for an enquiry id within a branch through
        /// [dbo].[GetStudentRecordBYEnquiryMaster]. It returns the first table as JSON together
        /// with its row count.
        /// </summary>
        public ResponseStudent GetStudentRecordBYEnquiryMaster(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objeResponse = new ResponseStudent();
            try
            {
                string Str = string.Empty;
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "Staff Salary" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The request's StudentID is the value sent as @StudentEnquiryMasterId.
                objParam.Add("@StudentEnquiryMasterId", DbType.Int32, objStudent.StudentID, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentRecordBYEnquiryMaster]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The check reads Tables[0], so a call that returns no result set at all ends
                    // in the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Str = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objeResponse = new ResponseStudent();
                        objeResponse.responseCode = "0";
                        objeResponse.responseMessage = "No record exist";
                        objeResponse.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = Str,
                    });
                    // As in the salary methods, these lines run for empty results too, so
                    // RecordCount 0 with dtasstring "" marks a lookup that found nothing.
                    objeResponse.responseCode = Rcode;
                    objeResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objeResponse.responseObject = objStudentList;
                    objeResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objeResponse = new ResponseStudent();
                objeResponse.responseCode = "0";
                objeResponse.responseMessage = ex.Message;
                objeResponse.responseObject = null;
                return objeResponse;
            }
            return objeResponse;
        }
        /// <summary>
        /// Runs [Fee].[StudentDetailList] for a branch, class, section and list of student ids. It
        /// returns the first table as JSON with its row count.
        /// </summary>
        public ResponseStudent StudentDetailList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string Str = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "StudentIdList" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // StudentIdList is passed unchanged as one string parameter; this method neither
                // splits nor checks it.
                objParam.Add("@StudentIdList", DbType.String, objStudent.StudentIdList, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentDetailList]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // Unlike BranchwiseUserList, the Student is added only when rows exist. An empty
                // result therefore gives an empty responseObject list rather than one Student with
                // dtasstring "".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    Str = JsonConvert.SerializeObject(ds.Tables[0]);
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = Str,
                    });
                }
                // RecordCount reads Tables[0] again, so it is 0 for an empty table and otherwise
                // equals the number of rows serialized above.
                return new ResponseStudent
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Follows the same flow as GetSaveLetterNo_TuitionFeeSOLROTIA but calls
        /// [dbo].[GetSaveLetterNo_CharacterCertificateSOLROTIA]. BranchId and LetterNo go in, and
        /// each returned row comes back as a Student holding those two values.
        /// </summary>
        public ResponseStudent GetSaveLetterNo_CharacterCertificateSOLROTIA(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();
                db objCmd = new db((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParam.Add("@LetterNo", DbType.Int32, objStudent.LetterNo, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSaveLetterNo_CharacterCertificateSOLROTIA]", ds, TableNames, objParam);
                string Rcode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Mapping requires exactly one returned table. Otherwise the list stays empty and
                // only the code and message carry the outcome.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // A LetterNo value of "7" converts to 7. A DBNull in either column throws,
                        // and the catch returns code "0" with a null responseObject.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            LetterNo = Convert.ToInt32(item["LetterNo"]),
                        });
                    }
                }
                return new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
