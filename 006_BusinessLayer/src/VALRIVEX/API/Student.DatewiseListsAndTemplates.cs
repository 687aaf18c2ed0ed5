/*
 * Runs student-related stored procedures on SQL Server and wraps each outcome in a
 * ResponseStudent. Every method reads the connection string from the "Setting" hashtable in the
 * application state of the current HTTP request. It then sends its inputs plus two output
 * parameters, @Rcode and @Rmessage, reads those outputs back after execution, and copies them into
 * the response. Results come back in one of two shapes: one BO.Student per returned row, or the
 * whole first table serialized to JSON and placed in dtasstring of a single BO.Student. Any
 * exception, including a bad date string, becomes responseCode "0" with the exception text as the
 * message.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Globalization;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Returns the filtered student list with one typed BO.Student per row. The optional
        /// FromDate and ToDate bounds are accepted as day-month-year text and sent on to the
        /// procedure as year-month-day text.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterDatewise(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                Hashtable ht = new Hashtable();
                // HttpContext.Current is only set while a web request is being served. Outside a
                // request, or if the "Setting" entry or its ConnectionString key is absent, this
                // line throws and the catch block returns code "0".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentMaster" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                spParmsIn.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParmsIn.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParmsIn.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParmsIn.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // ParseExact with "dd-MM-yyyy" needs two-digit day and month, a four-digit year
                // and hyphens. A value written with one-digit parts or slashes throws
                // FormatException, which the catch turns into code "0". A valid value is
                // re-emitted as yyyy-MM-dd, so the fields are reordered year first.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy",
                                              System.Globalization.CultureInfo.InvariantCulture);
                    spParmsIn.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty FromDate is passed through unchanged rather than parsed,
                    // leaving that bound open as far as this code is concerned.
                    spParmsIn.Add("@FromDate", DbType.String, objStudent.FromDate, ParameterDirection.Input);
                }

                // ToDate follows the same rule as FromDate. It is parsed only when non-empty, and
                // otherwise the raw null or empty value is sent.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy",
                                              System.Globalization.CultureInfo.InvariantCulture);
                    spParmsIn.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParmsIn.Add("@ToDate", DbType.String, objStudent.ToDate, ParameterDirection.Input);
                }


                // Both outputs are declared before execution so their values can be read from
                // spParmsIn afterwards. @Rcode is a 16-bit integer on the database side but is
                // handed back to callers as a string.
                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter_7June2024", ds, arrTableName, spParmsIn);
                // Convert.ToString turns a null output value into an empty string, so r_code and
                // r_message are never null.
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Rows are mapped only when exactly one table comes back. With zero or several
                // tables the response still carries the procedure's code and message, but with an
                // empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Convert.ToString yields an empty string for a NULL text column.
                        // Convert.ToInt32 on a NULL integer column throws, so any NULL in an
                        // unguarded numeric column such as GenderId or CityId fails the whole call
                        // with code "0". Only DOB, anniversaryDate, AdmissionDate, FeeGroupId,
                        // ACID and IsDND are checked for DBNull. The three dates become null or
                        // dd-MM-yyyy text, FeeGroupId and ACID become 0, and IsDnd becomes false.
                        // AdmissionNo and AdmissionNumber both come from the AdmissionNumber
                        // column, and Password is always null in the output.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            DOB = (dr["DOB"] == DBNull.Value || dr["DOB"] == null) ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            AnniversaryDate = (dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null) ? (string)null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = (dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? (string)null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            TransportId = Convert.ToInt32(dr["TransportId"]),
                            TransportName = Convert.ToString(dr["TransportName"]),
                            TerminalId = Convert.ToInt32(dr["TerminalId"]),
                            TerminalName = Convert.ToString(dr["TerminalName"]),
                            FatherJobName = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                            FeeGroupId = (dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null) ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            ACID = (dr["ACID"] == DBNull.Value || dr["ACID"] == null) ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentType = Convert.ToString(dr["StudentType"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            IsDnd = dr["IsDND"] != DBNull.Value && dr["IsDND"] != null && Convert.ToBoolean(dr["IsDND"]),
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                            CbseRegNo = Convert.ToString(dr["CbseRegNo"]),
                            CbseRegNo2 = Convert.ToString(dr["CbseRegNo2"]),
                            CompanyCode = Convert.ToString(dr["CompanyCode"]),
                             Username = Convert.ToString(dr["Username"]),
                            Password = null




                        });
                    }
                }


                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                // The StackTrace object is not read; the response carries only the exception
                // message.
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }



        /// <summary>
        /// Returns the new-admission list for a date range as JSON text rather than typed objects,
        /// together with the row count of the first table. The date parameters are built exactly as
        /// in GetStudentListWithFilterDatewise.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterNewAdmissionListTwoDatewise(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string resultString = string.Empty;
            // objRS stays null unless the dataset branch below runs, so null is a possible return
            // value of the try path.
            ResponseStudent objRS = null;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentMaster" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                spParmsIn.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParmsIn.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParmsIn.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);

                // The same dd-MM-yyyy to yyyy-MM-dd conversion applies here. A malformed date
                // throws and ends in the catch block with code "0".
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy",
                                              System.Globalization.CultureInfo.InvariantCulture);
                    spParmsIn.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParmsIn.Add("@FromDate", DbType.String, objStudent.FromDate, ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy",
                                              System.Globalization.CultureInfo.InvariantCulture);
                    spParmsIn.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParmsIn.Add("@ToDate", DbType.String, objStudent.ToDate, ParameterDirection.Input);
                }

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterNewAdmissionListTwoDatewise", ds, arrTableName, spParmsIn);

                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                // objStudentList has no local declaration here, so this assignment replaces an
                // empty list on a member of the class. The list built below goes into the response
                // instead.
                objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null)
                {
                    // When the procedure returns more or fewer than one table, resultString stays
                    // empty and dtasstring is sent as an empty string.
                    if (ds.Tables.Count == 1)
                    {
                        // Json.NET writes a DataTable as an array of objects keyed by column name,
                        // one object per row. An empty table becomes "[]".
                        resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList_1 = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    objStudentList_1.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = resultString,

                    });

                    // Only responseCode, RecordCount and responseObject are filled here; r_message
                    // is read but not copied into this response.
                    objRS = new ResponseStudent();
                    objRS.responseCode = r_code;
                    // RecordCount is taken from the first table directly, independent of the
                    // single-table check above that guards the JSON text.
                    objRS.RecordCount = ds.Tables[0].Rows.Count;
                    objRS.responseObject = objStudentList_1;
                }

                return objRS;
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();

                // An exception yields a response with code "0", the exception message and a null
                // object. This matches the failure shape of the other methods in this class.
                objRS = new ResponseStudent();
                objRS.responseCode = "0";
                objRS.responseMessage = ex.Message;
                objRS.responseObject = null;
                return objRS;
            }
        }


        /// <summary>
        /// Looks up students by admission number within one branch. The matching rows come back as
        /// JSON in a single dtasstring entry.
        /// </summary>
        public ResponseStudent SeachStudentAdmWise(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string resultString = string.Empty;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentMaster" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                // The admission number is sent as text, so values with leading zeros or letters
                // reach the procedure as typed.
                spParmsIn.Add("@AdmNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SeachStudentAdmWise", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // With exactly one table the list holds one entry whose dtasstring is the JSON
                // array, possibly "[]". Otherwise the list is empty and only the code and message
                // come back.
                if (ds != null && ds.Tables.Count == 1)
                {

                    resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = resultString,

                    });
                }


                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Fetches common master values for a school. The result is returned as JSON, with an empty
        /// result set reported as an empty string instead of "[]".
        /// </summary>
        public ResponseStudent GetCommonMasterValueName(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objRS = null;
            try
            {
                string resultString = string.Empty;
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentMaster" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                // The school filter is taken from cmvSchoolid, not from the SchoolId property used
                // elsewhere in this class.
                spParmsIn.Add("@Schoolid", DbType.Int32, objStudent.cmvSchoolid, ParameterDirection.Input);

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetCommonMasterValueName", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    // An empty table serializes to "[]", which is replaced with an empty string
                    // here. Callers can therefore test dtasstring for emptiness whether there were
                    // no rows or no single table.
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = ((resultString == "[]") ? "" : resultString),

                    });
                    objRS = new ResponseStudent();
                    objRS.responseCode = r_code;
                    objRS.responseMessage = r_message;
                    objRS.responseObject = objStudentList;

                }


                return objRS;
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();

                objRS = new ResponseStudent();
                objRS.responseCode = "0";
                objRS.responseMessage = ex.Message;
                objRS.responseObject = null;
                return objRS;
            }
        }

        /// <summary>
        /// One entry point for notification templates. The Action string decides which of the
        /// template id, name and message reach the procedure, and the others are sent as DBNull.
        /// Any rows returned are passed back as JSON.
        /// </summary>
        public ResponseStudent AddGetNotificationTemplate(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string resultString = string.Empty;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The table name contains a space; it is only a label passed to ExecuteDataSet
                // alongside the dataset.
                string[] arrTableName = { "Notification Template" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                spParmsIn.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // Action is compared case-sensitively. "Get" sends no template fields,
                // "Deactivate" sends only the id, and "Update" sends id, name and message. Any
                // other value, including null or a differently cased word, falls through to the
                // final branch.
                if (objStudent.Action == "Get")
                {
                    spParmsIn.Add("@TemplateId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateMessage", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                else if (objStudent.Action == "Deactivate")
                {
                    spParmsIn.Add("@TemplateId", DbType.Int32, objStudent.TemplateId, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateMessage", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                else if (objStudent.Action == "Update")
                {
                    spParmsIn.Add("@TemplateId", DbType.Int32, objStudent.TemplateId, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateName", DbType.String, objStudent.TemplateName, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateMessage", DbType.String, objStudent.TemplateMessage, ParameterDirection.Input);
                }
                else
                {
                    // The fall-through branch sends name and message with a null id, the shape an
                    // insert would need. It is chosen for every Action not matched above.
                    spParmsIn.Add("@TemplateId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateName", DbType.String, objStudent.TemplateName, ParameterDirection.Input);
                    spParmsIn.Add("@TemplateMessage", DbType.String, objStudent.TemplateMessage, ParameterDirection.Input);
                }

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddGetNotificationTemplate]", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // As in the other JSON-returning methods, the payload is only filled when exactly
                // one table comes back. Otherwise the list is empty.
                if (ds != null && ds.Tables.Count == 1)
                {

                    resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = resultString,

                    });
                }


                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Sets BusNo2 for a batch of students in one branch. The student ids are sent to the
        /// procedure as a table-valued parameter, and the result is returned through the output
        /// code and message.
        /// </summary>
        public ResponseStudent AddUpdateStudentBusNo(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objRS = null;
            try
            {


                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "Question" };

                // A column added by name only has string type, so the ids are stored as text in
                // this table. The server-side table type receives them by column position.
                DataTable StudentList = new DataTable();
                StudentList.Columns.Add("StudentId");


                // Each StudentId is copied as-is, so duplicates in the input list reach the
                // procedure as duplicate rows. A null StudentList throws here and the catch
                // returns code "0". An empty list sends an empty table.
                foreach (StudentList Temp_List in objStudent.StudentList)
                {
                    StudentList.Rows.Add(Temp_List.StudentId);
                }


                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);


                // AddSQL with SqlDbType.Structured is used here because a DataTable cannot be
                // described by the generic DbType values used for the scalar parameters.
                spParmsIn.AddSQL("@StudentList", SqlDbType.Structured, StudentList, ParameterDirection.Input);
                spParmsIn.Add("@BusNo2", DbType.String, objStudent.BusNo2, ParameterDirection.Input);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);


                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading a result set, so only the
                // output parameters carry information back.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AddUpdateStudentBusNo]", spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));



                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // The returned entry carries the numeric value of @Rcode in StudentId rather than
                // any real student id. If @Rcode comes back empty, Convert.ToInt32 of "" throws
                // and the catch returns code "0" instead.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    StudentId = Convert.ToInt32(r_code),
                });

                objRS = new ResponseStudent();
                objRS.responseCode = r_code;
                objRS.responseMessage = r_message;
                objRS.responseObject = objStudentList;

            }
            catch (Exception ex)
            {
                objRS = new ResponseStudent();
                objRS.responseCode = "0";
                objRS.responseMessage = ex.Message;
                objRS.responseObject = null;
                return objRS;
            }
            return objRS;
        }


        /// <summary>
        /// Sends a branch id and letter number to GetSaveLetterNo and maps each returned row to a
        /// BO.Student holding just BranchId and LetterNo.
        /// </summary>
        public ResponseStudent GetSaveLetterNo(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentMaster" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // LetterNo is sent as a 32-bit integer, so the value on objStudent must convert to
                // Int32 when the parameters are applied.
                spParmsIn.Add("@LetterNo", DbType.Int32, objStudent.LetterNo, ParameterDirection.Input);


                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetSaveLetterNo", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Both columns are converted with Convert.ToInt32, so a NULL in either one
                        // throws and the whole call returns code "0".
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            LetterNo = Convert.ToInt32(dr["LetterNo"]),

                        });
                    }
                }


                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Returns students across the branches named in BranchIdSelected, as JSON in a single
        /// dtasstring entry when exactly one table is returned.
        /// </summary>
        public ResponseStudent GetStudentofMultipleBranch(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string resultString = string.Empty;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "StudentIdList" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                // BranchIdSelected is passed as one string parameter. Any splitting into separate
                // branch ids happens inside the procedure, not in this method.
                spParmsIn.Add("@BranchIdSelected", DbType.String, objStudent.BranchIdSelected, ParameterDirection.Input);

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentofMultipleBranch]", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null && ds.Tables.Count == 1)
                {

                    resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = resultString,

                    });
                }


                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }



        /// <summary>
        /// Calls BranchAppListCount for a school and branch and returns the count rows as JSON.
        /// Unlike the sibling methods, the list always holds exactly one entry.
        /// </summary>
        public ResponseStudent AppDownloadedOrNotDownloadBranchList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string resultString = string.Empty;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTableName = { "CountList" };

                SpParameters spParmsIn = new SpParameters(RdbmsType.SqlServer);
                spParmsIn.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                spParmsIn.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                spParmsIn.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParmsIn.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BranchAppListCount]", ds, arrTableName, spParmsIn);
                string r_code = Convert.ToString(spParmsIn.GetOutputParamValue("@Rcode"));
                string r_message = Convert.ToString(spParmsIn.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // The first table is read without checking how many tables came back. Rows are
                // serialized only when there is at least one.
                if (ds != null)
                {
                    // An empty table leaves resultString as an empty string instead of "[]", so
                    // callers see "" when there are no counts.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        resultString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }


                }
                // This entry is added outside the dataset check, so the response list is never
                // empty on the success path. Its dtasstring holds either the JSON array or an
                // empty string.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                {
                    dtasstring = resultString,

                });

                return new ResponseStudent { responseCode = r_code, responseMessage = r_message, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                // Failure handling matches the other methods: code "0", the exception message and
                // a null response object.
                StackTrace oST = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
