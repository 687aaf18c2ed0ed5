/*
 * Builds one stored procedure call that saves, updates, lists, filters by date or changes the
 * status of transport expense records, then turns the returned rows into a response object. A
 * single lazily created shared instance serves all callers and keeps the last call's mapped rows
 * in a public list property. The method reads the requested action and copies values from the last
 * item of the request's expense list into locals. It adds the same named parameters, with real
 * values or nulls depending on the action, runs the procedure, reads two output parameters and
 * converts each result row back into an expense item. Every failure inside the method is caught
 * and turned into a response with code "0" and the exception's message.
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class TransportExpenses
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until the getter below is first
        /// read.
        /// </summary>
        private static TransportExpenses objectTransportExpenses;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read,
        /// so state held on it, such as the result list below, is seen by all callers.
        /// </summary>
        public static TransportExpenses _getInstance
        {
            get
            {
                if (objectTransportExpenses == null)
                {
                    objectTransportExpenses = new TransportExpenses();
                }

                return objectTransportExpenses;
            }
        }

        /// <summary>
        /// Replaced on each call of the method below with the list that call builds from the result
        /// rows. Because the instance is shared, it reflects whichever call ran last; after a
        /// failing call it may hold a partial or empty list, or be unchanged, depending on where
        /// the failure happened.
        /// </summary>
        public List<ExpensesList> objExpensesList { get; set; }
        public ResponseTransportExpensesBO SaveUpdateGetTransportExpenses(TransportExpensesBO objTransportExpensesBO)
        {

            // Returned on every path; on failure only its code, count and message are set, so
            // responseObject keeps whatever default the type gives it.
            ResponseTransportExpensesBO objResponseTransportExpenses = new ResponseTransportExpensesBO();
            try
            {
                DataSet DS = new DataSet();
                Hashtable obj = new Hashtable();
                // Reads the connection string from the application-level Setting hashtable.
                // HttpContext.Current is null outside a web request, so calling this method off a
                // request thread throws and ends in the catch block.
                CommandExecutor objCmdExecute = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] targetTables = { "Transport Master" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // These locals start as empty strings and zero, and keep those values for any
                // field the chosen action does not copy from the request.
                string ExpensesType = "";
                string driverName = "";
                string conductorName = "";
                string billCopyFile = "";
                string billdatestr = "";
                string repairCompany = "";
                string VerifyBy = "";
                string quantity = "";
                string Remark = "";
                int Id = 0;
                int TransportId = 0;
                string isActive = "";
                string ExpenseAmount = "";
                // @Action is added before any branch, so every call passes it, recognised or not.
                // A null Action makes the ToLower call below throw, which the catch turns into an
                // error response.
                string metereading = ""; spParameters.Add("@Action", DbType.String, objTransportExpensesBO.Action, ParameterDirection.Input);

                // The get branch sends only the transport id; every other input is DBNull, so the
                // procedure receives SQL NULL for them.
                if (objTransportExpensesBO.Action.ToLower() == "get")
                {

                    // Each pass overwrites TransportId, so only the last item counts. An empty
                    // list leaves it at 0, and a null list throws inside the foreach.
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        TransportId = objexp.TransportId;
                    }
                   
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Billdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportExpensesBO.Action.ToLower() == "update")
                {
                    // Copies every field of the last item. With an empty list all strings stay
                    // empty and the bill date parse below throws a FormatException, so an update
                    // needs at least one item.
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        Id = objexp.Id;
                        TransportId = objexp.TransportId;
                        ExpensesType = objexp.ExpensesType;
                        ExpenseAmount = objexp.ExpensesAmount;
                        driverName = objexp.DriverName;
                        isActive = objexp.IsActive;
                        conductorName = objexp.ConductorName;
                        metereading = objexp.MeterReading;
                        billCopyFile = objexp.BillCopyFile;
                        billdatestr = objexp.Billdate;
                        repairCompany = objexp.RepairCompanyName;
                        VerifyBy = objexp.VerifyBy;
                        quantity = objexp.Quantity;
                        Remark = objexp.Remarks;
                        isActive = objexp.IsActive;
                    }
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, ExpensesType, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, ExpenseAmount, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, driverName, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, conductorName, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, metereading, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, billCopyFile, ParameterDirection.Input);
                    // The request carries the bill date as dd-MM-yyyy, and ParseExact with the
                    // invariant culture rejects any other layout. The value is re-sent as
                    // yyyy-MM-dd text, so a day-first entry reaches the procedure year-first.
                    DateTime dtbillDate = DateTime.ParseExact(billdatestr, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@Billdate", DbType.String,dtbillDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, repairCompany, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, VerifyBy, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, quantity, ParameterDirection.Input);
                    // CreatedBy is taken from the request object itself, not from the list item.
                    spParameters.Add("@CreatedBy", DbType.Int32, objTransportExpensesBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, Remark, ParameterDirection.Input);
                    // The caller's IP address comes from a shared helper and is sent along with
                    // the write.
                    spParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Only the text active, in any letter case, maps to 1. Inactive, an empty
                    // string or any other value maps to 0, and a null value throws on ToLower.
                    if (isActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objTransportExpensesBO.Action.ToLower() == "save")
                {
                    // Copies the same fields as update except Id, which is not read here and is
                    // sent as DBNull below, so the procedure receives no id on save.
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        TransportId = objexp.TransportId;
                        ExpensesType = objexp.ExpensesType;
                        ExpenseAmount = objexp.ExpensesAmount;
                        driverName = objexp.DriverName;
                        conductorName = objexp.ConductorName;
                        metereading = objexp.MeterReading;
                        billCopyFile = objexp.BillCopyFile;
                        billdatestr = objexp.Billdate;
                        repairCompany = objexp.RepairCompanyName;
                        VerifyBy = objexp.VerifyBy;
                        quantity = objexp.Quantity;
                        Remark = objexp.Remarks;
                       isActive = objexp.IsActive;
                    }
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, ExpensesType, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, ExpenseAmount, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, driverName, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, conductorName, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, metereading, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, billCopyFile, ParameterDirection.Input);
                    // Same dd-MM-yyyy to yyyy-MM-dd conversion as the update branch. An empty or
                    // differently shaped bill date throws here, before the procedure is reached,
                    // so nothing is written.
                    DateTime dtbillDate = DateTime.ParseExact(billdatestr, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@Billdate", DbType.String, dtbillDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, repairCompany, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, VerifyBy, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, quantity, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objTransportExpensesBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, Remark, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // A separate if rather than part of the chain above; it sends the transport id and
                // a date range and leaves every record field NULL.
                if (objTransportExpensesBO.Action.ToLower() == "getbetweendate")
                {
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        TransportId = objexp.TransportId;
                    }
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Billdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Both bounds must be in dd-MM-yyyy form; a null or malformed FromDate or
                    // ToDate throws before the procedure runs.
                    DateTime dtfromDate = DateTime.ParseExact(objTransportExpensesBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime dttoDate = DateTime.ParseExact(objTransportExpensesBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@fromDate", DbType.String, dtfromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, dttoDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // Differs from getbetweendate in that FromDate and ToDate are passed through as
                // received, without parsing or reordering, so no date format is enforced here.
                if (objTransportExpensesBO.Action.ToLower() == "getbetweendatewithtransport")
                {
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        TransportId = objexp.TransportId;
                    }
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Billdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@fromDate", DbType.String, objTransportExpensesBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, objTransportExpensesBO.ToDate, ParameterDirection.Input);
                }
                // Sends the record id, the transport id and the mapped active flag. Unlike update
                // and save, @ipAddress is sent as NULL here.
                if (objTransportExpensesBO.Action.ToLower() == "changestatus")
                {
                    foreach (ExpensesList objexp in objTransportExpensesBO.expensesList)
                    {
                        // Only the last item's id and status are used, so changing several records
                        // takes one call per record.
                        Id = objexp.Id;
                        isActive = objexp.IsActive;
                        TransportId=objexp.TransportId;
                    }
                    spParameters.Add("@TransportId", DbType.Int32, TransportId, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    spParameters.Add("@ExpensesType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ExpensesAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DriverName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@MeterReading", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BillCopyFile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Billdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@RepairCompanyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@VerifyBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The two output parameters are registered on every path. Their values are read
                // back after the call but reach the response only when rows come back.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The same procedure serves reads and writes for every action; whatever rows it
                // returns are read from the first table of DS.
                objCmdExecute.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddUpdateGetTransportExpenses", DS, targetTables, spParameters);
                List<ExpensesList> objExpensesList = new List<ExpensesList>();
                // The property is pointed at the new list before any rows are added, so it ends up
                // holding the same items the response carries. If mapping fails midway, it holds
                // the rows mapped so far.
                this.objExpensesList = objExpensesList;
                // @Rcode is declared Int16 but is converted to text for the response's string
                // code.
                string code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (DS != null)
                {
                    // Indexing Tables[0] throws if the procedure returned no result set, and the
                    // catch reports that as an error.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow DataRowShift in DS.Tables[0].Rows)
                        {
                            // Each row must contain every column named below, or the lookup
                            // throws. Convert.ToInt32 and Convert.ToDateTime throw on DBNull,
                            // while Convert.ToString turns DBNull into an empty string, so a NULL
                            // id, branch, transport or bill date fails the whole call. The bill
                            // date goes back out as dd-MM-yyyy text, the layout save and update
                            // expect.
                            objExpensesList.Add(new ExpensesList
                            {
                                Id = Convert.ToInt32(DataRowShift["Id"]),
                                BranchId = Convert.ToInt32(DataRowShift["BranchId"]),
                                BranchName = Convert.ToString(DataRowShift["BranchName"]),
                                ExpensesType = Convert.ToString(DataRowShift["ExpensesType"]),
                                ExpensesTypeName = Convert.ToString(DataRowShift["ExpensesTypeName"]),
                                ExpensesAmount = Convert.ToString(DataRowShift["ExpensesAmount"]),
                                DriverName = Convert.ToString(DataRowShift["DriverName"]),
                                TransportId = Convert.ToInt32(DataRowShift["TransportId"]),
                                TransportName = Convert.ToString(DataRowShift["TransportName"]),
                                ConductorName = Convert.ToString(DataRowShift["ConductorName"]),
                                MeterReading = Convert.ToString(DataRowShift["MeterReading"]),
                                BillCopyFile = Convert.ToString(DataRowShift["BillCopyFile"]),
                                Billdate = Convert.ToDateTime(DataRowShift["Billdate"]).ToString("dd-MM-yyyy"),
                                RepairCompanyName = Convert.ToString(DataRowShift["RepairCompanyName"]),
                                VerifyBy = Convert.ToString(DataRowShift["VerifyBy"]),
                                Quantity = Convert.ToString(DataRowShift["Quantity"]),
                                Remarks = Convert.ToString(DataRowShift["Remarks"]),
                                IsActive = Convert.ToString(DataRowShift["IsActive"])
                            });
                        }
                        // The items are wrapped in a single TransportExpensesBO, so responseObject
                        // is a one-element list whose only entry holds all rows.
                        List<TransportExpensesBO> objTransportExpensesList = new List<TransportExpensesBO>();
                        objTransportExpensesList.Add(new TransportExpensesBO
                        {
                            expensesList = objExpensesList
                        });
                       
                        objResponseTransportExpenses.responseCode = code;
                        // RecordCount equals the number of rows returned; for example, 3 rows give
                        // a count of 3 and a three-item expense list.
                        objResponseTransportExpenses.RecordCount = DS.Tables[0].Rows.Count;
                        objResponseTransportExpenses.responseObject = objTransportExpensesList;
                        objResponseTransportExpenses.responseMessage = message;
                    }
                    else
                    {
                        // When no rows come back, the procedure's own code and message are dropped
                        // and code "0" is returned. A save or update whose procedure returns no
                        // rows is therefore reported the same way as an empty search.
                        objResponseTransportExpenses.responseMessage = "No Record exist";
                        objResponseTransportExpenses.RecordCount = 0;
                        objResponseTransportExpenses.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing, conversion or the database call, yields
                // code "0", a zero count and the exception message; nothing is rethrown.
                objResponseTransportExpenses.responseCode = "0";
                objResponseTransportExpenses.RecordCount = 0;
                objResponseTransportExpenses.responseMessage = ex.Message;
            }
            return objResponseTransportExpenses;
        }
    }
}
