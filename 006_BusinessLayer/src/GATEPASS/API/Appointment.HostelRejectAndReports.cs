/*
 * Serves hostel gate-pass workflows and reports by turning a BO.Appointment request into a
 * stored-procedure call, then turning the returned rows into a ResponseAppointment. Every method
 * follows the same path. It reads the connection string from the "Setting" hashtable kept in web
 * application state, picks input parameters from the request's Action and filter fields, runs one
 * procedure through CommandExecutor.ExecuteDataSet, reads back the @Rcode and @Rmessage output
 * parameters, and maps each result row into business objects. Results are wrapped as a one-element
 * list holding a single BO.Appointment whose list properties carry the rows, so callers read the
 * first element of responseObject. The methods keep no state between calls, and any exception,
 * from the settings lookup through row mapping, is returned as responseCode "0" with the exception
 * text instead of being thrown.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        public ResponseAppointment GetUpdateRejectAppointmentForHostelGatePassIns(BO.Appointment objAppointment)
        {
            // Stays null until a response is built. The try path and the catch path both assign
            // it, so this method never returns null.
            ResponseAppointment objResponse = null;
            try
            {
                // The application-wide "Setting" hashtable must already hold a ConnectionString
                // entry. HttpContext.Current is only available while a web request is being
                // handled, so a call made outside one fails here and comes back through the catch
                // as code "0".
                Hashtable htProperties = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(htProperties["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Names the first returned result set "Appointment". The mapping below reads it by
                // index 0, not by this name.
                string[] Tables = new string[] { "Appointment" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent on every call, unchanged. The branches below only add the inputs
                // that each action uses.
                spParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                // Get, Approve and Reject are compared exactly and are case-sensitive, and so are
                // Getall and Approvedgatepass further down. The remaining actions lowercase Action
                // first, so "CancelByStudent" matches its branch but "get" matches none. A null
                // Action passes the first three checks and then throws at the first ToLower call,
                // which ends in the catch.
                if (objAppointment.Action == "Get")
                {
                    spParameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    // Get targets no single appointment, so @AppointmentId and @Reason are sent as
                    // DBNull rather than left out.
                    spParameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approve")
                {
                    // Approve names the appointment by id but sends no reason text.
                    spParameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Reject")
                {
                    // Reject and CancelByStudent are the two actions that forward the request's
                    // Reason. It is handed to the parameter list as it stands.
                    spParameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "cancelbystudent")
                {
                    // Sends exactly the same four inputs as Reject. Only the Action value tells
                    // the procedure which operation to apply.
                    spParameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Getall")
                {
                    // Getall sends the same inputs as Get. The two differ only in the Action value
                    // the procedure receives.
                    spParameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approvedgatepass")
                {
                    // The actions from here on are not tied to one student, so @StudentId is
                    // DBNull. They also add @SchoolId, which none of the student-level branches
                    // above send.
                    spParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodgatepassreport" || objAppointment.Action.ToLower() == "gatekeepergatepassreport")
                {
                    spParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodapprovedgatepass")
                {
                    // Same parameters as the report branch above. This one is matched
                    // case-insensitively, whereas "approvedgatepass" in lowercase would not reach
                    // the exact-case Approvedgatepass branch.
                    spParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbygatekeeper")
                {
                    // GetByGatekeeper is the only action that may send @AppointmentGUID. It also
                    // sends AppointmentID, so the procedure can receive either identifier or both.
                    spParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    // A null, empty or whitespace-only GUID is sent as DBNull rather than as blank
                    // text. For example, "   " becomes DBNull, while any other text is passed as
                    // given, without trimming.
                    if (String.IsNullOrWhiteSpace(objAppointment.AppointmentGUID))
                    {
                        spParameters.Add("@AppointmentGUID", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@AppointmentGUID", DbType.String, objAppointment.AppointmentGUID, ParameterDirection.Input);
                    }
                }
                // The output parameters are added after the action-specific inputs, whichever
                // action ran. @Rcode starts at 0 and @Rmessage starts empty, and both are read
                // only after the call returns.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Executes the procedure and fills ds. If this throws, neither output is read and
                // the catch builds the response.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetUpdateRejectHostelAppointmentIns", ds, Tables, spParameters);
                // If an output comes back as null or DBNull, Convert.ToString yields an empty
                // string, so responseCode can be "" instead of a number.
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Starts empty so that a call with no mapped rows still returns a list rather than
                // null.
                List<GatePass> objGatePassAppointment = new List<GatePass>();
                // Rows are mapped only when the procedure returns exactly one result set. With
                // zero or several sets, the list stays empty.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each row becomes one GatePass. Most columns are copied through
                        // Convert.ToString, so a NULL becomes an empty string. StudentID instead
                        // goes through Convert.ToInt32, which throws on DBNull and fails the whole
                        // call. OutPassStatusReason is filled from the Remarks column. Every
                        // column named here must exist in the result set, or the row indexer
                        // throws.
                        objGatePassAppointment.Add(new GatePass()
                        {
                            SchoolId = Convert.ToString(dr["SchoolId"]),
                            BranchId = Convert.ToString(dr["BranchId"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            ClassID = Convert.ToString(dr["ClassID"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionID = Convert.ToString(dr["SectionID"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            StudentAppointmentID = Convert.ToString(dr["StudentAppointmentID"]),
                            Fromdate = Convert.ToString(dr["Fromdate"]),
                            ToDate = Convert.ToString(dr["ToDate"]),
                            OutPassIntime = Convert.ToString(dr["OutPassIntime"]),
                            OutPassOutTime = Convert.ToString(dr["OutPassOutTime"]),
                            AppointmentID = Convert.ToString(dr["AppointmentID"]),
                            AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                            ProposedOutTime = Convert.ToString(dr["ProposedOutTime"]),
                            ProposedIntime = Convert.ToString(dr["ProposedIntime"]),
                            AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                            ParentApprovalStatus = Convert.ToString(dr["ParentApprovalStatus"]),
                            Approval_RejectionDate = Convert.ToString(dr["Approval_RejectionDate"]),
                            RejectReason = Convert.ToString(dr["RejectReason"]),
                            GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                            StudentInDate = Convert.ToString(dr["StudentInDate"]),
                            StudentOutDate = Convert.ToString(dr["StudentOutDate"]),
                            AppointmentGUID = Convert.ToString(dr["AppointmentGUID"]),
                            ParentApprovalTime = Convert.ToString(dr["ParentApprovalTime"]),
                            HodApprovalStatus = Convert.ToString(dr["HodApprovalStatus"]),
                            HodApprovalRejectionDate = Convert.ToString(dr["HodApprovalRejectionDate"]),
                            OutPassStatus = Convert.ToString(dr["OutPassStatus"]),
                            OutPassStatusDate = Convert.ToString(dr["OutPassStatusDate"]),
                            OutPassStatusReason = Convert.ToString(dr["Remarks"]),

                            WardenIntime = Convert.ToString(dr["WardenIntime"]),
                            WardenOutTime = Convert.ToString(dr["WardenOutTime"]),
                            OutBy = Convert.ToString(dr["OutBy"]),

                            StaffName = Convert.ToString(dr["StaffName"])
                        });
                    }

                }
                // The GatePass list is nested inside a one-element list of BO.Appointment, giving
                // the same response shape as the other methods in this class.
                List<BO.Appointment> objAppointment1 = new List<BO.Appointment>();
                objAppointment1.Add(new BO.Appointment()
                {
                    GatePassAppointment = objGatePassAppointment,
                });

                objResponse = new ResponseAppointment();
                objResponse.responseCode = rCode;
                objResponse.responseMessage = rMessage;
                objResponse.responseObject = objAppointment1;
                // Counts rows of the first table straight from ds. If the procedure returned no
                // table at all, this index throws and the caller gets the catch response instead.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // A new response replaces anything built so far. Code "0" marks failure, the
                // message is the exception text, responseObject is null, and RecordCount is not
                // set here.
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Fetches a gate-pass report from [dbo].[UniversityOrHostelGatePassReport], filtered by
        /// Action, Session, BranchId and SchoolId, and maps it into GatePass objects. Unlike the
        /// hostel method above, it sends every input on every call, with no branching on Action.
        /// Its row layout matches that method except that the warden times are dropped and
        /// HodAppAccessId is added.
        /// </summary>
        public ResponseAppointment GetUniverisityandHostelGatepassReportForIns(BO.Appointment objAppointment)
        {
            ResponseAppointment objResponse = null;
            try
            {
                Hashtable htProperties = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(htProperties["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "Appointment" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                // Session goes as a string, while BranchId and SchoolId go as Int32. Each holds
                // whatever value the request object carries, including null.
                spParameters.Add("@Session", DbType.String, objAppointment.Session, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Follows the same output contract as the hostel procedure: @Rcode and @Rmessage
                // are read back after execution.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[UniversityOrHostelGatePassReport]", ds, Tables, spParameters);
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<GatePass> objGatePassAppointment = new List<GatePass>();
                // As above, rows are read only when exactly one table comes back.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Reads the same columns as the hostel mapping except WardenIntime and
                        // WardenOutTime, and additionally reads HodAppAccessId. Every named column
                        // must be present, and a NULL StudentID throws.
                        objGatePassAppointment.Add(new GatePass()
                        {
                            SchoolId = Convert.ToString(dr["SchoolId"]),
                            BranchId = Convert.ToString(dr["BranchId"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            ClassID = Convert.ToString(dr["ClassID"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionID = Convert.ToString(dr["SectionID"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            StudentAppointmentID = Convert.ToString(dr["StudentAppointmentID"]),
                            Fromdate = Convert.ToString(dr["Fromdate"]),
                            ToDate = Convert.ToString(dr["ToDate"]),
                            OutPassIntime = Convert.ToString(dr["OutPassIntime"]),
                            OutPassOutTime = Convert.ToString(dr["OutPassOutTime"]),
                            AppointmentID = Convert.ToString(dr["AppointmentID"]),
                            AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                            ProposedOutTime = Convert.ToString(dr["ProposedOutTime"]),
                            ProposedIntime = Convert.ToString(dr["ProposedIntime"]),
                            AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                            ParentApprovalStatus = Convert.ToString(dr["ParentApprovalStatus"]),
                            Approval_RejectionDate = Convert.ToString(dr["Approval_RejectionDate"]),
                            RejectReason = Convert.ToString(dr["RejectReason"]),
                            GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                            StudentInDate = Convert.ToString(dr["StudentInDate"]),
                            StudentOutDate = Convert.ToString(dr["StudentOutDate"]),
                            AppointmentGUID = Convert.ToString(dr["AppointmentGUID"]),
                            ParentApprovalTime = Convert.ToString(dr["ParentApprovalTime"]),
                            HodApprovalStatus = Convert.ToString(dr["HodApprovalStatus"]),
                            HodApprovalRejectionDate = Convert.ToString(dr["HodApprovalRejectionDate"]),
                            OutPassStatus = Convert.ToString(dr["OutPassStatus"]),
                            OutPassStatusDate = Convert.ToString(dr["OutPassStatusDate"]),
                            OutPassStatusReason = Convert.ToString(dr["Remarks"]),

                            OutBy = Convert.ToString(dr["OutBy"]),
                            HodAppAccessId = Convert.ToString(dr["HodAppAccessId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                        });
                    }

                }
                List<BO.Appointment> objAppointment1 = new List<BO.Appointment>();
                objAppointment1.Add(new BO.Appointment()
                {
                    GatePassAppointment = objGatePassAppointment,
                });

                objResponse = new ResponseAppointment();
                objResponse.responseCode = rCode;
                objResponse.responseMessage = rMessage;
                objResponse.responseObject = objAppointment1;
                // Counted from the first table, as in the method above.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // The failure response mirrors the other methods: code "0", the exception message,
                // and no responseObject.
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        /// <summary>
        /// Builds the student in/out movement report from [dbo].[StudentInOutGatepassReport]. An
        /// Action of "both", "in" or "out", in any case, adds the two staff filters and a date
        /// range converted from dd-MM-yyyy to yyyy-MM-dd. Any other Action sends only branch,
        /// school and Action. The row mapping is shorter than the other GatePass mappings and stops
        /// at StudentOutDate.
        /// </summary>
        public ResponseAppointment StudentInOutGatepassReport(BO.Appointment objAppointment)
        {
            ResponseAppointment objResponse = null;
            try
            {
                Hashtable htProperties = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(htProperties["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] Tables = new string[] { "Appointment" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId, SchoolId and Action are sent on every call, before the action-specific
                // filters.
                spParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                // The three checks are separate ifs rather than else-ifs. Because one lowercased
                // string can equal at most one of "both", "in" and "out", at most one block runs.
                // A null Action throws here and is reported through the catch.
                if (objAppointment.Action.ToLower()=="both")
                {
                    spParameters.Add("@StudentInBy", DbType.Int32, objAppointment.StudentInBy, ParameterDirection.Input);
                    spParameters.Add("@StudentOutBy", DbType.Int32, objAppointment.StudentOutBy, ParameterDirection.Input);
                    // ParseExact needs a two-digit day, a two-digit month and a four-digit year
                    // separated by dashes. A slash-separated value, a single-digit day or a null
                    // string throws, and the call returns code "0". Parsing uses the invariant
                    // culture, so the positions of day and month do not depend on server settings.
                    DateTime fromDate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The dates are sent as text typed DbType.String, reordered year first as
                    // yyyy-MM-dd, rather than as date parameters.
                    spParameters.Add("@FromDate", DbType.String,fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Uses the same date parsing and the same yyyy-MM-dd output as the "both" block.
                if (objAppointment.Action.ToLower()=="in")
                {
                    spParameters.Add("@StudentInBy", DbType.Int32, objAppointment.StudentInBy, ParameterDirection.Input);
                    spParameters.Add("@StudentOutBy", DbType.String, objAppointment.StudentOutBy, ParameterDirection.Input);
                    DateTime fromDate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Adds exactly the same parameters as the "both" block. The procedure
                // distinguishes the two only by @Action.
                if (objAppointment.Action.ToLower() == "out")
                {
                    spParameters.Add("@StudentInBy", DbType.Int32, objAppointment.StudentInBy, ParameterDirection.Input);
                    spParameters.Add("@StudentOutBy", DbType.Int32, objAppointment.StudentOutBy, ParameterDirection.Input);
                    DateTime fromDate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs once all inputs and both outputs are in place. The single result set is
                // named "Appointment", as in the other methods.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StudentInOutGatepassReport]", ds, Tables, spParameters);
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<GatePass> objGatePassAppointment = new List<GatePass>();
                // Rows are mapped only when exactly one table is returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Reads only the shared columns up to StudentOutDate. Properties such as
                        // AppointmentGUID, HodApprovalStatus, OutPassStatus and StaffName are not
                        // set here. StudentID still goes through Convert.ToInt32, so a NULL there
                        // throws.
                        objGatePassAppointment.Add(new GatePass()
                        {
                            SchoolId = Convert.ToString(dr["SchoolId"]),
                            BranchId = Convert.ToString(dr["BranchId"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            ClassID = Convert.ToString(dr["ClassID"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionID = Convert.ToString(dr["SectionID"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            StudentAppointmentID = Convert.ToString(dr["StudentAppointmentID"]),
                            Fromdate = Convert.ToString(dr["Fromdate"]),
                            ToDate = Convert.ToString(dr["ToDate"]),
                            OutPassIntime = Convert.ToString(dr["OutPassIntime"]),
                            OutPassOutTime = Convert.ToString(dr["OutPassOutTime"]),
                            AppointmentID = Convert.ToString(dr["AppointmentID"]),
                            AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                            ProposedOutTime = Convert.ToString(dr["ProposedOutTime"]),
                            ProposedIntime = Convert.ToString(dr["ProposedIntime"]),
                            AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                            ParentApprovalStatus = Convert.ToString(dr["ParentApprovalStatus"]),
                            Approval_RejectionDate = Convert.ToString(dr["Approval_RejectionDate"]),
                            RejectReason = Convert.ToString(dr["RejectReason"]),
                            GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                            StudentInDate = Convert.ToString(dr["StudentInDate"]),
                            StudentOutDate = Convert.ToString(dr["StudentOutDate"])
                        });
                    }

                }
                List<BO.Appointment> objAppointment1 = new List<BO.Appointment>();
                objAppointment1.Add(new BO.Appointment()
                {
                    GatePassAppointment = objGatePassAppointment,
                });

                objResponse = new ResponseAppointment();
                objResponse.responseCode = rCode;
                objResponse.responseMessage = rMessage;
                objResponse.responseObject = objAppointment1;
                // Counted from table 0, as in the other GatePass methods.
                objResponse.RecordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                // Same failure shape as elsewhere: code "0", the exception text, and a null
                // responseObject.
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        public ResponseAppointment SearchGatePassAppointment(BO.Appointment objAppointment)
        {
            ResponseAppointment objResponse = null;
            try
            {
                Hashtable htProperties = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(htProperties["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The three names map, in order, to result sets 0, 1 and 2 read below. The
                // procedure must return all three, because each is indexed directly.
                string[] Tables = new string[] { "Appointment", "Blacklist", "VIPList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                if (objAppointment.Action.ToLower() == "get")
                {
                    // BranchId goes as DbType.String in this method. All five filters are sent on
                    // every "get" call, whatever their values.
                    spParameters.Add("@BranchId", DbType.String, objAppointment.BranchId, ParameterDirection.Input);
                    spParameters.Add("@Name", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                    spParameters.Add("@Mobile", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                    spParameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    // OTP is sent typed Int32, while the mapped result stores OTP as a string.
                    spParameters.Add("@Otp", DbType.Int32, objAppointment.OTP, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SearchGatePassAppointment", ds, Tables, spParameters);
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Incremented once per mapped appointment row. RecordCount below is computed from
                // the tables rather than from this counter.
                int recordCount = 0;
                List<Appointment2> objAppointmentList2 = new List<Appointment2>();
                List<BlackListing> objBlackList = new List<BlackListing>();
                List<VIPListing> objVIPList = new List<VIPListing>();
                // Only ds itself is checked. The three tables are then indexed directly, so a
                // procedure that returns fewer than three result sets throws, and the method
                // returns code "0".
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Maps each appointment row. Branch is read from the BranchID column
                            // and OutTimeImagePath from OuttimeImagePath, and AppointmentID must
                            // be non-NULL because it goes through Convert.ToInt32. IsActive
                            // defaults to true when the column is NULL or empty, and otherwise
                            // uses Convert.ToBoolean. For a bit column, 0 gives false and DBNull
                            // gives true.
                            objAppointmentList2.Add(new Appointment2()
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
                                IsActive = string.IsNullOrEmpty(Convert.ToString(dr["IsActive"])) ? true : Convert.ToBoolean(dr["IsActive"]),
                                IsRead = Convert.ToString(dr["IsRead"]),
                                OutTime = Convert.ToString(dr["OutTime"]),
                                OutTimeImagePath = Convert.ToString(dr["OuttimeImagePath"]),
                                MeetingOutTime = Convert.ToString(dr["MeetingOutTime"]),
                            });
                            recordCount++;
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Blacklist rows take MobileNo into ContactNo. BlackListID must be
                            // non-NULL for Convert.ToInt32.
                            objBlackList.Add(new BlackListing()
                            {
                                ContactNo = Convert.ToString(dr["MobileNo"]),
                                Email = Convert.ToString(dr["Email"]),
                                Name = Convert.ToString(dr["Name"]),
                                BlackListID = Convert.ToInt32(dr["BlackListID"]),
                            });
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // VIP rows take the VisitorName and VIPVisitorID columns into Name and
                            // VIPID. A NULL VIPVisitorID throws.
                            objVIPList.Add(new VIPListing()
                            {
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                Email = Convert.ToString(dr["Email"]),
                                Name = Convert.ToString(dr["VisitorName"]),
                                VIPID = Convert.ToInt32(dr["VIPVisitorID"]),
                            });
                        }
                    }
                }
                // All three lists, empty or not, go into a single BO.Appointment, so callers find
                // appointments, blacklist and VIP entries side by side.
                List<BO.Appointment> objAppointment1 = new List<BO.Appointment>();
                objAppointment1.Add(new BO.Appointment()
                {
                    ObjAppointment2 = objAppointmentList2,
                    BlackListing = objBlackList,
                    VIPListing = objVIPList
                });
                objResponse = new ResponseAppointment();
                objResponse.responseCode = rCode;
                objResponse.responseMessage = rMessage;
                objResponse.responseObject = objAppointment1;
                // RecordCount adds the rows of all three tables, not just the appointments. For
                // example, 2 appointments, 1 blacklist entry and 0 VIP entries give 3.
                objResponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
            }
            catch (Exception ex)
            {
                // On any exception the response carries code "0", the exception message and a null
                // responseObject, and none of the three lists is returned.
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


    }
}
