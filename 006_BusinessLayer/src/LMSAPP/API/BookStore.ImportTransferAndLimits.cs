/*
 * Wraps library stored procedures for book search, branch transfer, Excel import, book record
 * reports, student and staff borrowing limits, accession lookup and a student issue summary, each
 * behind a method returning a ResponseBookMaster. Each method reads the connection string from the
 * application's "Setting" table, fills SpParameters with inputs plus the @rcode and @rmessage
 * outputs, runs the procedure and copies those outputs into the response. Query methods pass a
 * lone result table back as a JSON string, while the import sends its rows as a table-valued
 * parameter. Each method resets the shared objBookList field, and any exception becomes code "0"
 * with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.LMSAPP.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        /// <summary>
        /// Searches books by book id, school, branch, a filter category with its text and a library
        /// type. All of these go unchanged to usp_BindBooksByFilterWithType, and the caller gets
        /// the procedure's code and message plus the result rows as JSON.
        /// </summary>
        public ResponseBookMaster GetBookByFilterWithTYPE(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                // The connection string comes from the Hashtable stored under "Setting" in
                // HttpContext.Current.Application, so this only works inside an ASP.NET request
                // where that entry exists; outside a request HttpContext.Current is null, and the
                // resulting exception ends in the catch block as code "0".
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                // Table name handed to ExecuteDataSet; it does not appear in the JSON, because
                // Json.NET writes a DataTable as an array of row objects keyed by column name.
                string[] dataSetTables = { "AppAccess" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@bookid", DbType.Int64, bookMaster.BookID, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@FilterCategory", DbType.String, bookMaster.FilterCategory, ParameterDirection.Input);
                parameters.Add("@FilterTxt", DbType.String, bookMaster.FilterTxt, ParameterDirection.Input);
                parameters.Add("@LibraryType", DbType.String, bookMaster.LibraryType, ParameterDirection.Input);        
                // @rcode and @rmessage are output parameters, so their values only exist after the
                // procedure has run, which is why they are read right after the call.
                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBooksByFilterWithType", ds, dataSetTables, parameters);
                // Convert.ToString turns a null or DBNull value into an empty string, so rcode is
                // "" rather than null when no code comes back.
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    // Only a single result set is serialised; with no table or with several tables
                    // dtasstring stays empty, and the response still carries the code and message.
                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    // The rows travel as one JSON string inside a single BookMaster rather than as
                    // typed objects, e.g. two result rows become a JSON array of two objects in
                    // dtasstring.
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                // Any failure in reading settings, running the call or serialising is reported as
                // responseCode "0" with the exception message and a null object; nothing is
                // rethrown, so callers have to check the code.
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Passes the creating user and the source and target branch ids to
        /// sp_Library_CopyBooksFromBranch; no check is made here, so for example equal source and
        /// target ids are sent unchanged.
        /// </summary>
        public ResponseBookMaster BookMasterTransfer(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                string[] dataSetTables = { "AppAccess" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                parameters.Add("@ToBranchId", DbType.Int64, bookMaster.ToBranchId, ParameterDirection.Input);
                parameters.Add("@FromBranchId", DbType.Int64, bookMaster.FromBranchId, ParameterDirection.Input);          
                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Any single table this procedure returns is passed back as JSON the same way as
                // in the search above.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[sp_Library_CopyBooksFromBranch]", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<BookMaster>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        public ResponseBookMaster ImportBookByExcel(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                // SQL Server maps table-valued parameter columns by position, not by name, so this
                // column order must match the table type behind @ImportExcel; the positional
                // Rows.Add below relies on the same order, so a new column must be added in the
                // type, here and in Rows.Add together.
                DataTable newBooksInfo = new DataTable();
                newBooksInfo.Columns.Add("IndexNo", typeof(int));
                newBooksInfo.Columns.Add("Title", typeof(string));
                newBooksInfo.Columns.Add("Author", typeof(string));
                newBooksInfo.Columns.Add("Pages", typeof(string));
                newBooksInfo.Columns.Add("Volume", typeof(string));
                newBooksInfo.Columns.Add("Edition", typeof(string));
                newBooksInfo.Columns.Add("Price", typeof(decimal));
                newBooksInfo.Columns.Add("BookStatus", typeof(string));
                newBooksInfo.Columns.Add("Publisher", typeof(string));
                newBooksInfo.Columns.Add("Subject", typeof(int));
                newBooksInfo.Columns.Add("BookType", typeof(string));
                newBooksInfo.Columns.Add("location", typeof(string));
                newBooksInfo.Columns.Add("PurchaseDate", typeof(DateTime));
                newBooksInfo.Columns.Add("AccessionNo", typeof(string));
                newBooksInfo.Columns.Add("LibraryType", typeof(string));
                newBooksInfo.Columns.Add("Date", typeof(string));
                newBooksInfo.Columns.Add("Source", typeof(string));
                newBooksInfo.Columns.Add("BookStatusSession", typeof(string));
                newBooksInfo.Columns.Add("BillNo", typeof(string));
                newBooksInfo.Columns.Add("BillDate", typeof(string));
                newBooksInfo.Columns.Add("ISBNNo", typeof(string));
                newBooksInfo.Columns.Add("UniqueBarcodeNo", typeof(string));
                newBooksInfo.Columns.Add("Class", typeof(int));

                // IndexNo numbers rows from 1 in list order, so the third entry of lstExcel2 gets
                // IndexNo 3.
                int i = 1;
                foreach (var item in bookMaster.lstExcel2)
                {
                    DateTime BOOKPURCHASEDATE;
                    // Purchase dates must be exactly a two-digit day, two-digit month and
                    // four-digit year joined by hyphens; a missing leading zero or a slash makes
                    // ParseExact throw, which stops the whole import before the procedure runs. An
                    // empty value falls back to the server's current local date.
                    if (!string.IsNullOrEmpty(item.BOOKPURCHASEDATE))
                    {
                        BOOKPURCHASEDATE = DateTime.ParseExact(item.BOOKPURCHASEDATE, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).Date;
                    }
                    else
                        BOOKPURCHASEDATE = DateTime.Now.Date;

                    // Values go to columns by position and DataTable converts each to its column
                    // type, so a value that cannot become, say, the decimal Price throws; the
                    // string columns Date and BillDate receive item.DOE and item.BillDate as
                    // unparsed text, unlike the purchase date.
                    newBooksInfo.Rows.Add(i, item.Title, item.Author, item.Pages, item.Volume, item.Edition, item.Price,
                        item.BOOKSTATUS, item.PUBLISHER, item.Subject, item.BOOKTYPE, item.LOCATION, BOOKPURCHASEDATE, item.AccessionNo,
                        item.LibraryType, item.DOE, item.Source, item.Session, item.BillNo, item.BillDate, item.ISBNNo, item.UniqueBarcodeNo, item.ClassID);

                    i++;
                }
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                // AddSQL is used here because a table value needs SqlDbType.Structured, which the
                // DbType-based Add has no member for.
                parameters.AddSQL("@ImportExcel", SqlDbType.Structured, newBooksInfo, ParameterDirection.Input);
                parameters.Add("@BookBranchID", DbType.Int64, bookMaster.BookIssueBranchId, ParameterDirection.Input);
                parameters.Add("@BookSchoolid ", DbType.Int64, bookMaster.BookIssueSchoolId, ParameterDirection.Input);
                parameters.Add("@loggedinuser", DbType.Int64, bookMaster.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling a DataSet, so only the output
                // parameters carry results.
                exe.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportBooksFromExcel", parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<BookMaster>();
                // BookID here carries the numeric return code, not a book id; an empty or
                // non-numeric rcode makes Convert.ToInt32 throw, and the catch block then reports
                // code "0". The list returned is the objBookList field itself.
                objBookList.Add(new BookMaster { BookID = Convert.ToInt32(rcode) });
                response = new ResponseBookMaster();
                response.responseCode = rcode;
                response.responseMessage = rmessage;
                response.responseObject = objBookList;
            }
            catch (Exception e)
            {
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Runs a library book report: the Action text is passed through with school, branch,
        /// class, staff, student, an accession range, three optional dates and a search text. Dates
        /// arrive as dd-MM-yyyy text and are sent as yyyy-MM-dd text.
        /// </summary>
        public ResponseBookMaster USP_GetLibraryBookRecord(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                string[] dataSetTables = { "AppAccess" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int64, bookMaster.ClassId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int64, bookMaster.StaffId, ParameterDirection.Input);
                // The accession range goes out as 64-bit integers, while the accession lookup
                // further down sends the number as a string.
                parameters.Add("@FromAccessionNo", DbType.Int64, bookMaster.FromAccessionNo, ParameterDirection.Input);
                parameters.Add("@ToAccessionNo", DbType.Int64, bookMaster.ToAccessionNo, ParameterDirection.Input);
                // A null or empty date sends DBNull, so the procedure receives SQL NULL rather
                // than an empty string; a value not in dd-MM-yyyy form throws, and the whole call
                // reports code "0".
                if (!string.IsNullOrEmpty(bookMaster.FromDate))
                {

                    DateTime FromDate = DateTime.ParseExact(bookMaster.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed date is rewritten in year-month-day order but still sent as a
                    // string parameter, not as a date type.
                    parameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else
                {
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(bookMaster.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(bookMaster.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // DueDate follows the same rule as the two dates above: parsed from dd-MM-yyyy,
                // resent as yyyy-MM-dd, or NULL when empty.
                if (!string.IsNullOrEmpty(bookMaster.DueDate))
                {
                    DateTime DueDate = DateTime.ParseExact(bookMaster.DueDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@DueDate", DbType.String, DueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                parameters.Add("@StudentId", DbType.Int64, bookMaster.StudentId, ParameterDirection.Input);
                parameters.Add("@SearchText ", DbType.String, bookMaster.SearchText, ParameterDirection.Input);

                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetLibraryBookRecord", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    // RecordCount is the row count of the first returned table, e.g. 25 rows give
                    // 25, and it is set even when several tables come back and dtasstring stays
                    // empty.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Handles student borrowing limits through one procedure: the Action text, class, section,
        /// limit value, creator, remarks, client IP and a limit record id are sent together with a
        /// scalar student id and a one-column table of student ids.
        /// </summary>
        public ResponseBookMaster AddUpdateGetDeleteStudentBookLimit(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                string[] dataSetTables = { "AppAccess" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);

                // The student ids go out as a table-valued parameter whose single StudentId column
                // must match the SQL table type; BookStudentId must not be null, though an empty
                // list is sent as a table with no rows.
                DataTable filteredList = new DataTable();
                filteredList.Columns.Add("StudentId", typeof(int));

                foreach (BookStudentId studentid in bookMaster.BookStudentId)
                {
                    filteredList.Rows.Add(studentid.StudentId);
                }

                parameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int64, bookMaster.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int64, bookMaster.SectionId, ParameterDirection.Input);
                parameters.Add("@MaxBookLimit", DbType.Int64, bookMaster.MaxBookLimit, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                parameters.Add("@Remarks ", DbType.String, bookMaster.Remarks, ParameterDirection.Input);
                // The client IP is looked up at call time by CommonMethods.GetIPAddress and passed
                // with the request.
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@StudentBookLimitId", DbType.Int64, bookMaster.StudentBookLimitId, ParameterDirection.Input);

                parameters.Add("@StudentId", DbType.Int64, bookMaster.StudentId, ParameterDirection.Input);

                // The parameter name must match the procedure's table parameter exactly, since the
                // DataTable is sent as one structured argument.
                parameters.AddSQL("@StudentBookLimitDetails", System.Data.SqlDbType.Structured, filteredList, ParameterDirection.Input);

                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // Whatever table the procedure returns for the given Action comes back as JSON
                // when it is the only one, and RecordCount counts the first table's rows.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Library.AddUpdateGetDeleteStudentBookLimit", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        public ResponseBookMaster AddUpdateGetDeleteStaffBookLimit(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                string[] dataSetTables = { "AppAccess" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);


                // As with students, BookStaffId must not be null; each entry adds one StaffId row,
                // and an empty list sends an empty table.
                DataTable filteredList = new DataTable();
                filteredList.Columns.Add("StaffId", typeof(int));

                foreach (BookStaffId staffId in bookMaster.BookStaffId)
                {
                    filteredList.Rows.Add(staffId.StaffId);
                }
                parameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@StaffCategoryId", DbType.Int64, bookMaster.StaffCategoryId, ParameterDirection.Input);
                parameters.Add("@DesignationId", DbType.Int64, bookMaster.DesignationId, ParameterDirection.Input);
                parameters.Add("@MaxBookLimit", DbType.Int64, bookMaster.MaxBookLimit, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                parameters.Add("@Remarks ", DbType.String, bookMaster.Remarks, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@StaffBookLimitId", DbType.Int64, bookMaster.StaffBookLimitId, ParameterDirection.Input);

                parameters.Add("@StaffId", DbType.Int64, bookMaster.StaffId, ParameterDirection.Input);

                parameters.AddSQL("@StaffBookLimitDetails", System.Data.SqlDbType.Structured, filteredList, ParameterDirection.Input);

                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                exe.ExecuteDataSet(CommandType.StoredProcedure, "Library.AddUpdateGetDeleteStaffBookLimit", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Looks up books by accession number within a school and branch; the number is sent as
        /// text, so leading zeros or letters reach the procedure unchanged.
        /// </summary>
        public ResponseBookMaster GetBookByAccessionNumber(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                // The result table is named tblBooks here instead of AppAccess; the JSON output
                // does not include that name.
                string[] dataSetTables = { "tblBooks" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                parameters.Add("@AccessionNo", DbType.String, bookMaster.AccessionNo, ParameterDirection.Input);
                parameters.Add("@Schoolid", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Library.BindLibraryBooksByAccessionNumber", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Returns the book issue summary for one student in one branch; only those two ids are
        /// sent, and the rows come back as JSON with RecordCount taken from the first table.
        /// </summary>
        public ResponseBookMaster USP_GetStudentBookIssueSummary(BookMaster bookMaster)
        {
            ResponseBookMaster response = null;
            try
            {
                string dtasstring = string.Empty;
                Hashtable htab = new Hashtable();

                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], Convert.ToBoolean(true));
                DataSet ds = new DataSet();
                string[] dataSetTables = { "tblBooks" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@StudentId", DbType.Int64, bookMaster.StudentId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                parameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                parameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.USP_GetStudentBookIssueSummary", ds, dataSetTables, parameters);
                string rcode = Convert.ToString(parameters.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(parameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (ds != null)
                {

                    if (ds.Tables.Count == 1)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BookMaster> bookDetails = new List<BookMaster>();
                    bookDetails.Add(new BookMaster { dtasstring = dtasstring });
                    response = new ResponseBookMaster();
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseCode = rcode;
                    response.responseMessage = rmessage;
                    response.responseObject = bookDetails;
                }
                return response;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = e.Message;
                response.responseObject = null;
                return response;
            }
        }
    }
}
