/*
 * Sends staff attendance and allowance data to SQL Server stored procedures and reads their
 * results back, with one procedure call per public method. Every method follows the same path. It
 * builds a CommandExecutor from the connection string held in the application's "Setting" table.
 * The save methods also pack request lists into DataTables sent as table-valued parameters. Each
 * method then adds scalar inputs and the @Rcode and @Rmessage outputs, fills a DataSet, and turns
 * each result table into a JSON string returned inside a one-element list of BO.Student on a
 * ResponseStudent. No method reads or writes instance state, and every exception is turned into a
 * response rather than thrown.
 */
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net.Http;
using System.Web;
using dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Saves one month's attendance figures for every staff member in the request and returns
        /// the procedure's code, message and first result table as JSON.
        /// </summary>
        public ResponseStudent SaveStaffSalaryAttendance(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // The response is created before the try, so every path has an object to return. The
            // catch swaps it for a fresh instance, so the caller never receives null.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {

                string ItemRegionTrigram = string.Empty;
                Hashtable htSp = new Hashtable();
                // The connection string is read on each call from the Hashtable stored under
                // "Setting" in HttpContext.Current.Application, so this only works while an
                // ASP.NET request is running. Outside a request, HttpContext.Current is null, the
                // lookup throws, and the catch reports it with code "0". The second argument,
                // true, is passed to CommandExecutor as given.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // ExecuteDataSet fills this DataSet in place. It is the only DataSet the method
                // reads afterwards.
                DataSet ds = new DataSet();
                // One name for one expected result set. Only index 0 is read later.
                string[] strTables = { "Staff Salary Attendance" };
                DataTable dt = new DataTable();
                // These columns carry no type, so every value goes in as a string. The procedure's
                // table type decides how each one is read, so the names and order here must stay
                // in step with it.
                dt.Columns.Add("StaffId");
                dt.Columns.Add("Present");
                dt.Columns.Add("Absent");
                dt.Columns.Add("Leave");
                dt.Columns.Add("Holiday");
                dt.Columns.Add("Arrer");
                dt.Columns.Add("EL");
                dt.Columns.Add("CL");
                dt.Columns.Add("ML");
                dt.Columns.Add("HalfDay");
                dt.Columns.Add("ShortLeave");
                dt.Columns.Add("OverTime");
                dt.Columns.Add("OtherAbsent");
                dt.Columns.Add("OtherLeave");


                // Each request item becomes one DataTable row. For example, a request with three
                // staff entries gives three rows of fourteen values each, and an empty list sends
                // an empty table to the procedure. A null StaffSalaryAttendances list throws on
                // Count and ends in the catch.
                for (int j = 0; j < objStudent.StaffSalaryAttendances.Count; j++)
                {
                    // Values are added by position, so their order must match the column order
                    // declared above and the columns of the table type behind @Attendance.
                    dt.Rows.Add(
                        objStudent.StaffSalaryAttendances[j].StaffId,
                        objStudent.StaffSalaryAttendances[j].Present,
                        objStudent.StaffSalaryAttendances[j].Absent,
                        objStudent.StaffSalaryAttendances[j].Leave,
                        objStudent.StaffSalaryAttendances[j].Holiday,
                        objStudent.StaffSalaryAttendances[j].Arrer,
                        objStudent.StaffSalaryAttendances[j].EL,
                        objStudent.StaffSalaryAttendances[j].CL,
                        objStudent.StaffSalaryAttendances[j].ML,
                        objStudent.StaffSalaryAttendances[j].HalfDay,
                        objStudent.StaffSalaryAttendances[j].ShortLeave,
                        objStudent.StaffSalaryAttendances[j].OverTime,
                        objStudent.StaffSalaryAttendances[j].OtherAbsent,
                        objStudent.StaffSalaryAttendances[j].OtherLeave
                        );
                }



                // The parameter set is built for SQL Server because a table-valued parameter needs
                // SqlDbType.Structured, which DbType has no member for. That is why the table goes
                // through AddSQL while the scalars use Add.
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // The whole attendance table goes in as one structured parameter, so all staff
                // rows for the branch and month are sent in a single call.
                objSPParameters.AddSQL("@Attendance", SqlDbType.Structured, dt, ParameterDirection.Input);
                // BranchId, MonthId and CreatedBy are sent as 32-bit integers exactly as they
                // arrive on the request. Nothing here checks that they are positive or refer to an
                // existing branch or month.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared Output, so the procedure sets their values and
                // they are read back after ExecuteDataSet. Every method in this file copies them
                // into responseCode and responseMessage.
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result tables are filled in the order the procedure returns them and take
                // the names in strTables. The code below reads only the first one, by index.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[InsertOrUpdateStaffAttendance]", ds, strTables, objSPParameters);


                // The output values are read only after the call returns. Convert.ToString turns a
                // missing output into an empty string, so Rcode may be empty rather than a number.
                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // ds is created in this method, and ExecuteDataSet only receives a reference to
                // it, so it is not null at this point and the block runs on every normal return.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // SerializeObject on a DataTable writes a JSON array with one object per
                        // row, keyed by column name. For example, two rows with StaffId and
                        // Present columns become a two-element array of objects with those two
                        // properties.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    // The result is wrapped in a list holding a single BO.Student. Every method in
                    // this file puts that same shape in responseObject.
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegionTrigrams = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // The rows come back as one JSON string in dtasstring, not as objects. When
                    // there are no rows it stays the empty string set at the top.
                    ItemRegionTrigrams.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                    // These assignments run whether or not the first table had rows, so on a
                    // normal return responseCode and responseMessage always come from the
                    // procedure's output values.
                    objResponse.responseCode = Rcode;
                    // RecordCount is the row count of the first result table, so it is zero when
                    // the procedure returned an empty table.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegionTrigrams;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                // Any failure, from the database or from a missing result table, comes back as
                // code "0" with the exception text as the message. Nothing is thrown to the
                // caller.
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                // The catch and the final return both hand back objResponse, so the method has one
                // result object whichever way it exits.
                return objResponse;
            }
            return objResponse;
        }



        /// <summary>
        /// Loads the saved attendance for one branch and month. It takes no table input, only
        /// BranchId and MonthId.
        /// </summary>
        public ResponseStudent GetStaffSalaryAttendance(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Follows the same call-and-serialize path as SaveStaffSalaryAttendance, but builds no
            // table parameter.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {

                string ItemRegionTrigram = string.Empty;
                Hashtable htSp = new Hashtable();
                // A new CommandExecutor is created on every call. No executor is kept or shared
                // between methods.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // The procedure is expected to return one result set. Its name is given here, and
                // the code reads it by index 0.
                string[] strTables = { "Staff Salary" };
                DataTable dt = new DataTable();




                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // Only BranchId and MonthId select what is loaded. No CreatedBy is sent on this
                // read.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The outputs are read only after this call has returned and the DataSet is
                // filled.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffSalaryAttendance]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The table goes back as JSON text rather than as typed objects, so the
                        // column names the procedure returns become the property names the client
                        // reads.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegionTrigrams = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // The JSON string sits in dtasstring. When the first table had no rows,
                    // dtasstring holds the empty string set at the top of the method.
                    ItemRegionTrigrams.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                    objResponse.responseCode = Rcode;
                    // Counts the rows of the single result table. Zero means the branch and month
                    // had no saved attendance rows.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegionTrigrams;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns two result sets, the staff list and the allowance list. They go back as
        /// dtasstring and dtasstring1, in the order the procedure emits them.
        /// </summary>
        public ResponseStudent GetStaffAllowanceTemplateData(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Same call pattern as the other readers, but two result sets are read by index, and
            // their JSON strings are returned side by side.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string ItemRegionTrigram = string.Empty;
                string ItemRegionTrigrams = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Two names, so the procedure must return at least two result sets, staff first
                // and then allowances. Index 1 is read below, so a single result set throws and
                // the call ends in the catch with code "0".
                string[] strTables = { "StaffList", "Allowance List" };
                DataTable dt = new DataTable();

                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // This template call is selected by branch and staff category. It sends no month.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffAllowanceTemplateData]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Each table is serialized on its own, so an empty staff list still lets the
                    // allowance list through, and the reverse.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The staff table is serialized only when it has rows. Otherwise its
                        // string stays empty.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // The allowance table is checked on its own, separately from the staff
                        // table.
                        ItemRegionTrigrams = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegion = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // The staff JSON goes to dtasstring and the allowance JSON to dtasstring1.
                    // Either can be an empty string when its table had no rows.
                    ItemRegion.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram, dtasstring1 = ItemRegionTrigrams });
                    objResponse.responseCode = Rcode;
                    // RecordCount counts only the staff list, not the allowance list.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    // The list holds exactly one BO.Student carrying both JSON strings.
                    objResponse.responseObject = ItemRegion;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        public List<finalList> objfinalList { get; set; }

        /// <summary>
        /// Saves allowance amounts for staff across one or more months. Both input lists go to the
        /// procedure as structured tables in a single call.
        /// </summary>
        public ResponseStudent SaveStaffAlowance(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Builds two table-valued parameters from the request, sends them with the scalar
            // inputs in one call, and returns the first result table as JSON.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {

                string ItemRegionTrigram = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only one result table is read after the save.
                string[] strTables = { "Staff Salary" };
                DataTable dt = new DataTable();
                // These columns carry no type, so each value is stored as a string, and the
                // @SalaryDetails table type decides how it is read. The names and count must match
                // that type.
                dt.Columns.Add("StaffID");
                dt.Columns.Add("StaffName");
                dt.Columns.Add("Designation");
                dt.Columns.Add("HeadName");
                dt.Columns.Add("Type");
                dt.Columns.Add("Amount");

                // A second, separate table for the target months. It is sent as @MonthList beside
                // the salary rows.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("MonthId");
                dt1.Columns.Add("MonthName");


                // Each finalList entry becomes one row. Positional order must match the columns
                // declared above and the @SalaryDetails table type.
                for (int j = 0; j < objStudent.finalList.Count; j++)
                {
                    // For example, if finalList has four entries and MonthList has three,
                    // @SalaryDetails gets four rows and @MonthList gets three. How they are
                    // combined is left to the procedure. A null finalList throws on Count and ends
                    // in the catch.
                    dt.Rows.Add(
                        objStudent.finalList[j].StaffID,
                        objStudent.finalList[j].StaffName,
                        objStudent.finalList[j].Designation,
                        objStudent.finalList[j].HeadName,
                        objStudent.finalList[j].Type,
                        objStudent.finalList[j].Amount
                        );
                }
                // Every month in MonthList is sent together, so the procedure gets all target
                // months in one call.
                for (int j = 0; j < objStudent.MonthList.Count; j++)
                {
                    // Each month contributes its id and name, in the column order declared for
                    // dt1. A null MonthList throws here, after the staff rows are already built,
                    // and nothing is sent.
                    dt1.Rows.Add(
                        objStudent.MonthList[j].MonthId,
                        objStudent.MonthList[j].MonthName
                        );
                }



                // Both structured tables go through AddSQL with SqlDbType.Structured, and the
                // scalar inputs use Add with DbType.
                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                objSPParameters.AddSQL("@SalaryDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSPParameters.AddSQL("@MonthList", SqlDbType.Structured, dt1, ParameterDirection.Input);
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // IsOverride is passed through as given. How existing rows are treated when it is
                // set is decided inside the procedure.
                objSPParameters.Add("@IsOverride", DbType.Int32, objStudent.IsOverride, ParameterDirection.Input);
                objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // The caller's IP address goes to the procedure with the save.
                objSPParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The schema is written in lower case here while the other methods use Salary.
                // Whether the two match is decided by the database's identifier collation.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[SaveStaffAlowance]", ds, strTables, objSPParameters);


                // An output that comes back null or DBNull becomes an empty string through
                // Convert.ToString, so responseCode may be empty.
                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first result table is turned into JSON only when it has rows.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegionTrigrams = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // The save result travels back as JSON text in dtasstring, like the read
                    // methods.
                    ItemRegionTrigrams.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                    objResponse.responseCode = Rcode;
                    // RecordCount reports rows in the returned result table, not the number of
                    // rows sent in @SalaryDetails.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegionTrigrams;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns the allowance heads for a branch and staff category as a single JSON table.
        /// </summary>
        public ResponseStudent GetStaffAllowanceList(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // A single-table read keyed on branch and staff category, returning the rows as JSON
            // in dtasstring.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string ItemRegionTrigram = string.Empty;
                string ItemRegionTrigrams = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // One result set is expected, read by index 0.
                string[] strTables = { "Allowance List" };
                DataTable dt = new DataTable();




                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // CategoryId narrows the list along with BranchId. Both go in as 32-bit integers.
                objSPParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The call fills ds and sets the two output parameters read below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffAllowanceList]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The table is turned into one JSON array string, one object per allowance
                        // row.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegion = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // Only dtasstring is set here, and the other dtasstring fields on the returned
                    // object are left unset.
                    ItemRegion.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                    objResponse.responseCode = Rcode;
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegion;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Builds the monthly salary ledger from five result sets. The procedure must return them
        /// in exactly the order listed in strTables, because each one is read by index.
        /// </summary>
        public ResponseStudent GetStaffSalaryLedger(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Reads five result sets in one call and returns each as its own JSON string on a
            // single BO.Student.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {

                // One string per result set. Each stays empty unless its table has rows.
                string ItemRegionTrigram = string.Empty;
                string ItemRegionTrigram1 = string.Empty;
                string ItemRegionTrigram2 = string.Empty;
                string ItemRegionTrigram3 = string.Empty;
                string ItemRegionTrigram4 = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Index 0 is earning allowances, 1 deductions, 2 attendance, 3 staff headers and 4
                // salary rows. They map to dtasstring through dtasstring4 in that order.
                string[] strTables = { "Earning Allowance List", "Deduction Allowance List", "Attendance List", "Staff Header List", "Salary List" };
                DataTable dt = new DataTable();

                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // Branch, month and staff category are all sent, and together they select the
                // ledger the procedure builds.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSPParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // If the procedure returns fewer than five result sets, reading the missing index
                // throws, and the whole call ends in the catch with no partial data returned.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffMonthlySalarySummary_Dynamic]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Each table that has rows is serialized. A table with no rows leaves its
                    // string empty, so the client has to handle an empty string for any of the
                    // five.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Earning allowances go to the first string when present.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Deduction allowances are serialized independently of the earnings table.
                        ItemRegionTrigram1 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Attendance rows are checked and serialized on their own.
                        ItemRegionTrigram2 = JsonConvert.SerializeObject(ds.Tables[2]);
                    }
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        // Staff header rows are serialized only when present.
                        ItemRegionTrigram3 = JsonConvert.SerializeObject(ds.Tables[3]);
                    }
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        // The salary rows are serialized last. Their presence does not affect
                        // whether the other four are sent.
                        ItemRegionTrigram4 = JsonConvert.SerializeObject(ds.Tables[4]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegionTrigrams = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // All five fields are set even when some are empty strings, so the returned
                    // object always has the same shape.
                    ItemRegionTrigrams.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram, dtasstring1 = ItemRegionTrigram1, dtasstring2 = ItemRegionTrigram2, dtasstring3 = ItemRegionTrigram3, dtasstring4 = ItemRegionTrigram4 });
                    objResponse.responseCode = Rcode;
                    // RecordCount reflects only the earning allowance table, not the salary rows.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegionTrigrams;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Reads attendance figures for the salary module for a branch, month and staff category.
        /// The procedure is in the dbo schema, not Salary.
        /// </summary>
        public ResponseStudent GetAttendanceForSalryModule(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // A single-table read keyed on branch, month and staff category, returning the rows as
            // JSON in dtasstring.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string ItemRegionTrigram = string.Empty;
                string ItemRegionTrigrams = string.Empty;
                Hashtable htSp = new Hashtable();
                // The connection comes from the same application settings as the Salary
                // procedures, even though this procedure lives in another schema.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // The one result set is read by index, whatever name is given here.
                string[] strTables = { "Allowance List" };
                DataTable dt = new DataTable();




                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // All three inputs are sent as 32-bit integers taken directly from the request.
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSPParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAttendanceForSalryModule]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The attendance rows become one JSON array string.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegion = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // The JSON string is returned in dtasstring of the single BO.Student in the
                    // list.
                    ItemRegion.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                    objResponse.responseCode = Rcode;
                    // RecordCount is the number of attendance rows returned.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegion;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns the staff list and allowance list used to build the attendance sheet for a
        /// month, as dtasstring and dtasstring1.
        /// </summary>
        public ResponseStudent GetStaffAttendanceTemplate(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Reads two result sets, staff and allowances, like GetStaffAllowanceTemplateData, but
            // also sends MonthId.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string ItemRegionTrigram = string.Empty;
                string ItemRegionTrigrams = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Two result sets are expected. Index 1 is read below, so a procedure returning
                // only one throws and ends in the catch.
                string[] strTables = { "StaffList", "Allowance List" };
                DataTable dt = new DataTable();

                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // MonthId is sent here, unlike the allowance template call, so the staff list can
                // depend on the month.
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSPParameters.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Output values are read straight after this call, once the DataSet is filled.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffAttendanceTemplate]", ds, strTables, objSPParameters);
                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The staff table is serialized only when it has rows.
                        ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // The allowance table is checked separately, so an empty staff list does
                        // not stop it.
                        ItemRegionTrigrams = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegion = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                    // Staff JSON goes to dtasstring and allowance JSON to dtasstring1, either of
                    // which may be empty.
                    ItemRegion.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram,dtasstring1= ItemRegionTrigrams });
                    objResponse.responseCode = Rcode;
                    // RecordCount counts only the staff list.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = ItemRegion;
                    objResponse.responseMessage = Rmessage;
                }
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Saves an uploaded attendance sheet. Unlike the other methods, its table columns are
        /// typed, so a value that cannot convert to the column type fails at Rows.Add and ends in
        /// the catch below.
        /// </summary>
        public ResponseStudent UploadStaffAttendanceTemplate(global::BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Packs the uploaded rows into a typed table, sends it with the scalar inputs in one
            // call, and returns the first result table as JSON.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string ItemRegionTrigram = string.Empty;
                Hashtable htSp = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // One result set is expected, and it is read only after checking that it exists.
                string[] strTables = { "AttendanceResult" };
                DataTable dt = new DataTable();

                #region dt structure
                // The column order and types must match the table type behind @StaffAttendanceTVP.
                // Year is a string, while Month and the category id are integers.
                dt.Columns.Add("StaffId", typeof(int));
                dt.Columns.Add("StaffName", typeof(string));
                dt.Columns.Add("DesignationName", typeof(string));
                // StaffcategoryId is typed as an integer, so a value that cannot convert to int
                // fails when its row is added.
                dt.Columns.Add("StaffcategoryId", typeof(int));
                dt.Columns.Add("StaffCategory", typeof(string));
                dt.Columns.Add("MonthName", typeof(string));
                // Month is typed as an integer while MonthName holds the text, and both are sent
                // for every row.
                dt.Columns.Add("Month", typeof(int));
                dt.Columns.Add("Year", typeof(string));
                // The day and leave totals are decimal so that fractional values such as half days
                // can be kept.
                dt.Columns.Add("TotalDays", typeof(decimal));
                dt.Columns.Add("TotalPresent", typeof(decimal));
                dt.Columns.Add("TotalAbsent", typeof(decimal));
                dt.Columns.Add("CL_Leave", typeof(decimal));
                dt.Columns.Add("EL_Leave", typeof(decimal));
                dt.Columns.Add("ML_Leave", typeof(decimal));
                dt.Columns.Add("DL_Leave", typeof(decimal));
                dt.Columns.Add("TotalLeave", typeof(decimal));
                dt.Columns.Add("TotalOvertimeDays", typeof(decimal));
                dt.Columns.Add("TotalOvertimeHours", typeof(decimal));
                dt.Columns.Add("TotalWorkingDays", typeof(decimal));
                dt.Columns.Add("TotalHolidays", typeof(decimal));
                #endregion

                // An empty upload list still calls the procedure, with an empty table.
                foreach (var item in objStudent.StaffAttendanceUploadVM)
                {
                    // Rows.Add converts each value to its column type by position. For example, a
                    // TotalPresent of 21.5 is kept as 21.5 in its decimal column, while a StaffId
                    // that cannot become an int throws and ends in the catch. A null
                    // StaffAttendanceUploadVM throws at the foreach.
                    dt.Rows.Add(
                        item.StaffId,
                        item.StaffName,
                        item.DesignationName,
                        item.StaffcategoryId,
                        item.StaffCategory,
                        item.MonthName,
                        item.Month,
                        item.Year,
                        item.TotalDays,
                        item.TotalPresent,
                        item.TotalAbsent,
                        item.CL_Leave,
                        item.EL_Leave,
                        item.ML_Leave,
                        item.DL_Leave,
                        item.TotalLeave,
                        item.TotalOvertimeDays,
                        item.TotalOvertimeHours,
                        item.TotalWorkingDays,
                        item.TotalHolidays
                    );
                }


                SpParameters objSPParameters = new SpParameters(RdbmsType.SqlServer);
                // The typed table goes in as one structured parameter, followed by branch, month,
                // override flag, creator and the caller's IP address.
                objSPParameters.AddSQL("@StaffAttendanceTVP", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSPParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSPParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                // IsOverride is sent as given. What it changes about existing rows is decided
                // inside the procedure.
                objSPParameters.Add("@IsOverride", DbType.Int32, objStudent.IsOverride, ParameterDirection.Input);
                objSPParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress and is sent as a string.
                objSPParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's result set, if any, fills ds, and its outputs are read next.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[salary].[SaveStaffAttendanceUpload]", ds, strTables, objSPParameters);


                var Rcode = Convert.ToString(objSPParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSPParameters.GetOutputParamValue("@Rmessage"));

                // Here the result is checked for at least one table before index 0 is read. With
                // no rows the JSON string stays empty.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The result table is serialized only when it exists and has rows.
                    ItemRegionTrigram = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                List<global::BusinessLayer.VALRIVEX.BO.Student> ItemRegionTrigrams = new List<global::BusinessLayer.VALRIVEX.BO.Student>();

                // dtasstring holds the JSON string, or the empty string when no rows came back.
                ItemRegionTrigrams.Add(new global::BusinessLayer.VALRIVEX.BO.Student { dtasstring = ItemRegionTrigram });
                // Unlike the other methods, these assignments are not inside a null check, so they
                // run on every normal return.
                objResponse.responseCode = Rcode;
                // A procedure that returns no result set gives a count of zero.
                objResponse.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                objResponse.responseObject = ItemRegionTrigrams;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception ea)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ea.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
