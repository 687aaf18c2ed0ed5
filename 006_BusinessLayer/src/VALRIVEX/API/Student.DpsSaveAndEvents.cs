/*
 * Saves and reads student records through SQL Server stored procedures and returns every outcome
 * wrapped in a ResponseStudent. All three methods follow the same path. Each reads the connection
 * string from the application-wide "Setting" Hashtable, builds a parameter set from the incoming
 * BO.Student, and runs one procedure. It then copies the @Rcode and @Rmessage output parameters
 * into the response. The save method takes dates as "dd-MM-yyyy" text and sends them as
 * "yyyy-MM-dd", while the list method formats dates it reads back to "dd-MM-yyyy", so a date read
 * by one can be passed to the other unchanged. Any exception inside the try blocks comes back as
 * responseCode "0" with the exception message and a null responseObject, so callers receive
 * failures as data rather than as exceptions.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        #region "Student ======================================"

        #region "SaveUpdateStudentNewDPS ======================================"

        public ResponseStudent SaveUpdateStudentNewDPS(BO.Student objStudent)
        {
            // Response is assigned on both the success path and the catch path, so the method
            // never returns null even though it starts as null here.
            ResponseStudent Response = null;
            try
            {
                // This needs a live HTTP request, because HttpContext.Current must be set and the
                // "Setting" entry must hold a "ConnectionString" key. If either is missing, the
                // resulting exception is caught and returned as code "0".
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor obj = new dal.CommandExecutor(setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] enumerator = { EIAPP.Tables.StudentMaster.ToString() };

                dal.SpParameters param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                param.Add("@HouseNameList", DbType.Int32, objStudent.HouseNameList, ParameterDirection.Input);
                param.Add("@Ncode", DbType.Int32, objStudent.Ncode, ParameterDirection.Input);
                param.Add("@ShiftRemarks", DbType.String, objStudent.ShiftRemarks, ParameterDirection.Input);

                // @StudentId is the one InputOutput parameter. The caller's value goes in, and the
                // procedure's value is read back after execution and becomes the only student data
                // this method returns.
                param.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                param.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                param.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                param.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                param.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                param.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                param.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                param.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                param.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                param.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // A null subject list or subject id list is sent as an empty string, so the
                // procedure always receives non-null text for these two parameters.
                param.Add("@SubjectList", DbType.String, objStudent.SubjectList == null ? "" : objStudent.SubjectList, ParameterDirection.Input);
                param.Add("@SubjectIdList", DbType.String, objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                param.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                param.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                param.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                param.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                param.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                param.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                param.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                param.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);

                // The parent job and qualification parameters take the *Name properties of the BO,
                // so the procedure receives text values here, not ids.
                param.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                param.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                param.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                param.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);

                param.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);

                // These four parameters are always sent as DBNull, whatever the BO holds, so this
                // method never sets registration type, student type, inserted type or status.
                param.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                param.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                param.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                param.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);

                // The admission date arrives as "dd-MM-yyyy" text and is reformatted before
                // sending, so "05-03-2021" becomes "2021-03-05". ParseExact with the invariant
                // culture rejects any other layout, such as "5-3-2021" or "2021-03-05", with a
                // FormatException. The catch returns that as code "0" before the procedure runs.
                // Null or empty input sends DBNull instead.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime ToDateValue = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = ToDateValue.ToString("yyyy-MM-dd");
                    param.Add("@AdmissionDate", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Same "dd-MM-yyyy" to "yyyy-MM-dd" conversion as the admission date: null or
                // empty sends DBNull, and any other layout fails the whole save with code "0".
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime AnniversaryDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = AnniversaryDate.ToString("yyyy-MM-dd");
                    param.Add("@AnniversaryDate", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Date of birth follows the same conversion. A bad value here also stops every
                // other field from being saved, because the procedure has not yet been called.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime ToDateValue = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = ToDateValue.ToString("yyyy-MM-dd");
                    param.Add("@DOB", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                // Whitespace-only text is not empty to IsNullOrEmpty, so a value like " " reaches
                // ParseExact and fails rather than being sent as DBNull.
                if (!string.IsNullOrEmpty(objStudent.DeactivateDate))
                {
                    DateTime ToDateValue = DateTime.ParseExact(objStudent.DeactivateDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = ToDateValue.ToString("yyyy-MM-dd");
                    param.Add("@DeactivateDate", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@DeactivateDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                param.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The client IP is taken from CommonMethods.GetIPAddress() at call time, not from
                // the BO, so a caller cannot supply it.
                param.Add("@IPAddess", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                param.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                param.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                param.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                param.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                param.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                param.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                param.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                param.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                param.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                param.Add("@UseTransport", DbType.String, objStudent.UseTransport, ParameterDirection.Input);
                param.Add("@UseCafeteria", DbType.String, objStudent.UseCafeteria, ParameterDirection.Input);
                param.Add("@BusNo", DbType.String, objStudent.BusNo, ParameterDirection.Input);
                param.Add("@SiblingName", DbType.String, objStudent.SiblingName, ParameterDirection.Input);
                param.Add("@SiblingClass", DbType.String, objStudent.SiblingClass, ParameterDirection.Input);

                param.Add("@FatherImage", DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                param.Add("@MotherImage", DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                param.Add("@GuardianImage1", DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                param.Add("@GuardianImage2", DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);
                param.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                param.Add("@AnnualIncome", DbType.String, objStudent.AnnualIncome, ParameterDirection.Input);
                param.Add("@HostelNo", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                param.Add("@RegistrationNoix", DbType.String, objStudent.RegistrationNoix, ParameterDirection.Input);
                param.Add("@RegistrationNox", DbType.String, objStudent.RegistrationNox, ParameterDirection.Input);
                param.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);

                param.Add("@CBSERollNoX", DbType.String, objStudent.CBSERollNoX, ParameterDirection.Input);
                param.Add("@CBSERollNoXII", DbType.String, objStudent.CBSERollNoXII, ParameterDirection.Input);

                param.Add("@RoomId", DbType.String, objStudent.RoomId, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.String, objStudent.CreatedBy, ParameterDirection.Input);

                // PermanentEducationNum is sent as a 64-bit integer, and the list method reads it
                // back with Convert.ToInt64.
                param.Add("@PermanentEducationNum", DbType.Int64, objStudent.PermanentEducationNum, ParameterDirection.Input);




                // The document-check flags are sent as booleans, and the list method reads them
                // back with Convert.ToBoolean, so they round-trip between the two methods.
                param.Add("@CheckBirthCertificate", DbType.Boolean, objStudent.CheckBirthCertificate, ParameterDirection.Input);
                param.Add("@CheckFamilyId", DbType.Boolean, objStudent.CheckFamilyId, ParameterDirection.Input);
                param.Add("@CheckTC", DbType.Boolean, objStudent.CheckTC, ParameterDirection.Input);
                param.Add("@CheckStudentImage", DbType.Boolean, objStudent.CheckStudentImage, ParameterDirection.Input);
                param.Add("@CheckResult", DbType.Boolean, objStudent.CheckResult, ParameterDirection.Input);
                param.Add("@CheckAadharCard", DbType.Boolean, objStudent.CheckAadharCard, ParameterDirection.Input);
                param.Add("@CheckPENNo", DbType.Boolean, objStudent.CheckPENNo, ParameterDirection.Input);
                param.Add("@CheckSRNNo", DbType.Boolean, objStudent.CheckSRNNo, ParameterDirection.Input);

                param.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                param.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);
                param.Add("@ApaarId", DbType.String, objStudent.ApaarId, ParameterDirection.Input);
                // The procedure sets these two output parameters, and the caller receives them as
                // responseCode and responseMessage. @Rcode is an Int16 in the database but reaches
                // the caller as a string.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading a result set. Output parameter
                // values can be read only after this call returns.
                obj.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentNewDPS]", param);
                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Outputs go through Convert.ToString, which turns a DBNull output into an empty
                // string. For @StudentId, an empty or non-numeric value then makes Convert.ToInt32
                // throw, and the catch reports code "0" even though the procedure has already run.
                String StudentId = Convert.ToString(param.GetOutputParamValue("@StudentId"));
                // The list holds exactly one Student with only StudentId set, so an output of
                // "1234" yields a single entry with StudentId 1234 and every other property at its
                // default.
                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(StudentId)
                });
                // The code and message pass through as the procedure reported them. This method
                // does not interpret Rcode, so the caller must tell success from a rejected save.
                Response = new ResponseStudent();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;
            }

            catch (Exception ex)
            {

                // Only the exception message is kept, not the stack trace. The early return means
                // the final return statement serves only the success path.
                Response = new ResponseStudent();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }
        #endregion
        #region "GetStudentListWithFilter3DateFilterDPS ======================================"

        /// <summary>
        /// Returns the students that SP_GETStudentListWithFilter3DateWiseDPS selects for the given
        /// action, school, branch, class, section, date range, student id and status. The
        /// procedure, not this method, decides how each filter applies.
        /// </summary>
        public ResponseStudent GetStudentListWithFilter3DateFilterDPS(BO.Student objStudent)
        {

            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor obj = new dal.CommandExecutor(setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // enumerator names the table that the procedure's result set fills in ds.
                string[] enumerator = { EIAPP.Tables.StudentMaster.ToString() };

                dal.SpParameters param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // @Action is passed through unchecked, and the procedure chooses its query from
                // it.
                param.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // FromDate and ToDate use the same "dd-MM-yyyy" to "yyyy-MM-dd" conversion as the
                // save method. Null or empty sends DBNull, and a badly formatted date returns code
                // "0" before any query runs. Their order is not checked here.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime ToDateValue = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = ToDateValue.ToString("yyyy-MM-dd");
                    param.Add("@FromDate", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                // ToDate is converted the same way. A from date later than the to date is sent
                // unchanged.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime ToDateValue = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var formattedTodate = ToDateValue.ToString("yyyy-MM-dd");
                    param.Add("@ToDate", DbType.String, formattedTodate, ParameterDirection.Input);
                }
                else
                {
                    param.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                param.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // @StudentStatus is sent here as an Int32 from the BO, while the save method
                // always sends a parameter of the same name as a DBNull string.
                param.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);

                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds from the procedure's result sets using the table names
                // in enumerator. The output parameters are read only after it returns.
                obj.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter3DateWiseDPS", ds, enumerator, param);
                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one table came back. With zero or several
                // tables the list stays empty while Rcode and Rmessage still pass through, so a
                // caller can get an empty list alongside whatever code the procedure set.
                if (ds != null && ds.Tables.Count == 1)
                {
                    // Each row becomes one BO.Student. A column the row lacks makes the indexer
                    // throw, which aborts the whole list and returns code "0" with no rows at all.
                    foreach (DataRow oDR in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns DBNull into an empty string for text columns.
                        // GenderId, CityId, StateMasterId, CountryMasterId, SectionId, FeeGroupId
                        // and ACID fall back to 0 when null, and IsDnd falls back to false. The
                        // four dates become null or "dd-MM-yyyy" text, matching what the save
                        // method accepts. Cid, HouseId, ClassMasterId, IsActive, CategoryId,
                        // TransportId, TerminalId, PermanentEducationNum, RoomId and the Check
                        // flags have no null guard, so a DBNull there throws and the caller gets
                        // code "0". Password is always set to null.
                        objStudentList.Add(new BO.Student
                        {
                            Cid = Convert.ToInt32(oDR["Cid"]),
                            concessionName = Convert.ToString(oDR["concessionName"]),
                            HouseId = Convert.ToInt32(oDR["HouseId"]),
                            Housename = Convert.ToString(oDR["Housename"]),
                            StudentId = Convert.ToInt32(oDR["StudentMasterId"]),
                            StudentName = Convert.ToString(oDR["StudentName"]),
                            EnrollmentNo = Convert.ToString(oDR["EnrollmentNo"]),
                            Gender = Convert.ToString(oDR["Gender"]),
                            GenderId = oDR["GenderId"] == DBNull.Value || oDR["GenderId"] == null ? 0 : Convert.ToInt32(oDR["GenderId"].ToString()),
                            CityName = Convert.ToString(oDR["CityName"]),
                            CityId = oDR["CityId"] == DBNull.Value || oDR["CityId"] == null ? 0 : Convert.ToInt32(oDR["CityId"].ToString()),
                            State = Convert.ToString(oDR["StateName"]),
                            StateId = oDR["StateMasterId"] == DBNull.Value || oDR["StateMasterId"] == null ? 0 : Convert.ToInt32(oDR["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(oDR["CountryName"]),
                            CountryId = oDR["CountryMasterId"] == DBNull.Value || oDR["CountryMasterId"] == null ? 0 : Convert.ToInt32(oDR["CountryMasterId"].ToString()),
                            Pincode = Convert.ToString(oDR["Pincode"]),
                            DOB = oDR["DOB"] == DBNull.Value || oDR["DOB"] == null ? null : Convert.ToDateTime(oDR["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(oDR["AddressLine1"]),
                            AddressLine2 = Convert.ToString(oDR["AddressLine2"]),
                            MobileNo1 = Convert.ToString(oDR["MobileNo1"]),
                            MobileNo2 = Convert.ToString(oDR["MobileNo2"]),
                            LandlineNo = Convert.ToString(oDR["LandlineNo"]),
                            FatherName = Convert.ToString(oDR["FatherName"]),
                            MotherName = Convert.ToString(oDR["MotherName"]),
                            Guardian1Name = Convert.ToString(oDR["Guardian1Name"]),
                            EducationalBackground = Convert.ToString(oDR["EducationalBackground"]),
                            CurrentSchool = Convert.ToString(oDR["CurrentSchool"]),
                            SubjectList = Convert.ToString(oDR["ClassSubjectList"]),
                            ClassName = Convert.ToString(oDR["ClassMasterName"]),
                            ClassId = Convert.ToInt32(oDR["ClassMasterId"]),
                            IsActive = Convert.ToInt32(oDR["IsActive"]),
                            HaveAppacces = Convert.ToInt32(oDR["HaveAppacces"]),
                            BranchId = Convert.ToInt32(oDR["BranchId"]),
                            BranchName = Convert.ToString(oDR["BranchName"]),
                            Section = Convert.ToString(oDR["SectionName"]),
                            SectionId = oDR["SectionId"] == DBNull.Value || oDR["SectionId"] == null ? 0 : Convert.ToInt32(oDR["SectionId"].ToString()),
                            IsDnd = oDR["IsDND"] != DBNull.Value && oDR["IsDND"] != null ? Convert.ToBoolean(oDR["IsDND"]) : false,
                            RollNo = Convert.ToString(oDR["RollNo"]),
                            AdmissionNo = Convert.ToString(oDR["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(oDR["AadharNumber"]),
                            BankAccountNo = Convert.ToString(oDR["ParentsAccountNumber"]),
                            AnniversaryDate = oDR["anniversaryDate"] == DBNull.Value || oDR["anniversaryDate"] == null ? null : Convert.ToDateTime(oDR["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = oDR["AdmissionDate"] == DBNull.Value || oDR["AdmissionDate"] == null ? null : Convert.ToDateTime(oDR["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(oDR["CategoryId"]),
                            CategoryName = Convert.ToString(oDR["CategoryName"]),
                            TransportId = Convert.ToInt32(oDR["TransportId"]),
                            TransportName = Convert.ToString(oDR["TransportName"]),
                            TerminalId = Convert.ToInt32(oDR["TerminalId"]),
                            TerminalName = Convert.ToString(oDR["TerminalName"]),
                            FatherJobName = Convert.ToString(oDR["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(oDR["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(oDR["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(oDR["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(oDR["AdmissionStatus"]),
                            FeeGroupId = oDR["FeeGroupId"] == DBNull.Value || oDR["FeeGroupId"] == null ? 0 : Convert.ToInt32(oDR["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(oDR["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(oDR["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(oDR["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(oDR["FamilyIdNo"]),
                            ACID = oDR["ACID"] == DBNull.Value || oDR["ACID"] == null ? 0 : Convert.ToInt32(oDR["ACID"].ToString()),
                            HouseName = Convert.ToString(oDR["HouseName"]),
                            ImagePath = Convert.ToString(oDR["ImagePath"]),
                            StudentType = Convert.ToString(oDR["StudentType"]),
                            SRNNo = Convert.ToString(oDR["SRNNo"]),
                            SubCategory = Convert.ToString(oDR["SubCategory"]),
                            AppDownload = Convert.ToString(oDR["AppDownload"]),
                            BranchAddress = Convert.ToString(oDR["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(oDR["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(oDR["BranchEmail"]),
                            AffiliationNo = Convert.ToString(oDR["AffiliationNo"]),
                            SchoolCode = Convert.ToString(oDR["SchoolCode"]),
                            BranchLogo = Convert.ToString(oDR["BranchLogo"]),
                            CurrentBatch = Convert.ToString(oDR["CurrentBatch"]),
                            UseTransport = Convert.ToString(oDR["UseTransport"]),
                            UseCafeteria = Convert.ToString(oDR["UseCafeteria"]),
                            BusNo = Convert.ToString(oDR["BusNo"]),
                            SiblingName = Convert.ToString(oDR["SiblingName"]),
                            SiblingClass = Convert.ToString(oDR["SiblingClass"]),
                            BloodGroup = Convert.ToString(oDR["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(oDR["SchoolLoginCode"]),
                            Username = Convert.ToString(oDR["Username"]),
                            Password = null,
                            EmailId = Convert.ToString(oDR["EmailId"]),
                            AnnualIncome = Convert.ToString(oDR["annualincome"]),
                            HostelNo = Convert.ToString(oDR["hostelno"]),
                            RegistrationNoix = Convert.ToString(oDR["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(oDR["RegistrationNox"]),
                            FatherImage = Convert.ToString(oDR["fatherimage"]),
                            MotherImage = Convert.ToString(oDR["motherimage"]),
                            GuardianImage1 = Convert.ToString(oDR["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(oDR["GuardianImage2"]),
                            Remarks = Convert.ToString(oDR["Remarks"]),
                            ConcessionName = Convert.ToString(oDR["ConcessionName"]),
                            CBSERollNoX = Convert.ToString(oDR["CBSERollNoX"]),
                            CBSERollNoXII = Convert.ToString(oDR["CBSERollNoXII"]),
                            PermanentEducationNum = Convert.ToInt64(oDR["PermanentEducationNum"]),
                            ShiftRemarks = Convert.ToString(oDR["ShiftRemarks"]),
                            CheckBirthCertificate = Convert.ToBoolean(oDR["CheckBirthCertificate"]),
                            CheckAadharCard = Convert.ToBoolean(oDR["CheckAadharCard"]),
                            CheckFamilyId = Convert.ToBoolean(oDR["CheckFamilyId"]),
                            CheckTC = Convert.ToBoolean(oDR["CheckTC"]),
                            CheckStudentImage = Convert.ToBoolean(oDR["CheckStudentImage"]),
                            CheckResult = Convert.ToBoolean(oDR["CheckResult"]),
                            CheckPENNo = Convert.ToBoolean(oDR["CheckPENNo"]),
                            CheckSRNNo = Convert.ToBoolean(oDR["CheckSRNNo"]),
                            RoomId = Convert.ToInt32(oDR["RoomId"]),
                            RoomNo = Convert.ToString(oDR["RoomNo"]),
                            ApaarId = Convert.ToString(oDR["ApaarId"]),
                            Deactivatedate = oDR["Deactivatedate"] == DBNull.Value || oDR["Deactivatedate"] == null ? null : Convert.ToDateTime(oDR["Deactivatedate"]).ToString("dd-MM-yyyy"),
                            Sibbling = ReturnTimeString(oDR, "Sibbling")
                        });
                    }

                }
                // This response is built only on the success path, so responseObject is never null
                // here; at worst it is an empty list.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;

                return Response;
            }

            catch (Exception MyEx)
            {
                var frames = new StackTrace();
                // A failure returns code "0" with only the exception message. Rows mapped before
                // the failure are dropped rather than returned.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = "0";
                Response.responseMessage = MyEx.Message;
                Response.responseObject = null;
                return Response;
            }
        }
        #endregion
        #region "GetStudentIdandNameForEvent ======================================"

        /// <summary>
        /// Returns a short student list from examptc.GetStudentIdandNameForEvent for a branch,
        /// class, section and admission number. The procedure decides how those values filter the
        /// rows.
        /// </summary>
        public ResponseStudent GetStudentIdandNameForEvent(BO.Student objStudent)
        {

            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor obj = new dal.CommandExecutor(setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] enumerator = { EIAPP.Tables.StudentMaster.ToString() };

                dal.SpParameters param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // The BO's AdmissionNo property is sent under the parameter name @AdmNo.
                param.Add("@AdmNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure is in the examptc schema, unlike the dbo procedures the other two
                // methods call. The outputs are read after it completes.
                obj.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStudentIdandNameForEvent", ds, enumerator, param);
                String Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                // The same exactly-one-table rule as the list method applies. Any other table
                // count returns an empty list with the procedure's code and message.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow oDR in ds.Tables[0].Rows)
                    {
                        // Only seven properties are filled, and everything else in each Student
                        // keeps its default. The column names differ from the list method, with
                        // StudentId here against StudentMasterId there and ClassName against
                        // ClassMasterName. StudentId has no null guard, so a DBNull there fails
                        // the whole call with code "0".
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(oDR["StudentId"]),
                            StudentName = Convert.ToString(oDR["StudentName"]),
                            FatherName = Convert.ToString(oDR["FatherName"]),
                            AdmissionNo = Convert.ToString(oDR["AdmissionNumber"]),
                            RollNo = Convert.ToString(oDR["RollNo"]),
                            ClassName = Convert.ToString(oDR["ClassName"]),
                            Section = Convert.ToString(oDR["SectionName"]),

                        });
                    }

                }
                // On success the list is never null, though it can be empty when no rows or no
                // single table came back.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objStudentList;

                return Response;
            }

            catch (Exception MyEx)
            {
                var frames = new StackTrace();
                // As in the other methods, the caller gets code "0", the exception message and a
                // null responseObject, with nothing partial returned.
                ResponseStudent Response = new ResponseStudent();
                Response.responseCode = "0";
                Response.responseMessage = MyEx.Message;
                Response.responseObject = null;
                return Response;
            }
        }
        #endregion

        #endregion
    }
}
