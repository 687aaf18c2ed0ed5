/*
 * Sends a school (company) record request to one SQL Server stored procedure and turns the first
 * result table into a response object. The single public method reads the request's Action, fills
 * the same set of named parameters for each recognised action, and puts DBNull in the ones that
 * action does not use. It then runs the procedure, reads the @Rcode and @Rmessage output values,
 * and maps each row into a SchoolMasterList entry. Every exception inside the method is caught and
 * returned as a response with code "0" and the exception message, so callers get an error object
 * instead of an exception.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Callers reach it through the static _getInstance property; the class keeps no per-call
    /// state, and each call builds its own connection executor and parameters.
    /// </summary>
    public class SchoolMaster
    {

        /// <summary>
        /// Holds the shared instance. It stays null until the first read of _getInstance.
        /// </summary>
        private static SchoolMaster schoolmaster = null;
        /// <summary>
        /// Lazily creates the instance on first access and returns that same object on every later
        /// access.
        /// </summary>
        public static SchoolMaster _getInstance
        {
            get
            {

                if (schoolmaster == null)
                {
                    schoolmaster = new SchoolMaster();

                }
                return schoolmaster;
            }
        }
        /// <summary>
        /// SaveUpdateGetSchool builds a local list with this same name and returns rows through the
        /// response object. This property is not assigned in the code shown here.
        /// </summary>
        public List<SchoolMasterList> objSchoolMasterList
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a ResponseSchoolMasterBO. On success it holds the procedure's code and message,
        /// the row count, and a one-element SchoolMasterBO list that wraps the rows. If no rows
        /// come back it holds code "0" and a not-found message. On any exception it holds code "0"
        /// and the exception text.
        /// </summary>
        public ResponseSchoolMasterBO SaveUpdateGetSchool(SchoolMasterBO objSchoolMasterBO)
        {
            ResponseSchoolMasterBO objResponseBO = new ResponseSchoolMasterBO();

            try
            {
                DataSet dsResults = new DataSet();
                DataTable dtResult = new DataTable();
                // Reads the connection string from the application-wide "Setting" Hashtable, so
                // this only works inside an ASP.NET request. If HttpContext.Current is null, the
                // resulting exception falls into the catch below.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names the first result table that ExecuteDataSet fills. The mapping further down
                // reads that table by index 0, not by this name.
                string[] tablenname = { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent first and unchanged, including its original casing. The branch
                // tests below compare a lower-cased copy, so "Save" and "SAVE" both select the
                // save branch. If Action is null, ToLower throws and the catch returns code "0".
                sp.Add("@Action", DbType.String, objSchoolMasterBO.Action, ParameterDirection.Input);
                // These locals start as "" and 0. A branch whose list is empty sends those
                // defaults rather than DBNull, for example CompanyMasterId 0 for getbyschoolid.
                string CompanyCode = "";
                String CompanyName = "";
                string MobileNo = "";
                string AdminImage = "";
                string CompanyLogo = "";
                string SchoolImg = "";
                string Description = "";
                string Location = "";
                string PermanentAddress = "";
                string Password = "";
                string UserName = "";
                string AppAccessDisplayName = "";
                string LoginStatus = "";
                string IsActive = "";
                int CreatedBy = 0;
                int CompanyMasterId = 0;
                // Each branch adds the same parameter names in the same order, so the procedure
                // always receives its full parameter set. An Action that matches no branch sends
                // only @Action, @Rcode and @Rmessage.
                if (objSchoolMasterBO.Action.ToLower() == "save")
                {
                    // The loop overwrites the locals on each pass, so only the last item's values
                    // are saved. With items A then B, B's CompanyName is sent. A null
                    // schoolMasterList throws here and ends in the catch.
                    foreach (var item in objSchoolMasterBO.schoolMasterList)
                    {

                        CompanyCode = item.CompanyCode;
                        CompanyName = item.CompanyName;
                        AdminImage = item.AdminImage;
                        MobileNo = item.MobileNo;
                        CompanyLogo = item.CompanyLogo;
                        SchoolImg = item.SchoolImg;
                        Description = item.Description;
                        Location = item.Location;
                        PermanentAddress = item.PermanentAddress;
                        Password = item.Password;
                        UserName = item.UserName;
                        AppAccessDisplayName = item.AppAccessDisplayName;
                        LoginStatus = item.LoginStatus;
                        IsActive = item.IsActive;
                        CreatedBy = item.CreatedBy;
                    }
                    // Save sends DBNull for the id, because the record being saved has no id yet.
                    // Update, by contrast, sends the id taken from the list.
                    sp.Add("@CompanyMasterId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyCode", DbType.String, CompanyCode, ParameterDirection.Input);
                    sp.Add("@CompanyName", DbType.String, CompanyName, ParameterDirection.Input);
                    sp.Add("@MobileNo", DbType.String, MobileNo, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    sp.Add("@AdminImage", DbType.String, AdminImage, ParameterDirection.Input);
                    sp.Add("@CompanyLogo", DbType.String, CompanyLogo, ParameterDirection.Input);
                    sp.Add("@SchoolImg", DbType.String, SchoolImg, ParameterDirection.Input);
                    sp.Add("@Description", DbType.String, Description, ParameterDirection.Input);
                    sp.Add("@Location", DbType.String, Location, ParameterDirection.Input);
                    sp.Add("@PermanentAddress", DbType.String, PermanentAddress, ParameterDirection.Input);
                    // Turns the text status into 1 or 0. "Active" becomes "active" and maps to 1.
                    // "Inactive", "" or any other text maps to 0. A null IsActive throws on
                    // ToLower and is reported through the catch.
                    if (IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@Password", DbType.String, Password, ParameterDirection.Input);
                    sp.Add("@UserName", DbType.String, UserName, ParameterDirection.Input);
                    // Uses the same text-to-flag rule as IsActive: only "active", in any casing,
                    // gives 1.
                    if (LoginStatus.ToLower() == "active")
                    {
                        sp.Add("@loginStatus", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@loginStatus", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@AppAccessDisplayName", DbType.String, AppAccessDisplayName, ParameterDirection.Input);
                    // Every branch sends the value from CommonMethods.GetIPAddress(), including
                    // the read-only actions.
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolMasterBO.Action.ToLower() == "update")
                {
                    // Matches the save loop, and also copies CompanyMasterId so the procedure can
                    // find the row to change. Again, only the last item counts.
                    foreach (var item in objSchoolMasterBO.schoolMasterList)
                    {

                        CompanyCode = item.CompanyCode;
                        CompanyName = item.CompanyName;
                        AdminImage = item.AdminImage;
                        MobileNo = item.MobileNo;
                        CompanyLogo = item.CompanyLogo;
                        SchoolImg = item.SchoolImg;
                        Description = item.Description;
                        Location = item.Location;
                        PermanentAddress = item.PermanentAddress;
                        Password = item.Password;
                        UserName = item.UserName;
                        AppAccessDisplayName = item.AppAccessDisplayName;
                        LoginStatus = item.LoginStatus;
                        IsActive = item.IsActive;
                        CreatedBy = item.CreatedBy;
                        CompanyMasterId = item.CompanyMasterId;

                    }
                    // Here the id comes from the request. If the list was empty, it stays at its
                    // default of 0.
                    sp.Add("@CompanyMasterId", DbType.Int32, CompanyMasterId, ParameterDirection.Input);
                    sp.Add("@CompanyCode", DbType.String, CompanyCode, ParameterDirection.Input);
                    sp.Add("@CompanyName", DbType.String, CompanyName, ParameterDirection.Input);
                    sp.Add("@MobileNo", DbType.String, MobileNo, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    sp.Add("@AdminImage", DbType.String, AdminImage, ParameterDirection.Input);
                    sp.Add("@CompanyLogo", DbType.String, CompanyLogo, ParameterDirection.Input);
                    sp.Add("@SchoolImg", DbType.String, SchoolImg, ParameterDirection.Input);
                    sp.Add("@Description", DbType.String, Description, ParameterDirection.Input);
                    sp.Add("@Location", DbType.String, Location, ParameterDirection.Input);
                    sp.Add("@PermanentAddress", DbType.String, PermanentAddress, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@Password", DbType.String, Password, ParameterDirection.Input);
                    sp.Add("@UserName", DbType.String, UserName, ParameterDirection.Input);
                    if (LoginStatus.ToLower() == "active")
                    {
                        sp.Add("@loginStatus", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@loginStatus", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@AppAccessDisplayName", DbType.String, AppAccessDisplayName, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolMasterBO.Action.ToLower() == "getbyschoolid")
                {
                    // Only CompanyMasterId is taken from the list. All the other field parameters
                    // below are sent as DBNull.
                    foreach (var item in objSchoolMasterBO.schoolMasterList)
                    {
                        CompanyMasterId = item.CompanyMasterId;

                    }
                    // With an empty list, this sends 0 rather than DBNull.
                    sp.Add("@CompanyMasterId", DbType.Int32, CompanyMasterId, ParameterDirection.Input);
                    sp.Add("@CompanyCode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MobileNo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AdminImage", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyLogo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SchoolImg", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Description", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Location", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PermanentAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Password", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UserName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@loginStatus", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AppAccessDisplayName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objSchoolMasterBO.Action.ToLower() == "get")
                {

                    // "get" reads nothing from the list, so schoolMasterList may be null for this
                    // action without raising an error. Every field parameter except @ipAddress is
                    // DBNull.
                    sp.Add("@CompanyMasterId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyCode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MobileNo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AdminImage", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyLogo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SchoolImg", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Description", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Location", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PermanentAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Password", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UserName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@loginStatus", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AppAccessDisplayName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objSchoolMasterBO.Action.ToLower() == "changestatus")
                {
                    // changestatus takes only the id and the status text from the last item in the
                    // list.
                    foreach (var item in objSchoolMasterBO.schoolMasterList)
                    {
                        IsActive = item.IsActive;
                        CompanyMasterId = item.CompanyMasterId;

                    }
                    // Only the id and @IsActive carry values below. @loginStatus is sent as
                    // DBNull, not 0, so this branch does not touch the login flag.
                    sp.Add("@CompanyMasterId", DbType.Int32, CompanyMasterId, ParameterDirection.Input);
                    sp.Add("@CompanyCode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MobileNo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AdminImage", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CompanyLogo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SchoolImg", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Description", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Location", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PermanentAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    // Uses the same "active" to 1, otherwise 0 mapping as the save and update
                    // branches.
                    if (IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@Password", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UserName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@loginStatus", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AppAccessDisplayName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                // These two output parameters are added after all the inputs in every branch.
                // Their values can only be read after ExecuteDataSet returns.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure and fills ds with one table named from tablenname. If no
                // table is filled, ds.Tables[0] below throws and the catch reports it.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.AddUpdateGetCompanyMaster_TestingPurpose", ds, tablenname, sp);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is never null here.
                String responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // This local shadows the objSchoolMasterList property. Rows go only into this list
                // and from there into the response.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();


                if (ds != null)
                {
                    // The procedure's code and message are copied into the response only when at
                    // least one row comes back. An empty table replaces them with the fixed code
                    // "0" below.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Each row needs every column named here; a missing column throws. A
                            // DBNull in CompanyMasterId or CreatedBy makes Convert.ToInt32 throw,
                            // which discards all mapped rows and returns the catch response.
                            // Password is always returned as an empty string, and the row's value
                            // is not read.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                CompanyMasterId = Convert.ToInt32(row["CompanyMasterId"]),
                                CompanyCode = Convert.ToString(row["CompanyCode"]),
                                CompanyName = Convert.ToString(row["CompanyName"]),
                                MobileNo = Convert.ToString(row["MobileNo"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                AdminImage = Convert.ToString(row["AdminImage"]),
                                CompanyLogo = Convert.ToString(row["CompanyLogo"]),
                                Location = Convert.ToString(row["Location"]),
                                PermanentAddress = Convert.ToString(row["PermanentAddress"]),
                                IsActive = Convert.ToString(row["IsActive"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                                AppAccessDisplayName = Convert.ToString(row["AppAccessDisplayName"]),
                                LoginStatus = Convert.ToString(row["LoginStatus"]),
                                UserName = Convert.ToString(row["UserName"]),
                                Password = string.Empty,
                                SchoolImg = Convert.ToString(row["SchoolImg"]),
                                Description = Convert.ToString(row["Description"]),
                            });
                        }
                        // The rows are wrapped in a single SchoolMasterBO, so responseObject
                        // always has exactly one element whose schoolMasterList holds all the
                        // rows.
                        List<SchoolMasterBO> schoolMasterBOslist = new List<SchoolMasterBO>();
                        schoolMasterBOslist.Add(new SchoolMasterBO()
                        {
                            schoolMasterList = objSchoolMasterList,
                        });
                        objResponseBO.responseCode = responseCode;
                        objResponseBO.responseMessage = responseMessage;
                        // RecordCount equals the number of rows in the first table, which is also
                        // the number of SchoolMasterList entries built above.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = schoolMasterBOslist;
                    }
                    else
                    {
                        // An empty result sets code "0", which is the same code used for
                        // exceptions. The message text is the only way to tell "no rows" apart
                        // from a failure, and the procedure's own @Rcode and @Rmessage are
                        // dropped.
                        objResponseBO.responseMessage = "Recorc not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Only the code and message are set here. RecordCount and responseObject keep
                // whatever the new ResponseSchoolMasterBO started with, and any rows mapped before
                // the exception are not returned.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }

            // This is the only exit point. Success, no rows, and caught failures all return the
            // same object type, and callers tell them apart by responseCode, responseMessage and
            // RecordCount.
            return objResponseBO;
        }


    }
}
