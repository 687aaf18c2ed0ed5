/*
 * Each method maps fields of a BO.Student to parameters for one SQL Server stored procedure, runs
 * it through dal.CommandExecutor, and packs the outcome into a ResponseStudent. Every method
 * follows the same order: it reads the connection string from the application's "Setting" table,
 * adds the inputs, adds the @Rcode and @Rmessage outputs, executes, and only then reads the
 * outputs. The save method returns the student id that the procedure writes back. The read methods
 * serialize one or two result tables to JSON strings on a single BO.Student. Any exception becomes
 * a response with code "0", the exception message and a null object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Collections;
using BusinessLayer.VALRIVEX.BO;
using System.Configuration;
using dal;
using System.Diagnostics;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.ConstrainedExecution;
using Newtonsoft.Json.Linq;
using System.Globalization;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student: Common
    {
         public ResponseStudent SaveUpdateStudentNewZENRATIA(BO.Student objStudent)
        {
            ResponseStudent rs = null;

            try
            {
                Hashtable hshInput = new Hashtable();
                // The connection string is looked up on every call from the Hashtable stored in
                // HttpContext.Current.Application["Setting"], so this only works inside a web
                // request after that setting has been loaded. If either is missing, the resulting
                // exception is caught below.
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@ShiftRemarks", DbType.String, objStudent.ShiftRemarks,ParameterDirection.Input);
                // This is the only parameter that is both sent and read back. The current
                // StudentId goes in, and whatever value the procedure leaves in it becomes the id
                // returned to the caller.
                sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                sp.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                sp.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                sp.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                sp.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                sp.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                sp.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                sp.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                sp.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                sp.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // A null subject list or subject id list is sent as an empty string rather than as
                // a null, so the procedure always gets a string for these two.
                sp.Add("@SubjectList", DbType.String, objStudent.SubjectList == null?"": objStudent.SubjectList, ParameterDirection.Input);
                sp.Add("@SubjectIdList", DbType.String, objStudent.SubjectIdList==null ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                sp.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                sp.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                sp.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                sp.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                sp.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                sp.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                sp.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                sp.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                sp.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                sp.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                sp.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                sp.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                sp.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // These four parameters are always sent as database NULL, whatever the BO.Student
                // holds, so this method never passes a registration type, student type, inserted
                // type or status.
                sp.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                sp.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
               
                // An empty or null date is sent as NULL; any other value is re-formatted from
                // day-first to ISO order, e.g. "05-03-2012" becomes "2012-03-05", and is still
                // passed as a string.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    // ParseExact with the invariant culture accepts only the exact dd-MM-yyyy
                    // pattern, so "5-3-2012" or "2012-03-05" throws a FormatException and the
                    // whole save is abandoned through the catch block before anything reaches the
                    // database.
                    DateTime admissionDate = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@AdmissionDate", DbType.String, admissionDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime AnniversaryDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@AnniversaryDate", DbType.String, AnniversaryDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime DOB = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@DOB", DbType.String, DOB.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sp.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                sp.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
				// The client IP comes from CommonMethods.GetIPAddress at call time, not from
				// objStudent.
				sp.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

				sp.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
				// FeeGroupId is declared as a string parameter here, so its value is passed
				// through as whatever it converts to.
				sp.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                sp.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                sp.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                sp.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
               
                sp.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                sp.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                sp.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                sp.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                sp.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                sp.Add("@UseTransport", DbType.String, objStudent.UseTransport, ParameterDirection.Input);
                sp.Add("@UseCafeteria", DbType.String, objStudent.UseCafeteria, ParameterDirection.Input);
                sp.Add("@BusNo", DbType.String, objStudent.BusNo, ParameterDirection.Input);
                sp.Add("@SiblingName", DbType.String, objStudent.SiblingName, ParameterDirection.Input);
                sp.Add("@SiblingClass", DbType.String, objStudent.SiblingClass, ParameterDirection.Input);

                sp.Add("@FatherImage", DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                sp.Add("@MotherImage", DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                sp.Add("@GuardianImage1", DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                sp.Add("@GuardianImage2", DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);

                sp.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                sp.Add("@AnnualIncome", DbType.String, objStudent.AnnualIncome, ParameterDirection.Input);

                sp.Add("@HostelNo", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                sp.Add("@RegistrationNoix", DbType.String, objStudent.RegistrationNoix, ParameterDirection.Input);
                sp.Add("@RegistrationNox", DbType.String, objStudent.RegistrationNox, ParameterDirection.Input);
                sp.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                sp.Add("@CBSERollNoX", DbType.String, objStudent.CBSERollNoX, ParameterDirection.Input);
                sp.Add("@CBSERollNoXII", DbType.String, objStudent.CBSERollNoXII, ParameterDirection.Input);
                // This is the only 64-bit parameter; the permanent education number is sent as
                // Int64, while the other numeric ids are Int32.
                sp.Add("@PermanentEducationNum", DbType.Int64, objStudent.PermanentEducationNum, ParameterDirection.Input);
                // The eight Check flags below are sent as Boolean parameters, one per document
                // check held on objStudent.
                sp.Add("@CheckBirthCertificate", DbType.Boolean, objStudent.CheckBirthCertificate, ParameterDirection.Input);
                sp.Add("@CheckFamilyId", DbType.Boolean, objStudent.CheckFamilyId, ParameterDirection.Input);
                sp.Add("@CheckTC", DbType.Boolean, objStudent.CheckTC, ParameterDirection.Input);
                sp.Add("@CheckStudentImage", DbType.Boolean, objStudent.CheckStudentImage, ParameterDirection.Input);
                sp.Add("@CheckResult", DbType.Boolean, objStudent.CheckResult, ParameterDirection.Input);
                sp.Add("@CheckAadharCard", DbType.Boolean, objStudent.CheckAadharCard, ParameterDirection.Input);
                sp.Add("@CheckPENNo", DbType.Boolean, objStudent.CheckPENNo, ParameterDirection.Input);
                sp.Add("@CheckSRNNo", DbType.Boolean, objStudent.CheckSRNNo, ParameterDirection.Input);

                sp.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                sp.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);

                sp.Add("@Apaarid", DbType.String, objStudent.ApaarId, ParameterDirection.Input);

                // The @Rcode and @Rmessage outputs must be declared before execution so the
                // procedure can fill them; their initial values 0 and "" are only placeholders for
                // the parameter type.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
               
                // ExecuteDBQuery is used because this procedure's result is read only from output
                // parameters; no DataSet is filled, so ds and tablenames are not involved in the
                // save.
                cmdexec.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentNewZENRATIA]", sp);


                // Output values are read only after the procedure has run. Convert.ToString turns
                // a database NULL into an empty string rather than throwing.
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                string StudentId = Convert.ToString(sp.GetOutputParamValue("@StudentId"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                // The returned list always holds exactly one BO.Student with only StudentId set.
                // If the procedure leaves @StudentId NULL, the empty string makes Convert.ToInt32
                // throw, and the caller receives code "0" instead.
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(StudentId)

                });

                rs = new ResponseStudent();
                rs.responseCode = RCode;
                rs.responseMessage = Rmessage;
                rs.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // On any failure, the response carries code "0", the exception text as its
                // message, and no object, so callers must check responseObject for null before
                // reading the id.
                rs = new ResponseStudent();
                rs.responseCode = "0";
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
            return rs;
        }
        
        /// <summary>
        /// Runs Examptc.GetCurrentSibling for one StudentId. The first result table comes back as a
        /// JSON string in AdmissionDetailJSON on a single BO.Student, with the table's row count in
        /// RecordCount.
        /// </summary>
        public ResponseStudent GetCurrentSibling(BO.Student objStudent)
        {
           
            var sJSON = string.Empty;
            ResponseStudent objResponseStudent = new ResponseStudent();
            try
            {
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds with the procedure's result sets, naming the first one
                // "StudentMaster". The code below reads only Tables[0], so it expects the
                // procedure to return at least one result set.
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "Examptc.GetCurrentSibling", ds, tablenames, sp);

                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objStudentList = new List<BO.Student>();

                // The table is serialized only when it has rows; an empty table leaves sJSON as
                // string.Empty rather than a JSON empty array.
                if (ds != null && ds.Tables[0].Rows.Count > 0)


                {

                    // Json.NET writes a DataTable as an array with one object per row, keyed by
                    // column name, e.g. two rows become [{"ColumnA":1},{"ColumnA":2}].
                    sJSON = JsonConvert.SerializeObject(ds.Tables[0]);

                }

                var lslist = new List<BO.Student>();

                // The JSON is returned inside a one-element list even when it is empty, so a
                // caller always finds exactly one BO.Student in responseObject on success.
                lslist.Add(new BO.Student
                {
                    AdmissionDetailJSON = sJSON,
                });


                objResponseStudent.responseCode = RCode;
                objResponseStudent.responseMessage = RMessage;
                objResponseStudent.responseObject = lslist;
                // RecordCount is the number of rows in the first table, e.g. 0 when sJSON is
                // empty. If no result set was returned at all, indexing Tables[0] throws and the
                // catch block answers instead.
                objResponseStudent.RecordCount = ds.Tables[0].Rows.Count;

                return objResponseStudent;

            }
            catch (Exception ex)
            {


                // A fresh ResponseStudent replaces the one created at the top of the method, so no
                // partly filled values from the try block reach the caller.
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;
            }
        }
        /// <summary>
        /// Runs StrengthGalbelia for one branch and returns the first result table as JSON in
        /// AdmissionDetailJSON, with its row count in RecordCount. The response follows the same
        /// shape as GetCurrentSibling.
        /// </summary>
        public ResponseStudent GetHouse_Hostel_Strength(BO.Student objStudent)

        {
            var sJSON = string.Empty;
            ResponseStudent objResponseStudent = new ResponseStudent();
            try
            {
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // objStudent.Action is passed through unchanged as a string; this method does not
                // check or interpret it.
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StrengthGalbelia]", ds, tablenames, sp);

                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objStudentList = new List<BO.Student>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // This is serialized only when the table has rows, otherwise sJSON stays as
                    // string.Empty, e.g. for a branch with no matching rows.
                    sJSON = JsonConvert.SerializeObject(ds.Tables[0]);
                }

                var lslist = new List<BO.Student>();

                lslist.Add(new BO.Student
                {
                    AdmissionDetailJSON = sJSON,
                });
                objResponseStudent.responseCode = RCode;
                objResponseStudent.responseMessage = RMessage;
                objResponseStudent.responseObject = lslist;
                // This reads Tables[0] again, so a procedure that returns no result set ends in
                // the catch block.
                objResponseStudent.RecordCount = ds.Tables[0].Rows.Count;
                return objResponseStudent;
            }

            catch (Exception ex)
            {
                objResponseStudent = new ResponseStudent();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;
            }
        }

        /// <summary>
        /// Runs Fee.StudentClassWiseStrength for the branch selection held on objStudent. The first
        /// result table comes back as JSON in dtasstring on a one-item list. Unlike the two methods
        /// above, it sets no RecordCount.
        /// </summary>
        public ResponseStudent GetStudentClassWiseStrength(BO.Student objStudent)
        {
            var strJson = String.Empty;
            try
            {
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // BranchIdSelected is sent as a string parameter, not as an Int32 like BranchId
                // elsewhere in this class, and its content is passed through without checks.
                sp.Add("@BranchIdSelected", DbType.String,objStudent.BranchIdSelected, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentClassWiseStrength]", ds, tablenames, sp);

                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    strJson = JsonConvert.SerializeObject(ds.Tables[0]);

                }
                // The single BO.Student carries only dtasstring, which is either the table's JSON
                // or an empty string when the table had no rows.
                objStudentList.Add(new BO.Student
                {
                    dtasstring = strJson,
                      });
                var rs = new ResponseStudent
                {
                    responseCode = RCode,
                    responseMessage = RMessage,
                    responseObject = objStudentList,
                };
                return rs;
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // The error response is built the same way as in the other methods: code "0", the
                // exception message, and a null responseObject.
                ResponseStudent rs = new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return rs;
            }
        }


        /// <summary>
        /// Runs ProAppNotDownloadedList for one branch and expects two result sets. The first is
        /// returned as JSON in dtasstring and the second in dtasstring2, both on the same single
        /// BO.Student.
        /// </summary>
        public ResponseStudent ProAppNotDownloadedList(BO.Student objStudent)
        {
            var strJson = String.Empty;
            var strJson1 = String.Empty;
            try
            {
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet ds = new DataSet();
                // The names are applied by position, so the procedure's first result set becomes
                // "CountList" and the second "NotDownloadList". The code below indexes Tables[0]
                // and Tables[1], which depend on that order.
                string[] tablenames = new string[] { "CountList", "NotDownloadList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ProAppNotDownloadedList]", ds, tablenames, sp);

                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    // Each table is checked on its own. If one has rows and the other is empty,
                    // only that string is filled, e.g. dtasstring holds JSON and dtasstring2 stays
                    // empty.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // If the procedure returns fewer than two result sets, Tables[1] throws here
                    // and the caller gets code "0".
                    if(ds.Tables[1].Rows.Count > 0)
                    {
                        strJson1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                }
                objStudentList.Add(new BO.Student
                {
                    dtasstring = strJson,
                    dtasstring2 = strJson1
                });
                var rs = new ResponseStudent
                {
                    responseCode = RCode,
                    responseMessage = RMessage,
                    responseObject = objStudentList,
                };
                return rs;
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                ResponseStudent rs = new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return rs;
            }
        }

        /// <summary>
        /// Runs dbo.GetDataForLables for a branch and a set of students, and returns the single
        /// result table as JSON in dtasstring. An empty result is reported as an empty string
        /// instead of "[]".
        /// </summary>
        public ResponseStudent GetDataForLables(BO.Student objStudent)
        {
            ResponseStudent rs = null;
            try
            {
                string strJson = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @StudentId is declared as a string here and is filled from MultipleStudentId
                // rather than StudentId. The string is passed to the procedure exactly as it is
                // held on objStudent.
                sp.Add("@StudentId", DbType.String, objStudent.MultipleStudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDataForLables", ds, tablenames, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // JSON is produced only when the procedure returns exactly one result set.
                    // With none, or with more than one, strJson stays empty and the response still
                    // succeeds with an empty dtasstring.
                    if ((ds.Tables.Count == 1))
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BO.Student> lslist = new List<BO.Student>();
                    lslist.Add(new BO.Student
                    {
                        dtasstring = (strJson == "[]") ? "" : strJson,
                    });
                    rs = new ResponseStudent();
                    rs.responseCode = RCode;
                    rs.responseMessage = Rmessage;
                    rs.responseObject = lslist;
                }
                return rs;
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                rs = new ResponseStudent();
                rs.responseCode = "0";
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }

        /// <summary>
        /// This works the same way as GetDataForLables, with the same parameters, the single-table
        /// check and the "[]" to "" mapping, but it calls dbo.GetDataForRegLables instead.
        /// </summary>
        public ResponseStudent GetDataForRegLables(BO.Student objStudent)
        {
            ResponseStudent rs = null;
            try
            {
                string strJson = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdexec = new dal.CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.String, objStudent.MultipleStudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdexec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDataForRegLables", ds, tablenames, sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Only a single result set is serialized; any other table count leaves
                    // dtasstring as an empty string.
                    if ((ds.Tables.Count == 1))
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BO.Student> lslist = new List<BO.Student>();
                    lslist.Add(new BO.Student
                    {
                        dtasstring = (strJson == "[]") ? "" : strJson,
                    });
                    rs = new ResponseStudent();
                    rs.responseCode = RCode;
                    rs.responseMessage = Rmessage;
                    rs.responseObject = lslist;
                }
                return rs;
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                rs = new ResponseStudent();
                rs.responseCode = "0";
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
    }
}
