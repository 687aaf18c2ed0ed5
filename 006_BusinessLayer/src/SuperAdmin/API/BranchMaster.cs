/*
 * Moves branch data between BranchMaster business objects and SQL Server stored procedures. Each
 * public method reads the connection string from the application's Setting table, fills an
 * SpParameters set, runs one procedure through CommandExecutor, then copies the @Rcode and
 * @Rmessage outputs into a ResponseBranchMaster. Read methods map result rows column by column
 * into BranchMaster, BranchList or SessionList objects. Save methods convert dd-MM-yyyy dates to
 * yyyy-MM-dd and return no object. Any exception is caught and reported as code "0" with its
 * message. Callers reach the class through a lazily created static instance, and two methods
 * overwrite that instance's list properties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using dal;
using BusinessLayer.SuperAdmin.BO;
using System.Configuration;
using System.Web;
using System.Globalization;
using BusinessLayer.CommonClass;
using System.Security.Cryptography;
namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Each method builds its own CommandExecutor, DataSet and parameters, so the methods can be
    /// called in any order. The only members that outlive a call are the static instance and the
    /// three list properties further down.
    /// </summary>
    public class BranchMaster
    {
        /// <summary>
        /// Backing field for _getInstance. It is null until that property is first read, and after
        /// that it keeps the one instance for the life of the AppDomain.
        /// </summary>
        private static BranchMaster branchmaster;
        /// <summary>
        /// Turns a date held as text into yyyy-MM-dd text for a SQL parameter, or into DBNull.Value
        /// when the text is blank or does not parse. The input pattern defaults to dd-MM-yyyy. The
        /// result is a string, not a DateTime, so the parameter carries year-first text.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Null, empty and whitespace-only input all map to DBNull, so the column is stored as
            // SQL NULL rather than as an empty string.
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // TryParseExact with the invariant culture and DateTimeStyles.None demands the exact
            // pattern: dashes as separators and no surrounding spaces. A mismatch does not throw;
            // it falls through to the DBNull return below.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                // The day, month and year keep their values but are written year first, so
                // dd-MM-yyyy text comes back as yyyy-MM-dd text.
                return parsedDate.ToString("yyyy-MM-dd");
            }

            // Reached for any non-blank text that does not fit the pattern, such as a value
            // written with slashes instead of dashes.
            return DBNull.Value;
        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to DBNull.Value and returns any other text
        /// unchanged, including surrounding spaces. The cast to object is needed because the two
        /// branches of the conditional have different types.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Boxes a nullable int for a parameter, using defaultValue when there is no value. With
        /// the default argument, null becomes 0 and 7 stays 7. Unlike the string and date helpers,
        /// this helper never produces DBNull.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// Any list property it writes is therefore shared by all callers that go through this
        /// property.
        /// </summary>
        public static BranchMaster _getInstance
        {
            get
            {
                if (branchmaster == null)
                {
                    branchmaster = new BranchMaster();
                }
                return branchmaster;
            }
        }
        /// <summary>
        /// Reads a column as text and returns an empty string when the row's table has no such
        /// column or the cell is DBNull. This lets callers read optional columns without checking
        /// the schema first. Any other value goes through Convert.ToString.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }

        /// <summary>
        /// Same pattern as GetString for integers: a missing column or DBNull gives 0. Otherwise
        /// Convert.ToInt32 converts the cell, which throws for non-numeric text and rounds a
        /// fractional value to the nearest integer, ties to even, so 2.5 becomes 2.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }

        // Fields to store values from the result set table
        
        List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchList { get; set; }
        /// <summary>
        /// Instance list properties. Methods that declare locals with these names work on the
        /// locals and leave the properties untouched. GETAllBranchListSessionWise and
        /// GetAssignedAsUrgentBranchesforAppUpdate replace objBranchList2 and objSessionList with
        /// new empty lists on the shared instance.
        /// </summary>
        List<BusinessLayer.SuperAdmin.BO.BranchList> objBranchList2 { get; set; }
        List<BusinessLayer.SuperAdmin.BO.SessionList> objSessionList { get; set; }

        /// <summary>
        /// Runs SuperAdmin.SP_GETDelBranchList with the caller's Action, BranchId, SchoolId and
        /// user id. Every row of the single result table is returned as a full BranchMaster,
        /// including Session, the login columns and IsFollowUp. The Action value is passed through
        /// unchecked, and the result is mapped the same way whatever its value.
        /// </summary>
        public ResponseBranchMaster GetDeleteBranchMasterList(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                // The connection string comes from the Hashtable stored under
                // Application["Setting"], so this must run inside an HTTP request. With no current
                // HttpContext, or no Setting entry, this line throws and the catch returns code
                // "0".
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // Names handed to ExecuteDataSet together with the DataSet. The mapping below
                // reads the table by index 0, not by name.
                string[] tableNames = new string[] {
                                        "AppAccess"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objBranchMaster.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objBranchMaster.BranchId, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objBranchMaster.InsertedUserID, ParameterDirection.Input);
                // The client address comes from CommonMethods.GetIPAddress at call time, so each
                // call sends the current request's address alongside InsertedUserID.
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters are declared with placeholder values 0 and an empty
                // string. Their real values exist only after the procedure has run.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
               
                // One call fills dsResult and the output parameters. The codes must be read after
                // this line, because before it they still hold the placeholders.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SP_GETDelBranchList", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                // Convert.ToString turns a null or DBNull output into an empty string, so a
                // procedure that never sets @Rmessage yields "" rather than null.
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // This local shadows the objBranchList property, so the mapped rows go only into
                // the response and never onto the shared instance.
                List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchList = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
              
                if (dsResult != null)
                {
                    // Rows are mapped only when exactly one table comes back. With zero or several
                    // tables the list stays empty, yet the RecordCount below still reads table 0.
                    if (dsResult.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Text columns go through Convert.ToString, which turns DBNull into
                            // "". The Convert.ToInt32, ToBoolean and ToDateTime columns throw on
                            // DBNull, so one NULL in CityId or MobileAppStartDate, for example,
                            // fails the whole call into the catch. Every named column must also
                            // exist, or the indexer throws the same way. Dates come back as
                            // dd-MM-yyyy, the same form the save methods parse.
                            objBranchList.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                            {
                                Session = Convert.ToString(dr["Session"] == null ? "" : dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                                CountryName = Convert.ToString(dr["CountryName"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffilatedById = Convert.ToInt32(dr["AffilatedById"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                IsDefaultBranch = Convert.ToInt32(dr["IsDefaultBranch"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                ReceiptNumberSequence = Convert.ToString(dr["ReceiptNumberSequence"]),
                                AdmissionNumberSequence = Convert.ToString(dr["AdmissionNumberSequence"]),
                                SameTimeExamResult = Convert.ToBoolean(dr["SameTimeExamResult"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                RegistrationNumberSequence = Convert.ToString(dr["RegistrationNumberSequence"]),
                                DirectorName = Convert.ToString(dr["DirectorName"]),
                                DirectorContact = Convert.ToString(dr["DirectorContact"]),
                                PrincipalName = Convert.ToString(dr["PrincipalName"]),
                                PrincipalContact = Convert.ToString(dr["PrincipalContact"]),
                                ReferredBy = Convert.ToString(dr["ReferredBy"]),
                                ProjectStartdate = Convert.ToDateTime(dr["ProjectStartdate"]).ToString("dd-MM-yyyy"),
                                ClientType = Convert.ToString(dr["ClientType"]),
                                ClientTypeName = Convert.ToString(dr["ClientTypeName"]),
                                PlanId = Convert.ToInt32(dr["PlanId"]),
                                PlanName = Convert.ToString(dr["PlanName"]),
                                MobileAppStatus = Convert.ToBoolean(dr["MobileAppStatus"]),
                                MobileAppSMSStatus = Convert.ToBoolean(dr["MobileAppSMSStatus"]),
                                ERPSMSStatus = Convert.ToBoolean(dr["ERPSMSStatus"]),
                                MobileAppStartDate = Convert.ToDateTime(dr["MobileAppStartDate"]).ToString("dd-MM-yyyy"),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                Username = Convert.ToString(dr["Username"]),
                                Password = Convert.ToString(dr["Password"]),
                                IsFollowUp = Convert.ToInt32(dr["IsFollowUp"]),
                            });

                            
                        }
                    }
                }

                  // RecordCount is the row count of table 0 even when the list was left empty
                  // because the table count was not one. If no table came back at all, this
                  // indexing throws and the catch reports the error.
                  return new ResponseBranchMaster { RecordCount = dsResult.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = objBranchList };
                
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Any failure (context, connection, procedure or mapping) collapses into code "0"
                // with the exception message and a null responseObject. RecordCount keeps its
                // default, so callers must test responseObject for null before using it.
                return new ResponseBranchMaster { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }



        /// <summary>
        /// Follows the same flow, with identical parameters, as GetDeleteBranchMasterList but calls
        /// SP_GETDelBranchListForNewProject. Its rows carry Latitude and Longitude, and Session and
        /// IsFollowUp are left at their defaults.
        /// </summary>
        public ResponseBranchMaster GetDeleteBranchMasterListForNewProject(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "AppAccess"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objBranchMaster.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objBranchMaster.BranchId, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objBranchMaster.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is bracket-quoted; SQL Server resolves [SuperAdmin].[Name]
                // and SuperAdmin.Name to the same object.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[SuperAdmin].[SP_GETDelBranchListForNewProject]", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchList = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Same column rules as the mapping above: text columns tolerate NULL,
                            // while numeric, boolean and date columns do not. Latitude and
                            // Longitude are read through Convert.ToString, so they come back as
                            // text whatever their column type.
                            objBranchList.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                            {
                                BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                                CountryName = Convert.ToString(dr["CountryName"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffilatedById = Convert.ToInt32(dr["AffilatedById"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                IsDefaultBranch = Convert.ToInt32(dr["IsDefaultBranch"]),
                                RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                ReceiptNumberSequence = Convert.ToString(dr["ReceiptNumberSequence"]),
                                AdmissionNumberSequence = Convert.ToString(dr["AdmissionNumberSequence"]),
                                SameTimeExamResult = Convert.ToBoolean(dr["SameTimeExamResult"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                RegistrationNumberSequence = Convert.ToString(dr["RegistrationNumberSequence"]),
                                DirectorName = Convert.ToString(dr["DirectorName"]),
                                DirectorContact = Convert.ToString(dr["DirectorContact"]),
                                PrincipalName = Convert.ToString(dr["PrincipalName"]),
                                PrincipalContact = Convert.ToString(dr["PrincipalContact"]),
                                ReferredBy = Convert.ToString(dr["ReferredBy"]),
                                ProjectStartdate = Convert.ToDateTime(dr["ProjectStartdate"]).ToString("dd-MM-yyyy"),
                                ClientType = Convert.ToString(dr["ClientType"]),
                                ClientTypeName = Convert.ToString(dr["ClientTypeName"]),
                                PlanId = Convert.ToInt32(dr["PlanId"]),
                                PlanName = Convert.ToString(dr["PlanName"]),
                                MobileAppStatus = Convert.ToBoolean(dr["MobileAppStatus"]),
                                MobileAppSMSStatus = Convert.ToBoolean(dr["MobileAppSMSStatus"]),
                                ERPSMSStatus = Convert.ToBoolean(dr["ERPSMSStatus"]),
                                MobileAppStartDate = Convert.ToDateTime(dr["MobileAppStartDate"]).ToString("dd-MM-yyyy"),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                Username = Convert.ToString(dr["Username"]),
                                Password = Convert.ToString(dr["Password"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                Longitude= Convert.ToString(dr["Longitude"]),

                            });
                        }
                    }
                }

                // As in the method above, RecordCount comes from table 0 whether or not the rows
                // were mapped.
                return new ResponseBranchMaster { RecordCount = dsResult.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = objBranchList };

            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure is reported as code "0" with the exception message and a null object.
                return new ResponseBranchMaster { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends only Action and SchoolId to SP_GETCurrentSessionBranchList and maps each row to a
        /// BranchMaster holding just id, name, code and one flag. All other properties keep their
        /// defaults.
        /// </summary>
        public ResponseBranchMaster GetCurrentSessionBranchList(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "AppAccess"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objBranchMaster.Action, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SP_GETCurrentSessionBranchList", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchList = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // IsActive is filled from the IsShow column, so in this result the
                            // flag carries IsShow's value. Convert.ToInt32 maps a bit true to 1
                            // and false to 0, and a NULL there throws into the catch.
                            objBranchList.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                            {
                                BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                IsActive = Convert.ToInt32(dr["IsShow"]),
                            });


                        }
                    }
                }

                // RecordCount matches the list length whenever exactly one table came back.
                return new ResponseBranchMaster { RecordCount = dsResult.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = objBranchList };

            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure is reported as code "0" with the exception message and a null object.
                return new ResponseBranchMaster { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends a branch's full details to SuperAdmin.SP_AddUpdateBranch and returns only the
        /// procedure's code and message. BranchId is an input-output parameter, so the procedure
        /// both receives the caller's id and can leave a value in it. Dates arrive as dd-MM-yyyy
        /// text, the form the list methods produce, and are rewritten as yyyy-MM-dd before sending.
        /// </summary>
        public ResponseBranchMaster SaveUpdateBranch(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            // Assigned on both the success path and the catch path before any return, so the
            // method never returns null.
            ResponseBranchMaster responseBranchMaster = null;
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "ClassMasterMaster"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                // With InputOutput, the value the procedure leaves in this parameter is available
                // after execution and is read further down.
                spParams.Add("@BranchId", DbType.Int32, objBranchMaster.BranchId, ParameterDirection.InputOutput);
                spParams.Add("@BranchName", DbType.String, objBranchMaster.BranchName, ParameterDirection.Input);
                spParams.Add("@BranchCode", DbType.String, objBranchMaster.BranchCode, ParameterDirection.Input);
                spParams.Add("@CityId", DbType.Int32, objBranchMaster.CityId, ParameterDirection.Input);
                spParams.Add("@MobileNo1", DbType.String, objBranchMaster.MobileNo1, ParameterDirection.Input);
                spParams.Add("@MobileNo2", DbType.String, objBranchMaster.MobileNo2, ParameterDirection.Input);
                spParams.Add("@LandlineNo", DbType.String, objBranchMaster.LandlineNo, ParameterDirection.Input);
                spParams.Add("@Pincode", DbType.String, objBranchMaster.Pincode, ParameterDirection.Input);
                spParams.Add("@AddressLine1", DbType.String, objBranchMaster.AddressLine1, ParameterDirection.Input);
                spParams.Add("@AddressLine2", DbType.String, objBranchMaster.AddressLine2, ParameterDirection.Input);
                spParams.Add("@SocityName", DbType.String, objBranchMaster.SocityName, ParameterDirection.Input);
                spParams.Add("@AffilatedBy", DbType.String, objBranchMaster.AffilatedBy, ParameterDirection.Input);
                spParams.Add("@Email", DbType.String, objBranchMaster.EmailId, ParameterDirection.Input);
                spParams.Add("@WebsiteUrl", DbType.String, objBranchMaster.WebsiteUrl, ParameterDirection.Input);
                spParams.Add("@BranchLogo", DbType.String, objBranchMaster.BranchLogo, ParameterDirection.Input);

                spParams.Add("@RegistrationNumber", DbType.String, objBranchMaster.RegistrationNumber, ParameterDirection.Input);
                spParams.Add("@ReceiptNumberSequence", DbType.String, objBranchMaster.ReceiptNumberSequence, ParameterDirection.Input);
                spParams.Add("@AdmissionNumberSequence", DbType.String, objBranchMaster.AdmissionNumberSequence, ParameterDirection.Input);
                spParams.Add("@SameTimeExamResult", DbType.Boolean, objBranchMaster.SameTimeExamResult, ParameterDirection.Input);
                spParams.Add("@WebURL", DbType.String, objBranchMaster.WebURL, ParameterDirection.Input);
                spParams.Add("@RegistrationNumberSequence", DbType.String, objBranchMaster.RegistrationNumberSequence, ParameterDirection.Input);
                spParams.Add("@DirectorName", DbType.String, objBranchMaster.DirectorName, ParameterDirection.Input);
                spParams.Add("@DirectorContact", DbType.String, objBranchMaster.DirectorContact, ParameterDirection.Input);
                spParams.Add("@PrincipalName", DbType.String, objBranchMaster.PrincipalName, ParameterDirection.Input);
                spParams.Add("@PrincipalContact", DbType.String, objBranchMaster.PrincipalContact, ParameterDirection.Input);
                spParams.Add("@ReferredBy", DbType.String, objBranchMaster.ReferredBy, ParameterDirection.Input);
                // The date parameter is added only when the text is non-empty. For null or empty
                // text the call carries no @ProjectStartdate at all, so whether that is accepted
                // depends on how the procedure declares it.
                if (!string.IsNullOrEmpty(objBranchMaster.ProjectStartdate))
                {
                    // Unlike TryParseExact in GetSqlDateOrDbNull, ParseExact throws
                    // FormatException for text not in dd-MM-yyyy. That includes whitespace-only
                    // text, which passes the IsNullOrEmpty check above. The throw aborts the save
                    // before the procedure runs and returns code "0" with the parse message.
                    DateTime parsedDate = DateTime.ParseExact(objBranchMaster.ProjectStartdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@ProjectStartdate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }


                spParams.Add("@ClientType", DbType.String, objBranchMaster.ClientType, ParameterDirection.Input);
                spParams.Add("@PlanName", DbType.String, objBranchMaster.PlanName, ParameterDirection.Input);
                spParams.Add("@MobileAppStatus", DbType.Boolean, objBranchMaster.MobileAppStatus, ParameterDirection.Input);
                spParams.Add("@MobileAppSMSStatus", DbType.Boolean, objBranchMaster.MobileAppSMSStatus, ParameterDirection.Input);
                spParams.Add("@ERPSMSStatus", DbType.Boolean, objBranchMaster.ERPSMSStatus, ParameterDirection.Input);
                // Same rule as ProjectStartdate: the parameter is omitted when the text is empty
                // and rewritten to yyyy-MM-dd when valid. A malformed value stops the save in the
                // catch.
                if (!string.IsNullOrEmpty(objBranchMaster.MobileAppStartDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objBranchMaster.MobileAppStartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@MobileAppStartDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                spParams.Add("@InsertedUserID", DbType.String, objBranchMaster.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because the save reads no rows, only output parameters.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SuperAdmin.SP_AddUpdateBranch", spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // Read as text after execution, when it holds the value the procedure left in the
                // input-output parameter.
                string BranchId = Convert.ToString(spParams.GetOutputParamValue("@BranchId"));
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = responseCode;
                responseBranchMaster.responseMessage = responseMessage;
                // responseObject is always null here, so callers judge the outcome from
                // responseCode and responseMessage alone.
                responseBranchMaster.responseObject = null;
            }
            catch (Exception ex)
            {
                // Parse errors, a missing HTTP context and database failures all end here with
                // code "0" and the exception message.
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = "0";
                responseBranchMaster.responseMessage = ex.Message;
                responseBranchMaster.responseObject = null;
                return responseBranchMaster;
            }
            return responseBranchMaster;
        }

        /// <summary>
        /// Identical to SaveUpdateBranch except that it calls SP_AddUpdateBranchForNewPRoject and
        /// also sends Latitude and Longitude. Date handling, the input-output BranchId and the null
        /// response object follow the same rules.
        /// </summary>
        public ResponseBranchMaster SaveUpdateBranchForNewProject(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            ResponseBranchMaster responseBranchMaster = null;
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "Branch Master"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objBranchMaster.BranchId, ParameterDirection.InputOutput);
                spParams.Add("@BranchName", DbType.String, objBranchMaster.BranchName, ParameterDirection.Input);
                spParams.Add("@BranchCode", DbType.String, objBranchMaster.BranchCode, ParameterDirection.Input);
                spParams.Add("@CityId", DbType.Int32, objBranchMaster.CityId, ParameterDirection.Input);
                spParams.Add("@MobileNo1", DbType.String, objBranchMaster.MobileNo1, ParameterDirection.Input);
                spParams.Add("@MobileNo2", DbType.String, objBranchMaster.MobileNo2, ParameterDirection.Input);
                spParams.Add("@LandlineNo", DbType.String, objBranchMaster.LandlineNo, ParameterDirection.Input);
                spParams.Add("@Pincode", DbType.String, objBranchMaster.Pincode, ParameterDirection.Input);
                spParams.Add("@AddressLine1", DbType.String, objBranchMaster.AddressLine1, ParameterDirection.Input);
                spParams.Add("@AddressLine2", DbType.String, objBranchMaster.AddressLine2, ParameterDirection.Input);
                spParams.Add("@SocityName", DbType.String, objBranchMaster.SocityName, ParameterDirection.Input);
                spParams.Add("@AffilatedBy", DbType.String, objBranchMaster.AffilatedBy, ParameterDirection.Input);
                spParams.Add("@Email", DbType.String, objBranchMaster.EmailId, ParameterDirection.Input);
                spParams.Add("@WebsiteUrl", DbType.String, objBranchMaster.WebsiteUrl, ParameterDirection.Input);
                spParams.Add("@BranchLogo", DbType.String, objBranchMaster.BranchLogo, ParameterDirection.Input);

                spParams.Add("@RegistrationNumber", DbType.String, objBranchMaster.RegistrationNumber, ParameterDirection.Input);
                spParams.Add("@ReceiptNumberSequence", DbType.String, objBranchMaster.ReceiptNumberSequence, ParameterDirection.Input);
                spParams.Add("@AdmissionNumberSequence", DbType.String, objBranchMaster.AdmissionNumberSequence, ParameterDirection.Input);
                spParams.Add("@SameTimeExamResult", DbType.Boolean, objBranchMaster.SameTimeExamResult, ParameterDirection.Input);
                spParams.Add("@WebURL", DbType.String, objBranchMaster.WebURL, ParameterDirection.Input);
                spParams.Add("@RegistrationNumberSequence", DbType.String, objBranchMaster.RegistrationNumberSequence, ParameterDirection.Input);
                spParams.Add("@DirectorName", DbType.String, objBranchMaster.DirectorName, ParameterDirection.Input);
                spParams.Add("@DirectorContact", DbType.String, objBranchMaster.DirectorContact, ParameterDirection.Input);
                spParams.Add("@PrincipalName", DbType.String, objBranchMaster.PrincipalName, ParameterDirection.Input);
                spParams.Add("@PrincipalContact", DbType.String, objBranchMaster.PrincipalContact, ParameterDirection.Input);
                spParams.Add("@ReferredBy", DbType.String, objBranchMaster.ReferredBy, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objBranchMaster.ProjectStartdate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objBranchMaster.ProjectStartdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@ProjectStartdate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }


                spParams.Add("@ClientType", DbType.String, objBranchMaster.ClientType, ParameterDirection.Input);
                spParams.Add("@PlanName", DbType.String, objBranchMaster.PlanName, ParameterDirection.Input);
                spParams.Add("@MobileAppStatus", DbType.Boolean, objBranchMaster.MobileAppStatus, ParameterDirection.Input);
                spParams.Add("@MobileAppSMSStatus", DbType.Boolean, objBranchMaster.MobileAppSMSStatus, ParameterDirection.Input);
                spParams.Add("@ERPSMSStatus", DbType.Boolean, objBranchMaster.ERPSMSStatus, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objBranchMaster.MobileAppStartDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objBranchMaster.MobileAppStartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParams.Add("@MobileAppStartDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Latitude and Longitude are passed as strings exactly as held on the object,
                // without parsing.
                spParams.Add("@Latitude", DbType.String, objBranchMaster.Latitude, ParameterDirection.Input);
                spParams.Add("@Longitude", DbType.String, objBranchMaster.Longitude, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.String, objBranchMaster.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "[SuperAdmin].[SP_AddUpdateBranchForNewPRoject]", spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                string BranchId = Convert.ToString(spParams.GetOutputParamValue("@BranchId"));
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = responseCode;
                responseBranchMaster.responseMessage = responseMessage;
                responseBranchMaster.responseObject = null;
            }
            catch (Exception ex)
            {
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = "0";
                responseBranchMaster.responseMessage = ex.Message;
                responseBranchMaster.responseObject = null;
                return responseBranchMaster;
            }
            return responseBranchMaster;
        }
        /// <summary>
        /// Runs SuperAdmin.GETBranchListSessionWise and, depending on Action, returns either
        /// branches or sessions wrapped inside a single BranchMaster. Action "getbranch" or
        /// "getbranchforapp", in any case, fills BranchList with full branch rows including school,
        /// token and app-access fields. Action "session" fills SessionList with session names.
        /// responseObject is a list holding that one wrapper, or an empty list for any other Action
        /// or table count. Callers therefore read the data from its first element.
        /// </summary>
        public ResponseBranchMaster GETBranchListSessionWise(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            ResponseBranchMaster responseBranchMaster = null;
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // Two names are supplied, but the mapping below acts only when exactly one table
                // comes back, and it always reads table 0.
                string[] tableNames = new string[] {
                                        "SessionList","BranchList"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objBranchMaster.Action, ParameterDirection.Input);
                spParams.Add("@Session", DbType.String, objBranchMaster.Session, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objBranchMaster.SchoolId, ParameterDirection.Input);
                // AppAccessId goes through GetIntOrDefault, so a missing id is sent as 0 rather
                // than NULL. Action, Session and SchoolId are passed as they are.
                spParams.Add("@AppAccessId", DbType.Int32, GetIntOrDefault(objBranchMaster.AppAccessId), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GETBranchListSessionWise", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // These locals shadow the instance properties of the same names, so the lists
                // belong to this call only.
                List<BusinessLayer.SuperAdmin.BO.BranchList> objBranchList2 = new List<BusinessLayer.SuperAdmin.BO.BranchList>();
                List<BusinessLayer.SuperAdmin.BO.SessionList> objSessionList = new List<BusinessLayer.SuperAdmin.BO.SessionList>();
                if (dsResult != null)
                {
                    if (dsResult.Tables.Count == 1)
                    {
                        // Action is lowercased before the comparison, so "GetBranch" and
                        // "GETBRANCH" both match. When one table came back, a null Action throws
                        // here and the catch returns code "0".
                        if (objBranchMaster.Action.ToLower() == "getbranch" || objBranchMaster.Action.ToLower() == "getbranchforapp")
                        {
                            foreach (DataRow dr in dsResult.Tables[0].Rows)
                            {
                                // Every column named here must exist, and the numeric, boolean and
                                // date ones must be non-NULL. The app-access columns AppAccessId,
                                // AppAccessType, BrId and AppAccessGroupId also go through
                                // Convert.ToInt32, so a NULL in any of them fails the call.
                                objBranchList2.Add(new BusinessLayer.SuperAdmin.BO.BranchList
                                {
                                    BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    Session = Convert.ToString(dr["Session"]),
                                    BranchCode = Convert.ToString(dr["BranchCode"]),
                                    CityId = Convert.ToInt32(dr["CityId"]),
                                    CityName = Convert.ToString(dr["CityName"]),
                                    StateId = Convert.ToInt32(dr["StateMasterId"]),
                                    StateName = Convert.ToString(dr["StateName"]),
                                    CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                                    CountryName = Convert.ToString(dr["CountryName"]),
                                    SocityName = Convert.ToString(dr["SocityName"]),
                                    AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                    AffilatedById = Convert.ToInt32(dr["AffilatedById"]),
                                    EmailId = Convert.ToString(dr["EmailId"]),
                                    WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                    BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                    LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                    Pincode = Convert.ToString(dr["Pincode"]),
                                    AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    IsDefaultBranch = Convert.ToInt32(dr["IsDefaultBranch"]),
                                    RegistrationNumber = Convert.ToString(dr["RegistrationNumber"]),
                                    ReceiptNumberSequence = Convert.ToString(dr["ReceiptNumberSequence"]),
                                    AdmissionNumberSequence = Convert.ToString(dr["AdmissionNumberSequence"]),
                                    SameTimeExamResult = Convert.ToBoolean(dr["SameTimeExamResult"]),
                                    WebURL = Convert.ToString(dr["WebURL"]),
                                    RegistrationNumberSequence = Convert.ToString(dr["RegistrationNumberSequence"]),
                                    DirectorName = Convert.ToString(dr["DirectorName"]),
                                    DirectorContact = Convert.ToString(dr["DirectorContact"]),
                                    PrincipalName = Convert.ToString(dr["PrincipalName"]),
                                    PrincipalContact = Convert.ToString(dr["PrincipalContact"]),
                                    ReferredBy = Convert.ToString(dr["ReferredBy"]),
                                    ProjectStartdate = Convert.ToDateTime(dr["ProjectStartdate"]).ToString("dd-MM-yyyy"),
                                    ClientType = Convert.ToString(dr["ClientType"]),
                                    ClientTypeName = Convert.ToString(dr["ClientTypeName"]),
                                    PlanId = Convert.ToInt32(dr["PlanId"]),
                                    PlanName = Convert.ToString(dr["PlanName"]),
                                    MobileAppStatus = Convert.ToBoolean(dr["MobileAppStatus"]),
                                    MobileAppSMSStatus = Convert.ToBoolean(dr["MobileAppSMSStatus"]),
                                    ERPSMSStatus = Convert.ToBoolean(dr["ERPSMSStatus"]),
                                    MobileAppStartDate = Convert.ToDateTime(dr["MobileAppStartDate"]).ToString("dd-MM-yyyy"),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                    SchoolName = Convert.ToString(dr["SchoolName"]),
                                    Schoollogo = Convert.ToString(dr["Schoollogo"]),
                                    Username = Convert.ToString(dr["Username"]),
                                    Password = Convert.ToString(dr["Password"]),
                                    TokenId = Convert.ToString(dr["TokenId"]),
                                    TokenCode = Convert.ToString(dr["TokenCode"]),
                                    AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                    AppAccessType = Convert.ToInt32(dr["AppAccessType"]),
                                    BrId = Convert.ToInt32(dr["BrId"]),
                                    AppAccessGroupId = Convert.ToInt32(dr["AppAccessGroupId"]),
                                    AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                                });
                            }
                        }
                    }
                    // Reads the lowercase "session" column. DataRow lookup falls back to a
                    // case-insensitive match, so a column named Session is found as well.
                    if (dsResult.Tables.Count == 1 && objBranchMaster.Action.ToLower()=="session")
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objSessionList.Add(new BusinessLayer.SuperAdmin.BO.SessionList
                            {
                                Session = Convert.ToString(dr["session"]),
                            });
                        }
                    }
                    // At most one wrapper is added. The session and branch conditions cannot both
                    // hold for one Action, so one entry is added for the three recognised Actions
                    // when one table came back, and none otherwise.
                    List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchListss = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
                    if (dsResult.Tables.Count == 1 && objBranchMaster.Action.ToLower() == "session")
                    {
                        objBranchListss.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster { SessionList = objSessionList });
                    }
                    if (dsResult.Tables.Count == 1)
                    {
                        if (objBranchMaster.Action.ToLower() == "getbranch" || objBranchMaster.Action.ToLower() == "getbranchforapp")
                        {
                            // The wrapper carries the branch list in its BranchList property; its
                            // other properties keep their defaults.
                            objBranchListss.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster { BranchList = objBranchList2 });
                        }
                    }
                    // RecordCount is the row count of table 0, that is, the number of sessions or
                    // branches. For a recognised Action, twelve branch rows give RecordCount 12
                    // while responseObject holds a single wrapper.
                    responseBranchMaster = new ResponseBranchMaster();
                    responseBranchMaster.RecordCount = dsResult.Tables[0].Rows.Count;
                    responseBranchMaster.responseCode = responseCode;
                    responseBranchMaster.responseMessage = responseMessage;
                    responseBranchMaster.responseObject = objBranchListss;
                    return responseBranchMaster;

                }
            }
            catch (Exception ex)
            {
                // Failure is reported as code "0" with the exception message and a null object.
                StackTrace trace = new StackTrace();
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = "0";
                responseBranchMaster.responseMessage = ex.Message;
                responseBranchMaster.responseObject = null;
                return responseBranchMaster;
            }
            return responseBranchMaster;
        }

        /// <summary>
        /// Sends only Session to SuperAdmin.GetBranchBySession and maps each row to a BranchMaster
        /// with id, name, display name, session and first address line. There is no table-count
        /// test: the loop reads table 0 directly. A result with no table therefore throws into the
        /// catch, while an empty table yields an empty list with RecordCount 0.
        /// </summary>
        public ResponseBranchMaster GETAllBranchListSessionWise(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            ResponseBranchMaster responseBranchMaster = null;
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "BranchList"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Session", DbType.String, objBranchMaster.Session, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetBranchBySession", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // These assign the instance properties rather than locals, replacing whatever
                // lists the shared instance held before this call.
                objBranchList2 = new List<BusinessLayer.SuperAdmin.BO.BranchList>();
                objSessionList = new List<BusinessLayer.SuperAdmin.BO.SessionList>();
                if (dsResult != null)
                {
                   
                    List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchListss = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {

                        // This result uses the columns BranchId and Branchname rather than the
                        // BranchMasterId and BranchName of the other mappings. Branchname also
                        // matches a BranchName column, because the lookup falls back to a
                        // case-insensitive match.
                        objBranchListss.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                        {

                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["Branchname"]),
                            DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                            Session = Convert.ToString(dr["Session"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                          
                        });
                    }

                    // Every row becomes one entry, so a table of five rows gives RecordCount 5 and
                    // five BranchMaster objects in responseObject.
                    responseBranchMaster = new ResponseBranchMaster();
                    responseBranchMaster.RecordCount = dsResult.Tables[0].Rows.Count;
                    responseBranchMaster.responseCode = responseCode;
                    responseBranchMaster.responseMessage = responseMessage;
                    responseBranchMaster.responseObject = objBranchListss;
                    return responseBranchMaster;

                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure is reported as code "0" with the exception message and a null object.
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = "0";
                responseBranchMaster.responseMessage = ex.Message;
                responseBranchMaster.responseObject = null;
                return responseBranchMaster;
            }
            return responseBranchMaster;
        }

            /// <summary>
            /// Sends Action and AppId to SuperAdmin.GetAssignedAsUrgentBranchesforAppUpdate and
            /// maps the rows exactly as GETAllBranchListSessionWise does. It has the same direct
            /// read of table 0 and the same reset of the shared list properties.
            /// </summary>
            public ResponseBranchMaster GetAssignedAsUrgentBranchesforAppUpdate(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            ResponseBranchMaster responseBranchMaster = null;
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "BranchList"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objBranchMaster.Action, ParameterDirection.Input);
                // AppId is bound with DbType.String, so the procedure receives it as text.
                spParams.Add("@AppId", DbType.String, objBranchMaster.AppId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetAssignedAsUrgentBranchesforAppUpdate", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // As in GETAllBranchListSessionWise, these replace the shared instance's lists
                // with new empty ones.
                objBranchList2 = new List<BusinessLayer.SuperAdmin.BO.BranchList>();
                objSessionList = new List<BusinessLayer.SuperAdmin.BO.SessionList>();
                if (dsResult != null)
                {
                    List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchListss = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {

                        // Uses the same five columns and the same case-insensitive lookup of
                        // Branchname as the previous method.
                        objBranchListss.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                        {

                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["Branchname"]),
                            DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                            Session = Convert.ToString(dr["Session"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                           
                        });
                    }

                    // RecordCount equals the number of mapped rows, because every row of table 0
                    // becomes one BranchMaster.
                    responseBranchMaster = new ResponseBranchMaster();
                    responseBranchMaster.RecordCount = dsResult.Tables[0].Rows.Count;
                    responseBranchMaster.responseCode = responseCode;
                    responseBranchMaster.responseMessage = responseMessage;
                    responseBranchMaster.responseObject = objBranchListss;
                    return responseBranchMaster;

                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure is reported as code "0" with the exception message and a null object.
                responseBranchMaster = new ResponseBranchMaster();
                responseBranchMaster.responseCode = "0";
                responseBranchMaster.responseMessage = ex.Message;
                responseBranchMaster.responseObject = null;
                return responseBranchMaster;
            }
            return responseBranchMaster;
        }

        /// <summary>
        /// Sends only StudentId to dbo.GetStudentWiseSession and maps each row to a BranchMaster
        /// carrying session, branch, student, school, admission number and class name. Every other
        /// property keeps its default.
        /// </summary>
        public ResponseBranchMaster GetStudentWiseSession(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tableNames = new string[] {
                                        "AppAccess"
                                    };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@StudentId", DbType.Int32, objBranchMaster.StudentId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure lives in the dbo schema rather than SuperAdmin, and its output
                // codes are read the same way as elsewhere in this class.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentWiseSession", dsResult, tableNames, spParams);
                //Getting the output parameter
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchList = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Session goes through Convert.ToString, so a NULL session becomes "".
                            // BranchId, StudentId and SchoolId must be non-NULL numbers, or the
                            // call fails into the catch.
                            objBranchList.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                            {
                                Session = Convert.ToString(dr["Session"] == null ? "" : dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                            });
                        }
                    }
                }

                // When exactly one table came back, three rows give RecordCount 3 and three list
                // entries. With several tables the list is empty but RecordCount still counts
                // table 0.
                return new ResponseBranchMaster { RecordCount = dsResult.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = objBranchList };

            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure is reported as code "0" with the exception message and a null object.
                return new ResponseBranchMaster { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
        }
