/*
 * Reads gate-pass visitor data for dashboards and reports by calling SQL Server stored procedures
 * and turning the returned result sets into business-object lists. Each method builds a
 * CommandExecutor from the connection string held in the application-level "Setting" Hashtable. It
 * fills an SpParameters list with inputs plus the @Rcode and @Rmessage outputs, runs
 * ExecuteDataSet, and reads the outputs back. It then maps rows by table position. The report
 * methods wrap their lists in a single BO.Appointment, while the notification method returns one
 * BO.Appointment per row. Date filters arrive as dd-MM-yyyy text and are sent as yyyy-MM-dd text,
 * or as DBNull when blank. No state is shared between calls, and any exception becomes a response
 * with code "0" and the exception text as its message.
 */
using BusinessLayer.GATEPASS.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        #region Public Methods
        /// <summary>
        /// Runs [GatePass].[VisitorCounter] and expects three result sets, read by position:
        /// per-branch dashboard totals first, per-visitor counts second and detailed visit rows
        /// third. The three lists are returned together inside one BO.Appointment, and RecordCount
        /// adds up the rows of all three tables.
        /// </summary>
        public ResponseAppointment VisitorCount(BO.Appointment objAppointment)
        {
            // Stays null until one of the two paths builds it; both the success path and the catch
            // path assign a new ResponseAppointment before returning.
            ResponseAppointment response = null;
            try
            {
                Hashtable htData = new Hashtable();
                // HttpContext.Current exists only on a request thread, so a call made outside an
                // ASP.NET request throws here and ends in the catch branch. If the
                // "ConnectionString" entry is not a string, the cast also throws.
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                // The names are handed to ExecuteDataSet along with the DataSet, but the mapping
                // below reads tables by index, so the order of result sets matters, not these
                // names.
                string[] strTableName = { "Dashboard", "Visitor", "Detailed" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // @Action is sent for every action. Action must not be null, because the next
                // check lowers it, and a null would raise an exception that ends in the catch
                // response.
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);

                string sRcode;
                string sRmessage;
                // Only the "get" action, matched in any letter case, adds the branch, date, status
                // and contact filters. Any other action sends just @Action and the two outputs.
                if (objAppointment.Action.ToLower() == "get")
                {
                    objSpParameters.Add("@BranchId", DbType.String, objAppointment.BranchId, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAppointment.FromDate))
                    {
                        // ParseExact accepts only two-digit day, two-digit month and four-digit
                        // year separated by hyphens. A single-digit day or slashes throws
                        // FormatException, and the whole call returns code "0". The parsed value
                        // goes out reordered: day 07 of month 11 becomes year-11-07.
                        DateTime FromDr = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, FromDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty FromDate is sent as DBNull rather than left out, so the
                        // procedure always receives the parameter.
                        objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objAppointment.ToDate))
                    {
                        // ToDate is parsed independently of FromDate, so either may be supplied
                        // without the other, and each must match the same exact pattern.
                        DateTime ToDr = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@ToDate", DbType.String, ToDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // Status and ContactNo go to the procedure as they are, with no
                    // blank-to-DBNull substitution like the dates get.
                    objSpParameters.Add("@Status", DbType.String, objAppointment.Status, ParameterDirection.Input);
                    objSpParameters.Add("@Contact", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);

                }
                // The starting 0 and empty string only give the outputs a type and initial value.
                // The real values are read back after ExecuteDataSet returns, so the reads must
                // stay after the execute call.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result sets fill Ds in order. The three mapping blocks below rely on the
                // first, second and third sets being dashboard, count and detail data.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[VisitorCounter]", Ds, strTableName, objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so sRcode
                // and sRmessage are never null on this path.
                sRcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                sRmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // These lists are local to the call, and the same lists are placed in the
                // response object.
                List<DashboardVisitorCount> objDashboardVisitorCount = new List<DashboardVisitorCount>();
                List<VisitorCount> objVisitorCount = new List<VisitorCount>();
                List<DetailedVisitor> objDetailedVisitor = new List<DetailedVisitor>();
                if (Ds != null)
                {
                    // Dashboard rows convert BranchID, Total, InComplete and Complete with
                    // Convert.ToInt32, which throws on a DBNull cell. A null count in any row
                    // therefore fails the whole call instead of skipping that row.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            objDashboardVisitorCount.Add(new DashboardVisitorCount
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Total = Convert.ToInt32(row["Total"]),
                                InComplete = Convert.ToInt32(row["InComplete"]),
                                Complete = Convert.ToInt32(row["Complete"])
                            });
                        }
                    }
                    // The second and third tables are indexed directly. If the procedure returns
                    // fewer than three result sets, the indexer throws and the caller gets the
                    // catch response instead of partial lists.
                    if (Ds.Tables[1] != null)
                    {
                        foreach (DataRow row in Ds.Tables[1].Rows)
                        {
                            // Text columns pass through Convert.ToString, which yields an empty
                            // string for DBNull, while BranchID and Count must be non-null
                            // numbers.
                            objVisitorCount.Add(new VisitorCount
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Date = Convert.ToString(row["Date"]),
                                ContactPerson = Convert.ToString(row["ContactPerson"]),
                                Contact = Convert.ToString(row["Contact"]),
                                Count = Convert.ToInt32(row["Count"]),
                                Image = Convert.ToString(row["Image"])

                            });
                        }
                    }
                    if (Ds.Tables[2] != null)
                    {
                        foreach (DataRow row in Ds.Tables[2].Rows)
                        {
                            // Every named column must exist in the third result set, because
                            // reading a missing column name throws. BranchID, AppointmentWithId,
                            // AppointmentID and PurposeId must be non-null, and any other null
                            // cell becomes an empty string.
                            objDetailedVisitor.Add(new DetailedVisitor
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Date = Convert.ToString(row["Date"]),
                                ContactPerson = Convert.ToString(row["ContactPerson"]),
                                Contact = Convert.ToString(row["Contact"]),
                                InTime = Convert.ToString(row["InTime"]),
                                OutTime = Convert.ToString(row["OutTime"]),
                                Image = Convert.ToString(row["Image"]),
                                AppointmentWithId = Convert.ToInt32(row["AppointmentWithId"]),
                                AppointmentWith = Convert.ToString(row["Appointmentwith"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ID1Image = Convert.ToString(row["ID1Image"]),
                                ID1Type = Convert.ToString(row["ID1Type"]),
                                OTP = Convert.ToString(row["OTP"]),
                                VisitorType = Convert.ToString(row["VisitorType"]),
                                Relation = Convert.ToString(row["Relation"]),
                                ExpectedTime = Convert.ToString(row["ExpectedTime"]),
                                CompanyName = Convert.ToString(row["CompanyName"]),
                                AppointmentFor = Convert.ToString(row["AppointmentFor"]),
                                AppointmentID= Convert.ToInt32(row["AppointmentID"]),
                                Purpose =Convert.ToString(row["Purpose"]),
                                PurposeId = Convert.ToInt32(row["PurposeId"]),

                            });
                        }
                    }

                }

                // The three lists go into one BO.Appointment, and this single-element list becomes
                // responseObject, so a caller finds all three kinds of data on element 0.
                List<BO.Appointment> objAppointmentListtemp = new List<BO.Appointment>();
                objAppointmentListtemp.Add(new BO.Appointment
                {
                    DashboardVisitorCount = objDashboardVisitorCount,
                    VisitorCount = objVisitorCount,
                    DetailedVisitorList = objDetailedVisitor
                });
                response = new ResponseAppointment();
                // The procedure's @Rcode and @Rmessage are passed through without being inspected.
                // Only an exception produces the fixed code "0" set in the catch block.
                response.responseCode = Convert.ToString(sRcode);
                response.responseMessage = Convert.ToString(sRmessage);
                response.responseObject = objAppointmentListtemp;
                // Worked example: 2 dashboard rows, 5 count rows and 9 detail rows give a
                // RecordCount of 16. Reading the three tables here also requires all three result
                // sets to exist.
                response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
            }
            catch (Exception ex)
            {
                // The catch builds a fresh response and discards anything the try block had built.
                // RecordCount is not assigned on this path.
                response = new ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Runs GatePass.GetAppointmentWithReport with the same date handling as VisitorCount, but
        /// sends the branch, status, AppointmentWithId and PurposeId filters for every action. It
        /// reads two result sets: the first as VisitorCount rows and the second as DetailedVisitor
        /// rows. These positions sit one earlier than in VisitorCount, even though the same
        /// table-name array is passed.
        /// </summary>
        public ResponseAppointment GetAppointmentWithReport(BO.Appointment objAppointment)
        {
            ResponseAppointment response = null;
            try
            {
                Hashtable htData = new Hashtable();
                // Each call builds its own executor from the application setting, so nothing is
                // kept between calls.
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] strTableName = { "Dashboard", "Visitor", "Detailed" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                // @BranchId is typed as a string parameter here and in the other report methods,
                // while the notification method sends it as Int32.
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.BranchId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objAppointment.FromDate))
                {
                    // Uses the same dd-MM-yyyy to yyyy-MM-dd conversion as VisitorCount; a
                    // malformed date throws and the caller gets code "0".
                    DateTime FromDr= DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpParameters.Add("@FromDate", DbType.String, FromDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A blank FromDate becomes DBNull so the parameter is always present.
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objAppointment.ToDate))
                {
                    DateTime ToDr = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, ToDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@Status", DbType.String, objAppointment.Status, ParameterDirection.Input);
                // AppointmentWithId and PurposeId are always sent as Int32, with no DBNull
                // substitution for them.
                objSpParameters.Add("@AppointmentWithId", DbType.Int32, objAppointment.AppointmentWithId, ParameterDirection.Input);
                objSpParameters.Add("@PurposeId", DbType.Int32, objAppointment.PurposeId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Unlike VisitorCount, this call sends every filter regardless of Action, so any
                // Action value reaches the procedure with the full parameter set.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetAppointmentWithReport", Ds, strTableName, objSpParameters);
                string sRcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string sRmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<VisitorCount> objVisitorCount = new List<VisitorCount>();
                List<DetailedVisitor> objDetailedVisitor = new List<DetailedVisitor>();

                if (Ds != null)
                {
                    // Here the first table holds the per-visitor counts, and its BranchID and
                    // Count cells must be non-null numbers.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            objVisitorCount.Add(new VisitorCount
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Date = Convert.ToString(row["Date"]),
                                ContactPerson = Convert.ToString(row["ContactPerson"]),
                                Contact = Convert.ToString(row["Contact"]),
                                Count = Convert.ToInt32(row["Count"]),
                                Image = Convert.ToString(row["Image"])

                            });
                        }
                    }
                    // Tables[1] is indexed directly, so a single result set makes the indexer
                    // throw, and the catch response replaces the partial result.
                    if (Ds.Tables[1] != null)
                    {
                        foreach (DataRow row in Ds.Tables[1].Rows)
                        {
                            // Uses the same DetailedVisitor mapping as VisitorCount. Non-null
                            // BranchID, AppointmentWithId, PurposeId and AppointmentID are
                            // required, and every named column must be present.
                            objDetailedVisitor.Add(new DetailedVisitor
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Date = Convert.ToString(row["Date"]),
                                ContactPerson = Convert.ToString(row["ContactPerson"]),
                                Contact = Convert.ToString(row["Contact"]),
                                InTime = Convert.ToString(row["InTime"]),
                                OutTime = Convert.ToString(row["OutTime"]),
                                Image = Convert.ToString(row["Image"]),
                                AppointmentWithId = Convert.ToInt32(row["AppointmentWithId"]),
                                AppointmentWith = Convert.ToString(row["Appointmentwith"]),
                                PurposeId = Convert.ToInt32(row["PurposeId"]),
                                Purpose = Convert.ToString(row["Purpose"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ID1Image = Convert.ToString(row["ID1Image"]),
                                ID1Type = Convert.ToString(row["ID1Type"]),
                                OTP = Convert.ToString(row["OTP"]),
                                VisitorType = Convert.ToString(row["VisitorType"]),
                                Relation = Convert.ToString(row["Relation"]),
                                ExpectedTime = Convert.ToString(row["ExpectedTime"]),
                                CompanyName = Convert.ToString(row["CompanyName"]),
                                AppointmentFor = Convert.ToString(row["AppointmentFor"]),
                                AppointmentID = Convert.ToInt32(row["AppointmentID"]),

                            });
                        }
                    }

                }

                // Only VisitorCount and DetailedVisitorList are set on the wrapper;
                // DashboardVisitorCount is not assigned by this method.
                List<BO.Appointment> objAppointmentListtemp = new List<BO.Appointment>();
                objAppointmentListtemp.Add(new BO.Appointment
                {
                    VisitorCount = objVisitorCount,
                    DetailedVisitorList = objDetailedVisitor
                });
                response = new ResponseAppointment();
                response.responseCode = Convert.ToString(sRcode);
                response.responseMessage = Convert.ToString(sRmessage);
                response.responseObject = objAppointmentListtemp;
                // Worked example: 3 count rows and 8 detail rows give a RecordCount of 11.
                response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
            }
            catch (Exception ex)
            {
                response = new ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        /// <summary>
        /// Runs Gatepass.GetVIP_BlackLIst with only the action and branch, then reads the first
        /// result set as either VIP rows or blacklist rows depending on Action. The action decides
        /// both which column names are expected and which property of the wrapped BO.Appointment is
        /// filled.
        /// </summary>
        public ResponseAppointment GetVip_BlackList(BO.Appointment objAppointment)
        {
            ResponseAppointment response = null;
            try
            {
                Hashtable htData = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] strTableName = { "Dashboard" , "Visitor" , "Detailed" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.BranchId, ParameterDirection.Input);
                // No date, status or contact filters are sent by this method.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Gatepass.GetVIP_BlackLIst", Ds,strTableName, objSpParameters);
                string sRcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string sRmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<VIPListing> objVIPList = new List<VIPListing>();
                List<BlackListing> objBlackList = new List<BlackListing>();
                if (Ds != null)
                {
                    // For "vip" in any letter case, VisitorName maps to Name and VIPVisitorID to
                    // VIPID. BranchID and VIPVisitorID must be non-null, and a null Action throws
                    // before any row is read.
                    if (objAppointment.Action.ToLower() == "vip" && Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            objVIPList.Add(new VIPListing
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Name = Convert.ToString(row["VisitorName"]),
                                Email = Convert.ToString(row["Email"]),
                                ContactNo = Convert.ToString(row["ContactNo"]),
                                Image= Convert.ToString(row["Image"]),
                                VIPID = Convert.ToInt32(row["VIPVisitorID"])

                            });
                        }
                    }
                    // For "blacklist" the same first table is read with different columns: Name,
                    // MobileNo as ContactNo, and BlackListID. The two action checks exclude each
                    // other, so at most one list is filled.
                    if (objAppointment.Action.ToLower() == "blacklist" && Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            objBlackList.Add(new BlackListing
                            {
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                Name = Convert.ToString(row["Name"]),
                                Email = Convert.ToString(row["Email"]),
                                ContactNo = Convert.ToString(row["MobileNo"]),
                                Image = Convert.ToString(row["Image"]),
                                BlackListID = Convert.ToInt32(row["BlackListID"])
                            });
                        }
                    }
                }

                List<BO.Appointment> objAppointmentListtemp = new List<BO.Appointment>();
                // An action other than "vip" or "blacklist" leaves the list empty, so
                // responseObject is an empty list while RecordCount still reports the first
                // table's row count.
                if (objAppointment.Action.ToLower() == "blacklist")
                {
                    objAppointmentListtemp.Add(new BO.Appointment
                    {
                        BlackListing = objBlackList

                    });
                }else if (objAppointment.Action.ToLower() == "vip")
                {
                    objAppointmentListtemp.Add(new BO.Appointment
                    {
                        VIPListing = objVIPList

                    });
                }
                response = new ResponseAppointment();
                response.responseCode = Convert.ToString(sRcode);
                response.responseMessage = Convert.ToString(sRmessage);
                response.responseObject = objAppointmentListtemp;
                // The first table is needed even when no rows were mapped; with no result set at
                // all, Tables[0] throws and the catch path runs.
                response.RecordCount = Ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                response = new ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Runs GatePass.GetAppointmentWithDetails with the action, branch and optional date range,
        /// and maps the first result set into DetailedVisitor objects. It reads a wider set of
        /// columns than the report methods, including branch name, appointment status and proposed
        /// in and out times.
        /// </summary>
        public ResponseAppointment GetAppointmentWithDetails(BO.Appointment objAppointment)
        {
            ResponseAppointment response = null;
            try
            {
                Hashtable htData = new Hashtable();
                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] strTableName = { "Dashboard", "Visitor", "Detailed" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objAppointment.BranchId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objAppointment.FromDate))
                {
                    DateTime FromDr = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", DbType.String, FromDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objAppointment.ToDate))
                {
                    DateTime ToDr = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, ToDr.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // No status, contact, AppointmentWithId or PurposeId filters are sent by this
                // method.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.GetAppointmentWithDetails", Ds, strTableName, objSpParameters);
                string sRcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string sRmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<DetailedVisitor> objDetailedVisitor = new List<DetailedVisitor>();

                if (Ds != null)
                {
                    // Each row must supply non-null AppointmentID, BranchID, AppointmentWithId and
                    // PurposeId, and every named column must exist. The EmailID column fills the
                    // Email property.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            objDetailedVisitor.Add(new DetailedVisitor
                            {
                                AppointmentID = Convert.ToInt32(row["AppointmentID"]),
                                AppointmentFor = Convert.ToString(row["AppointmentFor"]),
                                BranchID = Convert.ToInt32(row["BranchID"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                ContactPerson = Convert.ToString(row["ContactPerson"]),
                                AppointmentDate = Convert.ToString(row["AppointmentDate"]),
                                AppointmentStatus = Convert.ToString(row["AppointmentStatus"]),
                                AppointmentBy = Convert.ToString(row["AppointmentBy"]),
                                Contact = Convert.ToString(row["Contact"]),
                                Email = Convert.ToString(row["EmailID"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                Image = Convert.ToString(row["Image"]),
                                ID1Image = Convert.ToString(row["ID1Image"]),
                                Relation = Convert.ToString(row["Relation"]),
                                OTP = Convert.ToString(row["OTP"]),
                                AppointmentWithId = Convert.ToInt32(row["AppointmentWithId"]),
                                AppointmentWith = Convert.ToString(row["Appointmentwith"]),
                                PurposeId = Convert.ToInt32(row["PurposeId"]),
                                Purpose = Convert.ToString(row["Purpose"]),
                                VisitorType = Convert.ToString(row["VisitorType"]),
                                Companion = Convert.ToString(row["Companion"]),
                                Address = Convert.ToString(row["Address"]),
                                InTime = Convert.ToString(row["InTime"]),
                                OutTime = Convert.ToString(row["OutTime"]),
                                ProposedInTime = Convert.ToString(row["ProposedInTime"]),
                                ProposedOutTime = Convert.ToString(row["ProposedOutTime"]),
                                ExpectedTime = Convert.ToString(row["ExpectedTime"]),
                                CompanyName = Convert.ToString(row["CompanyName"]),

                            });
                        }
                    }
                }

                List<BO.Appointment> objAppointmentListtemp = new List<BO.Appointment>();
                // The rows go under AppointmentList, not DetailedVisitorList, so callers of this
                // method read a different property than the report methods fill.
                objAppointmentListtemp.Add(new BO.Appointment
                {
                    AppointmentList = objDetailedVisitor
                });
                response = new ResponseAppointment();
                response.responseCode = Convert.ToString(sRcode);
                response.responseMessage = Convert.ToString(sRmessage);
                response.responseObject = objAppointmentListtemp;
                // RecordCount counts only the first table's rows; any further result sets are not
                // read.
                response.RecordCount = Ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                response = new ResponseAppointment();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        #endregion

        #region Notification Of Gatepass Generation

        /// <summary>
        /// Runs Gatepass.NotificationOfGatepassGeneration for a school and branch and returns one
        /// BO.Appointment per row, not one wrapper holding lists. Unlike the other methods, every
        /// column read here checks for DBNull first, so null cells give default values instead of
        /// failing the call.
        /// </summary>
        public ResponseAppointment NotificationOfGatepassGeneration(BO.Appointment objAppointment)
        {
            try
            {
                Hashtable htHashParameter = new Hashtable();

                dal.CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] strTableName = { "tblAppointment" };

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // SchoolId and BranchId are sent as Int32 here, unlike the string-typed @BranchId
                // of the report methods.
                objSpParameters.Add("@SchoolId", DbType.Int32, objAppointment.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAppointment.BranchId, ParameterDirection.Input);

                objSpParameters.Add("@Action", DbType.String, objAppointment.Action, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The single name tblAppointment is passed with the DataSet, but the row mapping
                // below still reads the table by position.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Gatepass.NotificationOfGatepassGeneration", ds, strTableName, objSpParameters);

                string sRcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string sRmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result set comes back. Zero or several
                    // tables leave the list empty, while the output code and message are still
                    // returned.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each cell is tested for DBNull first: integers fall back to 0,
                            // booleans to false and most text to an empty string. AppointmentWith,
                            // Remarks, ID1Image, OTP, Purpose and ID1Type instead fall back to the
                            // integer 0, which Convert.ToString turns into the text "0". The two
                            // date fields also turn an empty value into an empty string.
                            objAppointmentList.Add(new BO.Appointment
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"] is DBNull ? 0 : dr["BranchId"]),
                                GatePassGenerationDate = dr["GatePassGenerationDate"] is DBNull || string.IsNullOrEmpty(Convert.ToString(dr["GatePassGenerationDate"])) ? "" : Convert.ToString(dr["GatePassGenerationDate"]),
                                ContactPerson = Convert.ToString(dr["ContactPerson"] is DBNull ? "" : dr["ContactPerson"]),
                                ContactNo = Convert.ToString(dr["ContactNo"] is DBNull ? "" : dr["ContactNo"]),
                                InTime = Convert.ToString(dr["InTime"] is DBNull ? "" : dr["InTime"]),
                                OutTime = Convert.ToString(dr["OutTime"] is DBNull ? "" : dr["OutTime"]),
                                Image = Convert.ToString(dr["Image"] is DBNull ? "" : dr["Image"]),
                                AppointmentWithId = Convert.ToInt32(dr["AppointmentwithId"] is DBNull ? 0 : dr["AppointmentwithId"]),
                                AppointmentWith = Convert.ToString(dr["Appointmentwith"] is DBNull ? 0 : dr["Appointmentwith"]),
                                Remarks = Convert.ToString(dr["Remarks"] is DBNull ? 0 : dr["Remarks"]),
                                ID1Image = Convert.ToString(dr["ID1Image"] is DBNull ? 0 : dr["ID1Image"]),
                                OTP = Convert.ToString(dr["OTP"] is DBNull ? 0 : dr["OTP"]),
                                VisitorType = Convert.ToString(dr["VisitorType"] is DBNull ? "" : dr["VisitorType"]),
                                Relation = Convert.ToString(dr["Relation"] is DBNull ? "" : dr["Relation"]),
                                ExpectedTime = Convert.ToString(dr["ExpectedTime"] is DBNull ? "" : dr["ExpectedTime"]),
                                CompanyName = Convert.ToString(dr["CompanyName"] is DBNull ? "" : dr["CompanyName"]),
                                AppointmentFor = Convert.ToString(dr["AppointmentFor"] is DBNull ? "" : dr["AppointmentFor"]),
                                AppointmentID = Convert.ToInt32(dr["AppointmentID"] is DBNull ? 0 : dr["AppointmentID"]),
                                PurposeId = Convert.ToInt32(dr["PurposeId"] is DBNull ? 0 : dr["PurposeId"]),
                                Purpose = Convert.ToString(dr["Purpose"] is DBNull ? 0: dr["Purpose"]),
                                ID1Type = Convert.ToString(dr["ID1Type"] is DBNull ? 0 : dr["ID1Type"]),
                                AppointmentDate = dr["AppointmentDate"] is DBNull || string.IsNullOrEmpty(Convert.ToString(dr["AppointmentDate"])) ? "" : Convert.ToString(dr["AppointmentDate"]),
                                IsAdvanceAppointment = Convert.ToBoolean(dr["IsAdvanceAppointment"] is DBNull ? false : dr["IsAdvanceAppointment"]),
                                AppointmentStatus = Convert.ToString(dr["AppointmentStatus"] is DBNull ? "" : dr["AppointmentStatus"]),
                                AppointmentBy = Convert.ToString(dr["AppointmentBy"] is DBNull ? "" : dr["AppointmentBy"]),
                                EmailID = Convert.ToString(dr["EmailID"] is DBNull ? "" : dr["EmailID"]),
                                IsGatePassGenerated = Convert.ToBoolean(dr["IsGatePassGenerated"] is DBNull ? false : dr["IsGatePassGenerated"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"] is DBNull ? false : dr["IsActive"]),
                            });
                        }
                    }
                }

                // RecordCount is not assigned on this path; the length of the returned list gives
                // the number of rows mapped.
                ResponseAppointment response = new ResponseAppointment();
                response.responseCode = Convert.ToString(sRcode);
                response.responseMessage = Convert.ToString(sRmessage);
                response.responseObject = objAppointmentList;

                return response;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace Stack = new System.Diagnostics.StackTrace();
                ResponseAppointment response = new ResponseAppointment();
                // The failure shape matches the other methods: code "0", the exception message,
                // and a null responseObject.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
    }
}
