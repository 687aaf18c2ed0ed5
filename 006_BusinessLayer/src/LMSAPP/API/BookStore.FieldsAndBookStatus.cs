/*
 * Exposes library staff lookup, book-field setup and book-status operations as thin wrappers over
 * SQL Server stored procedures. Each method reads the connection string from the Hashtable kept in
 * application state under "Setting" and builds an SpParameters list. Where a batch is sent, it
 * also builds a DataTable passed as a table-valued parameter. It then runs the procedure through
 * CommandExecutor.ExecuteDataSet and reads the @rcode and @rmessage output values. The first
 * result table is serialized to JSON and returned as the dtasstring of a single BookMaster inside
 * a ResponseBookMaster, with RecordCount taken from that table. Exceptions are caught and turned
 * into a response with code "0" and the exception message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.LMSAPP.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        #region
        /// <summary>
        /// Runs Library.StaffRecordForLibrary with only a staff id and a branch id, and returns the
        /// procedure's result table as JSON together with its output code and message.
        /// </summary>
        public ResponseBookMaster GetStaffRecordForLibrary(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;
                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                // The settings Hashtable lives in application state; outside a request
                // HttpContext.Current is null, and a missing ConnectionString key makes the
                // Hashtable return null so ToString throws; either way the catch returns code "0".
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                // Only names the table ExecuteDataSet fills; everything below reads the result by
                // index (Tables[0]), not by this name.
                strtables = new string[] { "tblBooks" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);

                // Both ids go as 64-bit integers and are the procedure's only inputs besides the
                // two output parameters.
                spparam.Add("@StaffId", DbType.Int64, bookMaster.StaffId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);

                // Output parameters need placeholder values when added; their real values exist
                // only after ExecuteDataSet has run, which is why they are read after that call
                // and not before.
                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEX.ExecuteDataSet(CommandType.StoredProcedure, "Library.StaffRecordForLibrary", dsActivityDetails, strtables, spparam);
                // Convert.ToString turns a null or DBNull value into an empty string instead of
                // throwing, so the code and message strings handed to the response are not null in
                // those cases.
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                // Replaces the objBookList field with a new empty list on each call; none of the
                // methods here add anything to it afterwards.
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    // Only a lone result table is serialized; if the procedure returns two or more
                    // tables, dtasstring stays empty while RecordCount below still counts the
                    // first table's rows.
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row
                        // keyed by column name, so a 3-row result becomes an array of three
                        // objects.
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    List<BookMaster> lstResult = new List<BookMaster>();
                    // The whole result travels as one string in one BookMaster, so responseObject
                    // always holds exactly one element no matter how many rows came back.
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // If the procedure returned no table at all, Tables[0] throws here and the
                    // caller receives code "0" with that exception's message rather than an empty
                    // result.
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                // Code "0" is the value this layer uses for a caught exception; responseObject is
                // set to null so no partial data goes back with the error.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
        /// <summary>
        /// Saves or reads a branch's book-field settings through
        /// Library.AddUpdateGetDeleteBranchBookFieldAssignment; the Action string is passed through
        /// for the procedure, and the per-field settings travel together as one table-valued
        /// parameter.
        /// </summary>
        public ResponseBookMaster AddUpdateGetDeleteBranchBookFieldAssignment(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;
                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                strtables = new string[] { "AppAccess" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);
                // Column count, order and types must line up with the table type the procedure
                // declares for @BranchBookFieldAssignmentDetails, because SQL Server matches
                // table-valued parameter columns by position, not by name.
                DataTable objUDTBookFieldsAssignment = new DataTable();
                objUDTBookFieldsAssignment.Columns.Add("BookFieldId", typeof(int));
                objUDTBookFieldsAssignment.Columns.Add("IsMandatory", typeof(int));
                objUDTBookFieldsAssignment.Columns.Add("IsVisible", typeof(int));
                // A null BranchBookFieldAssignmentDetails throws here before the database is
                // reached, giving code "0"; an empty list is allowed and sends a table with no
                // rows.
                foreach (var item in bookMaster.BranchBookFieldAssignmentDetails)
                {
                    // Values are positional: BookFieldId, IsMandatory, IsVisible, in the same
                    // order as the three columns declared above.
                    objUDTBookFieldsAssignment.Rows.Add(new Object[]
                    { item.BookFieldId, item.IsMandatory,item.IsVisible});
                }
                spparam.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                spparam.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spparam.Add("@BranchBookFieldAssignmentId", DbType.Int64, GetIntOrDefault(bookMaster.BranchBookFieldAssignmentId, 0), ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                spparam.Add("@Remarks ", DbType.String, GetStringOrDbNull(bookMaster.Remarks), ParameterDirection.Input);
                // The address recorded with the change comes from CommonMethods at call time, not
                // from the incoming bookMaster.
                spparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Added through AddSQL with SqlDbType.Structured because the DbType enum used by
                // Add has no table-valued member.
                spparam.AddSQL("@BranchBookFieldAssignmentDetails", SqlDbType.Structured, objUDTBookFieldsAssignment, ParameterDirection.Input);
                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEX.ExecuteDataSet(CommandType.StoredProcedure, "Library.AddUpdateGetDeleteBranchBookFieldAssignment", dsActivityDetails, strtables, spparam);
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                // Same reset of the objBookList field as in the other methods; the result itself
                // is returned only through objRes.
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    // Only a single returned table is turned into JSON; with several, dtasstring
                    // stays empty while RecordCount below still counts the first table's rows.
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    List<BookMaster> lstResult = new List<BookMaster>();
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // Throws if the procedure returned no table, which the catch converts into a
                    // code "0" response.
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
        /// <summary>
        /// Maintains the master list of book fields through
        /// Library.AddUpdateGetDeleteBookFieldMaster, sending the field's id, names, display order,
        /// tag, input type and active flag with the Action string and audit values.
        /// </summary>
        public ResponseBookMaster AddUpdateGetDeleteBookFieldMaster(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;
                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                // Only labels the result table; results are read by index below, so the name has
                // no effect on what is returned.
                strtables = new string[] { "AppAccess" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);

                spparam.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                // The numeric ids go through GetIntOrDefault with a default of 0 and are sent as
                // Int64, while the text fields go through GetStringOrDbNull.
                spparam.Add("@BookFieldId", DbType.Int64, GetIntOrDefault(bookMaster.BookFieldId, 0), ParameterDirection.Input);
                spparam.Add("@FieldName", DbType.String, GetStringOrDbNull(bookMaster.FieldName), ParameterDirection.Input);
                spparam.Add("@DisplayName", DbType.String, GetStringOrDbNull(bookMaster.DisplayName), ParameterDirection.Input);
                spparam.Add("@DisplayOrder", DbType.Int64, GetIntOrDefault(bookMaster.DisplayOrder, 0), ParameterDirection.Input);
                spparam.Add("@TagID ", DbType.String, GetStringOrDbNull(bookMaster.TagID), ParameterDirection.Input);
                spparam.Add("@InputType ", DbType.String, GetStringOrDbNull(bookMaster.InputType), ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                // IsActive goes in directly as a Boolean, without a default helper, so the
                // parameter carries bookMaster's value as it is.
                spparam.Add("@IsActive", DbType.Boolean, bookMaster.IsActive, ParameterDirection.Input);
                spparam.Add("@Remarks ", DbType.String, GetStringOrDbNull(bookMaster.Remarks), ParameterDirection.Input);
                spparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEX.ExecuteDataSet(CommandType.StoredProcedure, "Library.AddUpdateGetDeleteBookFieldMaster", dsActivityDetails, strtables, spparam);
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                // Resets the objBookList field as every other method here does; nothing in this
                // method fills it.
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    // A single result table is the only case that produces JSON; otherwise dataRow
                    // keeps its empty initial value.
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    List<BookMaster> lstResult = new List<BookMaster>();
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // Still counts rows of Tables[0] even when dataRow was left empty because more
                    // than one table came back.
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
        /// <summary>
        /// Applies a status action to one book through dbo.sp_Library_ManageBookStatus, identifying
        /// the book by BookId2 and recording remarks, user and caller address.
        /// </summary>
        public ResponseBookMaster LibraryManageBookStatus(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;

                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                strtables = new string[] { "tblBooks" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);
                spparam.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                // The book id sent as @BookId is read from BookId2.
                spparam.Add("@BookId", DbType.Int64, bookMaster.BookId2, ParameterDirection.Input);
                // Unlike the other methods, Remarks is passed without GetStringOrDbNull, so the
                // parameter receives bookMaster.Remarks as it is.
                spparam.Add("@Remarks", DbType.String, bookMaster.Remarks, ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                spparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills dsActivityDetails and, once it returns, makes the @rcode and @rmessage
                // values available for the reads that follow.
                cmdEX.ExecuteDataSet(CommandType.StoredProcedure, "dbo.sp_Library_ManageBookStatus", dsActivityDetails, strtables, spparam);
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    // JSON is produced only when exactly one table was returned.
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    List<BookMaster> lstResult = new List<BookMaster>();
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // With no returned table this index throws and the caller gets code "0" with
                    // the exception message.
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
        public ResponseBookMaster usp_SaveBookMaster(BookMaster bookMaster)
        {
            // Created before the try, so on an exception the catch only overwrites code and
            // message, and RecordCount and responseObject keep whatever the new object already
            // held.
            ResponseBookMaster objRes = new ResponseBookMaster();
            try
            {
                // Same settings lookup as the other methods; a missing request context or
                // ConnectionString key still throws into the catch.
                var ht = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                var cmd = new CommandExecutor(ht["ConnectionString"].ToString(), true);

                DataSet dsActivityDetails = new DataSet();
                string[] strtables = { "tblBookMaster" };

                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);
                // These 24 columns, in this order and with these types, must match the table type
                // behind @Books, since the rows are matched by column position.
                DataTable dtParameterValue = new DataTable();
                dtParameterValue.Columns.Add("LibraryType", typeof(string));
                dtParameterValue.Columns.Add("BookType", typeof(string));
                dtParameterValue.Columns.Add("Title", typeof(string));
                dtParameterValue.Columns.Add("Author", typeof(string));
                dtParameterValue.Columns.Add("ClassId", typeof(int));
                dtParameterValue.Columns.Add("SubjectId", typeof(int));
                dtParameterValue.Columns.Add("Publisher", typeof(string));
                dtParameterValue.Columns.Add("Edition", typeof(string));
                dtParameterValue.Columns.Add("Volume", typeof(string));
                dtParameterValue.Columns.Add("Pages", typeof(int));
                dtParameterValue.Columns.Add("RackNo", typeof(string));
                dtParameterValue.Columns.Add("BookNo", typeof(string));
                dtParameterValue.Columns.Add("AlNo", typeof(string));
                dtParameterValue.Columns.Add("BookYear", typeof(int));
                dtParameterValue.Columns.Add("Price", typeof(decimal));
                dtParameterValue.Columns.Add("Source", typeof(string));
                dtParameterValue.Columns.Add("BillNo", typeof(string));
                // The three date columns are strings; they are filled from GetSqlDateOrDbNull
                // using the dd-MM-yyyy input pattern.
                dtParameterValue.Columns.Add("BillDate", typeof(string));
                dtParameterValue.Columns.Add("PlaceAndPublisher", typeof(string));
                dtParameterValue.Columns.Add("BookPurchaseDate", typeof(string));
                dtParameterValue.Columns.Add("AccessionDate", typeof(string));
                dtParameterValue.Columns.Add("Remarks", typeof(string));
                dtParameterValue.Columns.Add("AccessionNo", typeof(string));
                dtParameterValue.Columns.Add("AccessionNumber", typeof(int));

                // A null or empty AddBook does not fail: the procedure then receives an empty
                // @Books table.
                if (bookMaster.AddBook != null && bookMaster.AddBook.Count > 0)
                {
                    foreach (var book in bookMaster.AddBook)
                    {
                        // Rows.Add is positional, so this argument list must keep exactly the
                        // column order declared above; adding a column means adding its value at
                        // the same position here.
                        dtParameterValue.Rows.Add(
                            GetStringOrDbNull(book.LibraryType),
                            GetStringOrDbNull(book.BookType),
                            GetStringOrDbNull(book.Title),
                            GetStringOrDbNull(book.Author),
                            GetIntOrDefault(book.ClassId, 0),
                            GetIntOrDefault(book.SubjectId, 0),
                            GetStringOrDbNull(book.Publisher),
                            GetStringOrDbNull(book.Edition),
                            GetStringOrDbNull(book.Volume),
                            GetIntOrDefault(book.Pages, 0),
                            GetStringOrDbNull(book.RackNo),
                            GetStringOrDbNull(book.BookNo),
                            GetStringOrDbNull(book.AlNo),
                            GetIntOrDefault(book.BookYear, 0),
                            GetDecimalOrDefault(book.Price),
                            GetStringOrDbNull(book.Source),
                            GetStringOrDbNull(book.BillNo),
                            GetSqlDateOrDbNull(book.BillDate, "dd-MM-yyyy"),
                            GetStringOrDbNull(book.PlaceAndPublisher),
                            GetSqlDateOrDbNull(book.BookPurchaseDate, "dd-MM-yyyy"),
                            GetSqlDateOrDbNull(book.AccessionDate, "dd-MM-yyyy"),
                            GetStringOrDbNull(book.Remarks),
                            GetStringOrDbNull(book.AccessionNo),
                            GetIntOrDefault(book.AccessionNumber, 0)
                        );
                    }
                }

                spparam.AddSQL("@Books", System.Data.SqlDbType.Structured, dtParameterValue, ParameterDirection.Input);
                // The user id sent as @CreatedBy comes from InsertedUserID, not from CreatedBy.
                spparam.Add("@CreatedBy", DbType.String, GetIntOrDefault(bookMaster.InsertedUserID, 0), ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spparam.Add("@BookSchoolId", DbType.Int64, GetIntOrDefault(bookMaster.BookSchoolId, 0), ParameterDirection.Input);
                spparam.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                // The book id comes from BookId2, defaulted through GetIntOrDefault with 0 and
                // sent as Int32, while BranchId and BookSchoolId go as Int64.
                spparam.Add("@BookId", DbType.Int32, GetIntOrDefault(bookMaster.BookId2, 0), ParameterDirection.Input);
                spparam.Add("@rcode", System.Data.DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_SaveBookMaster]", dsActivityDetails, strtables, spparam);

                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                // Unlike the other methods, both the table count and the row count are checked: no
                // table or a table with zero rows gives an empty dataRow, and with several tables
                // only the first is serialized.
                string dataRow = dsActivityDetails.Tables.Count > 0 && dsActivityDetails.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(dsActivityDetails.Tables[0])
                    : string.Empty;

                objRes.responseCode = responseCode;
                objRes.responseMessage = responseMessage;
                // Guarded the same way, so a result with no tables yields RecordCount 0 instead of
                // an exception.
                objRes.RecordCount = dsActivityDetails.Tables.Count > 0 ? dsActivityDetails.Tables[0].Rows.Count : 0;
                // Wraps the JSON in one BookMaster so the response has the same shape as the other
                // methods' responses.
                objRes.responseObject = new List<BookMaster> { new BookMaster { dtasstring = dataRow } };
            }
            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }
            return objRes;
        }
        /// <summary>
        /// Applies one action, chosen by the numeric ActionID, to many books at once through
        /// dbo.sp_ChangeMultipleBookStatus, sending their ids as a one-column table-valued
        /// parameter.
        /// </summary>
        public ResponseBookMaster ChangeMultipleBookStatus(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;
                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                strtables = new string[] { "AppAccess" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);
                // The single int BookId column must match the table type the procedure expects for
                // @Books.
                DataTable objUDTBook = new DataTable();
                objUDTBook.Columns.Add("BookId", typeof(int));

                // A null BranchBookId throws before any database call and yields code "0"; each
                // entry contributes only its BookId, so three entries send a three-row table.
                foreach (var item in bookMaster.BranchBookId)
                {
                    objUDTBook.Rows.Add(new Object[]
                    { item.BookId });
                }
                // This method sends the numeric ActionID, not the Action string used by the
                // single-book status method.
                spparam.Add("@ActionID", DbType.Int64, bookMaster.ActionID, ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int64, bookMaster.CreatedBy, ParameterDirection.Input);
                spparam.Add("@Remarks ", DbType.String, GetStringOrDbNull(bookMaster.Remarks), ParameterDirection.Input);
                spparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Structured parameters go through AddSQL with SqlDbType because DbType cannot
                // express a table-valued parameter.
                spparam.AddSQL("@Books", SqlDbType.Structured, objUDTBook, ParameterDirection.Input);
                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEX.ExecuteDataSet(CommandType.StoredProcedure, "dbo.sp_ChangeMultipleBookStatus", dsActivityDetails, strtables, spparam);
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    // JSON is produced only for exactly one returned table; otherwise dtasstring
                    // stays empty.
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    List<BookMaster> lstResult = new List<BookMaster>();
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // Throws if no table came back, which the catch turns into code "0".
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.responseObject = null;
                return objRes;
            }
        }
        /// <summary>
        /// Fetches a book status change report for a school and branch from
        /// dbo.sp_GetBookStatusChangeReport, passing Action, ActionID and an optional date range
        /// supplied as dd-MM-yyyy strings.
        /// </summary>
        public ResponseBookMaster GetBookStatusChangeReport(BookMaster bookMaster)
        {
            ResponseBookMaster objRes = null;
            try
            {
                string dataRow = string.Empty;
                System.Collections.Hashtable ht1 = new System.Collections.Hashtable();
                ht1 = (System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdEX = new CommandExecutor(ht1["ConnectionString"].ToString(), true);
                DataSet dsActivityDetails = new DataSet();
                string[] strtables;
                strtables = new string[] { "AppAccess" };
                SpParameters spparam = new SpParameters(dal.RdbmsType.SqlServer);
                spparam.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                spparam.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spparam.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spparam.Add("@ActionID", DbType.Int64, bookMaster.ActionID, ParameterDirection.Input);
                // ⏺ From Date
                if (!string.IsNullOrEmpty(bookMaster.FromDate))
                {
                    // parse DD-MM-YYYY into DateTime
                    var fromDt = DateTime.ParseExact(
                        bookMaster.FromDate,
                        "dd-MM-yyyy",
                        System.Globalization.CultureInfo.InvariantCulture
                    );
                    // pass as yyyy-MM-dd
                    spparam.Add("@FromDate", DbType.String,
                        fromDt.ToString("yyyy-MM-dd"),
                        ParameterDirection.Input
                    );
                }
                else
                {
                    // A null or empty FromDate sends DBNull, so no start date is supplied to the
                    // procedure.
                    spparam.Add("@FromDate", DbType.String,
                        DBNull.Value, ParameterDirection.Input
                    );
                }
                // ⏺ To Date
                if (!string.IsNullOrEmpty(bookMaster.ToDate))
                {
                    // ParseExact with InvariantCulture accepts only the dd-MM-yyyy pattern; a
                    // value using slashes or another field order throws FormatException and the
                    // whole call returns code "0". Whitespace-only input is not treated as empty
                    // and also reaches this parse.
                    var toDt = DateTime.ParseExact(
                        bookMaster.ToDate,
                        "dd-MM-yyyy",
                        System.Globalization.CultureInfo.InvariantCulture
                    );
                    // Sent as a year-first string so the database receives the same order whatever
                    // culture the server uses.
                    spparam.Add("@ToDate", DbType.String,
                        toDt.ToString("yyyy-MM-dd"),
                        ParameterDirection.Input
                    );
                }
                else
                {
                    // A null or empty ToDate sends DBNull, so no end date is supplied.
                    spparam.Add("@ToDate", DbType.String,
                        DBNull.Value, ParameterDirection.Input
                    );
                }
                // Both date parameters are added on every path, one branch or the other, so the
                // parameter list has the same shape on every call.
                spparam.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spparam.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEX.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "dbo.sp_GetBookStatusChangeReport",
                    dsActivityDetails,
                    strtables,
                    spparam
                );
                string responseCode = Convert.ToString(spparam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spparam.GetOutputParamValue("@rmessage"));
                // Resets the objBookList field as the other methods do.
                objBookList = new List<BookMaster>();
                if (dsActivityDetails != null)
                {
                    if (dsActivityDetails.Tables.Count == 1)
                    {
                        dataRow = JsonConvert.SerializeObject(dsActivityDetails.Tables[0]);
                    }
                    // Plays the same role as lstResult elsewhere: a one-element list carrying the
                    // JSON string.
                    List<BookMaster> lstResult1 = new List<BookMaster>();
                    BookMaster obstu = new BookMaster();
                    obstu.dtasstring = dataRow;
                    lstResult1.Add(obstu);
                    objRes = new ResponseBookMaster();
                    // If the report returned no table this index throws and the catch reports code
                    // "0" with the exception message.
                    objRes.RecordCount = dsActivityDetails.Tables[0].Rows.Count;
                    objRes.responseCode = responseCode;
                    objRes.responseMessage = responseMessage;
                    objRes.responseObject = lstResult1;
                }
                return objRes;
            }
            catch (Exception ex)
            {
                StackTrace exceptionTrace = new StackTrace();
                objRes = new ResponseBookMaster();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                // Failure responses carry no result object, only the code and message.
                objRes.responseObject = null;
                return objRes;
            }
        }
        #endregion
    }
}
