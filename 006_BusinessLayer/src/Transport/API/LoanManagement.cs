/*
 * Lists, saves, updates, deletes and switches notification on vehicle loan records, all through
 * the one stored procedure Transport.AddUpdateGetTransportLoan. AddUpdateDeleteGetTransportLoan
 * chooses a parameter set by comparing the request's Action, lowercased, with "get", "save",
 * "update", "delete" and "notificationstatus". It takes field values from the request's
 * loanManagementList. After the procedure runs, rows of its first result table become
 * LoanManagementList items, and that list is recorded on the shared instance. The list is returned
 * inside a ResponseLoanManagementBO together with the procedure's @Rcode and @Rmessage. Exceptions
 * inside the try block come back as code "0" with the exception message instead of being thrown.
 */
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class LoanManagement
    {
        private static LoanManagement objectLoanManagement;
        /// <summary>
        /// The first read creates the single instance, and later reads return it. Every caller
        /// using _getInstance therefore shares objLoanManagementList.
        /// </summary>
        public static LoanManagement _getInstance
        {
            get
            {
                if (objectLoanManagement == null)
                {
                    objectLoanManagement = new LoanManagement();
                }
                return objectLoanManagement;
            }
        }

        public List<LoanManagementList> objLoanManagementList { get; set; }

        public ResponseLoanManagementBO AddUpdateDeleteGetTransportLoan(LoanManagementBO objLoanManagementBO)
        {
            ResponseLoanManagementBO objLoanManagementResponseBO = new ResponseLoanManagementBO();
            try
            {
                DataSet ds = new DataSet();
                System.Collections.Hashtable objHashtable = new System.Collections.Hashtable();

                // The connection string comes from the "Setting" hashtable in ASP.NET application
                // state, so a current HTTP request must exist. Otherwise HttpContext.Current is
                // null and the failure is returned through the catch block.
                CommandExecutor objCmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                string[] TableNames = { "LoanMaster" };

                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);

                // These defaults are what a branch sends when loanManagementList is empty: empty
                // strings, zero ids, zero amounts and a NotificationDay of 0.
                string LoanStartDate = "";
                string LoanEndDate = "";
                string LoanCordinator = "";
                string CordinatorContactNo = "";
                string NotificationStatus = "";
                string LoanDuration = "";
                string BankName = "";
                string DueDate = "";
                int NotificationDay = 0;
                int TransportId = 0;
                int Id = 0;
                double ExShowRoomAmount = 0;
                double LoanAmount = 0;
                double PermonthInstallment = 0;


                // @Action is sent with its original casing, while the branches compare the
                // lowercased text. For example, "Save" selects the save branch, yet the procedure
                // receives "Save" exactly as typed.
                objParams.Add("@Action", DbType.String, objLoanManagementBO.Action, ParameterDirection.Input);

                if (objLoanManagementBO.Action.ToLower()== "get")
                {
                    // Each pass overwrites TransportId, so the last list entry decides the value,
                    // and an empty list leaves it at 0.
                    foreach (LoanManagementList objLoanManagementList in objLoanManagementBO.loanManagementList)
                    {
                        TransportId = objLoanManagementList.TransportId;
                    }

                    // For get, only TransportId and BranchId carry values; @Id and all the loan
                    // fields go to the procedure as DBNull.
                    objParams.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    objParams.Add("@ExShowRoomAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanDuration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@PermonthInstallment", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@Bankname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanCordinator", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@CordinatorContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objLoanManagementBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objLoanManagementBO.Action.ToLower() == "save")
                {
                    // The locals are overwritten on every pass. With several entries only the last
                    // one is saved, and with none the zero and empty defaults above are sent.
                    foreach (LoanManagementList objLoanManagementList in objLoanManagementBO.loanManagementList)
                    {
                        TransportId = objLoanManagementList.TransportId;
                        LoanStartDate = objLoanManagementList.LoanStartDate;
                        LoanEndDate = objLoanManagementList.LoanEndDate;
                        LoanCordinator = objLoanManagementList.LoanCordinator;
                        CordinatorContactNo = objLoanManagementList.CordinatorContactNo;
                        NotificationStatus = objLoanManagementList.NotificationStatus;
                        LoanDuration = objLoanManagementList.LoanDuration;
                        NotificationDay = objLoanManagementList.NotificationDay;
                        ExShowRoomAmount = objLoanManagementList.ExShowRoomAmount;
                        LoanAmount = objLoanManagementList.LoanAmount;
                        PermonthInstallment = objLoanManagementList.PermonthInstallment;
                        BankName = objLoanManagementList.Bankname;
                        DueDate = objLoanManagementList.DueDate;
                    }

                    // Save always sends @Id as DBNull, whereas update sends the entry's Id.
                    // CreatedBy and the address from CommonMethods.GetIPAddress are sent with the
                    // record.
                    objParams.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    objParams.Add("@ExShowRoomAmount", DbType.Decimal, ExShowRoomAmount, ParameterDirection.Input);
                    objParams.Add("@LoanAmount", DbType.Decimal, LoanAmount, ParameterDirection.Input);
                    objParams.Add("@LoanDuration", DbType.String, LoanDuration, ParameterDirection.Input);
                    objParams.Add("@PermonthInstallment", DbType.Decimal, PermonthInstallment, ParameterDirection.Input);
                    objParams.Add("@Bankname", DbType.String, BankName, ParameterDirection.Input);
                    // Dates arrive as dd-MM-yyyy and go to the procedure as yyyy-MM-dd strings, so
                    // "31-12-" plus a four-digit year is sent as that year followed by "-12-31". A
                    // null or empty date leaves the parameter out entirely instead of sending
                    // DBNull. Text in any other layout makes ParseExact throw a FormatException,
                    // which the catch block returns as code "0".
                    if (!String.IsNullOrEmpty(DueDate))
                    {
                        var dateTime = DateTime.ParseExact(DueDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofDueDate = dateTime.ToString("yyyy-MM-dd");
                        objParams.Add("@DueDate", DbType.String, DateofDueDate, ParameterDirection.Input);
                    }
                    // Each date is checked on its own, so one date can be sent while another is
                    // omitted from the same call.
                    if (!String.IsNullOrEmpty(LoanStartDate))
                    {
                        var dateTime = DateTime.ParseExact(LoanStartDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofLoanStartDate = dateTime.ToString("yyyy-MM-dd");
                        objParams.Add("@LoanStartDate", DbType.String, DateofLoanStartDate, ParameterDirection.Input);
                    }
                    if (!String.IsNullOrEmpty(LoanEndDate))
                    {
                        var dateTimeEnd = DateTime.ParseExact(LoanEndDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofLoanEndDate = dateTimeEnd.ToString("yyyy-MM-dd");
                        objParams.Add("@LoanEndDate", DbType.String, DateofLoanEndDate, ParameterDirection.Input);
                    }
                    objParams.Add("@LoanCordinator", DbType.String, LoanCordinator, ParameterDirection.Input);
                    objParams.Add("@CordinatorContactNo", DbType.String, CordinatorContactNo, ParameterDirection.Input);
                    objParams.Add("@NotificationDay", DbType.Int32, NotificationDay, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objLoanManagementBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objLoanManagementBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // Only the text "active", in any casing, sends 1. Every other value, including
                    // an empty string, sends 0. A null NotificationStatus throws here, before the
                    // procedure runs.
                    if(NotificationStatus.ToLower()== "active")
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objLoanManagementBO.Action.ToLower() == "update")
                {
                    // Update reads the same fields as save plus Id, again from the last entry
                    // only. An empty list sends Id 0 along with the defaults.
                    foreach (LoanManagementList objLoanManagementList in objLoanManagementBO.loanManagementList)
                    {
                        Id = objLoanManagementList.Id;
                        TransportId = objLoanManagementList.TransportId;
                        LoanStartDate = objLoanManagementList.LoanStartDate;
                        LoanEndDate = objLoanManagementList.LoanEndDate;
                        LoanCordinator = objLoanManagementList.LoanCordinator;
                        CordinatorContactNo = objLoanManagementList.CordinatorContactNo;
                        NotificationStatus = objLoanManagementList.NotificationStatus;
                        LoanDuration = objLoanManagementList.LoanDuration;
                        NotificationDay = objLoanManagementList.NotificationDay;
                        ExShowRoomAmount = objLoanManagementList.ExShowRoomAmount;
                        LoanAmount = objLoanManagementList.LoanAmount;
                        PermonthInstallment = objLoanManagementList.PermonthInstallment;
                        BankName = objLoanManagementList.Bankname;
                        DueDate = objLoanManagementList.DueDate;
                    }

                    // Here @Id carries the entry's Id rather than DBNull; the remaining parameters
                    // match the save branch one for one.
                    objParams.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    objParams.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    objParams.Add("@ExShowRoomAmount", DbType.Decimal, ExShowRoomAmount, ParameterDirection.Input);
                    objParams.Add("@LoanAmount", DbType.Decimal, LoanAmount, ParameterDirection.Input);
                    objParams.Add("@LoanDuration", DbType.String, LoanDuration, ParameterDirection.Input);
                    objParams.Add("@PermonthInstallment", DbType.Decimal, PermonthInstallment, ParameterDirection.Input);
                    objParams.Add("@Bankname", DbType.String, BankName, ParameterDirection.Input);
                    // The dates are converted from dd-MM-yyyy to yyyy-MM-dd, and left out when
                    // empty, exactly as in save.
                    if (!String.IsNullOrEmpty(DueDate))
                    {
                        var dateTime = DateTime.ParseExact(DueDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofDueDate = dateTime.ToString("yyyy-MM-dd");
                        objParams.Add("@DueDate", DbType.String, DateofDueDate, ParameterDirection.Input);
                    }
                    if (!String.IsNullOrEmpty(LoanStartDate))
                    {
                        var dateTime = DateTime.ParseExact(LoanStartDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofLoanStartDate = dateTime.ToString("yyyy-MM-dd");
                        objParams.Add("@LoanStartDate", DbType.String, DateofLoanStartDate, ParameterDirection.Input);
                    }
                    if (!String.IsNullOrEmpty(LoanEndDate))
                    {
                        var dateTimeEnd = DateTime.ParseExact(LoanEndDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        string DateofLoanEndDate = dateTimeEnd.ToString("yyyy-MM-dd");
                        objParams.Add("@LoanEndDate", DbType.String, DateofLoanEndDate, ParameterDirection.Input);
                    }
                    objParams.Add("@LoanCordinator", DbType.String, LoanCordinator, ParameterDirection.Input);
                    objParams.Add("@CordinatorContactNo", DbType.String, CordinatorContactNo, ParameterDirection.Input);
                    objParams.Add("@NotificationDay", DbType.Int32, NotificationDay, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, objLoanManagementBO.CreatedBy, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objLoanManagementBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // The status maps the same way as in save: "active" in any casing gives 1,
                    // anything else gives 0, and null throws.
                    if (NotificationStatus.ToLower() == "active")
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objLoanManagementBO.Action.ToLower() == "delete")
                {
                    // Delete reads only Id and TransportId, from the last entry. Every loan field,
                    // CreatedBy and IpAddress are sent as DBNull, and an empty list sends Id 0.
                    foreach (LoanManagementList objLoanManagementList in objLoanManagementBO.loanManagementList)
                    {
                        Id = objLoanManagementList.Id;
                        TransportId = objLoanManagementList.TransportId;
                    }

                    objParams.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    objParams.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    objParams.Add("@ExShowRoomAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanDuration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@PermonthInstallment", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@Bankname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanCordinator", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@CordinatorContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objLoanManagementBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objLoanManagementBO.Action.ToLower() == "notificationstatus")
                {
                    // This branch reads Id, TransportId and NotificationStatus from the last
                    // entry. The status is sent as 1 or 0 under the same rule as save, and every
                    // other loan field goes as DBNull.
                    foreach (LoanManagementList objLoanManagementList in objLoanManagementBO.loanManagementList)
                    {
                        Id = objLoanManagementList.Id;
                        TransportId = objLoanManagementList.TransportId;
                        NotificationStatus = objLoanManagementList.NotificationStatus;
                    }

                    objParams.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    objParams.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    objParams.Add("@ExShowRoomAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanAmount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanDuration", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@PermonthInstallment", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@Bankname", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@LoanCordinator", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@CordinatorContactNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (NotificationStatus.ToLower() == "active")
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objParams.Add("@NotificationStatus", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objParams.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParams.Add("@BranchId", DbType.Int32, objLoanManagementBO.BranchId, ParameterDirection.Input);
                    objParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The output parameters are added after the branch-specific ones, so they are
                // present for every Action, including one that matched no branch.
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            // One procedure serves all five actions. Whatever rows it returns after a save,
            // update, delete or status change are mapped exactly like the rows of a get.
            objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddUpdateGetTransportLoan", ds, TableNames, objParams);
                // Each call maps its rows into its own list. The shared property only points at
                // the list of the most recent call.
                List<LoanManagementList> loanRows = new List<LoanManagementList>();
                this.objLoanManagementList = loanRows;

                // The outputs are read only after the call and are copied into the response
                // unchecked.
                string rcode = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    
                    // ds.Tables[0] throws if the procedure produced no result set, and that
                    // failure also ends in the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Unlike the bus list, no column here is null-guarded. A DBNull in Id,
                            // BranchId, TransportId, an amount, a date or NotificationDay makes
                            // Convert throw, and the catch block then drops the whole result.
                            // String columns holding DBNull become "" through Convert.ToString.
                            // Dates come back as dd-MM-yyyy, the layout save and update parse, so
                            // a fetched item's dates can be sent back unchanged.
                            loanRows.Add(new LoanManagementList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                TransportNo = Convert.ToString(dr["TransportNo"]),
                                ExShowRoomAmount = Convert.ToDouble(dr["ExShowRoomAmount"]),
                                LoanAmount = Convert.ToDouble(dr["LoanAmount"]),
                                LoanDuration = Convert.ToString(dr["LoanDuration"]),
                                PermonthInstallment = Convert.ToDouble(dr["PermonthInstallment"]),
                                DueDate = Convert.ToDateTime(dr["DueDate"]).ToString("dd-MM-yyyy"),
                                Bankname = Convert.ToString(dr["Bankname"]),
                                LoanStartDate = Convert.ToDateTime(dr["LoanStartDate"]).ToString("dd-MM-yyyy"),
                                LoanEndDate = Convert.ToDateTime(dr["LoanEndDate"]).ToString("dd-MM-yyyy"),
                                LoanCordinator = Convert.ToString(dr["LoanCordinator"]),
                                CordinatorContactNo = Convert.ToString(dr["CordinatorContactNo"]),
                                NotificationDay = Convert.ToInt32(dr["NotificationDay"]),
                                NotificationStatus = Convert.ToString(dr["NotificationStatus"]),
                            });
                        }
                    }

                    // Unlike the bus status call, the response is filled even with zero rows. In
                    // that case responseObject holds one LoanManagementBO with an empty list,
                    // RecordCount is 0, and the code and message still come from the procedure.
                    List<LoanManagementBO> BOobject = new List<LoanManagementBO>();
                    BOobject.Add(new LoanManagementBO() { loanManagementList = loanRows });

                    objLoanManagementResponseBO.responseCode = rcode;
                    // Every row is either mapped or the call fails, so this count always equals
                    // loanRows.Count.
                    objLoanManagementResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    objLoanManagementResponseBO.responseObject = BOobject;
                    objLoanManagementResponseBO.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // Failures anywhere in the try block land here, including date parsing on the way
                // in and conversion on the way out. They yield code "0", a zero count and the
                // exception text, with responseObject left unassigned.
                objLoanManagementResponseBO.responseCode = "0";
                objLoanManagementResponseBO.RecordCount = 0;
                objLoanManagementResponseBO.responseMessage = ex.Message;
            }

            return objLoanManagementResponseBO;
        }
    }
}
