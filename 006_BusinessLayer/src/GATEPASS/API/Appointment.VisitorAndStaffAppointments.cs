/*
 * Gate-pass appointment data access: each public method copies fields from a BO.Appointment
 * request into stored-procedure parameters, runs a GatePass procedure through the dal
 * CommandExecutor, and wraps the result in a ResponseAppointment. Every method builds its own
 * executor from the ConnectionString entry of the "Setting" Hashtable in
 * HttpContext.Current.Application, so calls must run inside an ASP.NET request where that setting
 * is present. The read methods map rows of the first returned table into BO objects, and the
 * update methods return only the procedure's @Rcode and @Rmessage. No method lets an exception
 * escape: the catch blocks turn any failure into responseCode "0" with the exception message and a
 * null responseObject.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.GATEPASS.API
{
   public partial class Appointment
    {
        /// <summary>
        /// Reads visitor appointments by running GatePass.GetAppointment with the request's ID,
        /// branch, OTP, date range, IsRead and Action values, and maps each returned row into a new
        /// BO.Appointment. The procedure decides which inputs act as filters. This method only
        /// forwards them as they are, with every value except AppointmentID typed as a string.
        /// </summary>
        public ResponseAppointment GetAppointment(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                // The connection string is looked up on each call and not cached. If the
                // application state has no "Setting" entry, or the code runs outside a request, a
                // NullReferenceException is thrown here and the catch turns it into an error
                // response.
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // This names the first table filled into the DataSet. The mapping below reads it
                // by position through ds.Tables[0].
                string[] tableNames = new String[] { "Appointment" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                objSpParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                objSpParameters.Add("@OTP", DbType.String, objAppointment.OTP, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAppointment.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAppointment.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@IsRead", DbType.String, objAppointment.IsRead, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                // The output parameters start with placeholder values of 0 and an empty string.
                // Their real values exist only after ExecuteDataSet returns, which is why the two
                // reads below come after the call.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's result set fills ds. The output parameters are populated on
                // objSpParameters during this same call.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetAppointment", ds, tableNames, objSpParameters);
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The list is created before the row check so that the "no rows" branch can return
                // an empty list instead of null. A caller can therefore tell "no records" (empty
                // list) apart from a failure (null responseObject from the catch).
                List<BusinessLayer.GATEPASS.BO.Appointment> objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                if (ds != null)
                {

                    // When the procedure returns no rows, the else branch replaces the procedure's
                    // own code and message with "0" and a fixed text.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are copied one to one. Convert.ToString turns a database
                            // NULL into an empty string, and Convert.ToInt32 on a NULL
                            // AppointmentID throws, which ends in the catch. IsActive defaults to
                            // true when the column is NULL or empty. For example, NULL gives ""
                            // and then true, while a bit value of 0 gives false through
                            // Convert.ToBoolean.
                            objAppointmentList.Add(
                                new BusinessLayer.GATEPASS.BO.Appointment
                                {
                                    AppointmentID = Convert.ToInt32(dr["AppointmentID"]),
                                    AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                                    ContactPerson = Convert.ToString(dr["ContactPerson"]),
                                    AppointmentStatus = Convert.ToString(dr["AppointmentStatus"]),
                                    AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                                    ContactNo = Convert.ToString(dr["ContactNo"]),
                                    EmailID = Convert.ToString(dr["EmailID"]),
                                    InTime = Convert.ToString(dr["InTime"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    Image = Convert.ToString(dr["Image"]),
                                    ID1Image = Convert.ToString(dr["ID1Image"]),
                                    Branch = Convert.ToString(dr["BranchID"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    AppointmentDate = Convert.ToString(dr["AppointmentDate"]),
                                    OTP = Convert.ToString(dr["OTP"]),
                                    ExpectedTime = Convert.ToString(dr["ExpectedTime"]),
                                    IsActive = String.IsNullOrEmpty(Convert.ToString(dr["IsActive"])) ? true : Convert.ToBoolean(dr["IsActive"]),
                                    IsRead = Convert.ToString(dr["IsRead"]),
                                    OutTime = Convert.ToString(dr["OutTime"]),
                                    OutTimeImagePath = Convert.ToString(dr["OuttimeImagePath"]),
                                    MeetingOutTime = Convert.ToString(dr["MeetingOutTime"]),
                                }
                            );
                        };
                        // On success the response carries the procedure's @Rcode as a string. A
                        // Int16 output of 1, for example, becomes "1".
                        objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                        objReponse.responseCode = responsecode;
                        objReponse.responseMessage = responseMessage;
                        objReponse.responseObject = objAppointmentList;
                        // RecordCount is taken from the table, so it always equals the number of
                        // appointments in responseObject.
                        objReponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // The empty case reports code "0", the same code the catch uses. Only the
                        // message and the non-null empty list tell it apart from an error.
                        objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                        objReponse.responseCode = "0";
                        objReponse.responseMessage = "Record not exist in database";
                        objReponse.RecordCount = 0;
                        objReponse.responseObject = objAppointmentList;
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception, whether from configuration, the database or a column conversion,
                // is reported through responseMessage instead of being rethrown.
                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = "0";
                objReponse.responseMessage = ex.Message ;
                objReponse.responseObject = null;
                return objReponse;
            }
            return objReponse;
        }
        /// <summary>
        /// Works like GetAppointment with the same inputs, but runs GatePass.GetAppointment_v2 and
        /// also maps VisitorType, Relation, AppointmentWithId and CreatedBy. That procedure's
        /// result must therefore include those columns.
        /// </summary>
        public ResponseAppointment GetAppointment_v2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tableNames = new String[] { "Appointment" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                objSpParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                objSpParameters.Add("@OTP", DbType.String, objAppointment.OTP, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAppointment.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAppointment.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@IsRead", DbType.String, objAppointment.IsRead, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // A result set that lacks any column named in the mapping below makes the DataRow
                // indexer throw. The catch then reports it as an error.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetAppointment_v2", ds, tableNames, objSpParameters);
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Appointment> objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AppointmentWithId and CreatedBy go through Convert.ToInt32, so a
                            // NULL in either column for any row fails the whole call through the
                            // catch, not just that row.
                            objAppointmentList.Add(
                                new BusinessLayer.GATEPASS.BO.Appointment
                                {
                                    AppointmentID = Convert.ToInt32(dr["AppointmentID"]),
                                    AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                                    ContactPerson = Convert.ToString(dr["ContactPerson"]),
                                    AppointmentStatus = Convert.ToString(dr["AppointmentStatus"]),
                                    AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                                    ContactNo = Convert.ToString(dr["ContactNo"]),
                                    VisitorType = Convert.ToString(dr["VisitorType"]),
                                    Relation = Convert.ToString(dr["Relation"]),
                                    AppointmentWithId = Convert.ToInt32(dr["AppointmentWithId"]),
                                    EmailID = Convert.ToString(dr["EmailID"]),
                                    InTime = Convert.ToString(dr["InTime"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    Image = Convert.ToString(dr["Image"]),
                                    ID1Image = Convert.ToString(dr["ID1Image"]),
                                    Branch = Convert.ToString(dr["BranchID"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    AppointmentDate = Convert.ToString(dr["AppointmentDate"]),
                                    OTP = Convert.ToString(dr["OTP"]),
                                    ExpectedTime = Convert.ToString(dr["ExpectedTime"]),
                                    IsActive = String.IsNullOrEmpty(Convert.ToString(dr["IsActive"])) ? true : Convert.ToBoolean(dr["IsActive"]),
                                    IsRead = Convert.ToString(dr["IsRead"]),
                                    OutTime = Convert.ToString(dr["OutTime"]),
                                    OutTimeImagePath = Convert.ToString(dr["OuttimeImagePath"]),
                                    MeetingOutTime = Convert.ToString(dr["MeetingOutTime"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                }
                            );
                        };
                        // The response shape is the same as in GetAppointment, so callers can
                        // handle both versions alike.
                        objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                        objReponse.responseCode = responsecode;
                        objReponse.responseMessage = responseMessage;
                        objReponse.responseObject = objAppointmentList;
                        objReponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Empty results follow the same convention as GetAppointment: code "0", a
                        // fixed message and an empty list.
                        objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                        objReponse.responseCode = "0";
                        objReponse.responseMessage = "Record not exist in database";
                        objReponse.RecordCount = 0;
                        objReponse.responseObject = objAppointmentList;
                    }
                }
            }
            catch (Exception ex)
            {

                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = "0";
                objReponse.responseMessage = ex.Message;
                objReponse.responseObject = null;
                return objReponse;
            }
            return objReponse;
        }
        /// <summary>
        /// Records a visitor's departure by sending the out-time image path, meeting out time, out
        /// time, OTP and branch to GatePass.UpdateAppointmentLeavingDetails. In this version the
        /// appointment is found by OTP together with branch, not by ID.
        /// </summary>
        public ResponseAppointment UpdateAppointmentLeavingDetails(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@OutTimeImagePath", DbType.String, objAppointment.OutTimeImagePath, ParameterDirection.Input);
                objSpParameters.Add("@MeetingOutTime", DbType.String, objAppointment.MeetingOutTime, ParameterDirection.Input);
                objSpParameters.Add("@OutTime", DbType.String, objAppointment.OutTime, ParameterDirection.Input);
                // Here OTP is sent as DbType.Int32, while the read methods and UpdateIsReadStatus
                // send it as a string. The request's OTP must hold a value the dal layer can pass
                // as an integer.
                objSpParameters.Add("@OTP", DbType.Int32, objAppointment.OTP, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because no rows are read back. The outcome comes only
                // through @Rcode and @Rmessage.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.UpdateAppointmentLeavingDetails", objSpParameters);
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                // Only the code and message are assigned on success. responseObject and
                // RecordCount are left as the new ResponseAppointment holds them.
                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = responsecode;
                objReponse.responseMessage = responseMessage;
            }
            catch (Exception ex)
            {

                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = "0";
                objReponse.responseMessage = ex.Message;
                objReponse.responseObject = null;
                return objReponse;
            }
            return objReponse;
        }
        /// <summary>
        /// Same departure update as UpdateAppointmentLeavingDetails, but
        /// GatePass.UpdateAppointmentLeavingDetails_V2 takes AppointmentID instead of OTP to pick
        /// the appointment within the branch.
        /// </summary>
        public ResponseAppointment UpdateAppointmentLeavingDetails_V2(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@OutTimeImagePath", DbType.String, objAppointment.OutTimeImagePath, ParameterDirection.Input);
                objSpParameters.Add("@MeetingOutTime", DbType.String, objAppointment.MeetingOutTime, ParameterDirection.Input);
                objSpParameters.Add("@OutTime", DbType.String, objAppointment.OutTime, ParameterDirection.Input);
                // The appointment is chosen by its integer ID, so two appointments that share an
                // OTP do not affect this version.
                objSpParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // As in the first version, success or failure is read only from the output
                // parameters after this call.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.UpdateAppointmentLeavingDetails_V2", objSpParameters);
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = responsecode;
                objReponse.responseMessage = responseMessage;
            }
            catch (Exception ex)
            {

                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = "0";
                objReponse.responseMessage = ex.Message;
                objReponse.responseObject = null;
                return objReponse;
            }
            return objReponse;
        }
        /// <summary>
        /// Updates the IsRead flag of the appointment found by OTP and branch through
        /// GatePass.UpdateIsReadStatus, and returns only the procedure's code and message.
        /// </summary>
        public ResponseAppointment UpdateIsReadStatus(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
        {
            BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // IsRead is forwarded as a string, the same type used when filtering by it in
                // GetAppointment.
                objSpParameters.Add("@IsRead", DbType.String, objAppointment.IsRead, ParameterDirection.Input);
                objSpParameters.Add("@OTP", DbType.String, objAppointment.OTP, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is requested, and the response is built from the two output
                // parameters read below.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.UpdateIsReadStatus", objSpParameters);
                string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objAppointmentList = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = responsecode;
                objReponse.responseMessage = responseMessage;
            }
            catch (Exception ex)
            {

                objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                objReponse.responseCode = "0";
                objReponse.responseMessage = ex.Message;
                objReponse.responseObject = null;
                return objReponse;
            }
            return objReponse;
    }
    /// <summary>
    /// One entry point for staff gate-pass operations. The Action string picks which parameters are
    /// filled for GatePass.SaveStaffAppointment: save, update, cancel, getbystaffid,
    /// getbystaffidanddate, getbyotp, or anything else. Every branch reads StaffAppointment[0], so
    /// the request must carry at least one staff entry, and any further entries are ignored.
    /// Whatever rows the procedure returns are sent back inside a single Appointment whose
    /// StaffAppointment list holds them.
    /// </summary>
    public ResponseAppointment SaveStaffAppointment(BusinessLayer.GATEPASS.BO.Appointment objAppointment)
    {
        BusinessLayer.GATEPASS.BO.ResponseAppointment objReponse = null;
        try
        {
            Hashtable hashTable = new Hashtable();
            CommandExecutor objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
            DataSet ds = new DataSet();
            string[] tableNames = new String[] { "Appointment" };
            SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action goes to the procedure unchanged. The branches below compare a lower-cased
                // copy, so "Save" and "SAVE" both take the save branch. A null Action throws at
                // ToLower and ends in the catch.
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                if (objAppointment.Action.ToLower() == "save")
                {
                    // A new appointment has no Id yet, and the OTP is sent as NULL. It is always
                    // created active (IsActive 1) for the given branch and staff member with the
                    // request's date, times and remarks.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, objAppointment.StaffAppointment[0].StaffId, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objAppointment.StaffAppointment[0].CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, objAppointment.StaffAppointment[0].AppointmentDate, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, objAppointment.StaffAppointment[0].OutTime, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, objAppointment.StaffAppointment[0].InTime, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, objAppointment.StaffAppointment[0].Remarks, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "update")
                {
                    // An update targets an existing Id and sends the new date, times and remarks.
                    // StaffId, OTP and IsActive are sent as NULL.
                    objSpParameters.Add("@Id", DbType.Int32, objAppointment.StaffAppointment[0].Id, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objAppointment.StaffAppointment[0].CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, objAppointment.StaffAppointment[0].AppointmentDate, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, objAppointment.StaffAppointment[0].OutTime, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, objAppointment.StaffAppointment[0].InTime, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, objAppointment.StaffAppointment[0].Remarks, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "cancel")
                {
                    // Cancel sends only the Id, branch and CreatedBy, plus an IsActive value taken
                    // from the status. Date, times and remarks are sent as NULL.
                    objSpParameters.Add("@Id", DbType.Int32, objAppointment.StaffAppointment[0].Id, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32,objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                
                    // The status check ignores case. For example, "Active" gives IsActive 1, while
                    // "Cancelled" or any other text gives 0. A null AppointmentStatus throws and
                    // ends in the catch.
                    if (objAppointment.StaffAppointment[0].AppointmentStatus.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);                    
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objAppointment.StaffAppointment[0].CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbystaffid")
                {
                    // Lookup by staff member within a branch. Only BranchId and StaffId are set
                    // and every other input is NULL.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, objAppointment.StaffAppointment[0].StaffId, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbystaffidanddate")
                {
                    // Same as getbystaffid but also passes the request's AppointmentDate, so the
                    // search can be narrowed to one day.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, objAppointment.StaffAppointment[0].StaffId, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, objAppointment.StaffAppointment[0].AppointmentDate, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbyotp")
                {
                    // Lookup by OTP within a branch. The OTP comes from the first StaffAppointment
                    // entry, not from the Appointment's own OTP field.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, objAppointment.StaffAppointment[0].OTP, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action, including an empty string, sends only BranchId and leaves
                    // the choice of behaviour to the procedure, which still receives the raw
                    // Action value.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.StaffAppointment[0].BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OTP", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@AppointmentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
            // These trailing parameters are added after the branch so that every action sends the
            // same full set. The IP address comes from CommonMethods.GetIPAddress at call time.
            objSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
            objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            // The same procedure both writes and reads. Its result set, if it returns one, fills
            // ds for mapping below, whatever the action was.
            objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SaveStaffAppointment", ds, tableNames, objSpParameters);
            string responsecode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The staff list starts empty, so a call that returns no table still yields an
                // Appointment with an empty StaffAppointment list.
                List<StaffAppointment> objStaffAppointment = new List<StaffAppointment>();
                // Rows are mapped only when the procedure returns exactly one table. With two or
                // more tables, none are mapped.
                if (ds != null && ds.Tables.Count == 1)
                {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id, OTP, BranchId and StaffId go through Convert.ToInt32, so a NULL
                            // in any of them, for example an OTP not yet issued, throws and ends
                            // in the catch. The text columns become empty strings when NULL.
                            objStaffAppointment.Add(
                                new BusinessLayer.GATEPASS.BO.StaffAppointment
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    OTP=Convert.ToInt32(dr["OTP"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StaffId = Convert.ToInt32(dr["StaffId"]),
                                    AppointmentDate = Convert.ToString(dr["AppointmentDate"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    OutTime = Convert.ToString(dr["OutTime"]),
                                    InTime = Convert.ToString(dr["InTime"]),
                                    Uploaddate = Convert.ToString(dr["Uploaddate"]),
                                    StaffName = Convert.ToString(dr["StaffName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    StaffCode = Convert.ToString(dr["StaffCode"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                    AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                    BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                    BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                    AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                    BranchMobileNo = Convert.ToString(dr["BranchMobileNo"]),
                                    AppointmentCreatedBy = Convert.ToString(dr["AppointmentCreatedBy"]),
                                    AppointmentStatus = Convert.ToString(dr["AppointmentStatus"]),

                                }
                            );
                        };
                }
                        // The staff rows are wrapped in a single Appointment so the result fits
                        // ResponseAppointment's list of Appointment objects. responseObject
                        // therefore holds one element whenever this point is reached.
                        List<BusinessLayer.GATEPASS.BO.Appointment> objAppointment1 = new List<BusinessLayer.GATEPASS.BO.Appointment>();
                            objAppointment1.Add(new BusinessLayer.GATEPASS.BO.Appointment
                            {
                                StaffAppointment = objStaffAppointment

                            });

                        // The procedure's own code and message are returned for every action,
                        // including the lookups. Unlike the visitor reads, no "Record not exist"
                        // override is used.
                        objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
                        objReponse.responseCode = responsecode;
                        objReponse.responseMessage = responseMessage;
                        objReponse.responseObject = objAppointment1;

                        // RecordCount counts the rows of the first table, not the one-element
                        // wrapper list. Two staff rows, for example, give RecordCount 2 with
                        // responseObject holding one Appointment. If ds has no tables, this
                        // indexer throws and the catch builds the response.
                        objReponse.RecordCount = ds.Tables[0].Rows.Count;
        }
        catch (Exception ex)
        {

            // Failures anywhere above, including a missing StaffAppointment entry or a column
            // conversion, come back as code "0" with a null responseObject.
            objReponse = new BusinessLayer.GATEPASS.BO.ResponseAppointment();
            objReponse.responseCode = "0";
            objReponse.responseMessage = ex.Message;
            objReponse.responseObject = null;
            return objReponse;
        }
        // On success the response always has responseObject set to the one-element wrapper list.
        return objReponse;
        }
    }
}
