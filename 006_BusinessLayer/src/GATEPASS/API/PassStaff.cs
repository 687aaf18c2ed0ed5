/*
 * Reads, deletes and saves gate-pass staff records through two stored procedures in the GatePass
 * schema. GetDeletePassStaffList sends branch, action and staff id and maps each returned row into
 * a PassStaff object, turning null document fields into empty text or 0. SaveUpdatePassStaff sends
 * the full record and reads back the staff id the procedure sets. Both read the connection string
 * from the application "Setting" hashtable during a web request, pass through the procedure's
 * Rcode and Rmessage as text, and turn any exception into a response with code "0", the exception
 * message and a null list.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using System.Collections;
using System.Linq.Expressions;
using BusinessLayer;
using System.Globalization;

namespace BusinessLayer.GATEPASS.API
{
    public class PassStaff : Common
    {
        #region Instance of Classes
        private static PassStaff  passstaff;
        /// <summary>
        /// Lazily creates one shared instance, with no lock, so two threads arriving together can
        /// each build one; callers share it.
        /// </summary>
        public static PassStaff _getInstance
        {
            get
            {
                if (passstaff == null)
                {
                    passstaff = new PassStaff();
                }
                return passstaff;
            }
        }
        #endregion
        #region Store Procedure Object Properties
        /// <summary>
        /// Not used by the methods below; each call builds its own local list, so a response keeps
        /// its own list even when another call runs on the shared instance.
        /// </summary>
        private List<BusinessLayer.GATEPASS.BO.PassStaff> objPassStaffList { get; set; }

        #endregion
       
        /// <summary>
        /// The procedure receives objCommon.Action and decides whether to list or delete. This
        /// method maps whatever single table comes back, so a call that returns no rows yields an
        /// empty list with the procedure's code and message.
        /// </summary>
        public ResponsePassStaff GetDeletePassStaffList(BusinessLayer.GATEPASS.BO.PassStaff objPassStaff , BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                Hashtable htDb = new Hashtable();
                // Needs HttpContext.Current and the "Setting" hashtable. Outside a request the
                // lookup throws and the catch returns code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dsTableName = { "StaffMaster" };
                SpParameters spParam;
                spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                spParam.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParam.Add("@PassStaffId", DbType.Int32, objPassStaff.PassStaffId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_GETDelPassStaffList", ds, dsTableName, spParam);
                string outcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.GATEPASS.BO.PassStaff> objPassStaffList = new List<BusinessLayer.GATEPASS.BO.PassStaff>();
                // Rows are mapped only when exactly one table comes back. Zero or several tables
                // leave the list empty, while the code and message still pass through.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // AadharId, PanId and OtherDocId become 0 on database null, which
                        // Convert.ToInt32 alone would refuse, and the optional path and mobile
                        // columns become empty text. The other int columns and JoiningDate have no
                        // such check, so a null there throws and the whole call ends in the catch.
                        // JoiningDate is written as dd-MM-yyyy, the format SaveUpdatePassStaff
                        // parses, so a listed value can be sent back unchanged.
                        objPassStaffList.Add(new BusinessLayer.GATEPASS.BO.PassStaff
                        {
                            PassStaffId = Convert.ToInt32(row["PassStaffMasterId"]),
                            PassStaffName = Convert.ToString(row["PassStaffName"]),
                            PassStaffCode = Convert.ToString(row["PassStaffCode"]),
                            JoiningDate = Convert.ToDateTime(row["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString((row["ImagePath"] is DBNull) == true ? "" : row["ImagePath"]),
                            AadharPath = Convert.ToString((row["AAdharPath"] is DBNull) == true ? "" : row["AAdharPath"]),
                            OtherDocPath = Convert.ToString((row["OtherDocPath"] is DBNull) == true ? "" : row["OtherDocPath"]), 
                            PanPath = Convert.ToString((row["PanPath"] is DBNull) == true ? "" : row["PanPath"]),
                            AadharNoId = Convert.ToInt32((row["AadharId"] is DBNull) == true ? 0 : row["AadharId"]),
                            PanNoId = Convert.ToInt32((row["PanId"] is DBNull) == true ? 0 : row["PanId"]),
                            OtherDocumentId = Convert.ToInt32((row["OtherDocId"] is DBNull) == true ? 0 : row["OtherDocId"]),

                            IsActive = Convert.ToInt32(row["IsActive"]),

                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            MobileNo2 = Convert.ToString((row["MobileNo2"] is DBNull) == true ? "" : row["MobileNo2"]),

                            AddressLine1 = Convert.ToString(row["AddressLine1"]),
                            AddressLine2 = Convert.ToString(row["AddressLine2"]),
                            AadharNo = Convert.ToString(row["AadharNo"]),
                            PanNo = Convert.ToString(row["PanNo"]),
                            OtherDocumentName = Convert.ToString(row["OtherDocument"]),
                            GenderId = Convert.ToInt32(row["GenderId"]),
                            Gender = Convert.ToString(row["Gender"]),
                            Country = Convert.ToString(row["CountryName"]),
                            CountryId = Convert.ToInt32(row["CountryMasterId"]),
                            State = Convert.ToString(row["StateName"]),
                            StateId = Convert.ToInt32(row["StateMasterId"]),
                            City = Convert.ToString(row["CityName"]),
                            CityId = Convert.ToInt32(row["CityId"]),
					        HaveAppacces = Convert.ToInt32(row["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(row["EmergencyMobileNo"]),
                            StaffCategoryId = Convert.ToInt32(row["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(row["StaffCategory"])
                        });
                    }
                }
                // The code and message come from the procedure even when the list is empty.
                ResponsePassStaff objResponseWingsMaster = new ResponsePassStaff()
                {
                    responseCode = outcode,
                    responseMessage = msg,
                    responseObject = objPassStaffList
                };
                return objResponseWingsMaster;
            }
            catch (Exception ex)
            {

                StackTrace stackTrace = new StackTrace();
                // On failure the list is null rather than empty, so callers must check
                // responseObject before iterating it.
                return new ResponsePassStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends one staff record to the add-or-update procedure and returns the staff id it
        /// reports, wrapped in a one-item list.
        /// </summary>
        public ResponsePassStaff SaveUpdatePassStaff(BusinessLayer.GATEPASS.BO.PassStaff objPassStaff, BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            ResponsePassStaff getObj = null;
            try
            {
                Hashtable htDb = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dsTableName = { "PassStaffMaster" };
                SpParameters spParam;
                spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                // Sent as input-output so the procedure can replace the id. The value is read back
                // after execution as text and converted to an int.
                spParam.Add("@PassStaffId", DbType.Int32, objPassStaff.PassStaffId, ParameterDirection.InputOutput);
                spParam.Add("@PassStaffName", DbType.String, objPassStaff.PassStaffName, ParameterDirection.Input);
                spParam.Add("@PassStaffCode", DbType.String, objPassStaff.PassStaffCode, ParameterDirection.Input);
                spParam.Add("@GenderId", DbType.Int32, objPassStaff.GenderId, ParameterDirection.Input);
                spParam.Add("@CityId", DbType.Int32, objPassStaff.CityId, ParameterDirection.Input);
                spParam.Add("@MobileNo1", DbType.String, objPassStaff.MobileNo1, ParameterDirection.Input);
                spParam.Add("@MobileNo2", DbType.String, objPassStaff.MobileNo2, ParameterDirection.Input);
                spParam.Add("@AddressLine1", DbType.String, objPassStaff.AddressLine1, ParameterDirection.Input);
                spParam.Add("@AddressLine2", DbType.String, objPassStaff.AddressLine2, ParameterDirection.Input);

                // The image goes as ProfilePic here, while the list method reads an ImagePath
                // column into a separate property.
                spParam.Add("@ProfilePic", DbType.String, objPassStaff.ProfilePic, ParameterDirection.Input);
                spParam.Add("@AadharNo", DbType.String, objPassStaff.AadharNo, ParameterDirection.Input);
                spParam.Add("@PanNo", DbType.String, objPassStaff.PanNo, ParameterDirection.Input);
                // The three document ids are int properties sent with DbType.String.
                spParam.Add("@AadharId", DbType.String, objPassStaff.AadharNoId, ParameterDirection.Input);
                spParam.Add("@PanId", DbType.String, objPassStaff.PanNoId, ParameterDirection.Input);
                spParam.Add("@OtherId", DbType.String, objPassStaff.OtherDocumentId, ParameterDirection.Input);
                spParam.Add("@AadharPath", DbType.String, objPassStaff.AadharPath, ParameterDirection.Input);
                spParam.Add("@PanPath", DbType.String, objPassStaff.PanPath, ParameterDirection.Input);
                spParam.Add("@OtherDocPath", DbType.String, objPassStaff.OtherDocPath, ParameterDirection.Input);
                spParam.Add("@OtherDocumentName", DbType.String, objPassStaff.OtherDocumentName, ParameterDirection.Input);
                // A null or empty JoiningDate is sent as database null. Any other value must be
                // exactly dd-MM-yyyy, or ParseExact throws before the procedure runs, so nothing
                // is written and the catch returns code "0".
                if (!string.IsNullOrEmpty(objPassStaff.JoiningDate))
                {
                    DateTime dt = DateTime.ParseExact(objPassStaff.JoiningDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParam.Add("@JoiningDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParam.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spParam.Add("@EmergencyMobileNo", DbType.String, objPassStaff.EmergencyMobileNo, ParameterDirection.Input);
                spParam.Add("@StaffCategoryId", DbType.Int32, objPassStaff.StaffCategoryId, ParameterDirection.Input);
                spParam.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                spParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No result table is read here; only the three output parameters are used
                // afterwards.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.SP_AddUpdateGatePassStaff", spParam);
                string outcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // Convert.ToString gives empty text for a null or database-null id, and
                // Convert.ToInt32 then throws FormatException. The catch then replaces the
                // procedure's code and message even though the procedure has already run.
                string PassStaffId = Convert.ToString(spParam.GetOutputParamValue("@PassStaffId"));

                List<BusinessLayer.GATEPASS.BO.PassStaff> objPassStaffList = new List<BusinessLayer.GATEPASS.BO.PassStaff>();
                objPassStaffList.Add(new BusinessLayer.GATEPASS.BO.PassStaff
                {
                    PassStaffId = Convert.ToInt32(PassStaffId)
                });

                // A successful call returns a one-item list whose PassStaff holds only the id;
                // every other field is left at its default.
                getObj = new ResponsePassStaff();
                getObj.responseCode = outcode;
                getObj.responseMessage = msg;
                getObj.responseObject = objPassStaffList;
            }
            catch (Exception ex)
            {
                // responseObject is null here. A failure after execution, such as the id
                // conversion, does not undo what the procedure already did.
                getObj = new ResponsePassStaff();
                getObj.responseCode = "0";
                getObj.responseMessage = ex.Message;
                getObj.responseObject = null;
                return getObj;
            }
            return getObj;
        }
    }
}
