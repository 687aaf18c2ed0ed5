/*
 * Runs one stored procedure, Transport.SaveUpdateGetDeleteComplaintBox, for every complaint
 * operation: the request's Action string picks which values go into the procedure's parameter set.
 * Each recognised action fills the same 17 named input parameters, using real values for the ones
 * it needs and DBNull for the rest. The two output parameters are added afterwards. The first
 * result table is mapped into ComplaintBoxList rows and returned inside a response object. The
 * rows are also stored on the shared singleton. Any exception is turned into a response whose code
 * is "0" and whose message is the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class ComplaintBox
    {
        /// <summary>
        /// Created on the first read of _getInstance. Every caller that goes through _getInstance
        /// then shares this one object, including the objComplaintBoxList it carries between calls.
        /// </summary>
        private static ComplaintBox objectComplaintBox;

        /// <summary>
        /// Creates the instance lazily the first time it is read, then returns the same reference
        /// on every later read.
        /// </summary>
        public static ComplaintBox _getInstance
        {
            get
            {
                if (objectComplaintBox == null)
                {
                    objectComplaintBox = new ComplaintBox();
                }
                return objectComplaintBox;
            }
        }
        /// <summary>
        /// Replaced, not appended to, by each call that reaches the result-mapping step. It holds
        /// the rows from the most recent such call on the shared instance.
        /// </summary>
        public List<ComplaintBoxList> objComplaintBoxList { get; set; }
        public ResponseComplaintBoxBO SaveUpdateGetDeleteComplaintBox(ComplaintBoxBO objComplaintBoxBO)
        {
            ResponseComplaintBoxBO objResponseComplaintBoxBO = new ResponseComplaintBoxBO();
            // Every failure inside this block lands in the catch below and produces a code "0"
            // response rather than an exception for the caller. That includes missing application
            // settings, a null complaintBoxList, a null IsActive or IsReplied, a missing result
            // table, or a DBNull in an integer column.
            try
            {
                DataSet ds = new DataSet();
                Hashtable sh = new Hashtable();
                // The connection string is read from the application-state Hashtable stored under
                // "Setting", key "ConnectionString". This depends on HttpContext.Current, so
                // outside a web request it fails and the catch reports the error.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // This is the name given to the first result table loaded into ds. The mapping
                // below reads that table by index 0, not by this name.
                string[] tableName = new string[] { "LoanMaster" };
                SpParameters pr = new SpParameters(RdbmsType.SqlServer);
                // These locals start empty or zero. They are the values actually sent when
                // complaintBoxList has no items, for example TransportId 0 and ComplaintDetails
                // "".
                string ComplaintDetails = string.Empty;
                string ComplaintDate = string.Empty;
                string ComplaintResources = string.Empty;
                string complainantName = string.Empty;
                string complainantContactNo = string.Empty;
                string ComplaintDecision = string.Empty;
                string IsActive = string.Empty;
                string IsReplied = string.Empty;
                string RepliedDate = string.Empty;
                int TransportId = 0;
                int StaffMasterId = 0;
                int CompaintId = 0;
                // @Action goes to the procedure exactly as the caller wrote it, while branch
                // selection uses the lower-cased form. For example, "Save" selects the save branch
                // and sends "Save".
                pr.Add("@Action", DbType.String, objComplaintBoxBO.Action, ParameterDirection.Input);
                if (objComplaintBoxBO.Action.ToLower() == "get")
                {
                    // Only BranchId filters this call; every other input is DBNull.
                    pr.Add("@CompaintId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, objComplaintBoxBO.BranchId, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objComplaintBoxBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last item in the list reaches
                    // the procedure. For example, items with TransportId 3 and then 7 send 7.
                    foreach (var item in objComplaintBoxBO.complaintBoxList)
                    {
                        TransportId = item.TransportId;
                        StaffMasterId = item.StaffMasterId;
                        ComplaintDetails = item.ComplaintDetails;
                        ComplaintDate = item.ComplaintDate;
                        ComplaintResources = item.ComplaintResources;
                        complainantName = item.complainantName;
                        complainantContactNo = item.complainantContactNo;
                        ComplaintDecision = item.ComplaintDecision;
                        IsActive = item.IsActive;
                        IsReplied = item.IsReplied;
                        RepliedDate = item.RepliedDate;
                    }
                    pr.Add("@CompaintId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, ComplaintDetails, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, ComplaintDate, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, ComplaintResources, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, complainantName, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, complainantContactNo, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, ComplaintDecision, ParameterDirection.Input);
                    // A new complaint is saved with IsReplied as DBNull; the reply state is set
                    // only through "savereply".
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, StaffMasterId, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // CreatedBy and BranchId come from the request object itself, not from the
                    // list items.
                    pr.Add("@CreatedBy", DbType.Int32, objComplaintBoxBO.CreatedBy, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, objComplaintBoxBO.BranchId, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // The check ignores case: "Active" or "ACTIVE" sends 1, while "inactive", ""
                    // or any other text sends 0. An empty list leaves IsActive as "" and therefore
                    // sends 0.
                    if (IsActive.ToLower() == "active")
                    {
                        pr.Add("@IsActive", DbType.String, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pr.Add("@IsActive", DbType.String, 0, ParameterDirection.Input);
                    }
                }
                else if (objComplaintBoxBO.Action.ToLower() == "updatecomplaint")
                {
                    // This uses the same field set as save plus CompaintId, which picks the row to
                    // change. Again only the last list item's values are used.
                    foreach (var item in objComplaintBoxBO.complaintBoxList)
                    {
                        CompaintId = item.CompaintId;
                        TransportId = item.TransportId;
                        StaffMasterId = item.StaffMasterId;
                        ComplaintDetails = item.ComplaintDetails;
                        ComplaintDate = item.ComplaintDate;
                        ComplaintResources = item.ComplaintResources;
                        complainantName = item.complainantName;
                        complainantContactNo = item.complainantContactNo;
                        ComplaintDecision = item.ComplaintDecision;
                        IsActive = item.IsActive;
                    }
                    // If the list is empty, CompaintId stays 0 and 0 is what the procedure
                    // receives.
                    pr.Add("@CompaintId", DbType.Int32, CompaintId, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, ComplaintDetails, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, ComplaintDate, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, ComplaintResources, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, complainantName, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, complainantContactNo, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, ComplaintDecision, ParameterDirection.Input);
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, StaffMasterId, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, objComplaintBoxBO.CreatedBy, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, objComplaintBoxBO.BranchId, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        pr.Add("@IsActive", DbType.String, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pr.Add("@IsActive", DbType.String, 0, ParameterDirection.Input);
                    }
                }
                else if (objComplaintBoxBO.Action.ToLower() == "savereply")
                {
                    // A reply needs only the complaint id, the decision text and the replied flag
                    // from the list. The replier comes from objComplaintBoxBO.ReplyBy.
                    foreach (var item in objComplaintBoxBO.complaintBoxList)
                    {
                        CompaintId = item.CompaintId;
                        ComplaintDecision = item.ComplaintDecision;
                        IsReplied = item.IsReplied;
                    }
                    pr.Add("@CompaintId", DbType.Int32, CompaintId, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, ComplaintDecision, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, objComplaintBoxBO.ReplyBy, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, objComplaintBoxBO.BranchId, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    pr.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // The check ignores case: "yes" sends 1, and anything else, including "",
                    // sends 0.
                    if (IsReplied.ToLower() == "yes")
                    {
                        pr.Add("@IsReplied", DbType.String, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        pr.Add("@IsReplied", DbType.String, 0, ParameterDirection.Input);
                    }

                }
                else if (objComplaintBoxBO.Action.ToLower() == "getbetweendateandtransport")
                {
                    // Only TransportId is taken from the list, again from its last item. With an
                    // empty list, 0 is sent together with the date range.
                    foreach (var item in objComplaintBoxBO.complaintBoxList)
                    {
                        TransportId = item.TransportId;
                    }

                    pr.Add("@CompaintId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Fromdate and ToDate are passed on as the caller's strings, with no parsing
                    // or format check here.
                    pr.Add("@Fromdate", DbType.String, objComplaintBoxBO.Fromdate, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, objComplaintBoxBO.ToDate, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objComplaintBoxBO.Action.ToLower() == "getbetweendate")
                {
                    // Same as the branch above but with TransportId as DBNull, so only the date
                    // range is supplied.
                    pr.Add("@CompaintId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, objComplaintBoxBO.Fromdate, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, objComplaintBoxBO.ToDate, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objComplaintBoxBO.Action.ToLower() == "delete")
                {
                    // Only CompaintId is read from the list, from its last item. Fromdate and
                    // ToDate from the request are also forwarded.
                    foreach (var item in objComplaintBoxBO.complaintBoxList)
                    {
                        CompaintId = item.CompaintId;
                    }
                    pr.Add("@CompaintId", DbType.Int32, CompaintId, ParameterDirection.Input);
                    pr.Add("@TransportId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDetails", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintResources", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@complainantContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@ComplaintDecision", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@StaffMasterId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@Fromdate", DbType.String, objComplaintBoxBO.Fromdate, ParameterDirection.Input);
                    pr.Add("@ToDate", DbType.String, objComplaintBoxBO.ToDate, ParameterDirection.Input);
                    pr.Add("@ReplyBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pr.Add("@IsReplied", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Both outputs are declared after the action-specific inputs, so they are present
                // whichever branch ran, including an unrecognised action.
                pr.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pr.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure's result sets are loaded into ds. The output parameter values can
                // only be read after this call returns.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveUpdateGetDeleteComplaintBox", ds, tableName, pr);
                List<ComplaintBoxList> objComplaintBoxList = new List<ComplaintBoxList>();
                // A null output value becomes an empty string through Convert.ToString.
                string resultCode = Convert.ToString(pr.GetOutputParamValue("@Rcode"));
                string resultMessage = Convert.ToString(pr.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Tables[0] throws if the procedure returned no result set, and the response
                    // then comes from the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Integer columns use Convert.ToInt32, which throws on DBNull. Text
                            // columns use Convert.ToString, which turns DBNull into "".
                            // ComplaintResources is read back as text.
                            objComplaintBoxList.Add(new ComplaintBoxList()
                            {
                                CompaintId = Convert.ToInt32(item["CompaintId"]),
                                TransportId = Convert.ToInt32(item["TransportId"]),
                                TransportName = Convert.ToString(item["TransportName"]),
                                StaffMasterId = Convert.ToInt32(item["StaffMasterId"]),
                                StaffName = Convert.ToString(item["StaffName"]),
                                ComplaintDetails = Convert.ToString(item["ComplaintDetails"]),
                                ComplaintDate = Convert.ToString(item["ComplaintDate"]),
                                ComplaintResources = Convert.ToString(item["ComplaintResources"]),
                                complainantName = Convert.ToString(item["complainantName"]),
                                complainantContactNo = Convert.ToString(item["complainantContactNo"]),
                                ComplaintDecision = Convert.ToString(item["ComplaintDecision"]),
                                IsActive = Convert.ToString(item["IsActive"]),
                                IsReplied = Convert.ToString(item["IsReplied"]),
                                RepliedDate = Convert.ToString(item["RepliedDate"]),
                            });
                        }
                    }
                    // The shared singleton now exposes this call's rows to any later reader of
                    // objComplaintBoxList.
                    this.objComplaintBoxList = objComplaintBoxList;
                    List<ComplaintBoxBO> objComplaintBoxBOList = new List<ComplaintBoxBO>();
                    // The rows are wrapped in a single ComplaintBoxBO, so responseObject always
                    // holds exactly one element on this path.
                    objComplaintBoxBOList.Add(new ComplaintBoxBO()
                    {
                        complaintBoxList = objComplaintBoxList,
                    });
                    // Zero rows still produce this shape: the procedure's own code and message,
                    // RecordCount 0, and one wrapper holding an empty list.
                    objResponseComplaintBoxBO.responseCode = resultCode;
                    objResponseComplaintBoxBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseComplaintBoxBO.responseObject = objComplaintBoxBOList;
                    objResponseComplaintBoxBO.responseMessage = resultMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject is not assigned on this path; only the code, count and exception
                // message are set.
                objResponseComplaintBoxBO.responseCode = "0";
                objResponseComplaintBoxBO.RecordCount = 0;
                objResponseComplaintBoxBO.responseMessage = ex.Message;
            }
            return objResponseComplaintBoxBO;
        }
    }
}
