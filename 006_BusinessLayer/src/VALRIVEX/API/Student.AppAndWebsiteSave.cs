/*
 * Exposes four database calls that save or read student records for app and website clients, each
 * building a SQL Server stored-procedure parameter list from a BO.Student and running it through a
 * CommandExecutor. Every call opens its executor from the connection string kept in the
 * application-level "Setting" table. Each call adds the @Rcode and @Rmessage output parameters and
 * copies them into a BO.ResponseStudent. The two save methods run ExecuteDBQuery and return no
 * rows. The two read methods run ExecuteDataSet and map the rows into BO.Student objects. Any
 * exception becomes a response with code "0", the exception message and a null responseObject, so
 * callers always get a response object back instead of an exception.
 */
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        #region Public Methods

        /// <summary>
        /// Sends the full student profile to SP_AddUpdateStudentNewApp and returns the procedure's
        /// code and message, plus a one-element list holding the StudentId the procedure writes
        /// back. Input strings are passed as they arrive, except the list fields and the three
        /// dates, which are reshaped before sending.
        /// </summary>
        public BO.ResponseStudent SaveUpdateStudentNewApp(BO.Student objStudent)
        {
            BO.ResponseStudent objResponse = null;
            try
            {
                // The connection string is looked up on each call from the application-state
                // Hashtable under "Setting". HttpContext.Current is read inside the try, so a call
                // made outside a web request surfaces as a code "0" response, not as an exception.
                CommandExecutor objCommandExecutor = new CommandExecutor(
                    (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // @StudentId is InputOutput: the caller's value goes in, and whatever the
                // procedure leaves in it is read back after execution to build the response.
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

                // SubjectList and SubjectIdList are the only inputs turned from null into an empty
                // string, so the procedure sees "" rather than a null for these two. Every other
                // null property is passed through unchanged.
                objSpParameters.Add("@SubjectList", DbType.String, objStudent.SubjectList == null ? "" : objStudent.SubjectList, ParameterDirection.Input);
                objSpParameters.Add("@SubjectIdList", DbType.String, objStudent.SubjectIdList == null ? "" : objStudent.SubjectIdList, ParameterDirection.Input);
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
                // RegistrationType, StudentType, InsertedType and StudentStatus are always sent as
                // DBNull, whatever the BO.Student holds. Any value for them has to come from the
                // procedure itself.
                objSpParameters.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);

                objSpParameters.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // Dates arrive as "dd-MM-yyyy" text and are reformatted to "yyyy-MM-dd" before
                // sending; for example "05-03-2012" becomes "2012-03-05". Null or empty sends
                // DBNull. A string in any other shape, including one of only spaces, makes
                // ParseExact throw, and the whole save ends in the catch with nothing sent to the
                // database.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime inputDate = DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AdmissionDate", DbType.String, inputDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Same conversion and failure rule as AdmissionDate, applied to AnniversaryDate.
                if (!string.IsNullOrEmpty(objStudent.AnniversaryDate))
                {
                    DateTime inputDate = DateTime.ParseExact(objStudent.AnniversaryDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@AnniversaryDate", DbType.String, inputDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Same conversion and failure rule applied to DOB. The @DOB parameter is added in
                // both branches, so the procedure always receives it.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime inputDate = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@DOB", DbType.String, inputDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@HaveStudy", DbType.Int32, objStudent.HaveStudy, ParameterDirection.Input);
                objSpParameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The address comes from CommonMethods.GetIPAddress at call time, not from
                // objStudent, so callers cannot set it. The parameter name @IPAddess must match
                // the procedure's declaration exactly.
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
                objSpParameters.Add("@FeeId", DbType.Int32, objStudent.FeeId, ParameterDirection.Input);
                objSpParameters.Add("@Amount", DbType.Int32, objStudent.Amount, ParameterDirection.Input);
                // The procedure fills these output slots; the 0 and "" here are only initial
                // values and are overwritten when the procedure assigns them.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The outputs can only be read once ExecuteDBQuery has returned, so the three
                // GetOutputParamValue calls must stay after it.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudentNewApp", objSpParameters);
                // Rcode is a DbType.Int16 value handed back to callers as text, for example 1
                // becomes "1", so it shares a type with the "0" the catch blocks produce.
                var rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                var StudentId = Convert.ToString(objSpParameters.GetOutputParamValue("@StudentId"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // The response list holds just the returned StudentId; no other field of the saved
                // student is echoed back. If the StudentId output comes back empty,
                // Convert.ToInt32 throws and the catch turns the whole call into a code "0"
                // response, even if the procedure already saved the row.
                objStudentList.Add(new BO.Student
                {

                    StudentId = Convert.ToInt32(StudentId)
                });
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = rcode;
                objResponse.responseMessage = rmessage;
                objResponse.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                // Parameter-building errors, date-format errors, database errors and conversion
                // errors all end here. The caller only sees ex.Message, with responseObject null
                // instead of a list.
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Reads the StudentId and admission number of every student in one branch through
        /// GetStudentIdandAdmissionNoByBranchid. Only objStudent.BranchId is used from the input.
        /// </summary>
        public BO.ResponseStudent GetStudentIdandAdmissionNoByBranchid(BO.Student objStudent)
        {
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsReport = new DataSet();
                // The single name labels the one result table expected from the procedure when
                // ExecuteDataSet fills dsReport.
                string[] strTableNames = new string[1] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentIdandAdmissionNoByBranchid", dsReport, strTableNames, objSpParameters);
                var rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();

                // Rows are mapped only when the DataSet holds exactly one table. With none or
                // several, the response still carries the procedure's code and message, with an
                // empty list rather than null.
                if (dsReport != null && dsReport.Tables.Count == 1)
                {
                    // Each row must have StudentId and AdmissionNumber columns. A DBNull StudentId
                    // makes Convert.ToInt32 throw, which discards the partly built list and
                    // returns a code "0" response. A DBNull AdmissionNumber becomes an empty
                    // string.
                    foreach (DataRow dr in dsReport.Tables[0].Rows)
                    {
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"])
                        });
                    }
                }
                BO.ResponseStudent objResponse = new BO.ResponseStudent();
                objResponse.responseCode = rcode;
                objResponse.responseMessage = rmessage;
                objResponse.responseObject = objStudentList;
                return objResponse;
            }
            catch (Exception ex)
            {
                // Same failure shape as the save methods: code "0", the exception text and a null
                // responseObject.
                return new BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends a short website registration (branch, class, names, login type, birth date and
        /// contact numbers) to SP_SaveStudentRegistrationForWebsite. The response carries only the
        /// procedure's code and message.
        /// </summary>
        public BO.ResponseStudent SaveStudentRegistrationForWebsite(BO.Student objStudent)
        {
            BO.ResponseStudent objResponse = null;
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor(
                    (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchName and ClassName are sent alongside their ids, so the caller must fill
                // both the id and the name fields of objStudent.
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@BranchName", DbType.String, objStudent.BranchName, ParameterDirection.Input);
                objSpParameters.Add("@AcademicYear", DbType.String, objStudent.AcademicYear, ParameterDirection.Input);
                objSpParameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@ClassName", DbType.String, objStudent.ClassName, ParameterDirection.Input);
                // The procedure parameter @Name takes StudentName.
                objSpParameters.Add("@Name", DbType.String, objStudent.StudentName, ParameterDirection.Input);
                objSpParameters.Add("@FatherName", DbType.String, objStudent.FatherName, ParameterDirection.Input);
                objSpParameters.Add("@MotherName", DbType.String, objStudent.MotherName, ParameterDirection.Input);
                objSpParameters.Add("@LoginType", DbType.String, objStudent.LoginType, ParameterDirection.Input);
                // DOB uses the same "dd-MM-yyyy" to "yyyy-MM-dd" conversion as the app save. A
                // badly shaped date stops the registration before the database call.
                if (!string.IsNullOrEmpty(objStudent.DOB))
                {
                    DateTime inputDate = DateTime.ParseExact(objStudent.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@DOB", DbType.String, inputDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@MobileNo1", DbType.String, objStudent.MobileNo1, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo2", DbType.String, objStudent.MobileNo2, ParameterDirection.Input);
                // This call reads objStudent.Email, while the app save reads objStudent.EmailId,
                // so a client filling only one of these properties supplies the address to only
                // one of the two methods.
                objSpParameters.Add("@EmailId", DbType.String, objStudent.Email, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_SaveStudentRegistrationForWebsite", objSpParameters);
                var rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The list is always empty on success. No id is read back, and callers get a
                // non-null but empty responseObject.
                List<BO.Student> objStudentList = new List<BO.Student>();
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = rcode;
                objResponse.responseMessage = rmessage;
                objResponse.responseObject = objStudentList;
            }
            catch (Exception ex)
            {
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Lists basic details for the students matching a class and a branch through
        /// SP_GetStudentBasicDetails. The results are mapped the same way as
        /// GetStudentIdandAdmissionNoByBranchid.
        /// </summary>
        public BO.ResponseStudent GetStudentBasicDetails(BO.Student objStudent)
        {
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsReport = new DataSet();
                string[] strTableNames = new string[1] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only ClassId and BranchId are read from objStudent. How a zero or unmatched id
                // filters the rows is decided by the procedure.
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStudentBasicDetails", dsReport, strTableNames, objSpParameters);
                var rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();

                // As in the branch lookup, rows are mapped only when the DataSet holds exactly one
                // table. Otherwise the list stays empty and the procedure's code and message are
                // still returned.
                if (dsReport != null && dsReport.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsReport.Tables[0].Rows)
                    {
                        // Every row must supply all eight named columns, or the indexer throws and
                        // the call returns code "0". Password is set to null explicitly, so no
                        // password is ever filled into the returned objects, while UserName is
                        // copied through.
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            UserName = Convert.ToString(dr["UserName"]),
                            Password = null
                        });
                    }
                }
                BO.ResponseStudent objResponse = new BO.ResponseStudent();
                objResponse.responseCode = rcode;
                objResponse.responseMessage = rmessage;
                objResponse.responseObject = objStudentList;
                return objResponse;
            }
            catch (Exception ex)
            {
                // Any failure while reading or mapping discards the partial list and returns code
                // "0" with the exception message.
                return new BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        #endregion

    }
}
