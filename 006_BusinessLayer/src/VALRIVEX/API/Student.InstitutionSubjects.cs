/*
 * Saves a student with subject lists, reads course codes, reads students and subjects for a class
 * and section, writes a batch of student-subject assignments, and reads per-student subject
 * summaries, each by calling one SQL Server stored procedure. Every method gets the connection
 * string from the application-wide "Setting" Hashtable, builds a dal.SpParameters set, runs the
 * procedure through dal.CommandExecutor, and copies the @Rcode and @Rmessage output parameters
 * into a ResponseStudent. Read methods either serialize result tables to JSON strings on a single
 * BO.Student or map each row to its own BO.Student. Any exception raised inside a method's try
 * block is caught and returned as a ResponseStudent with responseCode "0" and the exception text,
 * so callers check the code rather than catch errors. The methods share no instance state, and
 * each needs a current HttpContext to find its settings.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using System.Net;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Summary description for Student.
    /// </summary>
    public partial class Student : Common
    {
        #region SaveUpdateStudentNewINS
        /// <summary>
        /// SaveUpdateStudentNewINS record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent SaveUpdateStudentNewINS(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // The success path and the catch both assign a new ResponseStudent before returning,
            // so this method does not return the null it starts with.
            ResponseStudent objResponse = null;
            try
            {
                // The connection string comes from the Application["Setting"] Hashtable. If there
                // is no current HttpContext, this line throws NullReferenceException, which the
                // catch below reports as code "0" before any database work starts.
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                string[] tblList = new string[] { "StudentMaster" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Religion", DbType.String, objStudent.Religion, ParameterDirection.Input);
                objSpParameters.Add("@ShiftRemarks", DbType.String, objStudent.ShiftRemarks, ParameterDirection.Input);
                // @StudentId is InputOutput. The caller's StudentId goes in, and after the call
                // the procedure's value is read back and returned to the caller as the saved
                // student's id.
                objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.InputOutput);
                objSpParameters.Add("@StudentName", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                objSpParameters.Add("@EnrollmentNo", DbType.String, objStudent.EnrollmentNo, ParameterDirection.Input);
                objSpParameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                objSpParameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                objSpParameters.Add("@GenderId", DbType.Int32, objStudent.GenderId, ParameterDirection.Input);
                objSpParameters.Add("@CityId", DbType.Int32, objStudent.CityId, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine1", DbType.String, objStudent.AddressLine1, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine2", DbType.String, objStudent.AddressLine2, ParameterDirection.Input);
                objSpParameters.Add("@Pincode", DbType.String, objStudent.Pincode, ParameterDirection.Input);
                // A null SubjectList or SubjectIdList is sent as an empty string. The other string
                // properties, including the ones that follow, are passed as they stand.
                objSpParameters.Add("@SubjectList", DbType.String, (objStudent.SubjectList == null ? "" : objStudent.SubjectList), ParameterDirection.Input);
                objSpParameters.Add("@SubjectIdList", DbType.String, (objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList), ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@RollNo", DbType.String, objStudent.RollNo, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                objSpParameters.Add("@LandlineNo", DbType.String, objStudent.LandlineNo, ParameterDirection.Input);
                objSpParameters.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                objSpParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSpParameters.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                objSpParameters.Add("@TransportId", DbType.Int32, objStudent.TransportId, ParameterDirection.Input);
                objSpParameters.Add("@TerminalId", DbType.Int32, objStudent.TerminalId, ParameterDirection.Input);
                objSpParameters.Add("@FatherJob", DbType.String, objStudent.FatherJobName, ParameterDirection.Input);
                objSpParameters.Add("@FatherMaxQualification", DbType.String, objStudent.FatherMaxQualificationName, ParameterDirection.Input);
                objSpParameters.Add("@MotherJob", DbType.String, objStudent.MotherJobName, ParameterDirection.Input);
                objSpParameters.Add("@MotherMaxQualification", DbType.String, objStudent.MotherMaxQualificationName, ParameterDirection.Input);
                objSpParameters.Add("@AadharNumber", DbType.String, objStudent.AadharNumber, ParameterDirection.Input);
                // These four parameters are always sent as DBNull, whatever the object holds, so
                // this save path never supplies RegistrationType, StudentType, InsertedType or
                // StudentStatus to the procedure.
                objSpParameters.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // Dates arrive as "dd-MM-yyyy" text and are sent as "yyyy-MM-dd" strings. For
                // example, "05-08-2021" parses to 5 August 2021 and is sent as "2021-08-05". A
                // null or empty value is sent as DBNull. Any other shape, such as "2021-08-05" or
                // "5-8-2021", makes ParseExact throw FormatException, so the catch returns code
                // "0" and the procedure never runs.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AdmissionDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // AnniversaryDate follows the same rule: "dd-MM-yyyy" in, "yyyy-MM-dd" out, DBNull
                // when empty, and a format error aborts the whole save.
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AnniversaryDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // DOB is converted the same way. A date of birth like "31-02-2010" is not a real
                // date, so it fails ParseExact and the save ends in the catch.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@DOB", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // AWDate is converted the same way as the other dates. All four conversions run
                // before the procedure call, so one bad date stops every change in this save.
                if (!string.IsNullOrEmpty(objStudent.AWDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.AWDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AWDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@AWDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                objSpParameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress at call time, not from the
                // student object.
                objSpParameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                objSpParameters.Add("@FeeGroupId", DbType.String, objStudent.FeeGroupId, ParameterDirection.Input);
                objSpParameters.Add("@FatherAadharNo", DbType.String, objStudent.FatherAadharNo, ParameterDirection.Input);
                objSpParameters.Add("@MotherAadharNo", DbType.String, objStudent.MotherAadharNo, ParameterDirection.Input);
                objSpParameters.Add("@FamilyIdNo", DbType.String, objStudent.FamilyIdNo, ParameterDirection.Input);
                objSpParameters.Add("@ACID", DbType.Int32, objStudent.ACID, ParameterDirection.Input);
                objSpParameters.Add("@HouseName", DbType.String, objStudent.HouseName, ParameterDirection.Input);
                objSpParameters.Add("@SubCategory", DbType.String, objStudent.SubCategory, ParameterDirection.Input);
                objSpParameters.Add("@SRNNo", DbType.String, objStudent.SRNNo, ParameterDirection.Input);
                objSpParameters.Add("@ImagePath", DbType.String, objStudent.ImagePath, ParameterDirection.Input);
                objSpParameters.Add("@UseTransport", DbType.String, objStudent.UseTransport, ParameterDirection.Input);
                objSpParameters.Add("@UseCafeteria", DbType.String, objStudent.UseCafeteria, ParameterDirection.Input);
                objSpParameters.Add("@BusNo", DbType.String, objStudent.BusNo, ParameterDirection.Input);
                objSpParameters.Add("@SiblingName", DbType.String, objStudent.SiblingName, ParameterDirection.Input);
                objSpParameters.Add("@SiblingClass", DbType.String, objStudent.SiblingClass, ParameterDirection.Input);
                objSpParameters.Add("@FatherImage", DbType.String, objStudent.FatherImage, ParameterDirection.Input);
                objSpParameters.Add("@MotherImage", DbType.String, objStudent.MotherImage, ParameterDirection.Input);
                objSpParameters.Add("@GuardianImage1", DbType.String, objStudent.GuardianImage1, ParameterDirection.Input);
                objSpParameters.Add("@GuardianImage2", DbType.String, objStudent.GuardianImage2, ParameterDirection.Input);
                objSpParameters.Add("@EmailId", DbType.String, objStudent.EmailId, ParameterDirection.Input);
                objSpParameters.Add("@AnnualIncome", DbType.String, objStudent.AnnualIncome, ParameterDirection.Input);
                objSpParameters.Add("@HostelNo", DbType.String, objStudent.HostelNo, ParameterDirection.Input);
                objSpParameters.Add("@RegistrationNoix", DbType.String, objStudent.RegistrationNoix, ParameterDirection.Input);
                objSpParameters.Add("@RegistrationNox", DbType.String, objStudent.RegistrationNox, ParameterDirection.Input);
                objSpParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                objSpParameters.Add("@CBSERollNoX", DbType.String, objStudent.CBSERollNoX, ParameterDirection.Input);
                objSpParameters.Add("@CBSERollNoXII", DbType.String, objStudent.CBSERollNoXII, ParameterDirection.Input);
                // PermanentEducationNum is sent as a 64-bit integer. The Check* document flags and
                // the next three flags are sent as booleans.
                objSpParameters.Add("@PermanentEducationNum", DbType.Int64, objStudent.PermanentEducationNum, ParameterDirection.Input);
                objSpParameters.Add("@CheckBirthCertificate", DbType.Boolean, objStudent.CheckBirthCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckFamilyId", DbType.Boolean, objStudent.CheckFamilyId, ParameterDirection.Input);
                objSpParameters.Add("@CheckTC", DbType.Boolean, objStudent.CheckTC, ParameterDirection.Input);
                objSpParameters.Add("@CheckStudentImage", DbType.Boolean, objStudent.CheckStudentImage, ParameterDirection.Input);
                objSpParameters.Add("@CheckResult", DbType.Boolean, objStudent.CheckResult, ParameterDirection.Input);
                objSpParameters.Add("@CheckAadharCard", DbType.Boolean, objStudent.CheckAadharCard, ParameterDirection.Input);
                objSpParameters.Add("@CheckPENNo", DbType.Boolean, objStudent.CheckPENNo, ParameterDirection.Input);
                objSpParameters.Add("@CheckSRNNo", DbType.Boolean, objStudent.CheckSRNNo, ParameterDirection.Input);
                objSpParameters.Add("@Check10thMarksheet", DbType.Boolean, objStudent.Check10thMarksheet, ParameterDirection.Input);
                objSpParameters.Add("@Check12thCertificate", DbType.Boolean, objStudent.Check12thCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckUGCertificate", DbType.Boolean, objStudent.CheckUGCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckCasteCertificate", DbType.Boolean, objStudent.CheckCasteCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckResidanceCertificate", DbType.Boolean, objStudent.CheckResidanceCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckCharacterCertificate", DbType.Boolean, objStudent.CheckCharacterCertificate, ParameterDirection.Input);
                objSpParameters.Add("@CheckGapYearCertificate", DbType.Boolean, objStudent.CheckGapYearCertificate, ParameterDirection.Input);
                objSpParameters.Add("@ChildWithSpecialNeed", DbType.Boolean, objStudent.ChildWithSpecialNeed, ParameterDirection.Input);
                objSpParameters.Add("@BplHolder", DbType.Boolean, objStudent.BplHolder, ParameterDirection.Input);
                objSpParameters.Add("@Minority", DbType.Boolean, objStudent.Minority, ParameterDirection.Input);
                // @Relegion is a separate parameter from the @Religion added at the top, and each
                // is filled from its own property, so the procedure receives both.
                objSpParameters.Add("@Relegion", DbType.String, objStudent.Relegion, ParameterDirection.Input);
                objSpParameters.Add("@Achivement", DbType.String, objStudent.Achivement, ParameterDirection.Input);
                objSpParameters.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                objSpParameters.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);
                objSpParameters.Add("@ApaarId", DbType.String, objStudent.ApaarId, ParameterDirection.Input);
                objSpParameters.Add("@SquadronId", DbType.Int32, objStudent.SquadronId, ParameterDirection.Input);

                // @Rcode and @Rmessage are output-only. The procedure sets them and they are read
                // back after execution; the values given here are not meant as inputs.
                objSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery returns no result set to this method. Everything the caller gets
                // back comes from the three output parameters read below.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "[SP_AddUpdateStudentNewINS_NewUpdated]", objSpParameters);

                // Convert.ToString turns a null or DBNull output value into an empty string, so
                // responseCode and responseMessage can be empty but not null.
                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The written-back id is converted with Convert.ToInt32 at the next step. An empty
                // string there throws FormatException, so the method reports code "0" even though
                // the procedure has already run.
                string spResponseId = Convert.ToString(objSpParameters.GetOutputParamValue("@StudentId"));
                List<BO.Student> objStudentList = new List<BO.Student>();

                // The returned list holds one BO.Student with only StudentId set. This is how the
                // caller learns the id of a newly saved student.
                objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student { StudentId = Convert.ToInt32(spResponseId) });

                objResponse = new ResponseStudent();
                objResponse.responseCode = spResponseCode;
                objResponse.responseMessage = spResponseMessage;
                objResponse.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // On any failure, responseObject is null and responseMessage carries the exception
                // text. No partial id is returned.
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        #endregion SaveUpdateStudentNewINS

        #region GetCourseCode
        /// <summary>
        /// GetCourseCode record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent GetCourseCode(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // strXMLData stays an empty string unless exactly one result table comes back. That
            // empty value is what the caller then finds in dtasstring.
            ResponseStudent objResponse = null;
            string strXMLData = string.Empty;
            try
            {
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                // tblList gives the name for the single result table that ExecuteDataSet loads
                // into ds1.
                string[] tblList = new string[] { "SalaryCountList" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // Here @Rcode is declared as Int16, while the save method uses Int32. Both are
                // turned into strings before they reach the response.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills ds1 with the procedure's result sets and the output
                // parameters, which are read next.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetCourseCode]", ds1, tblList, objSpParameters);

                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds1 != null)
                {
                    // Only a result of exactly one table is serialized. With zero tables or two or
                    // more, dtasstring stays empty, yet the response still carries the procedure's
                    // code and message.
                    if (ds1.Tables.Count == 1)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name, for example [{"Code":"A1"}]. That text is
                        // stored in dtasstring.
                        strXMLData = JsonConvert.SerializeObject(ds1.Tables[0]);
                    }
                    List<BO.Student> objStudentList = new List<BO.Student>();
                    // The JSON is wrapped in a one-item list so the result fits the
                    // ResponseStudent.responseObject shape that all these methods use.
                    objStudentList.Add(new BO.Student { dtasstring = strXMLData });
                    objResponse = new ResponseStudent
                    {
                        responseCode = spResponseCode,
                        responseMessage = spResponseMessage,
                        responseObject = objStudentList
                    };

                }
                // If ds1 were null, objResponse would still be null here and the method would
                // return null rather than a coded response.
                return objResponse;
            }
            catch (Exception ex)
            {
                // As in the other readers, the exception text becomes responseMessage with code
                // "0" and a null responseObject.
                StackTrace objSt = new StackTrace();                
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        #endregion GetCourseCode

        #region GetStudentsAndSubjectsINS
        /// <summary>
        /// GetStudentsAndSubjectsINS record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent GetStudentsAndSubjectsINS(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Each of the three result tables gets its own JSON string: the first goes to
            // dtasstring, the second to dtasstring1 and the third to dtasstring3.
            string strXMLData = string.Empty;
            string strXMLData1 = string.Empty;
            string strXMLData3 = string.Empty;
            ResponseStudent objResponse = null;
            try
            {
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                // The names are applied to the result sets in order: students first, then
                // subjects, then assignments.
                string[] tblList = new string[] { "StudentMaster", "Subject", "Assigned" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure is filtered by branch, class and section, and is expected to
                // return three result sets in the order given in tblList.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentsAndSubjectsINS", ds1, tblList, objSpParameters);

                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds1 != null)
                {
                    // Tables 0, 1 and 2 are read by index with no count check. If the procedure
                    // returns fewer than three result sets, the indexer throws and the caller gets
                    // code "0" instead of partial data.
                    strXMLData = JsonConvert.SerializeObject(ds1.Tables[0]);
                    strXMLData1 = JsonConvert.SerializeObject(ds1.Tables[1]);
                    strXMLData3 = JsonConvert.SerializeObject(ds1.Tables[2]);
                    // All three JSON strings travel on a single BO.Student, so the caller reads
                    // element 0 of responseObject to get them.
                    objStudentList.Add(new BO.Student { dtasstring = strXMLData, dtasstring1 = strXMLData1, dtasstring3 = strXMLData3 });
                }
                // The list is created before the null check, so responseObject is an empty list
                // rather than null when ds1 is null.
                objResponse = new ResponseStudent
                {
                    responseCode = spResponseCode,
                    responseMessage = spResponseMessage,
                    responseObject = objStudentList
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace objSt = new StackTrace();
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                // The error response has a null responseObject, unlike the empty list on success,
                // so callers must check responseCode first.
                return objResponse;
            }
        }
        #endregion GetStudentsAndSubjectsINS


        #region AssignSubjectToStudentINS
        /// <summary>
        /// AssignSubjectToStudentINS record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent AssignSubjectToStudentINS(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent objResponse = null;
            try
            {
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                string[] tblList = new string[] { "Question" };


                // Columns added by name only are string-typed, so every value is stored as text.
                // The six columns and their order must match the table type the procedure expects,
                // because a DataTable sent as a structured parameter maps to it by column
                // position.
                DataTable dt = new DataTable();
                dt.Columns.Add("IndexNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("IsCompulsory");
                dt.Columns.Add("IsOptional");
                dt.Columns.Add("IsAdditional");

                // IndexNo numbers rows from 1 in list order. Three assigned subjects become rows
                // 1, 2 and 3 whatever their student or subject ids.
                int indexValue = 1;
                // A null StudentAssignedSubjectList throws here, before any parameter is built,
                // and ends as code "0". An empty list sends an empty table to the procedure.
                foreach (var rows in objStudent.StudentAssignedSubjectList)
                {
                    // Each entry gives one row linking a student to a subject, with its
                    // IsCompulsory, IsOptional and IsAdditional flags copied as given.
                    dt.Rows.Add(indexValue,
                        rows.StudentId,
                        rows.SubjectId,
                        rows.IsCompulsory,
                        rows.IsOptional,
                        rows.IsAdditional);
                    indexValue = indexValue + 1;
                }
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends dt as a table-valued parameter, so all
                // assignments go to the procedure in one call.
                objSpParameters.AddSQL("@lstStudentSubjectList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // InsertedUserID is sent as a string here, while the save method sends it as
                // Int32.
                objSpParameters.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The whole batch is sent with the branch, class and section. Only @Rcode and
                // @Rmessage come back.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "sp_StudentSubjectAssignmentINS13_02_2026", objSpParameters);

                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // This response sets only the code and message. responseObject is not assigned on
                // the success path.
                objResponse = new ResponseStudent();
                objResponse.responseCode = spResponseCode;
                objResponse.responseMessage = spResponseMessage;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        #endregion AssignSubjectToStudentINS




        #region GetStudentSubjectListINS
        /// <summary>
        /// GetStudentSubjectListINS record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent GetStudentSubjectListINS(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // The whole body is inside try, so any exception from settings lookup, the database
            // call or row mapping is turned into a code "0" response.
            try
            {
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                string[] tblList = new string[] { "StudentMaster" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure returns one result set per class and section, loaded into ds1 as
                // the first table.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentSubjectListINS", ds1, tblList, objSpParameters);


                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds1 != null)
                {

                    // Rows are mapped only when exactly one table comes back. With zero tables or
                    // two or more, the list stays empty and the call still reports the procedure's
                    // code and message.
                    if (ds1.Tables.Count == 1)
                    {
                        // Each row becomes one BO.Student. The column names differ from the
                        // property names: ClassMasterName goes to ClassName, SectionName to
                        // Section and AdmissionNumber to AdmissionNo. A missing column throws
                        // ArgumentException, and a DBNull StudentId makes Convert.ToInt32 throw,
                        // while DBNull in the text columns becomes an empty string.
                        foreach (DataRow dr in ds1.Tables[0].Rows)
                        {
                            objStudentList.Add(new BO.Student
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                CompulsorySubject = Convert.ToString(dr["CompulsorySubject"]),
                                OptionalSubject = Convert.ToString(dr["OptionalSubject"]),
                                AdditionalSubject = Convert.ToString(dr["AdditionalSubject"])
                            });
                        }
                    }

                }
                // responseObject is the row list, which may be empty. It is never null on this
                // path.
                ResponseStudent objResponse = new ResponseStudent
                {
                    responseCode = spResponseCode,
                    responseMessage = spResponseMessage,
                    responseObject = objStudentList
                };
                return objResponse;
            }

            catch (Exception ex)
            {
                // On failure, the caller gets code "0", the exception message and a null list in
                // place of any rows already mapped.
                StackTrace objSt = new StackTrace();
                ResponseStudent objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        #endregion GetStudentSubjectListINS



        #region GetStudentSubjectListwithDetailsUNI
        /// <summary>
        /// GetStudentSubjectListwithDetailsUNI record in Student
        /// </summary>
        /// <returns></returns>
        public ResponseStudent GetStudentSubjectListwithDetailsUNI(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable objHT = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (String)objHT["ConnectionString"];
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(conn, true);
                DataSet ds1 = new DataSet();
                string[] tblList = new string[] { "StudentMaster" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This is the same class-and-section query as GetStudentSubjectListINS, but it
                // reads the detailed procedure, which also supplies FatherName, MotherName and
                // Remarks columns.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentSubjectListwithDetailsUNI", ds1, tblList, objSpParameters);
                string spResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();

                if (ds1 != null)
                {

                    // As in the plain list, rows are mapped only when exactly one result table
                    // comes back.
                    if (ds1.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds1.Tables[0].Rows)
                        {
                            // Each row maps to a BO.Student with parent names and Remarks added to
                            // the subject summary columns. A missing column or a DBNull StudentId
                            // throws and ends in the catch.
                            objStudentList.Add(new BO.Student
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                CompulsorySubject = Convert.ToString(dr["CompulsorySubject"]),
                                OptionalSubject = Convert.ToString(dr["OptionalSubject"]),
                                AdditionalSubject = Convert.ToString(dr["AdditionalSubject"]),
                                Remarks = Convert.ToString(dr["Remarks"])
                            });
                        }
                    }

                }
                // RecordCount reads Tables[0] outside the count check. A call that returns no
                // table therefore ends in the catch with code "0". With two or more tables, the
                // list stays empty while RecordCount still gives the first table's row count.
                ResponseStudent objResponse = new ResponseStudent
                {
                    responseCode = spResponseCode,
                    responseMessage = spResponseMessage,
                    responseObject = objStudentList,
                    RecordCount = ds1.Tables[0].Rows.Count
                };
                return objResponse;
            }

            catch (Exception ex)
            {
                // The error response leaves RecordCount unset and responseObject null, so callers
                // should check responseCode before using either.
                StackTrace objSt = new StackTrace();
                ResponseStudent objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        #endregion GetStudentSubjectListwithDetailsUNI
    }
}
