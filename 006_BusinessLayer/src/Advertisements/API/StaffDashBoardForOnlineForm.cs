/*
 * Calls two SQL Server stored procedures in the OnlineForm schema for staff handling online
 * application forms. One changes a form's status and returns a refreshed list of forms, and the
 * other saves the applicant's full details. Both methods follow the same path: read the connection
 * string from the web application's "Setting" table, build named parameters from the incoming
 * business object, run the procedure through CommandExecutor, then copy the @Rcode and @Rmessage
 * output values into a response object. Any exception, including a badly formatted date or a
 * missing HTTP context, is caught and returned as a response with code "0" and the exception text
 * instead of being thrown.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    /// <summary>
    /// Holds no per-call state: each method builds its own executor, parameters and DataSet, so the
    /// one shared instance carries nothing from one call to the next.
    /// </summary>
    public class StaffDashBoardForOnlineForm
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read.
        /// </summary>
        private static StaffDashBoardForOnlineForm staffDashBoardForOnlineForm;
        public static StaffDashBoardForOnlineForm _getInstance
        {
            get
            {
                // Creates the instance lazily on first access, and every later read returns that
                // same object.
                if (staffDashBoardForOnlineForm == null)
                {
                    staffDashBoardForOnlineForm = new StaffDashBoardForOnlineForm();
                }
                return staffDashBoardForOnlineForm;
            }
        }

        /// <summary>
        /// Sends the action, user, branch, access, filter, remark and class group values to
        /// UpdateOnlineApplicationFormStatus, then builds the response from the procedure's output
        /// parameters and its second result set. The response list holds one entry per row of that
        /// second set, with the applicant, staff verification and admin approval fields all as
        /// strings.
        /// </summary>
        public ResponseStaffDashBoardForOnlineFormBO UpdateStaffStatusforOnlineForm(StaffDashBoardForOnlineFormBO objStaffDashBoardForOnlineFormBO)
        {
            ResponseStaffDashBoardForOnlineFormBO objResponseStaffDashBoardForOnlineFormBO = new ResponseStaffDashBoardForOnlineFormBO();
            try
            {
                Hashtable hshInput = new Hashtable();
                // Reads the connection string from the "Setting" Hashtable in HttpApplication
                // state. This needs HttpContext.Current, so a call made outside a web request
                // throws a NullReferenceException, which the catch block reports as code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsStudent = new DataSet();
                // These names are given to the result sets in order, but only the second set is
                // read below, and it is read by index rather than by name.
                string[] sTableName = new string[2] { "Summary", "Deatails" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action and FilterType are passed through unchanged, so which status change or
                // list filter they select is decided inside the stored procedure.
                objSpParameters.Add("@Action", DbType.String, objStaffDashBoardForOnlineFormBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@UserId", DbType.Int32, objStaffDashBoardForOnlineFormBO.UserId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffDashBoardForOnlineFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@AppAccessId", DbType.Int32, objStaffDashBoardForOnlineFormBO.AppAccessId, ParameterDirection.Input);
                objSpParameters.Add("@FilterType", DbType.String, objStaffDashBoardForOnlineFormBO.FilterType, ParameterDirection.Input);
                objSpParameters.Add("@Remarks", DbType.String, objStaffDashBoardForOnlineFormBO.StaffRemark, ParameterDirection.Input);
                objSpParameters.Add("@ClassGroupId", DbType.String, objStaffDashBoardForOnlineFormBO.ClassGroupId, ParameterDirection.Input);
                // These two are declared as outputs so that their values can be read back through
                // GetOutputParamValue once ExecuteDataSet returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[UpdateOnlineApplicationFormStatus]", dsStudent, sTableName, objSpParameters);


                // The Int16 code is turned into text, so a returned 1 becomes "1", and a null
                // output value becomes an empty string through Convert.ToString.
                string ResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseStaffDashBoardForOnlineFormBO.responseMessage = ResponseMessage;
                objResponseStaffDashBoardForOnlineFormBO.responseCode = ResponseCode;
                List<StaffDashBoardForOnlineFormBO> lstListOnlineFormBO = new List<StaffDashBoardForOnlineFormBO>();
                // When the procedure returns fewer than two result sets, the list stays empty, so
                // responseObject is an empty list with RecordCount 0 rather than null.
                if (dsStudent.Tables.Count > 1)
                {
                    foreach (DataRow dr in dsStudent.Tables[1].Rows)
                    {
                        // The ?? fallbacks apply only to a null reference. A database NULL arrives
                        // as DBNull.Value, which Convert.ToString turns into an empty string. A
                        // column missing from the result set makes the indexer throw, which ends
                        // in the catch block. If a date column holds a DateTime, its text follows
                        // the current culture's format.
                        lstListOnlineFormBO.Add(new StaffDashBoardForOnlineFormBO
                        {
                            UserId = Convert.ToInt32(dr["UserId"] ?? 0),
                            ApplicationNo = Convert.ToString(dr["ApplicationNo"] ?? ""),
                            StudentName = Convert.ToString(dr["StudentName"] ?? ""),
                            DOB = Convert.ToString(dr["DOB"] ?? ""),
                            ContactNo = Convert.ToString(dr["ContactNo"] ?? ""),
                            ClassGroupId = Convert.ToString(dr["ClassGroupId"] ?? ""),
                            StaffVerificationStatus = Convert.ToString(dr["StaffVerificationStatus"] ?? ""),
                            StaffRemark = Convert.ToString(dr["StaffRemarks"] ?? ""),
                            StaffVerifiedOn = Convert.ToString(dr["StaffVerifiedOn"] ?? ""),
                            AdminApprovalStatus = Convert.ToString(dr["AdminApprovalStatus"] ?? ""),
                            AdminRemarks = Convert.ToString(dr["AdminRemarks"] ?? ""),
                            AdminApprovedOn = Convert.ToString(dr["AdminApprovedOn"] ?? ""),
                            ApplicationFormSubmittedDate = Convert.ToString(dr["ApplicationFormSubmittedDate"] ?? ""),
                        });
                    }
                }
                objResponseStaffDashBoardForOnlineFormBO.responseObject = lstListOnlineFormBO;
                // RecordCount is the number of rows copied into the list, not a total counted by
                // the database.
                objResponseStaffDashBoardForOnlineFormBO.RecordCount = lstListOnlineFormBO.Count;
            }
            catch (Exception ex)
            {
                // Code "0" marks a caught exception here, but the procedure itself could also set
                // @Rcode to 0, so the code alone does not tell the two apart. In this case the
                // message is the exception text and responseObject is null rather than an empty
                // list.
                objResponseStaffDashBoardForOnlineFormBO.responseCode = "0";
                objResponseStaffDashBoardForOnlineFormBO.responseMessage = ex.Message;
                objResponseStaffDashBoardForOnlineFormBO.responseObject = null;
                objResponseStaffDashBoardForOnlineFormBO.RecordCount = 0;
            }
            return objResponseStaffDashBoardForOnlineFormBO;
        }

        /// <summary>
        /// Writes the complete applicant record to UpdateApplicationFormSolvino: student and parent
        /// details, both addresses, contact, sibling, BPL and disability details, document fields
        /// and the applying person. Only the output code and message are used; the result set is
        /// filled but never read, so on success responseObject is always an empty list and
        /// RecordCount is 0.
        /// </summary>
        public ResponseStaffDashBoardForOnlineFormBO UpdateApplicationFormSolvino(StaffDashBoardForOnlineFormBO objStaffDashBoardForOnlineFormBO)
        {
            ResponseStaffDashBoardForOnlineFormBO objResponseStaffDashBoardForOnlineFormBO = new ResponseStaffDashBoardForOnlineFormBO();
            try
            {
                Hashtable hshInput = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsStudent = new DataSet();
                // One result-set name is enough here because nothing from the DataSet is copied
                // into the response.
                string[] sTableName = new string[] { "Summary" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objStaffDashBoardForOnlineFormBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffDashBoardForOnlineFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@AppAccessId", DbType.Int32, objStaffDashBoardForOnlineFormBO.AppAccessId, ParameterDirection.Input);
                objSpParameters.Add("@UserId", DbType.Int32, objStaffDashBoardForOnlineFormBO.UserId, ParameterDirection.Input);

                objSpParameters.Add("@StudentName", DbType.String, objStaffDashBoardForOnlineFormBO.StudentName, ParameterDirection.Input);
                objSpParameters.Add("@FatherName", DbType.String, objStaffDashBoardForOnlineFormBO.FatherName, ParameterDirection.Input);
                objSpParameters.Add("@MotherName", DbType.String, objStaffDashBoardForOnlineFormBO.MotherName, ParameterDirection.Input);
                // Convert DOB format from dd-MM-yyyy to yyyy-MM-dd for SQL
                if (!string.IsNullOrEmpty(objStaffDashBoardForOnlineFormBO.StudentDOB))
                {
                    // ParseExact accepts only a two-digit day and month separated by dashes, so
                    // "05-03-2012" becomes "2012-03-05". Input such as "5-3-2012" or "05/03/2012"
                    // throws FormatException, and the whole call returns code "0" without reaching
                    // the database.
                    DateTime dt = DateTime.ParseExact(objStaffDashBoardForOnlineFormBO.StudentDOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@StudentDOB", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Null or empty input sends DBNull, so the procedure receives SQL NULL rather
                    // than an empty string.
                    objSpParameters.Add("@StudentDOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@StudentAadhar", DbType.String, objStaffDashBoardForOnlineFormBO.StudentAadhar, ParameterDirection.Input);
                objSpParameters.Add("@StudentGender", DbType.String, objStaffDashBoardForOnlineFormBO.StudentGender, ParameterDirection.Input);
                objSpParameters.Add("@BirthPlace", DbType.String, objStaffDashBoardForOnlineFormBO.BirthPlace, ParameterDirection.Input);
                objSpParameters.Add("@PermaHouseNo", DbType.String, objStaffDashBoardForOnlineFormBO.PermaHouseNo, ParameterDirection.Input);
                objSpParameters.Add("@PermaStreet", DbType.String, objStaffDashBoardForOnlineFormBO.PermaStreet, ParameterDirection.Input);
                objSpParameters.Add("@PermaCity", DbType.String, objStaffDashBoardForOnlineFormBO.PermaCity, ParameterDirection.Input);
                objSpParameters.Add("@PermaState", DbType.String, objStaffDashBoardForOnlineFormBO.PermaState, ParameterDirection.Input);
                objSpParameters.Add("@CorresAddressSame", DbType.String, objStaffDashBoardForOnlineFormBO.CorresAddressSame, ParameterDirection.Input);
                objSpParameters.Add("@CorresHouseNo", DbType.String, objStaffDashBoardForOnlineFormBO.CorresHouseNo, ParameterDirection.Input);
                objSpParameters.Add("@CorresStreet", DbType.String, objStaffDashBoardForOnlineFormBO.CorresStreet, ParameterDirection.Input);
                objSpParameters.Add("@CorresCity", DbType.String, objStaffDashBoardForOnlineFormBO.CorresCity, ParameterDirection.Input);
                objSpParameters.Add("@CorresState", DbType.String, objStaffDashBoardForOnlineFormBO.CorresState, ParameterDirection.Input);
                objSpParameters.Add("@WhatsAppNo", DbType.String, objStaffDashBoardForOnlineFormBO.WhatsAppNo, ParameterDirection.Input);
                objSpParameters.Add("@ContactNo", DbType.String, objStaffDashBoardForOnlineFormBO.ContactNo, ParameterDirection.Input);
                objSpParameters.Add("@Email", DbType.String, objStaffDashBoardForOnlineFormBO.Email, ParameterDirection.Input);
                objSpParameters.Add("@AnnualIncomeRupees", DbType.String, objStaffDashBoardForOnlineFormBO.AnnualIncomeRupees, ParameterDirection.Input);
                objSpParameters.Add("@IsSibling", DbType.String, objStaffDashBoardForOnlineFormBO.IsSibling, ParameterDirection.Input);
                objSpParameters.Add("@SibSchool", DbType.String, objStaffDashBoardForOnlineFormBO.SibSchool, ParameterDirection.Input);
                objSpParameters.Add("@SibName", DbType.String, objStaffDashBoardForOnlineFormBO.SibName, ParameterDirection.Input);
                objSpParameters.Add("@SibAdmissionNo", DbType.String, objStaffDashBoardForOnlineFormBO.SibAdmissionNo, ParameterDirection.Input);
                objSpParameters.Add("@SibClassId", DbType.String, objStaffDashBoardForOnlineFormBO.SibClassId, ParameterDirection.Input);
                objSpParameters.Add("@SibClassName", DbType.String, objStaffDashBoardForOnlineFormBO.SibClassName, ParameterDirection.Input);
                objSpParameters.Add("@SibSectionId", DbType.String, objStaffDashBoardForOnlineFormBO.SibSectionId, ParameterDirection.Input);
                objSpParameters.Add("@SibSectionName", DbType.String, objStaffDashBoardForOnlineFormBO.SibSectionName, ParameterDirection.Input);
                objSpParameters.Add("@SibRollNo", DbType.String, objStaffDashBoardForOnlineFormBO.SibRollNo, ParameterDirection.Input);
                objSpParameters.Add("@IsBPL", DbType.String, objStaffDashBoardForOnlineFormBO.IsBPL, ParameterDirection.Input);
                objSpParameters.Add("@BPLCardNo", DbType.String, objStaffDashBoardForOnlineFormBO.BPLCardNo, ParameterDirection.Input);
                objSpParameters.Add("@BPLAuthority", DbType.String, objStaffDashBoardForOnlineFormBO.BPLAuthority, ParameterDirection.Input);

                // BPLDate follows the same dd-MM-yyyy to yyyy-MM-dd rule as the birth date; for
                // example "31-12-2020" is sent as "2020-12-31", and empty input becomes DBNull.
                if (!string.IsNullOrEmpty(objStaffDashBoardForOnlineFormBO.BPLDate))
                {
                    DateTime dt2 = DateTime.ParseExact(objStaffDashBoardForOnlineFormBO.BPLDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@BPLDate", DbType.String, dt2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@BPLDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@BPLCertificate", DbType.String, objStaffDashBoardForOnlineFormBO.BPLCertificate, ParameterDirection.Input);
                objSpParameters.Add("@IsDisability", DbType.String, objStaffDashBoardForOnlineFormBO.IsDisability, ParameterDirection.Input);
                objSpParameters.Add("@DisPercentage", DbType.String, objStaffDashBoardForOnlineFormBO.DisPercentage, ParameterDirection.Input);
                objSpParameters.Add("@DisAuthority", DbType.String, objStaffDashBoardForOnlineFormBO.DisAuthority, ParameterDirection.Input);

                // DisDate is converted the same way. An invalid value here also ends the call in
                // the catch block, and because nothing is sent before ExecuteDataSet, the
                // parameters already built are simply discarded.
                if (!string.IsNullOrEmpty(objStaffDashBoardForOnlineFormBO.DisDate))
                {
                    DateTime dt3 = DateTime.ParseExact(objStaffDashBoardForOnlineFormBO.DisDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@DisDate", DbType.String, dt3.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@DisDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@DisabilityCertificate", DbType.String, objStaffDashBoardForOnlineFormBO.DisabilityCertificate, ParameterDirection.Input);
                objSpParameters.Add("@BirthCertificate", DbType.String, objStaffDashBoardForOnlineFormBO.BirthCertificate, ParameterDirection.Input);
                objSpParameters.Add("@Father_PanPhoto", DbType.String, objStaffDashBoardForOnlineFormBO.Father_PanPhoto, ParameterDirection.Input);
                objSpParameters.Add("@StuPhoto", DbType.String, objStaffDashBoardForOnlineFormBO.StuPhoto, ParameterDirection.Input);
                objSpParameters.Add("@ApplyingPersonName", DbType.String, objStaffDashBoardForOnlineFormBO.ApplyingPersonName, ParameterDirection.Input);
                objSpParameters.Add("@ApplyingRelationship", DbType.String, objStaffDashBoardForOnlineFormBO.ApplyingRelationship, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress at call time rather than
                // from the business object, so the caller's object has no say in this value.
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Output parameters
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[UpdateApplicationFormSolvino]", dsStudent, sTableName, objSpParameters);

                // Return response
                string ResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // On success an empty list is returned, so responseObject is non-null, matching
                // the success shape of the status update method, and RecordCount becomes 0.
                List<StaffDashBoardForOnlineFormBO> lstListOnlineFormBO = new List<StaffDashBoardForOnlineFormBO>();
                objResponseStaffDashBoardForOnlineFormBO.responseMessage = ResponseMessage;
                objResponseStaffDashBoardForOnlineFormBO.responseCode = ResponseCode;
                objResponseStaffDashBoardForOnlineFormBO.responseObject = lstListOnlineFormBO;
                objResponseStaffDashBoardForOnlineFormBO.RecordCount = lstListOnlineFormBO.Count;
            }
            catch (Exception ex)
            {
                // This uses the same failure shape as the status update: code "0", the exception
                // message, a null list and a zero count. A FormatException from any of the three
                // date fields ends up here.
                objResponseStaffDashBoardForOnlineFormBO.responseCode = "0";
                objResponseStaffDashBoardForOnlineFormBO.responseMessage = ex.Message;
                objResponseStaffDashBoardForOnlineFormBO.responseObject = null;
                objResponseStaffDashBoardForOnlineFormBO.RecordCount = 0;
            }
            return objResponseStaffDashBoardForOnlineFormBO;
        }
    }
}
