/*
 * Reads and writes student, admission and staff salary data for the API layer by calling SQL
 * Server stored procedures and wrapping the results in ResponseStudent objects. Every method
 * follows the same path. It looks up the connection string in the application-wide Setting
 * hashtable and fills an SpParameters list with inputs plus the @Rcode and @Rmessage outputs. It
 * then runs the procedure through CommandExecutor and copies the two outputs into responseCode and
 * responseMessage. The read methods also map each row of the first result table onto a BO Student.
 * No state is shared between calls, since each builds its own executor and parameters, and any
 * exception is reported in the response rather than thrown.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {

        /// <summary>
        /// Returns one entry per row of dbo.GetStudenAssigntGameList, filtered by branch, class and
        /// section, with a game name on each. A student that appears in several rows therefore
        /// appears several times in responseObject. Action and StudentIdList are forwarded as plain
        /// strings, so the procedure alone decides what they mean and what format they take.
        /// </summary>
        public ResponseStudent GetStudentGameList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htSection = new Hashtable();

                // This needs a live HttpContext whose Application state holds a Hashtable under
                // Setting with a ConnectionString entry. If HttpContext.Current is null, or
                // Setting is missing or not a Hashtable, the lookup throws inside the try and the
                // catch response is returned instead.
                CommandExecutor ce
               = new CommandExecutor
               ((HttpContext.Current.Application["Setting"]
               as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters @params
                  = new SpParameters(RdbmsType.SqlServer);
                // Action and StudentIdList are passed through unchecked; an empty or null value
                // reaches the procedure as given.
                @params.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                @params.Add("@StudentIdList", DbType.String, objStudent.StudentIdList, ParameterDirection.Input);
                @params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                @params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                @params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // The starting values 0 and empty string are overwritten by the procedure, and the
                // outputs are read back only after ExecuteDataSet has returned.
                @params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                @params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudenAssigntGameList", ds, ar, @params);
                // Convert.ToString turns the Int16 output into its decimal text, so a returned 1
                // becomes "1". If the value comes back null or DBNull, the result is an empty
                // string.
                string code = Convert.ToString(@params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(@params.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Only the first table is read and any further result sets are ignored. With no
                // tables the list stays empty, but the response still carries the procedure's code
                // and message.
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId goes through Convert.ToInt32 without a DBNull check, so a
                            // null StudentId in any row throws InvalidCastException and the whole
                            // call falls to the catch block. The string columns turn DBNull into
                            // an empty string instead.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                GameName = Convert.ToString(dr["GameName"])
                            });

                        }
                    }
                }
                // On success responseObject is always a list, possibly empty, which lets a caller
                // tell an empty result apart from the catch path, where it is null.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                // Every exception ends here, from the configuration lookup through to a failed row
                // conversion. The response gets code "0", the exception message and no rows, and
                // nothing is rethrown, so callers must inspect responseCode to detect failure.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return objResponse;
            }
        }

        /// <summary>
        /// Loads full admission records from studentadmissiondetails for the given branch, class,
        /// section and student, mapping over seventy columns per row. It also returns RecordCount
        /// taken from the first result table.
        /// </summary>
        public ResponseStudent GetStudentAdmissionDetail(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor ce
               = new CommandExecutor
               ((HttpContext.Current.Application["Setting"]
               as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters @params
                  = new SpParameters(RdbmsType.SqlServer);
                @params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                @params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                @params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                @params.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                @params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // This output is spelled @RMessage with a capital M, and the read two lines below
                // uses the same spelling. The two strings must stay identical for the message to
                // be found.
                @params.Add("@RMessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds and sets the output parameter values used right after
                // it.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "studentadmissiondetails", ds, ar, @params);
                string code = Convert.ToString(@params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(@params.GetOutputParamValue("@RMessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one table comes back. If the procedure
                    // returns two or more result sets, responseObject stays empty even though the
                    // first table may hold rows, while RecordCount below still counts that table's
                    // rows.
                    if (ds.Tables.Count == 1)
                    {
                        // Every column named in the initializer must exist in the table. Indexing
                        // a DataRow by a column name it lacks throws ArgumentException, which
                        // sends the call to the catch block.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // GenderId, CityId, StateMasterId, CountryMasterId, SectionId,
                            // FeeGroupId and ACID fall back to 0 on DBNull. ClassMasterId,
                            // IsActive, HaveAppacces, BranchId, CategoryId, TransportId,
                            // TerminalId and PermanentEducationNum are converted directly, so they
                            // must be non-null or the call fails. DOB, anniversaryDate and
                            // AdmissionDate become dd-MM-yyyy text, so day 5 of month 3 gives
                            // 05-03 and then the year, or null on DBNull. Password is never read
                            // from the row and is always null.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                            {
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = (dr["GenderId"] == DBNull.Value || dr["GenderId"] == null) ? 0: Convert.ToInt32(dr["GenderId"].ToString()),
                                CityName = Convert.ToString(dr["CityName"]),
                                CityId = (dr["CityId"] == DBNull.Value || dr["CityId"] == null) ? 0: Convert.ToInt32(dr["CityId"].ToString()),
                                State = Convert.ToString(dr["StateName"]),
                                StateId = (dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null) ? 0: Convert.ToInt32(dr["StateMasterId"].ToString()),
                                CountryName = Convert.ToString(dr["CountryName"]),
                                CountryId = (dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null) ? 0:Convert.ToInt32(dr["CountryMasterId"].ToString()),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                DOB = (dr["DOB"] == DBNull.Value || dr["DOB"] == null) ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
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
                                FatherJob = Convert.ToString(dr["FatherJob"]),
                                SectionId = (dr["SectionId"] == DBNull.Value || dr["SectionId"] == null) ? 0: Convert.ToInt32(dr["SectionId"].ToString()),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                                AnniversaryDate = (dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null) ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                AdmissionDate = (dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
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
                                AppDownload = Convert.ToString(dr["AppDownload"]),
                                BranchAddress = Convert.ToString(dr["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(dr["BranchEmail"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                UseTransport = Convert.ToString(dr["UseTransport"]),
                                UseCafeteria = Convert.ToString(dr["UseCafeteria"]),
                                BusNo = Convert.ToString(dr["BusNo"]),
                                SiblingName = Convert.ToString(dr["SiblingName"]),
                                SiblingClass = Convert.ToString(dr["SiblingClass"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                SchoolLoginCode = Convert.ToString(dr["SchoolLoginCode"]),
                                Username=Convert.ToString(dr["Username"]),
                                Password = null,
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                PermanentEducationNum = Convert.ToInt32(dr["PermanentEducationNum"]),
                            });

                        }
                    }
                }
                // RecordCount reads ds.Tables[0] outside the table-count guard, so it needs at
                // least one result table. With none, the indexing throws and the catch response,
                // which sets no RecordCount, is returned.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList,
                    RecordCount = ds.Tables[0].Rows.Count
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                // This catch has the same shape as the game-list catch: code "0", the exception
                // message, null rows and no RecordCount.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return objResponse;
            }
        }

        public ResponseStudent GetHostelStudentDetailForDashboard(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor ce
               = new CommandExecutor
               ((HttpContext.Current.Application["Setting"]
               as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters @params
                  = new SpParameters(RdbmsType.SqlServer);
                @params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                @params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                @params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                @params.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // HostelNo is a string on the BO and is sent unparsed as DbType.String under the
                // parameter name @HostelId.
                @params.Add("@HostelId", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                @params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                @params.Add("@RMessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetHostelStudentDetailsForDashboard", ds, ar, @params);
                string code = Convert.ToString(@params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(@params.GetOutputParamValue("@RMessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null)
                {
                    // As in the admission detail reader, rows are mapped only when exactly one
                    // result table is returned, while RecordCount below always looks at the first
                    // table.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ClassMasterId, IsActive, BranchId and CategoryId are converted
                            // without a DBNull check and must hold values. GenderId, CityId,
                            // StateMasterId, CountryMasterId and SectionId default to 0, and DOB
                            // and AdmissionDate become dd-MM-yyyy text, or null on DBNull.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                            {
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = (dr["GenderId"] == DBNull.Value || dr["GenderId"] == null) ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
                                CityName = Convert.ToString(dr["CityName"]),
                                CityId = (dr["CityId"] == DBNull.Value || dr["CityId"] == null) ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
                                State = Convert.ToString(dr["StateName"]),
                                StateId = (dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null) ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
                                CountryName = Convert.ToString(dr["CountryName"]),
                                CountryId = (dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null) ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                DOB = (dr["DOB"] == DBNull.Value || dr["DOB"] == null) ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                SectionId = (dr["SectionId"] == DBNull.Value || dr["SectionId"] == null) ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),                                
                                AdmissionDate = (dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),                              
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),                
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),                                
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                SubCategory = Convert.ToString(dr["SubCategory"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                            });

                        }
                    }
                }
                // This method has the same precondition as the admission detail reader: at least
                // one result table must exist, or this line throws and the catch response is
                // returned.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList,
                    RecordCount = ds.Tables[0].Rows.Count
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                // This catch follows the shared error shape, with code "0", the exception message,
                // null rows and no RecordCount.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return objResponse;
            }
        }

        /// <summary>
        /// Fetches a compact set of name, birth date, address, phone, parent, branch, admission
        /// number, image, email and website fields from dbo.GetDetailsForIdentityCard. The results
        /// are filtered by class, section, branch and student.
        /// </summary>
        public ResponseStudent GetDetailOfStudentForIdentityCard(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor ce
               = new CommandExecutor
               ((HttpContext.Current.Application["Setting"]
               as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters @params
                  = new SpParameters(RdbmsType.SqlServer);
                @params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                @params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                @params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // StudentId is declared with DbType.String here, while the other readers in this
                // file send it as Int32.
                @params.Add("@StudentId", DbType.String, objStudent.StudentId, ParameterDirection.Input);
                @params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                @params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDetailsForIdentityCard", ds, ar, @params);
                string code = Convert.ToString(@params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(@params.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result table is returned; otherwise
                    // the list stays empty.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every field goes through Convert.ToString, so DBNull becomes an
                            // empty string and no value can fail conversion; only a missing column
                            // throws. DOB is taken from the lower-case dob column as plain text
                            // and is not reformatted to dd-MM-yyyy as the other readers do.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                DOB = Convert.ToString(dr["dob"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                            });

                        }
                    }
                }
                // No RecordCount is set here, unlike the admission detail and hostel readers.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                // This catch follows the shared error shape: code "0", the exception message and
                // null rows.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return objResponse;
            }
        }

        /// <summary>
        /// Runs SP_AddStudentNewforgsm with the student's name, class, section and branch and
        /// returns only the procedure's output code and message. ExecuteDBQuery is called and no
        /// DataSet is filled, so nothing the procedure selects reaches the caller.
        /// </summary>
        public ResponseStudent SaveStudentNewforgsm(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // response starts null but is assigned on both the success and the exception path, so
            // the method never returns null.
            ResponseStudent response = null;
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor objExecuter = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dsEmployee = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the parameter collection carries results back; the two outputs are read
                // immediately after this call.
                objExecuter.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddStudentNewforgsm", sp);
                string code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // responseObject always holds exactly one default-constructed Student with no
                // fields set, whatever the procedure did.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { });
                response = new ResponseStudent();
                response.responseCode = code;
                response.responseMessage = message;
                response.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // The catch returns directly, so the final return below is reached only when the
                // try block completed.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            // This line is reached only when no exception was thrown, and it returns the
            // procedure's own code and message.
            return response;
        }

        /// <summary>
        /// Lists admissions for a branch, class and section through the GetAdmissionReport
        /// procedure, optionally bounded by FromDate and ToDate. The dates arrive as dd-MM-yyyy
        /// text and are sent to the procedure as yyyy-MM-dd strings.
        /// </summary>
        public ResponseStudent GetAdmissionReport(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor ce
               = new CommandExecutor
               ((HttpContext.Current.Application["Setting"]
               as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                string[] ar = { "StudentMaster" };

                SpParameters @params
                  = new SpParameters(RdbmsType.SqlServer);
                @params.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                @params.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                @params.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
               
                // ParseExact with InvariantCulture accepts only the exact dd-MM-yyyy shape with
                // two-digit day and month. A value such as 5-3 followed by a year, or one using
                // slashes, throws FormatException, and the catch block returns code "0" with that
                // message.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime dtFromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Reformatting to yyyy-MM-dd gives the procedure a culture-independent text
                    // form, so day 09 of month 04 is sent as the year followed by -04-09.
                    @params.Add("@FromDate", DbType.String, dtFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null FromDate and an empty FromDate are treated alike and sent as DBNull.
                    @params.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                // ToDate follows the same rules as FromDate. The two are checked independently, so
                // either bound may be given alone, and nothing here checks that FromDate comes
                // before ToDate.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime dtToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    @params.Add("@ToDate", DbType.String, dtToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    @params.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                @params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                @params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetAdmissionReport", ds, ar, @params);
                string code = Convert.ToString(@params.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(@params.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result table comes back.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AdmissionDate is formatted dd-MMM-yyyy here, giving a month
                            // abbreviation instead of the month number used by the detail readers.
                            // Because no culture is passed to ToString, the abbreviation follows
                            // the current thread culture. StudentMasterId and IsActive are
                            // converted directly and must be non-null.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                            {
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),                               
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),                               
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),                              
                                AdmissionDate = (dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MMM-yyyy"),                             
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),                                
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                            });
                        }
                    }
                }
                // No RecordCount is set; callers receive only code, message and the mapped rows.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack

                // This catch follows the shared error shape: code "0", the exception message and
                // null rows.
                ResponseStudent objResponse = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return objResponse;
            }
        }

        /// <summary>
        /// Sends the staff salary rows carried in objStudent.StaffSalaryDetail to
        /// Fee.SalaryStaffDetailsForModel as one table-valued parameter. Branch, month, session and
        /// the creating user go along as scalar parameters, and only the procedure's code and
        /// message are returned.
        /// </summary>
        public ResponseStudent SalaryStaffDetailsForModel(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = null;
            try
            {
                Hashtable htSection = new Hashtable();

                CommandExecutor objExecuter = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dsEmployee = new DataSet();
                string[] ar = { "Question" };

                // The column list below and the value order in Rows.Add must line up one to one.
                // SQL Server maps a table-valued parameter built from a DataTable by column
                // position, so adding, removing or reordering a column needs the same change in
                // Rows.Add and in the database table type.
                DataTable dtSalaryDetail = new DataTable();
                // A column added by name only has type string, so every salary value, numeric or
                // not, is held in the DataTable as text.
                dtSalaryDetail.Columns.Add("StaffId"); 
                dtSalaryDetail.Columns.Add("NameOfEmpDesignation"); 
                dtSalaryDetail.Columns.Add("StaffType"); 
                dtSalaryDetail.Columns.Add("LWOP"); 
                dtSalaryDetail.Columns.Add("EmpId"); 
                dtSalaryDetail.Columns.Add("Rate");
                dtSalaryDetail.Columns.Add("Period");
                dtSalaryDetail.Columns.Add("BasicConsolePay");
                dtSalaryDetail.Columns.Add("GradePay");
                dtSalaryDetail.Columns.Add("DA"); 
                dtSalaryDetail.Columns.Add("HRA"); 
                dtSalaryDetail.Columns.Add("MedicalAll"); 
                dtSalaryDetail.Columns.Add("GrossSalary"); 
                dtSalaryDetail.Columns.Add("ProvidentFund"); 
                dtSalaryDetail.Columns.Add("ESI");
                dtSalaryDetail.Columns.Add("ContToCoronaFund");
                dtSalaryDetail.Columns.Add("IncomeTax");
                dtSalaryDetail.Columns.Add("TDeduction");
                dtSalaryDetail.Columns.Add("NetSalary");
                dtSalaryDetail.Columns.Add("OtherAllowance");
                dtSalaryDetail.Columns.Add("Adv");
                // A null StaffSalaryDetail throws here and ends in the catch response. An empty
                // list sends a table that has all 21 columns but no rows.
                foreach (BusinessLayer.VALRIVEX.BO.StaffSalaryDetails item in objStudent.StaffSalaryDetail)
                {
                    // The 21 values are passed positionally and match the 21 columns above.
                    // Rows.Add throws ArgumentException if it is given more values than there are
                    // columns.
                    dtSalaryDetail.Rows.Add(item.StaffId, item.NameOfEmpDesignation, item.StaffType, item.LWOP, item.EmpId, item.Rate, item.Period, item.BasicConsolePay, item.GradePay, item.DA, item.HRA, item.MedicalAll, item.GrossSalary, item.ProvidentFund, item.ESI, item.ContToCoronaFund,item.IncomeTax,item.TDeduction,item.NetSalary, item.OtherAllowance, item.Adv);
                }
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used here because the table needs the SQL Server-specific
                // SqlDbType.Structured, which the DbType-based Add calls cannot express.
                sp.AddSQL("@SalaryDetails", System.Data.SqlDbType.Structured, dtSalaryDetail, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                sp.Add("@Session", DbType.String, objStudent.Session, ParameterDirection.Input);
                // InsertedUserID from the BO is sent under the parameter name @CreatedBy.
                sp.Add("@CreatedBy", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used, so no result set is read; only the two output parameters
                // come back.
                objExecuter.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SalaryStaffDetailsForModel", sp);
                string code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                response = new ResponseStudent();
                response.responseCode = code;
                response.responseMessage = message;
                // responseObject is null on both paths, so callers can judge success only from
                // responseCode and responseMessage.
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                // On any exception, including a null salary list or a failed Rows.Add, the method
                // returns code "0" with the exception message.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
    }
}
