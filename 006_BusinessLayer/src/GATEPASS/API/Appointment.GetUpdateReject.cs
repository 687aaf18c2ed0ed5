/*
 * Passes a gate-pass appointment request to a SQL Server stored procedure and turns the rows it
 * returns into GatePass objects inside a ResponseAppointment. Both methods follow the same path.
 * They read the connection string from the application-level "Setting" hashtable and pick the
 * input parameters from the request's Action string. They then add the @Rcode and @Rmessage output
 * parameters, run the procedure, and map the first result table row by row. They differ only in
 * the procedure they call and in the two extra columns the second one maps. Any exception is
 * turned into a response with code "0" and the exception text, so neither method throws to its
 * caller.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        public ResponseAppointment GetUpdateRejectAppointmentForGatePass(BO.Appointment objAppointment)
        {
            // Stays null until the try block fills it, and both the success path and the catch
            // replace it before returning.
            ResponseAppointment response = null;
            try
            {
                Hashtable settings = new Hashtable();
                // Needs a current HTTP request whose application state holds a Hashtable under
                // "Setting". Without one, the cast or the indexer below throws, and the catch
                // returns code "0".
                settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor dbHelper = new CommandExecutor((String)settings["ConnectionString"], true);
                DataSet dsmarkJVError = new DataSet();
                // The table-name list given to ExecuteDataSet with the DataSet to fill. The rows
                // are read back below by index (Tables[0]), not by this name.
                string[] trtables = new string[] { "Appointment" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is always sent first and unchanged, in its original case. The branches
                // below only decide which other inputs go with it.
                parameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);

                if (objAppointment.Action == "Get")
                {
                    // Get: looks up by student and branch, so the appointment id and reason go as
                    // database NULL.
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approve")
                {
                    // Approve: names one appointment by id. No reason is sent.
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Reject")
                {
                    // Reject: same three ids as Approve, plus the caller's Reason text.
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "cancelbystudent")
                {
                    // Cancel by the student carries the same four inputs as Reject. Only the
                    // Action value tells them apart.
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Getall")
                {
                    // Getall sends the same inputs as Get. The two differ only in the Action value
                    // passed through.
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approvedgatepass")
                {
                    // From this branch on, @SchoolId is also sent and the student id goes as NULL,
                    // so these lookups are scoped by school and branch rather than by one student.
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodgatepassreport" || objAppointment.Action.ToLower() == "gatekeepergatepassreport")
                {
                    // Both report actions share one parameter set. Either spelling case of the two
                    // names reaches this branch.
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodapprovedgatepass")
                {
                    // Same inputs as the report branch above. Only the Action value differs.
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbygatekeeper")
                {
                    // The only branch that sends @AppointmentGUID, and the only one that combines
                    // school scope with a specific appointment id. @Reason is added before
                    // @AppointmentId here, unlike the other branches.
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    // A null, empty or all-whitespace GUID (for example "  ") is sent as database
                    // NULL instead of as text.
                    if (string.IsNullOrWhiteSpace(objAppointment.AppointmentGUID))
                    {
                        parameters.Add("@AppointmentGUID", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@AppointmentGUID", DbType.String, objAppointment.AppointmentGUID, ParameterDirection.Input);
                    }
                }
                // Both outputs are added after every branch, so they are present whatever the
                // Action. Their starting values 0 and "" are what the procedure receives before it
                // sets them.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills dsmarkJVError from the procedure's result sets. The output parameters are
                // read only after this call returns.
                dbHelper.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetUpdateRejectAppointment",
                dsmarkJVError, trtables, parameters);

                // Convert.ToString turns the numeric code into text, so responseCode carries, for
                // example, "1" rather than a number.
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Starts empty, so a result with no rows, or with other than one table, still
                // yields an empty list rather than null.
                List<GatePass> objGatePassAppointment = new List<GatePass>();

                // Rows are mapped only when the procedure returns exactly one table. With two or
                // more tables, none of them is mapped here.
                if (dsmarkJVError != null && dsmarkJVError.Tables.Count == 1)
                {
                    foreach (DataRow drSc in dsmarkJVError.Tables[0].Rows)
                    {
                        // Each column name must exist in the result, or the indexer throws and the
                        // whole call ends in the catch. Convert.ToString turns a database NULL
                        // into an empty string. StudentID is the only column converted to Int32,
                        // so a NULL there throws instead. The Remarks column feeds
                        // OutPassStatusReason.
                        objGatePassAppointment.Add(new GatePass
                        {
                            SchoolId = Convert.ToString(drSc["SchoolId"]),
                            BranchId = Convert.ToString(drSc["BranchId"]),
                            StudentID = Convert.ToInt32(drSc["StudentID"]),
                            StudentName = Convert.ToString(drSc["StudentName"]),
                            ImagePath = Convert.ToString(drSc["ImagePath"]),
                            ClassID = Convert.ToString(drSc["ClassID"]),
                            ClassName = Convert.ToString(drSc["ClassName"]),
                            SectionID = Convert.ToString(drSc["SectionID"]),
                            SectionName = Convert.ToString(drSc["SectionName"]),
                            FatherName = Convert.ToString(drSc["FatherName"]),
                            AddressLine1 = Convert.ToString(drSc["AddressLine1"]),

                            StudentAppointmentID = Convert.ToString(drSc["StudentAppointmentID"]),
                            Fromdate = Convert.ToString(drSc["Fromdate"]),
                            ToDate = Convert.ToString(drSc["ToDate"]),
                            OutPassIntime = Convert.ToString(drSc["OutPassIntime"]),
                            OutPassOutTime = Convert.ToString(drSc["OutPassOutTime"]),
                            AppointmentID = Convert.ToString(drSc["AppointmentID"]),
                            AppointmentFor = Convert.ToString(drSc["AppointmentFor"]),
                            ProposedOutTime = Convert.ToString(drSc["ProposedOutTime"]),
                            ProposedIntime = Convert.ToString(drSc["ProposedIntime"]),
                            AppointmentBy = Convert.ToString(drSc["AppointmentBy"]),
                            ParentApprovalStatus = Convert.ToString(drSc["ParentApprovalStatus"]),
                            Approval_RejectionDate = Convert.ToString(drSc["Approval_RejectionDate"]),
                            RejectReason = Convert.ToString(drSc["RejectReason"]),
                            GatePassGenerationDate = Convert.ToString(drSc["GatePassGenerationDate"]),
                            StudentInDate = Convert.ToString(drSc["StudentInDate"]),
                            StudentOutDate = Convert.ToString(drSc["StudentOutDate"]),

                            AppointmentGUID = Convert.ToString(drSc["AppointmentGUID"]),
                            ParentApprovalTime = Convert.ToString(drSc["ParentApprovalTime"]),
                            HodApprovalStatus = Convert.ToString(drSc["HodApprovalStatus"]),
                            HodApprovalRejectionDate = Convert.ToString(drSc["HodApprovalRejectionDate"]),
                            OutPassStatus = Convert.ToString(drSc["OutPassStatus"]),
                            OutPassStatusDate = Convert.ToString(drSc["OutPassStatusDate"]),
                            OutPassStatusReason = Convert.ToString(drSc["Remarks"])
                        });
                    }
                }

                // The rows are wrapped in a single BO.Appointment inside a one-element list. For
                // example, 3 rows give responseObject.Count 1 and GatePassAppointment.Count 3.
                List<BO.Appointment> objAppoint = new List<BO.Appointment>();
                objAppoint.Add(new BO.Appointment { GatePassAppointment = objGatePassAppointment });
                response = new BO.ResponseAppointment();
                response.responseCode = rcode;
                response.responseMessage = rmessage;
                response.responseObject = objAppoint;
                // Counts the rows of the first table directly, not the mapped list. With no table
                // at all, this index throws and the catch answer is returned instead.
                response.RecordCount = Convert.ToInt32(dsmarkJVError.Tables[0].Rows.Count);
            }
            catch (Exception ex)
            {
                // Every failure (missing settings, a bad column, a conversion error, a null Action
                // reaching ToLower) is reported the same way: code "0", the exception message, and
                // no response object. RecordCount is left at its default.
                response = new BO.ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Follows the same steps and Action rules as GetUpdateRejectAppointmentForGatePass. It
        /// differs in calling GatePass.GetUpdateRejectAppointmentInsNew and in also mapping the
        /// HodAppAccessId and StaffName columns. That procedure's result must therefore include
        /// those two columns, or every call with rows ends in the catch.
        /// </summary>
        public ResponseAppointment GetUpdateRejectAppointmentForGatePassInsNew(BO.Appointment objAppointment)
        {
            ResponseAppointment response = null;
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor dbHelper = new CommandExecutor((String)settings["ConnectionString"], true);
                DataSet dsmarkJVError = new DataSet();
                string[] trtables = new string[] { "Appointment" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);

                // The branch table below is identical to the first method's. A new Action must be
                // added to both methods if both procedures are to receive the same inputs.
                if (objAppointment.Action == "Get")
                {
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approve")
                {
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Reject")
                {
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "cancelbystudent")
                {
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, objAppointment.Reason, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Getall")
                {
                    parameters.Add("@StudentId", DbType.Int32, objAppointment.StudentID, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action == "Approvedgatepass")
                {
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodgatepassreport" || objAppointment.Action.ToLower() == "gatekeepergatepassreport")
                {
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "hodapprovedgatepass")
                {
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAppointment.Action.ToLower() == "getbygatekeeper")
                {
                    // Adds @AppointmentGUID as in the first method. Whitespace-only values are
                    // sent as NULL.
                    parameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                    parameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppointmentId", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                    if (string.IsNullOrWhiteSpace(objAppointment.AppointmentGUID))
                    {
                        parameters.Add("@AppointmentGUID", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@AppointmentGUID", DbType.String, objAppointment.AppointmentGUID, ParameterDirection.Input);
                    }
                }
                // As above, these outputs are appended after the Action-specific inputs and are
                // read back once the procedure has run.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The only call whose procedure name differs from the first method. The DataSet,
                // table-name list and parameters are prepared the same way.
                dbHelper.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetUpdateRejectAppointmentInsNew",
                dsmarkJVError, trtables, parameters);

                string rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<GatePass> objGatePassAppointment = new List<GatePass>();

                // The same single-table rule applies. Any other table count leaves the list empty.
                if (dsmarkJVError != null && dsmarkJVError.Tables.Count == 1)
                {
                    foreach (DataRow drSc in dsmarkJVError.Tables[0].Rows)
                    {
                        // Maps the same columns as the first method plus HodAppAccessId and
                        // StaffName. Both extra columns go through Convert.ToString, so a NULL in
                        // either becomes an empty string.
                        objGatePassAppointment.Add(new GatePass
                        {
                            SchoolId = Convert.ToString(drSc["SchoolId"]),
                            BranchId = Convert.ToString(drSc["BranchId"]),
                            StudentID = Convert.ToInt32(drSc["StudentID"]),
                            StudentName = Convert.ToString(drSc["StudentName"]),
                            ImagePath = Convert.ToString(drSc["ImagePath"]),
                            ClassID = Convert.ToString(drSc["ClassID"]),
                            ClassName = Convert.ToString(drSc["ClassName"]),
                            SectionID = Convert.ToString(drSc["SectionID"]),
                            SectionName = Convert.ToString(drSc["SectionName"]),
                            FatherName = Convert.ToString(drSc["FatherName"]),
                            AddressLine1 = Convert.ToString(drSc["AddressLine1"]),

                            StudentAppointmentID = Convert.ToString(drSc["StudentAppointmentID"]),
                            Fromdate = Convert.ToString(drSc["Fromdate"]),
                            ToDate = Convert.ToString(drSc["ToDate"]),
                            OutPassIntime = Convert.ToString(drSc["OutPassIntime"]),
                            OutPassOutTime = Convert.ToString(drSc["OutPassOutTime"]),
                            AppointmentID = Convert.ToString(drSc["AppointmentID"]),
                            AppointmentFor = Convert.ToString(drSc["AppointmentFor"]),
                            ProposedOutTime = Convert.ToString(drSc["ProposedOutTime"]),
                            ProposedIntime = Convert.ToString(drSc["ProposedIntime"]),
                            AppointmentBy = Convert.ToString(drSc["AppointmentBy"]),
                            ParentApprovalStatus = Convert.ToString(drSc["ParentApprovalStatus"]),
                            Approval_RejectionDate = Convert.ToString(drSc["Approval_RejectionDate"]),
                            RejectReason = Convert.ToString(drSc["RejectReason"]),
                            GatePassGenerationDate = Convert.ToString(drSc["GatePassGenerationDate"]),
                            StudentInDate = Convert.ToString(drSc["StudentInDate"]),
                            StudentOutDate = Convert.ToString(drSc["StudentOutDate"]),

                            AppointmentGUID = Convert.ToString(drSc["AppointmentGUID"]),
                            ParentApprovalTime = Convert.ToString(drSc["ParentApprovalTime"]),
                            HodApprovalStatus = Convert.ToString(drSc["HodApprovalStatus"]),
                            HodApprovalRejectionDate = Convert.ToString(drSc["HodApprovalRejectionDate"]),
                            OutPassStatus = Convert.ToString(drSc["OutPassStatus"]),
                            OutPassStatusDate = Convert.ToString(drSc["OutPassStatusDate"]),
                            OutPassStatusReason = Convert.ToString(drSc["Remarks"]),
                            HodAppAccessId = Convert.ToString(drSc["HodAppAccessId"]),
                            StaffName = Convert.ToString(drSc["StaffName"])
                        });
                    }
                }

                // Produces the same one-element wrapper shape as the first method, so callers can
                // read both results the same way.
                List<BO.Appointment> objAppoint = new List<BO.Appointment>();
                objAppoint.Add(new BO.Appointment { GatePassAppointment = objGatePassAppointment });
                response = new BO.ResponseAppointment();
                response.responseCode = rcode;
                response.responseMessage = rmessage;
                response.responseObject = objAppoint;
                // Again taken from the first table's rows rather than the list. It throws, and
                // ends in the catch, when the DataSet holds no table.
                response.RecordCount = Convert.ToInt32(dsmarkJVError.Tables[0].Rows.Count);
            }
            catch (Exception ex)
            {
                // Reports failure exactly as the first method does: code "0", the exception text,
                // and a null responseObject.
                response = new BO.ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
    }
}
