/*
 * Serves certificate data, subject assignments, registration reports, staff salary status,
 * squadron lists and student bus details through stored procedures. Each method reads the
 * connection string from the application "Setting" hashtable and builds a CommandExecutor and
 * SpParameters with the request fields and the @Rcode/@Rmessage outputs. It then runs one
 * procedure and returns either mapped objects or whole tables serialized to JSON in the dtasstring
 * fields of a single wrapper Student. The salary save first packs the request's staff rows into a
 * DataTable, sent as a table-valued parameter. No state is shared between calls, and every
 * exception becomes code "0" with its message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Data;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Returns the complete student profile plus branch letterhead details for the given
        /// action, school, class, section, branch and student. The letterhead covers address,
        /// phone, email, affiliation, school code, UDISE code and logo, and certificate fields such
        /// as Date and LetterNo are included. More integer columns here fall back to 0 on NULL than
        /// in GetStudentListWithFilterWithSchoolid.
        /// </summary>
        public ResponseStudent GetStudentListWithFilter3_CharacterCertificateSOLROTIA(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            try
            {
                // HttpContext.Current exists only during an ASP.NET request. Outside one, this
                // line throws NullReferenceException inside the try, and the call reports code
                // "0".
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "StudentMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // @Rcode is a 16-bit output that is read back as text, so a returned 1 reaches the
                // caller as "1". The catch also reports "0", so a code of "0" alone does not show
                // whether the procedure or this method failed.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter3_15June2024_CharacterCertificateSOLROTIA", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Mapping happens only when exactly one result table comes back. Otherwise the
                // list is empty, but the procedure's code and message are still returned.
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // Null handling is set per column. GenderId, CityId, StateMasterId,
                        // CountryMasterId, SectionId, FeeGroupId and ACID become 0 on DBNull, the
                        // three date columns become null or dd-MM-yyyy text, and text columns
                        // become empty strings. StudentMasterId, ClassMasterId, IsActive,
                        // HaveAppacces, BranchId, CategoryId, TransportId, TerminalId, LetterNo
                        // and the 64-bit PermanentEducationNum have no fallback. One NULL in any
                        // of them throws, and the response becomes code "0". Date is copied as
                        // text without reformatting, and Password is always null.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            Date = Convert.ToString(dr["Date"]),
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = dr["GenderId"] == DBNull.Value || dr["GenderId"] == null ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = dr["CityId"] == DBNull.Value || dr["CityId"] == null ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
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
                            SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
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
                            FeeGroupId = dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            ACID = dr["ACID"] == DBNull.Value || dr["ACID"] == null ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentType = Convert.ToString(dr["StudentType"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            BranchAddress = Convert.ToString(dr["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dr["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            UDISECode = Convert.ToString(dr["UDISECode"]),
                            BranchLogo = Convert.ToString(dr["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
                            UseTransport = Convert.ToString(dr["UseTransport"]),
                            UseCafeteria = Convert.ToString(dr["UseCafeteria"]),
                            BusNo = Convert.ToString(dr["BusNo"]),
                            SiblingName = Convert.ToString(dr["SiblingName"]),
                            SiblingClass = Convert.ToString(dr["SiblingClass"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(dr["SchoolLoginCode"]),
                            Username = Convert.ToString(dr["Username"]),
                            Password = null,
                            EmailId = Convert.ToString(dr["EmailId"]),
                            AnnualIncome = Convert.ToString(dr["annualincome"]),
                            HostelNo = Convert.ToString(dr["hostelno"]),
                            RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                            Session = Convert.ToString(dr["Session"]),
                            CBSERollNo = Convert.ToString(dr["CBSERollNo"]),
                            FatherImage = Convert.ToString(dr["FatherImage"]),
                            MotherImage = Convert.ToString(dr["MotherImage"]),
                            CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
                            CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]) ,                     
                            GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                            PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"]),
                            LetterNo = Convert.ToInt32(dr["LetterNo"]),
                        });

                    }
                }
                return new ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                // Any exception, including a NULL in a column without a fallback, becomes code "0"
                // with ex.Message and a null responseObject. One bad row therefore hides every
                // other row.
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Returns students, subjects and assignments for a branch, class and section as three JSON
        /// strings in one wrapper Student. The first result table goes to dtasstring, the second to
        /// dtasstring1 and the third to dtasstring3.
        /// </summary>
        public ResponseStudent GetStudentsAndSubjects(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string list = string.Empty;
            string list1 = string.Empty;
            string list3 = string.Empty;

            try
            {
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                // The three names are passed for the result sets in the order the procedure
                // returns them. The code below reads the tables by position, not by name.
                string[] strTableNames = { "StudentMaster","Subject", "Assigned" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentsAndSubjects", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (objDataSet != null)
                {
                    // The tables are indexed directly, so the procedure must return at least three
                    // result sets. With fewer, Tables[n] throws and the whole call returns code
                    // "0" with no partial data. A table with no rows serializes as "[]".
                    list = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    list1 = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[1]);
                    list3 = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[2]);
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = list,
                        dtasstring1 = list1,
                        dtasstring3 = list3,
                    });                   
                }
                // The response is returned even when all three tables are empty, in which case
                // each JSON string is "[]".
                return new ResponseStudent { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStudentList };
               
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Returns a registration collection report as JSON for a branch, class and action, with an
        /// optional date range. The dates come from FromDate1 and ToDate1, not from FromDate and
        /// ToDate.
        /// </summary>
        public ResponseStudent GetStudentRegCollectionReport(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent obj = null;
            try
            {
                string list = string.Empty;
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "StudentMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@Action", DbType.String, GetStringOrDbNull(objStudent.Action), ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                // Both dates go through GetSqlDateOrDbNull with dd-MM-yyyy as the expected input
                // layout. That call either turns them into the value sent to the procedure or
                // substitutes DBNull.
                param.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objStudent.FromDate1, "dd-MM-yyyy"), ParameterDirection.Input);
                param.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objStudent.ToDate1, "dd-MM-yyyy"), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentRegCollectionReport", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                
                if (objDataSet != null)
                {
                   // If the procedure returns more or fewer than one table, list stays empty and
                   // the wrapper still goes back with the procedure's code.
                   if(objDataSet.Tables.Count== 1)
                    {
                        list = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    // An empty table serializes as "[]", which is replaced with an empty string.
                    // Callers therefore see "" both for no rows and for a missing table, while 3
                    // rows give a JSON array of 3 objects.
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = list== "[]" ? "":list,
                    });

                    obj = new ResponseStudent();
                    obj.responseCode = responseCode;
                    obj.responseMessage = responseMessage;
                    obj.responseObject = objStudentList;
                }
                return obj;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                obj = new ResponseStudent();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
        }

        public List<StaffIdList> StaffIdList { get; set; }


        public ResponseStudent SaveStaffSalaryStatus(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent obj = new ResponseStudent();
            try
            {
                string list = string.Empty;

                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "Staff Salary" };

                // Columns added by name alone are string columns, so each cell holds the text form
                // of its value. SQL Server matches a table-valued parameter to its table type by
                // column position, so this column order must match the order in the table type.
                DataTable dtaddSysOt = new DataTable();
                dtaddSysOt.Columns.Add("StaffId");
                dtaddSysOt.Columns.Add("Status");
                dtaddSysOt.Columns.Add("Remarks");
                dtaddSysOt.Columns.Add("Paid");
                dtaddSysOt.Columns.Add("Balance");

                // A null StaffIdList2 throws here and the call returns code "0". An empty list
                // sends a table with no rows, and the procedure decides what that means.
                foreach (var item in objStudent.StaffIdList2)
                {
                    dtaddSysOt.Rows.Add(item.StaffId,item.Status,item.Remarks,item.Paid,item.Balance);
                }
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is needed here because DbType has no
                // table-valued member.
                param.AddSQL("@SaveStaffStatus", SqlDbType.Structured, dtaddSysOt, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet is used for this save because the procedure also returns a result
                // table, which is passed back as JSON.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[SaveStaffSalaryStatus]", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (objDataSet != null)
                {
                    // Tables[0] is read without checking the table count. If the procedure returns
                    // no result set, this line throws and the call ends with code "0".
                    if ((objDataSet.Tables[0].Rows.Count) > 0)
                    {
                        list = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        obj = new ResponseStudent();
                        obj.responseCode = "0";
                        obj.responseMessage = "No record exist";
                        obj.responseObject = null;
                    }

                    // Whichever branch ran, the wrapper is built here, and the code, message and
                    // RecordCount are set from the procedure and the first table. With no rows,
                    // dtasstring is an empty string and RecordCount is 0.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = list,
                    });
                    obj.responseCode = responseCode; obj.RecordCount = objDataSet.Tables[0].Rows.Count;
                    obj.responseObject = objStudentList;
                    obj.responseMessage = responseMessage;

                }
            }
            catch (Exception ex)
            {
                obj = new ResponseStudent();
                obj.responseCode = "0"; obj.responseMessage = ex.Message;
                obj.responseObject = null; return obj;
            }
            return obj;
        }
       
        /// <summary>
        /// Updates one staff member's salary status for a branch and month, sending the paid and
        /// balance amounts as 32-bit integers along with status and remarks. The procedure's first
        /// result table comes back as JSON. Result handling is the same as in
        /// SaveStaffSalaryStatus, including the unchecked read of Tables[0].
        /// </summary>
        public ResponseStudent UpdateStaffSalaryStatus(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent obj = new ResponseStudent();
            try
            {
                string list = string.Empty;

                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "Staff Salary" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);
                param.Add("@Status", DbType.String, objStudent.Status, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                param.Add("@Paid", DbType.Int32, objStudent.Paid, ParameterDirection.Input);
                param.Add("@Balance", DbType.Int32, objStudent.Balance, ParameterDirection.Input);
                param.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[UpdateStaffSalaryStatus]", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (objDataSet != null)
                {
                    if ((objDataSet.Tables[0].Rows.Count) > 0)
                    {
                        list = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    else
                    {
                        obj = new ResponseStudent();
                        obj.responseCode = "0";
                        obj.responseMessage = "No record exist";
                        obj.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = list,
                    });
                    obj.responseCode = responseCode; obj.RecordCount = objDataSet.Tables[0].Rows.Count;
                    obj.responseObject = objStudentList;
                    obj.responseMessage = responseMessage;

                }
            }
            catch (Exception ex)
            {
                obj = new ResponseStudent();
                obj.responseCode = "0"; obj.responseMessage = ex.Message;
                obj.responseObject = null; return obj;
            }
            return obj;
        }


        /// <summary>
        /// Lists online registrations for a branch and class as one JSON string. Unlike
        /// GetStudentRegCollectionReport, an empty table comes back as "[]" rather than an empty
        /// string. Only a result with a table count other than one gives an empty string.
        /// </summary>
        public ResponseStudent OnlineRegList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent obj = null;
            try
            {
                string list = string.Empty;
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "StudentMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.OnlineRegList", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));


                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count == 1)
                    {
                        list = Newtonsoft.Json.JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = list,
                    });

                    obj = new ResponseStudent();
                    obj.responseCode = responseCode;
                    obj.responseMessage = responseMessage;
                    obj.responseObject = objStudentList;
                }
                return obj;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                obj = new ResponseStudent();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
        }


        /// <summary>
        /// Returns the squadrons for a branch as Squadron items built from the Id and SquadronName
        /// columns. They come in a ResponseClass that also carries the item count, so three rows
        /// give a count of 3.
        /// </summary>
        public ResponseClass<Squadron> GetSquadronList(BusinessLayer.VALRIVEX.BO.Student objSquadron)
        {

            try
            {
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "Squardon" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objSquadron.BranchId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objSquadron.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[valbefen].[SquadronList]", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<Squadron> lst = new List<Squadron>();
                // This checks Tables.Count > 0 rather than == 1 as the other methods do. Extra
                // result sets are therefore accepted, but only the first table is read.
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        lst.Add(new Squadron
                        {
                            SquadronId = Convert.ToInt32(dr["Id"]),
                            SquadronName = Convert.ToString(dr["SquadronName"])
                        });

                    }
                    // The ResponseClass constructor takes the message before the code, the reverse
                    // of the order used for ResponseStudent fields. The else branch and the catch
                    // keep the same argument order.
                    return new ResponseClass<Squadron>(responseMessage, responseCode, lst.Count, lst);
                }
                else
                {
                    // Return a response even when there is no data to return
                    return new ResponseClass<Squadron>(responseMessage, responseCode, 0, null);
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseClass<Squadron>(ex.Message, "0", 0, null);
            }
        }

        /// <summary>
        /// Returns bus number, bus name and due date for one student in a branch. Duedate is copied
        /// as text without date formatting. The list is empty when the procedure returns no rows or
        /// more or fewer than one table, and any failure gives code "0".
        /// </summary>
        public ResponseStudent GetParticularBusNameWithStudentId(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htconnectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htconnectionStrings["ConnectionString"], true);

                DataSet objDataSet = new DataSet();
                string[] strTableNames = { "StudentMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetParticularBusNameWithStudentId]", objDataSet, strTableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            BusNo = Convert.ToString(dr["BusNo"]),
                            BusName = Convert.ToString(dr["BusName"]),
                            Duedate = Convert.ToString(dr["Duedate"]),
                        });
                    }
                }
                return new ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public List<StaffSalaryIncrement> StaffSalaryIncrement { get; set; }
    }

    
}
