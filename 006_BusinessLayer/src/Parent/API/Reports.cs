/*
 * Lists the staff tied to a class, section and branch, with name, code, contact number, class,
 * subject and incharge flag, by running the GetTeacherClassSubjectList stored procedure, and
 * returns them in a ResponseReportsBO. A lazily created shared Reports instance is handed out by
 * _getInstance. GetClassSubjectStaffList fills the response only inside its branches. When rows
 * come back, it passes on the procedure's @Rcode and @Rmessage; with none, it returns code "0" and
 * a fixed message. Exceptions become code "0", RecordCount 0 and the exception text.
 */
using System;
using System.Collections.Generic;
using dal;
using System.Web;
using System.Data;
using System.Collections;
using BusinessLayer.Parent.API;
using BusinessLayer.Parent.BO;

namespace BusinessLayer.Parent.API
{
    public class Reports
    {
        static Reports objReports;

        /// <summary>
        /// Created on the first read and returned on every later read, so callers share one Reports
        /// instance.
        /// </summary>
        public static Reports _getInstance
        {
            get
            {
                if (objReports == null)
                {
                    objReports = new Reports();
                }
                return objReports;
            }

        }
        /// <summary>
        /// The three ids from objReportsBO are passed unchanged as Int32 inputs. For example, two
        /// staff rows give RecordCount 2 and a responseObject of one ReportsBO whose
        /// ClassSubjectInchargeStaffList has 2 items.
        /// </summary>
        public ResponseReportsBO GetClassSubjectStaffList(ReportsBO objReportsBO)
        {
            ResponseReportsBO objResCls = new ResponseReportsBO();
            try
            {
                Hashtable ht = new Hashtable();
                // Needs the current HTTP context and an application "Setting" Hashtable with
                // "ConnectionString"; if either is missing, the catch below reports code "0".
                Hashtable sh = (Hashtable)HttpContext.Current.Application["Setting"];
               CommandExecutor ce = new CommandExecutor((string)sh["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Name for the first returned table; the code reads it by index 0.
                string[] TableArray = { "StaffList" };
                SpParameters objparameters = new SpParameters(RdbmsType.SqlServer);
                objparameters.Add("@ClassId", System.Data.DbType.Int32, objReportsBO.ClassId, System.Data.ParameterDirection.Input);
                objparameters.Add("@SectionId", System.Data.DbType.Int32, objReportsBO.SectionId, System.Data.ParameterDirection.Input);
                objparameters.Add("@BranchId", System.Data.DbType.Int32, objReportsBO.BranchId, System.Data.ParameterDirection.Input);
                // Outputs read after execution; unlike the empty case, a successful result passes
                // both values on to the caller.
                objparameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objparameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
               ce.ExecuteDataSet(CommandType.StoredProcedure, "GetTeacherClassSubjectList", ds, TableArray, objparameters);
                string Rcode = Convert.ToString(objparameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objparameters.GetOutputParamValue("@Rmessage"));
                // Each call builds its own list, kept apart from other requests on the shared instance.
                List<ClassSubjectInchargeStaffList> objCSISL = new List<ClassSubjectInchargeStaffList>();
                if (ds != null)
                {
                    // With zero rows the procedure's @Rcode and @Rmessage are not used; the
                    // response gets code "0", RecordCount 0 and a null responseObject.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A column missing from the result throws. IsClassIncharge is kept as
                            // whatever text Convert.ToString produces for its value, and DBNull
                            // becomes "".
                            objCSISL.Add(new ClassSubjectInchargeStaffList
                            {
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                IsClassIncharge = Convert.ToString(dr["IsClassIncharge"]),

                            });
                        }
                        // Wraps the staff items in a single ReportsBO so that responseObject is
                        // always a one-element list when rows exist.
                        List<ReportsBO> mm = new List<ReportsBO>();
                        mm.Add(new ReportsBO { ClassSubjectInchargeStaffList = objCSISL });
                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.RecordCount = ds.Tables[0].Rows.Count;
                        objResCls.responseObject = mm;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "record not exist in database";
                        objResCls.RecordCount = 0;
                        objResCls.responseObject = null;
                    }

                }
            }
            catch (Exception ex)
            {
                
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
               // RecordCount is reset here because the failure may come after it was set above.
               objResCls.responseCode = "0";
                objResCls.RecordCount = 0;
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Starts as an empty list; GetClassSubjectStaffList never assigns it.
        /// </summary>
        public List<ClassSubjectInchargeStaffList> objCSISL = new List<ClassSubjectInchargeStaffList>();
    }
}
