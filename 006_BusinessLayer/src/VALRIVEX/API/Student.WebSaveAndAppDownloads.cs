/*
 * Provides four student operations. Each one reads the connection string from application
 * settings, calls one SQL Server stored procedure through CommandExecutor and SpParameters, and
 * wraps the outcome in a BO.ResponseStudent. The read methods turn the returned DataTables into
 * JSON strings with Json.NET and put them in the dtasstring fields of a single BO.Student inside
 * responseObject. The save method returns only the StudentId that the procedure writes back. Dates
 * come in as day-month-year text and are rewritten as year-month-day strings before being sent.
 * Every method catches any exception and returns responseCode "0" with the exception message and a
 * null responseObject, so callers must check responseCode instead of expecting exceptions.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student: Common
    {
        /// <summary>
        /// Returns the seven result sets of AppDownloadORnotDownloadList for one branch as JSON
        /// strings on a single BO.Student. They fill dtasstring through dtasstring6 in result-set
        /// order. A result set with no rows leaves its string empty rather than "[]".
        /// </summary>
        public BO.ResponseStudent AppDownloadedOrNotDownloadStudentList(BO.Student objStudent)
        {
            // Each of these stays string.Empty unless its matching result set has rows, so the
            // caller gets "" for an empty list.
            string ProDownloadStudentList = string.Empty;
            string NonProDownloadStudentList = string.Empty;
            string StudentProList = string.Empty;
            string StudentNonProNDownloadList = string.Empty;
            string StdNonProNotDownloadList = string.Empty;
            string NotDownloadStudentList = string.Empty;
            string AllStudentList = string.Empty;
            try
            {
                // Settings live in application state under "Setting". HttpContext.Current is null
                // outside a web request, so a call from there throws at this line and ends in the
                // catch branch with code "0".
                Hashtable SettingHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)SettingHT["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsReturn = new DataSet();
                // These names go with the result sets in order, but the code below reads the
                // tables by position 0 to 6, not by these names.
                string[] arrSpResultTableNames = new string[] { "CountList", "ProDownloadStudentList", "NonProDownloadStudentList", "ProNotDownloadStudentList", "NonProNotDownloadStudentList", "NotDownloadAppStudentList", "AllStudentList" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. They are read only after
                // ExecuteDataSet returns and become responseCode and responseMessage, changed only
                // by conversion to string.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AppDownloadORnotDownloadList]", dsReturn, arrSpResultTableNames, oSpParameters);
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsReturn != null)
                {
                    // Tables are read strictly by position. If the procedure returns fewer than
                    // seven result sets, the indexer throws and the caller gets the catch response
                    // rather than partial lists. For example, position 0, the first name in the
                    // array above ("CountList"), is serialized into ProDownloadStudentList and so
                    // ends up in dtasstring.
                    if (dsReturn.Tables[0].Rows.Count > 0)
                    {
                        ProDownloadStudentList = JsonConvert.SerializeObject(dsReturn.Tables[0]);
                    }
                    // Position 1 goes to dtasstring1. The same pattern continues up to position 6
                    // and dtasstring6.
                    if (dsReturn.Tables[1].Rows.Count > 0)
                    {
                        NonProDownloadStudentList = JsonConvert.SerializeObject(dsReturn.Tables[1]);
                    }
                    if (dsReturn.Tables[2].Rows.Count > 0)
                    {
                        StudentProList = JsonConvert.SerializeObject(dsReturn.Tables[2]);
                    }
                    if (dsReturn.Tables[3].Rows.Count > 0)
                    {
                        StudentNonProNDownloadList = JsonConvert.SerializeObject(dsReturn.Tables[3]);
                    }
                    if (dsReturn.Tables[4].Rows.Count > 0)
                    {
                        StdNonProNotDownloadList = JsonConvert.SerializeObject(dsReturn.Tables[4]);
                    }
                    if (dsReturn.Tables[5].Rows.Count > 0)
                    {
                        NotDownloadStudentList = JsonConvert.SerializeObject(dsReturn.Tables[5]);
                    }
                    if (dsReturn.Tables[6].Rows.Count > 0)
                    {
                        AllStudentList = JsonConvert.SerializeObject(dsReturn.Tables[6]);
                    }
                }
                // This is always a one-element list, even when every string is empty, so
                // responseObject[0] exists on every return that did not come from the catch
                // branch.
                objStudentList.Add(new BO.Student()
                {
                    dtasstring = ProDownloadStudentList,
                    dtasstring1 = NonProDownloadStudentList,
                    dtasstring2 = StudentProList,
                    dtasstring3 = StudentNonProNDownloadList,
                    dtasstring4 = StdNonProNotDownloadList,
                    dtasstring5 = NotDownloadStudentList,
                    dtasstring6 = AllStudentList
                });
                // The procedure's @Rcode is passed through as text, so an output value of 1
                // becomes "1". This method does not interpret the code or change its behaviour
                // based on it.
                BO.ResponseStudent objResponse = new BO.ResponseStudent();
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objStudentList;
                return objResponse;

            }
            catch (Exception exp)
            {
                StackTrace st = new StackTrace();
                BO.ResponseStudent objResponse = new BO.ResponseStudent();
                // "0" marks an exception caught here. The exception message becomes
                // responseMessage and no list is returned.
                objResponse.responseCode = "0";
                objResponse.responseMessage = exp.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        /// <summary>
        /// Looks up student documents filtered by branch, class, section, admission number and the
        /// DocsIds string. The single result set is returned as one JSON string in dtasstring.
        /// </summary>
        public BO.ResponseStudent GetStudentDocumentList(BO.Student objStudent)
        {
            BO.ResponseStudent objResponse = null;
            try
            {
                string StudentList = string.Empty;

                Hashtable SettingHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)SettingHT["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(strConnectionString, true);

                DataSet dsReturn = new DataSet();
                string[] arrSpResultTableNames = new string[] { "StudentMaster" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@AdmissionNum", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                // DocsIds is sent as one string. This method does not split, check or reformat it.
                oSpParameters.Add("@DocsIds", DbType.String, objStudent.DocsIds, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDocumentList", dsReturn, arrSpResultTableNames, oSpParameters);
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                if (dsReturn != null)
                {
                    // The table is serialized only when exactly one comes back. With zero or
                    // several tables, StudentList stays empty and dtasstring is "".
                    if (dsReturn.Tables.Count == 1)
                    {
                        StudentList = JsonConvert.SerializeObject(dsReturn.Tables[0]);
                    }
                    List<BO.Student> objUMS = new List<BO.Student>();
                    // Json.NET writes a DataTable with no rows as "[]". That value is mapped to ""
                    // so an empty result looks the same as no result to the caller.
                    objUMS.Add(new BO.Student() { dtasstring = StudentList == "[]" ? "" : StudentList});
                    objResponse = new BO.ResponseStudent();
                    objResponse.responseCode = strResponseCode;
                    objResponse.responseMessage = strResponseMessage;
                    objResponse.responseObject = objUMS;
                }
                return objResponse;
            }
            catch (Exception exp)
            {
                StackTrace st = new StackTrace();
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exp.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        /// <summary>
        /// Inserts or updates one student through SP_AddUpdateStudentNewWeb and returns the
        /// StudentId the procedure leaves in its output. Almost every field of objStudent is sent
        /// as a parameter. No result set is read back.
        /// </summary>
        public BO.ResponseStudent SaveUpdateStudentNewWeb(BO.Student objStudent)
        {
            BO.ResponseStudent objResponse = null;
            try
            {
                Hashtable SettingHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)SettingHT["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(strConnectionString, true);

                DataSet dsReturn = new DataSet();
                string[] arrSpResultTableNames = new string[] { "StudentMaster" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@ShiftRemarks", DbType.String, objStudent.ShiftRemarks, ParameterDirection.Input);
                // This is InputOutput: the incoming StudentId is sent to the procedure, and
                // whatever value the procedure leaves there is read back after the call. Whether a
                // given value means insert or update is decided inside the procedure, not here.
                oSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                oSpParameters.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                oSpParameters.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                oSpParameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                oSpParameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                oSpParameters.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                oSpParameters.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                oSpParameters.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                oSpParameters.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                oSpParameters.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // Only SubjectList and SubjectIdList turn null into "". The other string fields
                // are passed as they are, null included.
                oSpParameters.Add("@SubjectList", DbType.String, (objStudent.SubjectList == null ? "" : objStudent.SubjectList), ParameterDirection.Input);
                oSpParameters.Add("@SubjectIdList", DbType.String, (objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList), ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                oSpParameters.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                oSpParameters.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                oSpParameters.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                oSpParameters.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                oSpParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                oSpParameters.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                oSpParameters.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                oSpParameters.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                oSpParameters.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                oSpParameters.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                oSpParameters.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                oSpParameters.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                oSpParameters.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // These four parameters are always sent as database NULL by this method, whatever
                // objStudent holds.
                oSpParameters.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                oSpParameters.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                oSpParameters.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                oSpParameters.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // Dates arrive as dd-MM-yyyy and are sent as yyyy-MM-dd strings; day and month
                // swap places with the year, keeping their two digits. Null or empty sends
                // database NULL. Any other layout, such as a year-first string, makes ParseExact
                // throw a FormatException. The save then ends in the catch branch without the
                // procedure ever being called.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@AdmissionDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Follows the same dd-MM-yyyy to yyyy-MM-dd rule as AdmissionDate, with NULL sent
                // when the field is empty.
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@AnniversaryDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
               
                // DOB is converted the same way. All three date conversions run before the
                // procedure call, so one badly formatted date stops the whole save.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime DobDate = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@DOB", DbType.String, DobDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // BranchId and SchoolId are sent as Int32 with no check here, so a zero value
                // reaches the procedure unchanged.
                oSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                oSpParameters.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                oSpParameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The caller's IP address comes from CommonMethods.GetIPAddress, not from
                // objStudent.
                oSpParameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                oSpParameters.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                oSpParameters.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                oSpParameters.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                oSpParameters.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                oSpParameters.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                oSpParameters.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                oSpParameters.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                oSpParameters.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                oSpParameters.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                oSpParameters.Add("@UseTransport", DbType.String, objStudent.UseTransport, ParameterDirection.Input);
                oSpParameters.Add("@UseCafeteria", DbType.String, objStudent.UseCafeteria, ParameterDirection.Input);
                oSpParameters.Add("@BusNo", DbType.String, objStudent.BusNo, ParameterDirection.Input);
                oSpParameters.Add("@SiblingName", DbType.String, objStudent.SiblingName, ParameterDirection.Input);
                oSpParameters.Add("@SiblingClass", DbType.String, objStudent.SiblingClass, ParameterDirection.Input);
                oSpParameters.Add("@FatherImage", DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                oSpParameters.Add("@MotherImage", DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                oSpParameters.Add("@GuardianImage1", DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                oSpParameters.Add("@GuardianImage2", DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);
                oSpParameters.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                oSpParameters.Add("@AnnualIncome", DbType.String, objStudent.AnnualIncome, ParameterDirection.Input);
                oSpParameters.Add("@HostelNo", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                oSpParameters.Add("@RegistrationNoix", DbType.String, objStudent.RegistrationNoix, ParameterDirection.Input);
                oSpParameters.Add("@RegistrationNox", DbType.String, objStudent.RegistrationNox, ParameterDirection.Input);
                oSpParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                oSpParameters.Add("@CBSERollNoX", DbType.String, objStudent.CBSERollNoX, ParameterDirection.Input);
                oSpParameters.Add("@CBSERollNoXII", DbType.String, objStudent.CBSERollNoXII, ParameterDirection.Input);
                // PermanentEducationNum is the only Int64 parameter. The others that take numeric
                // identifiers use Int32.
                oSpParameters.Add("@PermanentEducationNum", DbType.Int64, objStudent.PermanentEducationNum, ParameterDirection.Input);

                // The eight Check* flags are sent as booleans exactly as set on objStudent.
                oSpParameters.Add("@CheckBirthCertificate", DbType.Boolean, objStudent.CheckBirthCertificate, ParameterDirection.Input);
                oSpParameters.Add("@CheckFamilyId", DbType.Boolean, objStudent.CheckFamilyId, ParameterDirection.Input);
                oSpParameters.Add("@CheckTC", DbType.Boolean, objStudent.CheckTC, ParameterDirection.Input);
                oSpParameters.Add("@CheckStudentImage", DbType.Boolean, objStudent.CheckStudentImage, ParameterDirection.Input);
                oSpParameters.Add("@CheckResult", DbType.Boolean, objStudent.CheckResult, ParameterDirection.Input);
                oSpParameters.Add("@CheckAadharCard", DbType.Boolean, objStudent.CheckAadharCard, ParameterDirection.Input);
                oSpParameters.Add("@CheckPENNo", DbType.Boolean, objStudent.CheckPENNo, ParameterDirection.Input);
                oSpParameters.Add("@CheckSRNNo", DbType.Boolean, objStudent.CheckSRNNo, ParameterDirection.Input);

                oSpParameters.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                oSpParameters.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);
                // These output parameters are added last, after every input, and are read back
                // once ExecuteDBQuery returns.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used rather than ExecuteDataSet because only output parameters
                // are read back; no DataSet is filled by this call.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudentNewWeb", oSpParameters);
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                // Convert.ToString turns a null or DBNull output into "". Convert.ToInt32("") then
                // throws, so if the procedure leaves @StudentId empty the response becomes the
                // catch result with code "0", even though the procedure has already run.
                string strStudentId= Convert.ToString(oSpParameters.GetOutputParamValue("@StudentId"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                objStudentList.Add(new BO.Student()
                {
                    StudentId = Convert.ToInt32(strStudentId)});
                // On success, responseObject holds one BO.Student whose only meaningful field is
                // StudentId.
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objStudentList;
            }
            catch (Exception exp)
            {
                // A date format error, a database error and a failed StudentId conversion all
                // arrive here as code "0" with the exception message.
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exp.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Lists students for a branch, class and section, filtered by Action and an optional date
        /// range. It returns one JSON string in dtasstring and the row count of the first table in
        /// RecordCount.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilterFeePaidFeeNotPaidDatewise(BO.Student objStudent)
        {
            string StudentList = string.Empty;
            BO.ResponseStudent objResponse = null;
            try
            {

                Hashtable SettingHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)SettingHT["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(strConnectionString, true);

                DataSet dsReturn = new DataSet();
                string[] arrSpResultTableNames = new string[] { "StudentMaster" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is passed through unchanged. Its values are interpreted only by the
                // procedure.
                oSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);

                // A supplied FromDate is converted from dd-MM-yyyy to yyyy-MM-dd, and a wrongly
                // formatted one throws into the catch branch. Unlike the save method, an empty or
                // null value is passed on as it is, "" or null, instead of being replaced with
                // DBNull.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@FromDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameters.Add("@FromDate", DbType.String, objStudent.FromDate, ParameterDirection.Input);
                }
                // ToDate follows the same rule. Either bound can be left empty on its own.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime TODate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@ToDate", DbType.String, TODate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameters.Add("@ToDate", DbType.String, objStudent.ToDate, ParameterDirection.Input);

                }
                    oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterFeePaidFeeNotPaid_8june2024", dsReturn, arrSpResultTableNames, oSpParameters);
                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                objStudentList = new List<BO.Student>();
                if (dsReturn != null)
                {
                    // This uses the same exactly-one-table rule as GetStudentDocumentList. With
                    // any other count, dtasstring is "".
                    if (dsReturn.Tables.Count == 1)
                    {
                        StudentList = JsonConvert.SerializeObject(dsReturn.Tables[0]);
                    }
                    List<BO.Student> objUMS = new List<BO.Student>();
                    // A result with no rows serializes to "[]", which is replaced with "" so
                    // callers test for an empty string.
                    objUMS.Add(new BO.Student() { dtasstring = StudentList == "[]" ? "" : StudentList });
                    // The success response sets responseCode, RecordCount and responseObject, but
                    // not responseMessage, so the value read from @Rmessage is not returned here.
                    objResponse = new BO.ResponseStudent();
                    objResponse.responseCode = strResponseCode;
                    // RecordCount reads Tables[0] directly, outside the count check. If no table
                    // came back this throws and the catch response is returned. If several came
                    // back, the count comes from the first table while dtasstring is "".
                    objResponse.RecordCount = dsReturn.Tables[0].Rows.Count;
                    objResponse.responseObject = objUMS;
                }
                return objResponse;
        
            }
            catch (Exception exp)
            {
                StackTrace st = new StackTrace();
                objResponse = new BO.ResponseStudent();
                // As in the other methods, code "0" and the exception message replace any
                // procedure result, and responseObject is null.
                objResponse.responseCode = "0";
                objResponse.responseMessage = exp.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
        }
    }
}
