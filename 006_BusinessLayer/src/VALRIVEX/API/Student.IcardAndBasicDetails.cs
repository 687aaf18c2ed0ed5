/*
 * Reads student data for a school branch through SQL Server stored procedures and wraps it in
 * ResponseStudent objects for the API layer. Each method follows the same path. It takes the
 * connection string from the application-wide Setting hashtable and binds the caller's Student
 * fields as inputs, plus the @Rcode and @Rmessage outputs. It then fills a DataSet and copies the
 * output values into responseCode and responseMessage. The I-card report sends its rows on as one
 * JSON string, while the two list methods map each row to a Student. Any exception, whether from
 * the database, a bad date or a missing or unconvertible column, becomes a response with code "0",
 * the exception message and a null payload.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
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
        /// Runs ICardReport for one branch, class and section and returns the whole result table as
        /// a single JSON string instead of mapping rows to objects, so the row shape is decided by
        /// the procedure alone.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetICardReport(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Stays empty when the procedure returns no rows, so callers then receive one Student
            // whose ICardDetailJSON is an empty string rather than an empty JSON array.
            string JsonString = string.Empty;

            BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();

            try
            {

                Hashtable ht = new Hashtable();


                // The connection string comes from the Setting hashtable stored in application
                // state, so this must run where HttpContext.Current is set. Outside a request the
                // lookup throws, and the catch turns that into a code "0" response.
                CommandExecutor objDB = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);



                DataSet ds = new DataSet();
                // Names the first table filled by ExecuteDataSet. Later code reads it only by
                // index 0, not by this name.
                string[] tableNames = { "StudentMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // Only branch, class and section filter this report; other Student fields are
                // ignored here.
                parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // Output parameters start at 0 and an empty string. The procedure sets them, and
                // they are read back only after the call has finished.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills ds and the output parameters in one call. A database error thrown here
                // skips all of the mapping below and lands in the catch.
                objDB.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ICardReport]", ds, tableNames, parameters);

                // Convert.ToString keeps the code as text, so a returned 1 becomes "1". The same
                // field holds "0" when an exception is caught.
                string ResponseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // If the DataSet holds no table at all, indexing Tables[0] throws and the catch
                // answers with code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {

                    // Newtonsoft serializes a DataTable as an array with one object per row, keyed
                    // by column name. A table with two rows and columns A and B therefore gives
                    // [{"A":...,"B":...},{"A":...,"B":...}].
                    JsonString = JsonConvert.SerializeObject(ds.Tables[0]);
                }


                // The response always holds exactly one Student, whatever the number of rows, so
                // consumers must parse ICardDetailJSON to reach the individual records.
                List<BusinessLayer.VALRIVEX.BO.Student> objICardList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                objICardList.Add(new BusinessLayer.VALRIVEX.BO.Student { ICardDetailJSON = JsonString });

                objResponse.responseCode = ResponseCode;
                objResponse.responseMessage = msg;
                objResponse.responseObject = objICardList;
                // RecordCount is set only in this method, from the same table that was serialized.
                // The list methods below leave it at its default.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
                return objResponse;


            }
            catch (Exception e)
            {

                StackTrace st = new StackTrace();

                // Builds a new response rather than reusing objResponse, so no partial data from
                // the try block is returned alongside the error.
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent()

                {
                    responseCode = "0",
                    responseMessage = e.Message,
                    responseObject = null
                };


                return objResponse;


            }
        }

        /// <summary>
        /// Fetches basic profile fields for students chosen by action, school, class, section,
        /// branch and student id, and maps each row into a Student.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GETStudentBasicDetailsList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();


                CommandExecutor objDB = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);


                DataSet ds = new DataSet();
                string[] tableNames = { "StudentMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // @Action is passed as text straight from the caller; the procedure decides what
                // each value selects.
                parameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name has no schema prefix here, unlike the other two calls, so it
                // resolves against the connection's default schema.
                objDB.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentBasicDetailsList", ds, tableNames, parameters);
                string ResponseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // Rows are mapped only when the procedure returns exactly one table. With zero or
                // several tables the list stays empty, but the procedure's code and message are
                // still returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    // An empty table yields an empty list, not null, so callers can always
                    // enumerate responseObject on success.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every column named here must exist in the result set, or indexing the
                        // row throws and the whole call fails with code "0". Convert.ToString
                        // turns a NULL into an empty string, while DOB and AdmissionDate become
                        // null on NULL and otherwise are formatted as day-month-year with dashes.
                        // PermanentEducationNum goes through Convert.ToInt64 without a DBNull
                        // guard, so a NULL there throws and fails the whole list.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            State = Convert.ToString(dr["StateName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            BusNo = Convert.ToString(dr["BusNo"]),
                            Height = Convert.ToString(dr["height"]),
                            Weight = Convert.ToString(dr["weight"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"])
                        });
                    }
                }



                // responseCode and responseMessage are taken unchanged from the procedure's
                // outputs, so a successful call with no rows reports whatever the procedure set.
                BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent()
                {
                    responseCode = ResponseCode,
                    responseMessage = msg,
                    responseObject = objStudentList

                };


                return objResponse;
            }

            catch (Exception e)
            {

                StackTrace st = new StackTrace();

                // Returns the exception text as the message; RecordCount is not set on this path
                // either.
                BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = e.Message,
                    responseObject = null
                };


                return objResponse;


            }
        }

        /// <summary>
        /// Full student listing filtered by action, school, class, section, branch, student id,
        /// status and an optional date range. Each row is mapped onto nearly every Student field
        /// for a detailed view.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListWithFilter3DateFilterZENRATIA(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable ht = new Hashtable();


                CommandExecutor objDB = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);


                DataSet ds = new DataSet();
                string[] tableNames = { "StudentMaster" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // FromDate must arrive as dd-MM-yyyy. ParseExact with the invariant culture
                // rejects any other shape, and the FormatException falls into the catch. A value
                // given as DD-MM-YYYY is re-sent as the string YYYY-MM-DD.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime convertedDatesql = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, convertedDatesql.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty or null FromDate sends SQL NULL, so the lower date bound is left to
                    // the procedure's handling of NULL.
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate follows the same rules as FromDate: dd-MM-yyyy in, yyyy-MM-dd text out,
                // or NULL when blank.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime convertedDatesql = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@ToDate", DbType.String, convertedDatesql.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Student id and status are bound after the dates; the provider matches parameters
                // by name, so the order of these calls does not matter.
                parameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                parameters.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the date-wise procedure; its outputs are read only after this call has
                // finished filling ds.
                objDB.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETStudentListWithFilter3DateWiseZENRATIA]", ds, tableNames, parameters);
                string ResponseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();

                // As in the basic list, mapping happens only when exactly one table comes back;
                // otherwise an empty list goes out with the procedure's code and message.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The columns fall into two groups. GenderId, CityId, StateMasterId,
                        // CountryMasterId, SectionId, FeeGroupId and ACID become 0 on NULL, and
                        // IsDnd is true only when IsDND is non-null and converts to true.
                        // StudentMasterId, ClassMasterId, IsActive, HaveAppacces, BranchId,
                        // CategoryId, TransportId, TerminalId, PermanentEducationNum and the Check
                        // columns are converted directly, so a NULL in any of them throws and
                        // fails the whole call. Text columns become empty strings on NULL, and
                        // dates use the dd-MM-yyyy format or null. Password is always set to null,
                        // whatever the row holds.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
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
                            Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                            EducationalBackground = Convert.ToString(dr["EducationalBackground"]),
                            CurrentSchool = Convert.ToString(dr["CurrentSchool"]),
                            SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = dr["SectionId"] == DBNull.Value || dr["SectionId"] == null ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                            IsDnd = dr["IsDND"] != DBNull.Value && dr["IsDND"] != null && Convert.ToBoolean(dr["IsDND"]),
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
                            FatherImage = Convert.ToString(dr["fatherimage"]),
                            MotherImage = Convert.ToString(dr["motherimage"]),
                            GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            ConcessionName = Convert.ToString(dr["ConcessionName"]),
                            CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
                            CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]),
                            PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"]),
                            ShiftRemarks = Convert.ToString(dr["ShiftRemarks"]),
                            CheckBirthCertificate = Convert.ToBoolean(dr["CheckBirthCertificate"]),
                            CheckAadharCard = Convert.ToBoolean(dr["CheckAadharCard"]),
                            CheckFamilyId = Convert.ToBoolean(dr["CheckFamilyId"]),
                            CheckTC = Convert.ToBoolean(dr["CheckTC"]),
                            CheckStudentImage = Convert.ToBoolean(dr["CheckStudentImage"]),
                            CheckResult = Convert.ToBoolean(dr["CheckResult"]),
                            CheckPENNo = Convert.ToBoolean(dr["CheckPENNo"]),
                            CheckSRNNo = Convert.ToBoolean(dr["CheckSRNNo"]),
                            ApaarId = Convert.ToString(dr["ApaarId"])
                        });
                    }
                }

                // The mapped list is returned under the procedure's own code and message, with no
                // record count.
                BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent()
                {
                    responseCode = ResponseCode,
                    responseMessage = msg,
                    responseObject = objStudentList

                };


                return objResponse;
            }

            catch (Exception e)
            {

                StackTrace st = new StackTrace();

                // Any failure above, including a date parse error, a missing column or a NULL in
                // an unguarded column, produces this single error response, and no partially built
                // list is returned.
                BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = e.Message,
                    responseObject = null
                };


                return objResponse;


            }
        }



    }
}
