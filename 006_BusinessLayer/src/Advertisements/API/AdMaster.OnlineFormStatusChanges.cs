/*
 * Admin and staff actions on online application forms, each passed to a SQL Server stored
 * procedure and returned as a CommonClass.ResponseClass. Every method reads the connection string
 * from the "Setting" hashtable in application state, builds SpParameters with @Rcode and @Rmessage
 * outputs, and copies those outputs into the response. ChangeApplicationStatusByAdmin also sends a
 * WhatsAppHelper template message to each applicant row the update returns, then logs the send
 * results through a second procedure using a table-valued parameter.
 * GetStaffDashBoardRecordForOnlineForm maps two result tables into counters and per-application
 * detail records. Any exception is caught and turned into response code "0" with the exception
 * message.
 */
using BusinessLayer.Advertisements.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
        /// <summary>
        /// Removes staff assignments through [OnlineForm].[SaveStaffUnAssignedForm] and returns
        /// only the procedure's code and message; the response list is always empty and recordCount
        /// is always 0.
        /// </summary>
        public CommonClass.ResponseClass<AssignOnlineFormToStaff> SaveUnAssignedOnlineFormOfStaff(AssignOnlineFormToStaff obj)
        {
            // Created before the try block so the catch handler can fill in the same object and
            // return it.
            CommonClass.ResponseClass<AssignOnlineFormToStaff> res = new CommonClass.ResponseClass<AssignOnlineFormToStaff>();
            try
            {
                Hashtable hshtable = new Hashtable();

                // Needs a live request: outside one, HttpContext.Current is null and the lookup
                // throws, which the catch turns into code "0".
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, obj.StaffId, ParameterDirection.Input);
                // UserIds goes through as a single string, so one call can cover several users in
                // whatever format the procedure parses.
                spParameters.Add("@UserIds", DbType.String, obj.UserIds, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.String, obj.CreatedBy, ParameterDirection.Input);
                // The caller's IP address is taken from the current request here rather than from
                // obj.
                spParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output values start as 0 and an empty string; ExecuteDBQuery has to run
                // before GetOutputParamValue returns what the procedure set.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[OnlineForm].[SaveStaffUnAssignedForm]", spParameters);

                // Convert.ToString turns the Int16 code into text, for example 1 becomes "1"; a
                // DBNull output becomes an empty string.
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Success or failure is whatever the procedure reports; this method does not
                // interpret rCode.
                res.responseMessage = rMessage;
                res.responseCode = rCode;
                res.recordCount = 0;
                res.responseObject = new List<AssignOnlineFormToStaff>();
            }
            catch (Exception e)
            {
                StackTrace trace = new StackTrace();
                // Code "0" marks a failure raised in .NET, as opposed to one reported by the
                // procedure itself.
                res.responseCode = "0";
                res.responseMessage = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Updates application status through [OnlineForm].[UpdateAdminStatus]. When that succeeds,
        /// it sends a WhatsApp template to each returned applicant and logs every send result with
        /// [OnlineForm].[SaveWhatsappMessageResponse]. The caller gets only the first procedure's
        /// code and message.
        /// </summary>
        public CommonClass.ResponseClass<AssignOnlineFormToStaff> ChangeApplicationStatusByAdmin(AssignOnlineFormToStaff obj)
        {
            CommonClass.ResponseClass<AssignOnlineFormToStaff> res = new CommonClass.ResponseClass<AssignOnlineFormToStaff>();

            try
            {
                Hashtable hshtable = new Hashtable();

                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                DataSet dsResult = new DataSet();
                // Names the first result set "Detail"; the loop below reads it by index 0, not by
                // this name.
                string[] tableNames = { "Detail" }; // Results table name

                CommandExecutor objcmd = new CommandExecutor(_connectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spParameters.Add("@UserIds", DbType.String, obj.UserIds, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.String, obj.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet is used instead of ExecuteDBQuery because the procedure also
                // returns the rows of applicants to notify.
                objcmd.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "[OnlineForm].[UpdateAdminStatus]",
                    dsResult, tableNames,
                    spParameters
                );

                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Collects one result per message actually attempted, so rows skipped below never
                // reach the log table.
                List<WhatsAppSendResult> waResults = new List<WhatsAppSendResult>();

                // Messages go out only when the procedure returns code "1" and at least one row.
                // Any other code, or an empty result, skips both sending and logging.
                if (rCode == "1" && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsResult.Tables[0].Rows)
                    {
                        // A DBNull UserId makes Convert.ToInt64 throw. That aborts the loop, skips
                        // logging and returns code "0", even though the status update has already
                        // run.
                        long userId = Convert.ToInt64(row["UserId"]);
                        string mobileNo = Convert.ToString(row["WhatsappNo"]);

                        // Rows whose WhatsappNo is null, empty or whitespace get no message and no
                        // log entry.
                        if (!string.IsNullOrWhiteSpace(mobileNo))
                        {
                            // Strips only plus signs, spaces and hyphens, so "+12 34-56" becomes
                            // "123456"; other characters such as parentheses are left in place.
                            mobileNo = mobileNo.Replace("+", "").Replace(" ", "").Replace("-", "");

                            // Every recipient in the batch gets the same template id, and null is
                            // passed as the helper's fourth argument.
                            string templateId = "YOUR_WHATSAPP_TEMPLATE_ID";

                            // Sends one message per row in sequence, so a large batch waits on
                            // every call in turn before logging starts.
                            WhatsAppSendResult waResult =
                                WhatsAppHelper.SendWhatsAppTemplate(userId, mobileNo, templateId, null);

                            waResults.Add(waResult);
                        }
                    }

                    // Columns added by name only are string columns, so IsSuccess and the other
                    // values are stored as text when the rows are added.
                    DataTable waDt = new DataTable();

                    // Structured parameters bind by column position, so this order has to match
                    // the table type the logging procedure expects.
                    waDt.Columns.Add("UserId");
                    waDt.Columns.Add("MobileNo");
                    waDt.Columns.Add("IsSuccess");
                    waDt.Columns.Add("Status");
                    waDt.Columns.Add("Message");
                    waDt.Columns.Add("RawResponse");

                    // Copies each send result into the table row by row, in the same order as the
                    // columns above.
                    foreach (var item in waResults)
                    {
                        waDt.Rows.Add(
                            item.UserId,
                            item.MobileNo,
                            item.IsSuccess,
                            item.Status,
                            item.Message,
                            item.RawResponse
                        );
                    }

                    // The logging call gets its own parameter set, so its @Rcode and @Rmessage do
                    // not overwrite the status-update outputs used in the response.
                    CommandExecutor objcmd1 = new CommandExecutor(_connectionString, true);
                    SpParameters objspParameters1 = new SpParameters(RdbmsType.SqlServer);

                    // AddSQL is used instead of Add because a table-valued parameter needs
                    // SqlDbType.Structured, which DbType cannot express.
                    objspParameters1.AddSQL("@tvpList", SqlDbType.Structured, waDt, ParameterDirection.Input);
                    objspParameters1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objspParameters1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    // Runs once per successful update with rows, even when every number was blank
                    // and the table is empty.
                    objcmd.ExecuteDBQuery(
                        CommandType.StoredProcedure,
                        "[OnlineForm].[SaveWhatsappMessageResponse]",
                        objspParameters1
                    );

                    // Read after the call, but neither value affects res; a failed log is not
                    // reported to the caller.
                    string rCode1 = Convert.ToString(objspParameters1.GetOutputParamValue("@Rcode"));
                    string rMessage1 = Convert.ToString(objspParameters1.GetOutputParamValue("@Rmessage"));

                }
                // Reports the status update's outcome, whether or not any messages were sent.
                res.responseMessage = rMessage;
                res.responseCode = rCode;
                res.recordCount = 0;
                res.responseObject = new List<AssignOnlineFormToStaff>();
            }
            catch (Exception e)
            {
                StackTrace trace = new StackTrace();
                // Also reached when sending or logging throws after a successful update, so the
                // caller then sees "0" although statuses may already have changed.
                res.responseCode = "0";
                res.responseMessage = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Updates status through [OnlineForm].[UpdateStatusByAdmin]. It also takes an Action and
        /// Remarks, and it sends no messages. Any rows the procedure returns are loaded into
        /// dsResult but never read.
        /// </summary>
        public CommonClass.ResponseClass<AssignOnlineFormToStaff> ChangeApplicationStatusByAdminNew(AssignOnlineFormToStaff obj)
        {
            CommonClass.ResponseClass<AssignOnlineFormToStaff> res = new CommonClass.ResponseClass<AssignOnlineFormToStaff>();

            try
            {
                Hashtable hshtable = new Hashtable();

                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                DataSet dsResult = new DataSet();
                string[] tableNames = { "Detail" }; // Results table name

                CommandExecutor objcmd = new CommandExecutor(_connectionString, true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Action and Remarks are passed as given; which status the procedure applies for
                // each Action value is decided on the server.
                spParameters.Add("@Action", DbType.String, obj.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spParameters.Add("@UserIds", DbType.String, obj.UserIds, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, obj.Remarks, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.String, obj.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // If the procedure returns no result set, dsResult simply stays empty; only the
                // output parameters are used.
                objcmd.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "[OnlineForm].[UpdateStatusByAdmin]",
                    dsResult, tableNames,
                    spParameters
                );

                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Like the other update methods, success is the procedure's rCode; the response
                // list is always empty.
                res.responseMessage = rMessage;
                res.responseCode = rCode;
                res.recordCount = 0;
                res.responseObject = new List<AssignOnlineFormToStaff>();
            }
            catch (Exception e)
            {
                StackTrace trace = new StackTrace();
                res.responseCode = "0";
                res.responseMessage = e.Message;
            }
            return res;
        }

        /// <summary>
        /// Loads the staff dashboard from [OnlineForm].[sp_GetStaffDashboard]. The first result set
        /// holds counters and the second holds full application records, which are mapped and
        /// attached to each counter row.
        /// </summary>
        public CommonClass.ResponseClass<AdminApplicationsDashboard> GetStaffDashBoardRecordForOnlineForm(AdminApplicationsDashboard obj)
        {
            try
            {
                Hashtable hshtable = new Hashtable();

                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objcmd = new CommandExecutor(_connectionString, true);
                DataSet dsResult = new DataSet();
                // The procedure must return both result sets, because Tables[1] is indexed
                // directly. With fewer than two tables an IndexOutOfRangeException is caught and
                // the response is code "0".
                string[] tableNames = { "Dashboard", "Detail" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // The procedure's @FilterType parameter takes its value from obj.Action.
                spParameters.Add("@FilterType", DbType.String, obj.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassGroupId", DbType.Int32, obj.ClassGroupId, ParameterDirection.Input);
                spParameters.Add("@AppAccessId", DbType.Int32, obj.AppAccessId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Output parameters are read only after this call; the counts come from result-set
                // columns, not from outputs.
                objcmd.ExecuteDataSet(CommandType.StoredProcedure, "[OnlineForm].[sp_GetStaffDashboard]", dsResult, tableNames, spParameters);

                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<AdminApplicationsDashboard> lstResponseClass = new List<AdminApplicationsDashboard>();
                List<ApplicationDetails> lstResponseClass1 = new List<ApplicationDetails>();

                // dsResult is created above, so this check always passes; the table-count
                // requirement is what actually limits the mapping.
                if (dsResult != null)
                {
                    // The detail table is mapped first so the finished list can be attached to
                    // every counter row below.
                    if (dsResult.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsResult.Tables[1].Rows)
                        {
                            // Text columns go through Convert.ToString, so DBNull becomes an empty
                            // string. UserId, GenderId and ClassId use Convert.ToInt32, which
                            // throws on DBNull and turns the whole call into code "0". Two columns
                            // are renamed: ApplicationFormSubmittedDate maps to
                            // ApplicationFormSubmitDate, and StaffVerificationStatus maps to
                            // StaffStatus.
                            lstResponseClass1.Add(new ApplicationDetails
                            {
                                UserId = Convert.ToInt32(item["UserId"]),
                                ApplicationNo = Convert.ToString(item["ApplicationNo"]),
                                ApplicationFormSubmitDate = Convert.ToString(item["ApplicationFormSubmittedDate"]),

                                // Applicant
                                StudentName = Convert.ToString(item["StudentName"]),
                                DOB = Convert.ToString(item["DOB"]),
                                AadharNumber = Convert.ToString(item["AadharNumber"]),
                                GenderId = Convert.ToInt32(item["GenderId"]),
                                GenderName = Convert.ToString(item["GenderName"]),
                                BirthPlace = Convert.ToString(item["BirthPlace"]),

                                // Address
                                PermanentHouseNo = Convert.ToString(item["PermanentHouseNo"]),
                                PermanentStreetNo = Convert.ToString(item["PermanentStreetNo"]),
                                PermanentCity = Convert.ToString(item["PermanentCity"]),
                                PermanentState = Convert.ToString(item["PermanentState"]),
                                AddressSameAsPermanent = Convert.ToString(item["AddressSameAsPermanent"]),
                                CorrespondenceHouseNo = Convert.ToString(item["CorrespondenceHouseNo"]),
                                CorrespondenceStreetNo = Convert.ToString(item["CorrespondenceStreetNo"]),
                                CorrespondenceCity = Convert.ToString(item["CorrespondenceCity"]),
                                CorrespondenceState = Convert.ToString(item["CorrespondenceState"]),

                                // Contact
                                WhatsappNo = Convert.ToString(item["WhatsappNo"]),
                                ContactNo = Convert.ToString(item["ContactNo"]),
                                Email = Convert.ToString(item["Email"]),

                                // Income
                                FamilyIncome = Convert.ToString(item["FamilyIncome"]),
                                FamilyIncomeInWords = Convert.ToString(item["FamilyIncomeInWords"]),

                                // Sibling
                                IsSibling = Convert.ToString(item["IsSibling"]),
                                SiblingSchool = Convert.ToString(item["SiblingSchool"]),
                                SiblingName = Convert.ToString(item["SiblingName"]),
                                SiblingAdmission = Convert.ToString(item["SiblingAdmission"]),
                                SiblingClassId = Convert.ToString(item["SiblingClassId"]),
                                SiblingClassName = Convert.ToString(item["SiblingClassName"]),
                                SiblingSectionId = Convert.ToString(item["SiblingSectionId"]),
                                SiblingSectionName = Convert.ToString(item["SiblingSectionName"]),
                                SiblingRoll = Convert.ToString(item["SiblingRoll"]),

                                // BPL
                                IsBPLFamily = Convert.ToString(item["IsBPLFamily"]),
                                BPLCertificateNo = Convert.ToString(item["BPLCertificateNo"]),
                                BPLIssuingAuthority = Convert.ToString(item["BPLIssuingAuthority"]),
                                BPLIssuedDate = Convert.ToString(item["BPLIssuedDate"]),

                                // Disability
                                IsDisability = Convert.ToString(item["IsDisability"]),
                                DisabilityPercentage = Convert.ToString(item["DisabilityPercentage"]),
                                DisabilityIssuedDate = Convert.ToString(item["DisabilityIssuedDate"]),
                                DisabilityIssuingAuthority = Convert.ToString(item["DisabilityIssuingAuthority"]),

                                // Applicant Form Details
                                FormAppliedPersonName = Convert.ToString(item["FormAppliedPersonName"]),
                                RelationWithChild = Convert.ToString(item["RelationWithChild"]),
                                BirthCertificate = Convert.ToString(item["BirthCertificate"]),
                                StudentPhoto = Convert.ToString(item["StudentPhoto"]),
                                FatherPANPhoto = Convert.ToString(item["FatherPANPhoto"]),
                                BPLCertificate = Convert.ToString(item["BPLCertificate"]),
                                DisabilityCertificate = Convert.ToString(item["DisabilityCertificate"]),
                                AgeonApril = Convert.ToString(item["AgeonApril"]),
                                ClassId = Convert.ToInt32(item["ClassId"]),
                                ClassPassed = Convert.ToString(item["ClassPassed"]),
                                LastSchoolAttend = Convert.ToString(item["LastSchoolAttend"]),
                                Nationality = Convert.ToString(item["Nationality"]),
                                FamilyId = Convert.ToString(item["FamilyId"]),
                                AlternateContact = Convert.ToString(item["AlternateContact"]),
                                DistanceSchoolHome = Convert.ToString(item["DistanceSchoolHome"]),

                                // Mother
                                MotherName = Convert.ToString(item["MotherName"]),
                                MotherContactNo = Convert.ToString(item["MotherContactNo"]),
                                MotherQualification = Convert.ToString(item["MotherQualification"]),
                                MotherDesignation = Convert.ToString(item["MotherDesignation"]),
                                MotherOccupation = Convert.ToString(item["MotherOccupation"]),
                                MotherAadhaar = Convert.ToString(item["MotherAadhaar"]),
                                MotherAccount = Convert.ToString(item["MotherAccount"]),
                                MotherIfsc = Convert.ToString(item["MotherIfsc"]),
                                MotherPan = Convert.ToString(item["MotherPan"]),
                                MotherIncome = Convert.ToString(item["MotherIncome"]),
                                MotherTaxPayee = Convert.ToString(item["MotherTaxPayee"]),
                                MotherAddressOffice = Convert.ToString(item["MotherAddressOffice"]),

                                // Father
                                FatherName = Convert.ToString(item["FatherName"]),
                                FatherContactNo = Convert.ToString(item["FatherContactNo"]),
                                FatherQualification = Convert.ToString(item["FatherQualification"]),
                                FatherOccupation = Convert.ToString(item["FatherOccupation"]),
                                FatherDesignation = Convert.ToString(item["FatherDesignation"]),
                                FatherAadhaar = Convert.ToString(item["FatherAadhaar"]),
                                FatherAccount = Convert.ToString(item["FatherAccount"]),
                                FatherIfsc = Convert.ToString(item["FatherIfsc"]),
                                FatherPan = Convert.ToString(item["FatherPan"]),
                                FatherIncome = Convert.ToString(item["FatherIncome"]),
                                FatherTaxPayee = Convert.ToString(item["FatherTaxPayee"]),
                                FatherAddressOffice = Convert.ToString(item["FatherAddressOffice"]),

                                // Guardian
                                GuardianName = Convert.ToString(item["GuardianName"]),
                                GuardianContactNo = Convert.ToString(item["GuardianContactNo"]),
                                GuardianQualification = Convert.ToString(item["GuardianQualification"]),
                                GuardianOccupation = Convert.ToString(item["GuardianOccupation"]),
                                GuardianDesignation = Convert.ToString(item["GuardianDesignation"]),
                                GuardianAadhaar = Convert.ToString(item["GuardianAadhaar"]),
                                GuardianAccount = Convert.ToString(item["GuardianAccount"]),
                                GuardianIfsc = Convert.ToString(item["GuardianIfsc"]),
                                GuardianPan = Convert.ToString(item["GuardianPan"]),
                                GuardianIncome = Convert.ToString(item["GuardianIncome"]),
                                GuardianTaxPayee = Convert.ToString(item["GuardianTaxPayee"]),
                                GuardianAddressOffice = Convert.ToString(item["GuardianAddressOffice"]),

                                // Health
                                HeightStudent = Convert.ToString(item["HeightStudent"]),
                                WeightStudent = Convert.ToString(item["WeightStudent"]),
                                BlodGroup = Convert.ToString(item["BlodGroup"]),
                                OralHygiene = Convert.ToString(item["OralHygiene"]),
                                Allergy = Convert.ToString(item["Allergy"]),
                                VisionL = Convert.ToString(item["VisionL"]),
                                VisionR = Convert.ToString(item["VisionR"]),

                                // Cast
                                Religion = Convert.ToString(item["Religion"]),
                                Category = Convert.ToString(item["Category"]),
                                Caste = Convert.ToString(item["Caste"]),
                                CasteCertNo = Convert.ToString(item["CasteCertNo"]),
                                CasteCertAuthority = Convert.ToString(item["CasteCertAuthority"]),
                                CasteCertDate = Convert.ToString(item["CasteCertDate"]),

                                // Emergency
                                EmergencyPersonName = Convert.ToString(item["EmergencyPersonName"]),
                                EmergencyRelation = Convert.ToString(item["EmergencyRelation"]),
                                EmergencyPhone = Convert.ToString(item["EmergencyPhone"]),
                                StaffStatus = Convert.ToString(item["StaffVerificationStatus"]),
                                StaffRemarks = Convert.ToString(item["StaffRemarks"])
                            });
                        }
                    }
                    // Counter rows are optional; if the procedure returns none, responseObject is
                    // an empty list and the detail records are not returned at all.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsResult.Tables[0].Rows)
                        {
                            // Each counter column is checked for DBNull and defaults to 0, so a
                            // missing count shows as zero instead of throwing. Every counter row
                            // points at the same lstResponseClass1 instance rather than at a copy.
                            lstResponseClass.Add(new AdminApplicationsDashboard
                            {
                                TotalApplicationAssign = Convert.ToInt32((item["TotalAssigned"] == DBNull.Value) ? 0 : item["TotalAssigned"]),
                                TotalPendingVerification = Convert.ToInt32((item["PendingVerification"] == DBNull.Value) ? 0 : item["PendingVerification"]),
                                TotalApproved = Convert.ToInt32((item["ApprovedByStaff"] == DBNull.Value) ? 0 : item["ApprovedByStaff"]),
                                TotalDisApproved = Convert.ToInt32((item["DisApprovedByStaff"] == DBNull.Value) ? 0 : item["DisApprovedByStaff"]),
                                TotalOnHold = Convert.ToInt32((item["OnHoldByStaff"] == DBNull.Value) ? 0 : item["OnHoldByStaff"]),
                                ToDayVerified = Convert.ToInt32((item["ToDayVerified"] == DBNull.Value) ? 0 : item["ToDayVerified"]),
                                TodayAssigned = Convert.ToInt32((item["TodayAssigned"] == DBNull.Value) ? 0 : item["TodayAssigned"]),
                                admindashboarddetail = lstResponseClass1
                            });

                        }
                    }
                }
                // The success path builds a new response object, so nothing set earlier leaks into
                // it.
                CommonClass.ResponseClass<AdminApplicationsDashboard> respone = new CommonClass.ResponseClass<AdminApplicationsDashboard>();
                respone.responseCode = rCode;
                respone.responseMessage = rMessage;
                // recordCount is the number of detail rows, not counter rows; for example, 1
                // counter row with 25 applications gives recordCount 25.
                respone.recordCount = dsResult.Tables[1].Rows.Count;
                respone.responseObject = lstResponseClass;
                return respone;
            }
            catch (Exception e)
            {
                StackTrace trace = new StackTrace();
                CommonClass.ResponseClass<AdminApplicationsDashboard> respone = new CommonClass.ResponseClass<AdminApplicationsDashboard>();
                // responseObject is null here, unlike the success path, so callers must check for
                // null before reading the list.
                respone.responseCode = "0";
                respone.responseMessage = e.Message;
                respone.responseObject = null;
                return respone;
            }
        }
    }
}
