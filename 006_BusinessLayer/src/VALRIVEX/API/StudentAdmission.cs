/*
 * Wraps the stored procedures for student admission, spreadsheet import and promotion, for callers
 * that go through the single shared instance. Each method reads the connection string from the
 * Hashtable stored under Application["Setting"] and builds an SpParameters set, often with a
 * DataTable sent as a table-valued parameter. It then runs one procedure through CommandExecutor
 * and copies the @Rcode and @Rmessage output values into a ResponseStudentAdmission. Read methods
 * map rows of the first result table into BO objects, and write methods return either no object or
 * a single object that carries one value. Every method catches all exceptions, including a missing
 * HTTP context and bad row values, and returns code "0" with the exception message, so callers
 * must check responseCode rather than expect a throw.
 */
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using System.Net;
using System.Net.Http;
using System.Globalization;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds no per-call fields. Every method works only on its parameters and locals, so calls
    /// made through the shared instance do not pass data to each other.
    /// </summary>
    public class StudentAdmission : Common
    {
        #region -------- Class Member  ---------

        /// <summary>
        /// Backing field for _getInstance, which stays null until that property is first read.
        /// </summary>
        static StudentAdmission studentadmission;
        /// <summary>
        /// Lazily creates one shared instance on first access, and all callers reuse it afterwards.
        /// Each method call builds its own lists rather than the list properties below.
        /// </summary>
        public static StudentAdmission _getInstance
        {
            get
            {
                if (studentadmission == null)
                {
                    studentadmission = new StudentAdmission();
                }
                return studentadmission;
            }
        }
        /// <summary>
        /// GetDeleteStudentAdmissionList, SaveUpdateStudentAdmission and ImportStudentAdmission
        /// each declare a local with this name, and the local shadows the property, so their lists
        /// never reach it.
        /// </summary>
        List<BusinessLayer.VALRIVEX.BO.StudentAdmission> objStudentAdmissionList { get; set; }


        #endregion

        #region -------- Methods ---------

        /// <summary>
        /// Runs SP_GETDelStudentADMISSIONList with the action, enquiry id, branch, school and page
        /// size, and maps each row of its result table into a StudentAdmission. The procedure's
        /// code and message are passed through unchanged, so a success code can come with an empty
        /// list.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission GetDeleteStudentAdmissionList(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                // HttpContext.Current is only set while a request is being handled. Outside a
                // request this line throws NullReferenceException and the catch returns code "0".
                // The settings Hashtable must also hold a ConnectionString entry.
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentAdmission" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                // @Action comes from objCommon here, whereas the promotion methods read Action
                // from the StudentAdmission object.
                objSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentAdmission.StudentEnquiryMasterId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentAdmission.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStudentAdmission.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. The 0 and empty start values only
                // create them, and the real values are read back after the procedure runs.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentADMISSIONList", objDataSet, TableNames, objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is never null on this path.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StudentAdmission> objStudentAdmissionList = new List<BusinessLayer.VALRIVEX.BO.StudentAdmission>();
                // Rows are mapped only when exactly one table comes back. With zero or several
                // tables the list stays empty, but the response still carries the procedure's code
                // and message.
                if (objDataSet != null)
                {
                    if (objDataSet.Tables.Count == 1) // student List
                    {
                        // Each row becomes one StudentAdmission. AdmissionDate is written as
                        // dd-MM-yyyy, the same pattern SaveUpdateStudentAdmission parses, so
                        // 2024-07-05 comes out as "05-07-2024" and can be sent back unchanged.
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                        {
                            // Each Convert.ToInt32 and Convert.ToDateTime below throws
                            // InvalidCastException on a DBNull column, which drops the whole list
                            // and yields a code "0" response; only the string columns accept
                            // nulls. Several properties read columns with other names, such as
                            // CategoryId from CategoryCode, ReferalId from ReferalById and
                            // CurrentClass from CurrentClassName. A column renamed in the
                            // procedure must therefore be renamed here too.
                            objStudentAdmissionList.Add(new BusinessLayer.VALRIVEX.BO.StudentAdmission
                            {
                                StudentEnquiryMasterId = Convert.ToInt32(row["StudentEnquiryMasterId"]),
                                EnquiryMasterCode = Convert.ToString(row["EnquiryMasterCode"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                Gender = Convert.ToString(row["Gender"]),
                                CurrentClass = Convert.ToString(row["CurrentClassName"]),
                                CurrentSchoolName = Convert.ToString(row["CurrentSchoolName"]),
                                CurrentClassId = Convert.ToInt32(row["CurrentClassId"]),
                                ClassEnquiryFor = Convert.ToString(row["ClassEnquiryFor"]),
                                ClassIdEnquiryFor = Convert.ToInt32(row["ClassIdEnquiryFor"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                Country = Convert.ToString(row["CountryName"]),
                                CountryId = Convert.ToInt32(row["CountryMasterId"]),
                                State = Convert.ToString(row["StateName"]),
                                StateId = Convert.ToInt32(row["StateMasterId"]),
                                City = Convert.ToString(row["CityName"]),
                                CityId = Convert.ToInt32(row["CityId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                LandlineNo = Convert.ToString(row["LandlineNo"]),
                                Pincode = Convert.ToString(row["PinCode"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                ShiftPreferenceId = Convert.ToInt32(row["ShiftPreferenceId"]),
                                ShiftPreference = Convert.ToString(row["ShiftPreference"]),
                                IsEWS = Convert.ToInt32(row["IsEWS"]),
                                CategoryId = Convert.ToInt32(row["CategoryCode"]),
                                Category = Convert.ToString(row["CategoryName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                FatherMaxQualification = Convert.ToString(row["FatherMaxQualName"]),
                                FatherMaxQualificationId = Convert.ToInt32(row["FatherMaxQualCode"]),
                                FatherJob = Convert.ToString(row["FatherJobName"]),
                                FatherJobId = Convert.ToInt32(row["FatherJobId"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                MotherJob = Convert.ToString(row["MotherJobName"]),
                                MotherJobId = Convert.ToInt32(row["MotherJobId"]),
                                MotherMaxQualification = Convert.ToString(row["MotherMaxQualName"]),
                                MotherMaxQualificationId = Convert.ToInt32(row["MotherMaxQualCode"]),
                                SpecialTalent = Convert.ToString(row["TalentName"]),
                                SpecialTalentId = Convert.ToInt32(row["TalentCode"]),
                                SpecialProblem = Convert.ToString(row["ProblemName"]),
                                SpecialProblemId = Convert.ToInt32(row["ProblemCode"]),
                                EnquiryDescription = Convert.ToString(row["EnquiryDescription"]),
                                CurrentClassPercentage = Convert.ToString(row["CurrentClassPercentage"]),
                                ReferalId = Convert.ToInt32(row["ReferalById"]),
                                ReferalName = Convert.ToString(row["ReferalByName"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                IsAdmissionActive = Convert.ToInt32(row["IsAdmissionActive"]),
                                AdmissionDate = Convert.ToDateTime(row["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                AdmissionNo = Convert.ToString(row["AdmissionNo"])
                            });
                        }
                    }
                }

                // On this path responseObject is the mapped list, which is never null but may be
                // empty.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentAdmissionList
                };
            }
            catch (Exception ex)
            {
                var mm = new System.Diagnostics.StackTrace();
                // On any failure responseObject is null, so callers must check it before reading
                // the list.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }


        /// <summary>
        /// Sends one student enquiry record to SP_AddUpdateSudentEnquiry. Apart from the code and
        /// message, it returns only the id the procedure writes back, as the sole element of
        /// responseObject.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission SaveUpdateStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                // InputOutput: the caller's StudentEnquiryMasterId goes in, and whatever the
                // procedure sets is read back after execution.
                objSpParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentAdmission.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                objSpParameters.Add("@StudentName", DbType.String, objStudentAdmission.StudentName, ParameterDirection.Input);
                // @Gender receives the numeric GenderId, not the Gender text that the list method
                // fills in.
                objSpParameters.Add("@Gender", DbType.Int32, objStudentAdmission.GenderId, ParameterDirection.Input);
                objSpParameters.Add("@CityId", DbType.Int32, objStudentAdmission.CityId, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo1", DbType.String, objStudentAdmission.MobileNo1, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo2", DbType.String, objStudentAdmission.MobileNo2, ParameterDirection.Input);
                objSpParameters.Add("@LandlineNo", DbType.String, objStudentAdmission.LandlineNo, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine1", DbType.String, objStudentAdmission.AddressLine1, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine2", DbType.String, objStudentAdmission.AddressLine2, ParameterDirection.Input);
                objSpParameters.Add("@CategoryId", DbType.Int32, objStudentAdmission.CategoryId, ParameterDirection.Input);
                objSpParameters.Add("@IsEWS", DbType.Int32, objStudentAdmission.IsEWS, ParameterDirection.Input);
                objSpParameters.Add("@FatherName", DbType.String, objStudentAdmission.FatherName, ParameterDirection.Input);
                objSpParameters.Add("@FatherJobId", DbType.Int32, objStudentAdmission.FatherJobId, ParameterDirection.Input);
                objSpParameters.Add("@FatherMaxQualificationId", DbType.Int32, objStudentAdmission.FatherMaxQualificationId, ParameterDirection.Input);
                objSpParameters.Add("@MotherName", DbType.String, objStudentAdmission.MotherName, ParameterDirection.Input);
                objSpParameters.Add("@MotherJobId", DbType.Int32, objStudentAdmission.MotherJobId, ParameterDirection.Input);
                objSpParameters.Add("@MotherMaxQualificationId", DbType.Int32, objStudentAdmission.MotherMaxQualificationId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassId", DbType.Int32, objStudentAdmission.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentSchoolName", DbType.String, objStudentAdmission.CurrentSchoolName, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassPercentage", DbType.String, objStudentAdmission.CurrentClassPercentage, ParameterDirection.Input);
                objSpParameters.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentAdmission.ClassIdEnquiryFor, ParameterDirection.Input);
                objSpParameters.Add("@ShiftPreference", DbType.Int32, objStudentAdmission.ShiftPreference, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objStudentAdmission.Session, ParameterDirection.Input);
                objSpParameters.Add("@SpecialTalentId", DbType.Int32, objStudentAdmission.SpecialTalentId, ParameterDirection.Input);
                objSpParameters.Add("@SpecialProblemId", DbType.Int32, objStudentAdmission.SpecialProblemId, ParameterDirection.Input);
                objSpParameters.Add("@EnquiryDescription", DbType.String, objStudentAdmission.EnquiryDescription, ParameterDirection.Input);
                objSpParameters.Add("@ReferalId", DbType.Int32, objStudentAdmission.ReferalId, ParameterDirection.Input);
                // AdmissionDate must be in dd-MM-yyyy form, so "05-07-2024" is sent as
                // "2024-07-05". Any other form, such as "5/7/2024" or "2024-07-05", makes
                // ParseExact throw FormatException before the procedure runs, and the caller gets
                // code "0".
                if (!string.IsNullOrEmpty(objStudentAdmission.AdmissionDate))
                {
                    DateTime birthDate = DateTime.ParseExact(objStudentAdmission.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AdmissionDate", DbType.String, birthDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty AdmissionDate is sent as DBNull rather than as text.
                    objSpParameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No DataSet is passed in, so only the output parameters bring results back to
                // this method.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateSudentEnquiry", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                string StudentEnquiryMasterId = Convert.ToString(objSpParameters.GetOutputParamValue("@StudentEnquiryMasterId"));

                List<BusinessLayer.VALRIVEX.BO.StudentAdmission> objStudentAdmissionList = new List<BusinessLayer.VALRIVEX.BO.StudentAdmission>();
                // If the procedure leaves the id null, Convert.ToString yields an empty string and
                // Convert.ToInt32 throws FormatException. The caller then gets code "0" even
                // though the procedure has already run.
                objStudentAdmissionList.Add(new BusinessLayer.VALRIVEX.BO.StudentAdmission
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentAdmissionList;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Copies objStudent.lstRegExcel into a DataTable and sends it as one table-valued
        /// parameter to sp_ImportStudentAdmission. The user id is taken from objStudent, since this
        /// method has no Common argument.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission ImportStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudent)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "student" };
                // Columns added by name only are string columns, so every value reaches the
                // procedure as text. SQL Server matches table-valued parameter columns by
                // position, so the order below must follow the table type the procedure declares.
                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentName");
                dtstud.Columns.Add("Gender");
                dtstud.Columns.Add("Class");
                dtstud.Columns.Add("City");
                dtstud.Columns.Add("MobileNo1");
                dtstud.Columns.Add("MobileNo2");
                dtstud.Columns.Add("LandlineNo");
                dtstud.Columns.Add("RegistrationDate");
                dtstud.Columns.Add("Category");
                dtstud.Columns.Add("AddressLine1");
                dtstud.Columns.Add("AddressLine2");
                dtstud.Columns.Add("CurrentClass");
                dtstud.Columns.Add("FatherName");
                dtstud.Columns.Add("MotherName");
                dtstud.Columns.Add("ReferBy");
                dtstud.Columns.Add("Percentage");
                dtstud.Columns.Add("CurrentSchoolName");
                dtstud.Columns.Add("ShiftPrefrence");
                dtstud.Columns.Add("IsEWS");
                dtstud.Columns.Add("FatherOccupation");
                dtstud.Columns.Add("FatherQualification");
                dtstud.Columns.Add("MotherOccupation");
                dtstud.Columns.Add("MotherQualification");
                dtstud.Columns.Add("ExtraTalent");
                dtstud.Columns.Add("Problem");
                dtstud.Columns.Add("Descriptions");
                dtstud.Columns.Add("TransactionType");
                dtstud.Columns.Add("RegistrationAmount");
                dtstud.Columns.Add("RegistrationRemarks");
                dtstud.Columns.Add("EnrollmentNo");
                dtstud.Columns.Add("DOB");

                foreach (BusinessLayer.VALRIVEX.BO.ExcelStudentAdmission item in objStudent.lstRegExcel)
                {
                    // Values are added by position, so some properties land in columns with other
                    // names: ClassEnquiry goes to Class, PreviousClass to CurrentClass,
                    // PreviousSchoolName to CurrentSchoolName, Amount to RegistrationAmount,
                    // Remarks to RegistrationRemarks and Description to Descriptions. A new column
                    // needs its value at the same index here.
                    dtstud.Rows.Add(item.StudentName, item.Gender, item.ClassEnquiry, item.City, item.MobileNo1, item.MobileNo2, item.LandlineNo, item.RegistrationDate, item.Category, item.AddressLine1, item.AddressLine2, item.PreviousClass, item.FatherName, item.MotherName, item.ReferBy, item.Percentage, item.PreviousSchoolName, item.ShiftPrefrence, item.IsEWS, item.FatherOccupation, item.FatherQualification, item.MotherOccupation, item.MotherQualification, item.ExtraTalent, item.Problem, item.Description, item.TransactionType, item.Amount, item.Remarks, item.EnrollmentNo, item.DOB);
                }


                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                // AddSQL is used because SqlDbType.Structured, which a DataTable parameter needs,
                // has no DbType equivalent. An empty lstRegExcel sends an empty table, and a null
                // one throws in the loop above and returns code "0".
                objSpParameters.AddSQL("@lstExcel", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                // InsertedUserID is declared as DbType.String here, unlike the Int32 used in
                // SaveUpdateStudentAdmission.
                objSpParameters.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentAdmission", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StudentAdmission> objStudentAdmissionList = new List<BusinessLayer.VALRIVEX.BO.StudentAdmission>();
                // The procedure's response code is stored in StudentEnquiryMasterId; no id is read
                // back. An empty code makes Convert.ToInt32 throw FormatException, and the caller
                // gets code "0".
                objStudentAdmissionList.Add(new BusinessLayer.VALRIVEX.BO.StudentAdmission
                {
                    StudentEnquiryMasterId = Convert.ToInt32(responseCode)
                });

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentAdmissionList;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;

                return response;
            }
            return response;
        }

        /// <summary>
        /// Sends the source and target branch, class and section, together with a table of student
        /// ids, to dbo.StudentSessionPromote2023. Only the code and message come back, and
        /// responseObject is null on success as well as on failure.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission PromoteStudentSession(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                // One-column table for @tvp, with one row per StudentIdList entry in list order;
                // duplicates are sent as given. A null StudentIdList throws NullReferenceException
                // before the procedure runs, and the caller gets code "0".
                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentId");
                foreach (BusinessLayer.VALRIVEX.BO.StudentIdList item in objStudentAdmission.StudentIdList)
                {
                    dtstud.Rows.Add(item.StudentId);
                }
                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchFrom", DbType.Int32, objStudentAdmission.BranchFrom, ParameterDirection.Input);
                objSpParameters.Add("@ClassFrom", DbType.Int32, objStudentAdmission.ClassFrom, ParameterDirection.Input);
                objSpParameters.Add("@SectionFrom", DbType.Int32, objStudentAdmission.SectionFrom, ParameterDirection.Input);
                objSpParameters.Add("@BranchTo", DbType.Int32, objStudentAdmission.BranchTo, ParameterDirection.Input);
                objSpParameters.Add("@ClassTo", DbType.Int32, objStudentAdmission.ClassTo, ParameterDirection.Input);
                // @SectionTo is sent as a string, while @SectionFrom is Int32.
                objSpParameters.Add("@SectionTo", DbType.String, objStudentAdmission.SectionTo, ParameterDirection.Input);
                objSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The outcome is only what the procedure writes to @Rcode and @Rmessage; no rows
                // are read.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.StudentSessionPromote2023", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Takes the same inputs and builds the same table as PromoteStudentSession, but runs a
        /// different procedure. A change to the parameter list must therefore be made in both
        /// methods and matched in both procedures.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission PromoteStudentSessionForApp(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentId");
                foreach (BusinessLayer.VALRIVEX.BO.StudentIdList item in objStudentAdmission.StudentIdList)
                {
                    dtstud.Rows.Add(item.StudentId);
                }
                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchFrom", DbType.Int32, objStudentAdmission.BranchFrom, ParameterDirection.Input);
                objSpParameters.Add("@ClassFrom", DbType.Int32, objStudentAdmission.ClassFrom, ParameterDirection.Input);
                objSpParameters.Add("@SectionFrom", DbType.Int32, objStudentAdmission.SectionFrom, ParameterDirection.Input);
                objSpParameters.Add("@BranchTo", DbType.Int32, objStudentAdmission.BranchTo, ParameterDirection.Input);
                objSpParameters.Add("@ClassTo", DbType.Int32, objStudentAdmission.ClassTo, ParameterDirection.Input);
                objSpParameters.Add("@SectionTo", DbType.String, objStudentAdmission.SectionTo, ParameterDirection.Input);
                objSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.StudentSessionPromote2023_Backup_09Dec2025", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission PromoteInAppPromotedFeeStudent(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            // The response is created before the try block, so the catch fills the same object and
            // the method returns a non-null response in every case.
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentId");
                foreach (BusinessLayer.VALRIVEX.BO.StudentIdList item in objStudentAdmission.StudentIdList)
                {
                    dtstud.Rows.Add(item.StudentId);
                }

                objSpParameters.Add("@Branch", DbType.Int32, objStudentAdmission.BranchFrom, ParameterDirection.Input);

                objSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.PromoteFeePromotedStudentIntoApp", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }
            return response;
        }

        /// <summary>
        /// getStudentSessionPromote builds its own list and does not set this.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.StudentDetailPromote> objStudentDetailPromoteList { get; set; }
        /// <summary>
        /// Runs getStudentSessionPromote for one branch, class and section, and maps the rows into
        /// StudentDetailPromote objects. Action comes from objStudentAdmission, and objCommon is
        /// not read.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission getStudentSessionPromote(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentAdmission.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassId", DbType.Int32, objStudentAdmission.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudentAdmission.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "getStudentSessionPromote", objDataSet, TableNames, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentDetailPromote> objStudentDetailPromoteList = new List<BusinessLayer.VALRIVEX.BO.StudentDetailPromote>();
                if (objDataSet != null)
                {
                    // When zero or several tables come back, this block is skipped, no response is
                    // built, and the method returns null instead of a coded response. Callers must
                    // check for null as well as for code "0".
                    if (objDataSet.Tables.Count == 1) // student List
                    {
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                        {
                            // AdmissionDate is required. A DBNull there throws InvalidCastException,
                            // and the whole list is replaced by a code "0" response. A student saved
                            // without a DOB gets null.
                            objStudentDetailPromoteList.Add(new BusinessLayer.VALRIVEX.BO.StudentDetailPromote
                            {
                                StudentMasterId = Convert.ToInt32(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                Gender = Convert.ToString(row["Gender"]),
                                GenderId = Convert.ToInt32(row["GenderId"]),
                                CurrentClassName = Convert.ToString(row["CurrentClassName"]),
                                CurrentClassId = Convert.ToInt32(row["CurrentClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                CityName = Convert.ToString(row["CityName"]),
                                CityId = Convert.ToInt32(row["CityId"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                DOB = row["DOB"] == DBNull.Value ? null : Convert.ToDateTime(row["DOB"]).ToString("dd-MM-yyyy"),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionDate = Convert.ToDateTime(row["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                AdmissionNo = Convert.ToString(row["AdmissionNumber"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"])
                            });
                        }

                        // The students sit one level down: responseObject has exactly one element,
                        // and the students are in its StudentDetailPromoteList, even when that
                        // list is empty.
                        List<BusinessLayer.VALRIVEX.BO.StudentAdmission> objStudentPromotedList = new List<BusinessLayer.VALRIVEX.BO.StudentAdmission>();
                        objStudentPromotedList.Add(new BusinessLayer.VALRIVEX.BO.StudentAdmission
                        {
                            StudentDetailPromoteList = objStudentDetailPromoteList
                        });
                        response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.responseObject = objStudentPromotedList;
                    }
                }
            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
               
        /// <summary>
        /// Sends the student id table with the source branch, class and section, the target
        /// section, remarks, creator id and promotion text to dbo.StudentSectionPromoteINS. Unlike
        /// PromoteStudentSession, it sends no target branch or class.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission PromoteStudentIns(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentId");
                foreach(BusinessLayer.VALRIVEX.BO.StudentIdList item in objStudentAdmission.StudentIdList)
                {
                    dtstud.Rows.Add(item.StudentId);
                }
                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);                
                objSpParameters.Add("@BranchFrom", DbType.Int32, objStudentAdmission.BranchFrom, ParameterDirection.Input);
                objSpParameters.Add("@ClassFrom", DbType.Int32, objStudentAdmission.ClassFrom, ParameterDirection.Input);
                objSpParameters.Add("@SectionFrom", DbType.Int32, objStudentAdmission.SectionFrom, ParameterDirection.Input);
                objSpParameters.Add("@RemarksINS", DbType.String, objStudentAdmission.RemarksINS, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentAdmission.CreatedBy, ParameterDirection.Input); 
                objSpParameters.Add("@SectionTo", DbType.String, objStudentAdmission.SectionTo, ParameterDirection.Input);
                objSpParameters.Add("@PromotionText", DbType.String, objStudentAdmission.PromotionText, ParameterDirection.Input);
                objSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.StudentSectionPromoteINS", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Runs examptc.GetPromotionFormData2 and returns the first result table as JSON text in
        /// the dtasstring field of a single StudentAdmission. RecordCount is set to that table's
        /// row count.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission GetPromotedStudents(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission)
        {
            // Created before the try block so the catch can set the code, count and message on it.
            // In that case responseObject keeps whatever the new object starts with.
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
            string s = string.Empty;
            try
            {

                DataSet ds = new DataSet();


                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                string connectionString = Convert.ToString(Setting["ConnectionString"]);

                string[] TableNames = { "Concession" };

                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentAdmission.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudentAdmission.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStudentAdmission.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objStudentAdmission.Session, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudentAdmission.SectionId, ParameterDirection.Input);

                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // TableNames labels the result Concession, but the table is read by index 0, so
                // the label does not affect what is returned.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetPromotionFormData2", ds, TableNames, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));               


                if (ds != null)
                {
                    // ds.Tables[0] throws when the procedure returns no result set, and the catch
                    // turns that into code "0" with RecordCount 0. With no rows, serialization is
                    // skipped and dtasstring keeps its initial string.Empty instead of a JSON
                    // array.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name, so callers parse dtasstring rather than reading typed
                        // fields.
                        s = JsonConvert.SerializeObject(ds.Tables[0]);
                    }                    
                   

                    List<BusinessLayer.VALRIVEX.BO.StudentAdmission> lstdataset = new List<BusinessLayer.VALRIVEX.BO.StudentAdmission>();
                    lstdataset.Add(new BusinessLayer.VALRIVEX.BO.StudentAdmission
                    {
                        dtasstring = s
                    });
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = lstdataset;
                    objResponse.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;



            }
            return objResponse;
        }



        /// <summary>
        /// Works like PromoteStudentIns, but the table carries StudentId and AdmissionNo from
        /// StudentIdList2 and goes to dbo.StudentSectionPromoteBackup, with no remarks or promotion
        /// text.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission PromoteStudentBackup(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission response = null;
            try
            {
                Hashtable Setting = HttpContext.Current.Application["Setting"] as Hashtable;
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(Setting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] TableNames = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);

                DataTable dtstud = new DataTable();
                dtstud.Columns.Add("StudentId");
                dtstud.Columns.Add("AdmissionNo");
                // Each row holds the id and admission number in that column order, which must
                // match the procedure's table type position by position. A null StudentIdList2
                // throws here, and the caller gets code "0".
                foreach (BusinessLayer.VALRIVEX.BO.StudentIdList2 item in objStudentAdmission.StudentIdList2)
                {
                    dtstud.Rows.Add(item.StudentId, item.AdmissionNo);
                }
                objSpParameters.Add("@Action", DbType.String, objStudentAdmission.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchFrom", DbType.Int32, objStudentAdmission.BranchFrom, ParameterDirection.Input);
                objSpParameters.Add("@ClassFrom", DbType.Int32, objStudentAdmission.ClassFrom, ParameterDirection.Input);
                objSpParameters.Add("@SectionFrom", DbType.Int32, objStudentAdmission.SectionFrom, ParameterDirection.Input);        
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentAdmission.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@SectionTo", DbType.String, objStudentAdmission.SectionTo, ParameterDirection.Input);        
                objSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtstud, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.StudentSectionPromoteBackup", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        #endregion
    }
}
