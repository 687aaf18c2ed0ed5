/*
 * Data access for a library's book records. Each public method reads the connection string from
 * the web application's "Setting" state and fills SpParameters with its inputs plus the @rcode and
 * @rmessage outputs. It then runs one stored procedure through CommandExecutor and wraps the
 * outcome in a ResponseBookMaster. Reads use ExecuteDataSet and map rows into BookMaster objects
 * only when exactly one table comes back, while writes use ExecuteDBQuery and return no book rows.
 * Callers reach the class through the lazily created instance from _getInstance, and the small
 * helpers convert between nullable values, DBNull and strings.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using LMSAPP_BO = BusinessLayer.LMSAPP.BO;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        /// <summary>
        /// Lazily creates one shared BookStore on first read and hands back that same instance,
        /// kept in the static bookstore field, on every later read.
        /// </summary>
        public static BookStore _getInstance
        {
            get
            {
                if (bookstore == null)
                {
                    bookstore = new BookStore();
                }
                return bookstore;
            }
        }

        /// <summary>
        /// Turns text in the dd-MM-yyyy layout into a yyyy-MM-dd string for a SQL parameter, or
        /// returns DBNull.Value when there is nothing usable. The result is a string, not a
        /// DateTime, so the database does the final conversion.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Null, empty and whitespace-only input all map to DBNull without attempting a parse.
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsed;
            // TryParseExact with the invariant culture and no styles needs the exact layout. With
            // the default format, surrounding spaces, slashes in place of dashes or a one-digit
            // day all fail and fall through to DBNull. The server's culture never changes the
            // outcome.
            if (DateTime.TryParseExact(dateStr, inputFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsed))
            {
                // The same date is rewritten with the year first, so the day and month fields of
                // the input are moved behind the four-digit year.
                return parsed.ToString("yyyy-MM-dd");
            }
            else
            {
                return DBNull.Value;
            }
        }
        /// <summary>
        /// Whitespace-only strings become DBNull too. Any other value passes through untrimmed, so
        /// " abc" keeps its leading space.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }
        /// <summary>
        /// Boxes the value, using defaultValue (0 unless given) when the nullable is empty. For
        /// example, null gives 0, null with defaultValue 5 gives 5, and 3 stays 3.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// Static, so it works on any DataRow without the singleton. A column missing from the
        /// row's table and a DBNull cell both yield string.Empty instead of throwing, unlike the
        /// direct indexer reads in the mapping loops below.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(dr[columnName]);
        }
        /// <summary>
        /// Uses the same guard as GetString and returns 0 for a missing column or DBNull.
        /// Convert.ToInt32 parses numeric text and rounds halves to even, so a decimal 2.5 gives 2
        /// and 3.5 gives 4. Non-numeric text still throws.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(dr[columnName]);
        }
        /// <summary>
        /// Takes the raw cell value rather than a row and column name. Both null and DBNull give
        /// 0.0m, and anything else goes through Convert.ToDecimal, which throws for non-numeric
        /// values.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            return value != null && value != DBNull.Value ? Convert.ToDecimal(value) : 0.0m;
        }
        /// <summary>
        /// Backing field for _getInstance. Because it is static, one BookStore serves every caller
        /// in the application domain.
        /// </summary>
        private static BookStore bookstore;

        /// <summary>
        /// Loads books for a book, school and branch through usp_BindBooks1 and maps every returned
        /// row into a BookMaster. The procedure decides whether a given BookID narrows the result
        /// to one book.
        /// </summary>
        public ResponseBookMaster GetBook(LMSAPP_BO.BookMaster bookMaster)
        {
            try
            {
                Hashtable obj = new Hashtable();
                // Reads the connection string from the "Setting" hashtable in application state.
                // Without a current HttpContext or that entry, this line throws and the catch
                // below returns a code "0" response.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // Names the first result table. Only its position matters afterwards, since rows
                // are read through Tables[0].
                string[] tableNames = new string[] { "AppAccess" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@bookid", DbType.Int64, bookMaster.BookID, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                // The output parameters carry placeholder values. Their real values exist only
                // after ExecuteDataSet has run, which is why they are read after the call.
                spParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBooks1", dataSet, tableNames, spParameters);

                // Convert.ToString turns the integer code into text, so a code of 1 arrives as "1"
                // and a null output becomes an empty string.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                var objBookList = new List<LMSAPP_BO.BookMaster>();
                // Rows are mapped only when exactly one table is returned. Zero or several tables
                // leave the list empty, but the procedure's code and message are still passed
                // back.
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        LMSAPP_BO.BookMaster objBookMaster = new LMSAPP_BO.BookMaster();
                        // Each column is read straight from the row, so a missing column throws.
                        // Convert.ToString gives "" for DBNull, but the conversions for Price,
                        // AccessionNumber, Status, BookID and IsActive throw on DBNull. Either
                        // case sends the whole call to the catch block.
                        objBookMaster.UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]);
                        objBookMaster.Title = Convert.ToString(dr["Title"]);
                        objBookMaster.Author = Convert.ToString(dr["Author"]);
                        objBookMaster.Publisher = Convert.ToString(dr["Publisher"]);
                        objBookMaster.BookStatus1 = Convert.ToString(dr["BookStatus"]);
                        objBookMaster.Subject = Convert.ToString(dr["LIBRARYSUBJECT"]);
                        objBookMaster.SubSubject = Convert.ToString(dr["LIBRARYSUBSUBJECT"]);
                        objBookMaster.BookType = Convert.ToString(dr["BOOKTYPE"]);
                        objBookMaster.Volume = Convert.ToString(dr["Volume"]);
                        objBookMaster.Pages = Convert.ToString(dr["Pages"]);
                        objBookMaster.Edition = Convert.ToString(dr["Edition"]);
                        objBookMaster.Price = Convert.ToDecimal(dr["Price"]);
                        objBookMaster.location = Convert.ToString(dr["location"]);
                        objBookMaster.PurchaseDate = Convert.ToString(dr["BookPurchasedate"]);
                        objBookMaster.AccessionDate = Convert.ToString(dr["AccessionDate"]);
                        objBookMaster.AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]);
                        objBookMaster.AccessionNo = Convert.ToString(dr["AccessionNo"]);
                        objBookMaster.DamageDescription = Convert.ToString(dr["DamageDescription"]);
                        objBookMaster.BranchName = Convert.ToString(dr["BranchName"]);
                        objBookMaster.BookStatusSession = Convert.ToString(dr["BookStatusSession"]);
                        objBookMaster.Status = Convert.ToInt32(dr["Status"]);
                        objBookMaster.BookID = Convert.ToInt32(dr["BookID"]);
                        objBookMaster.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        objBookMaster.LibraryType = Convert.ToString(dr["LibraryType"]);
                        objBookMaster.CallNo = Convert.ToString(dr["CallNo"]);

                        objBookList.Add(objBookMaster);

                    }
                }



                // On success the response carries the procedure's own code and message with the
                // mapped list, which may be empty.
                var Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
                return Response;
            }
            catch (Exception ex)
            {
                string sStackTrace = new System.Diagnostics.StackTrace().ToString();
                // Any failure yields code "0", the exception message and a null responseObject, so
                // callers must check for null before reading the list.
                var Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                return Response;
            }
        }
        /// <summary>
        /// Works like GetBook but also passes FilterCategory and FilterTxt to
        /// usp_BindBooksByFilter, which decides how the filter applies. The mapping adds Source,
        /// BillNo and BillDate and does not read BookStatusSession or CallNo.
        /// </summary>
        public ResponseBookMaster GetBookByFilter(LMSAPP_BO.BookMaster bookMaster)
        {
            try
            {
                Hashtable obj = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = new string[] { "AppAccess" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@bookid", DbType.Int64, bookMaster.BookID, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters.Add("@FilterCategory", DbType.String, bookMaster.FilterCategory, ParameterDirection.Input);
                spParameters.Add("@FilterTxt", DbType.String, bookMaster.FilterTxt, ParameterDirection.Input);
                spParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBooksByFilter", dataSet, tableNames, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                // Here objBookList is a class member, not a local as in GetBook. Each call
                // replaces it with a new list, and that new list is what the response holds.
                objBookList = new List<LMSAPP_BO.BookMaster>();
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        LMSAPP_BO.BookMaster objBookMaster = new LMSAPP_BO.BookMaster();
                        objBookMaster.UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]);
                        objBookMaster.Title = Convert.ToString(dr["Title"]);
                        objBookMaster.Author = Convert.ToString(dr["Author"]);
                        objBookMaster.Publisher = Convert.ToString(dr["Publisher"]);
                        objBookMaster.BookStatus1 = Convert.ToString(dr["BookStatus"]);
                        objBookMaster.Subject = Convert.ToString(dr["LIBRARYSUBJECT"]);
                        objBookMaster.SubSubject = Convert.ToString(dr["LIBRARYSUBSUBJECT"]);
                        objBookMaster.BookType = Convert.ToString(dr["BOOKTYPE"]);
                        objBookMaster.Volume = Convert.ToString(dr["Volume"]);
                        objBookMaster.Pages = Convert.ToString(dr["Pages"]);
                        objBookMaster.Edition = Convert.ToString(dr["Edition"]);
                        // As in GetBook, DBNull in Price, AccessionNumber, Status, BookID or
                        // IsActive throws and ends in the code "0" response.
                        objBookMaster.Price = Convert.ToDecimal(dr["Price"]);
                        objBookMaster.location = Convert.ToString(dr["location"]);
                        objBookMaster.PurchaseDate = Convert.ToString(dr["BookPurchasedate"]);
                        objBookMaster.AccessionDate = Convert.ToString(dr["AccessionDate"]);
                        objBookMaster.AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]);
                        objBookMaster.DamageDescription = Convert.ToString(dr["DamageDescription"]);
                        objBookMaster.BranchName = Convert.ToString(dr["BranchName"]);
                        objBookMaster.Status = Convert.ToInt32(dr["Status"]);
                        objBookMaster.BookID = Convert.ToInt32(dr["BookID"]);
                        objBookMaster.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        objBookMaster.LibraryType = Convert.ToString(dr["LibraryType"]);
                        objBookMaster.AccessionNo = Convert.ToString(dr["AccessionNo"]);
                        objBookMaster.Source = Convert.ToString(dr["Source"]);
                        objBookMaster.BillNo = Convert.ToString(dr["BillNo"]);
                        objBookMaster.BillDate = Convert.ToString(dr["BillDate"]);
                        objBookList.Add(objBookMaster);

                    }
                }



                var Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
                return Response;
            }
            catch (Exception ex)
            {
                string sStackTrace = new System.Diagnostics.StackTrace().ToString();
                var Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                return Response;
            }
        }
        public ResponseBookMaster InsertUpdateDeleteBook(LMSAPP_BO.BookMaster bookMaster)
        {
            // Created before the try so the catch block can fill in its code and message, and the
            // single return at the end always has an object.
            ResponseBookMaster Response = new ResponseBookMaster();
            try
            {
                Hashtable obj = new Hashtable();
                // Kept in a local because both CommandExecutor and the SqlConnection below are
                // built from it.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(connectionString, true);
                // CreatedOn and CreatedBy are written onto the caller's object, so the caller sees
                // them afterwards. Neither is sent as a parameter below.
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = bookMaster.InsertedUserID;
                // The using block disposes this SqlConnection on exit. The stored procedure itself
                // runs through objCommandExecutor, which was built from the same connection
                // string.
                using (SqlConnection connection = new SqlConnection(connectionString))
                {

                    SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                    // ToLower sends "Insert" and "INSERT" alike as "insert". A null Action throws
                    // here and ends in the "Error" response.
                    spParameters.Add("@calltype", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    spParameters.Add("@bookid", DbType.Int64, bookMaster.BookID, ParameterDirection.Input);
                    spParameters.Add("@title", DbType.String, bookMaster.Title, ParameterDirection.Input);
                    spParameters.Add("@author", DbType.String, bookMaster.Author, ParameterDirection.Input);
                    spParameters.Add("@Publisher", DbType.String, bookMaster.Publisher, ParameterDirection.Input);
                    spParameters.Add("@subject", DbType.String, bookMaster.Subject, ParameterDirection.Input);
                    spParameters.Add("@SubSubject", DbType.String, bookMaster.SubSubject, ParameterDirection.Input);
                    spParameters.Add("@BookType", DbType.String, bookMaster.BookType, ParameterDirection.Input);
                    spParameters.Add("@pages", DbType.String, bookMaster.Pages, ParameterDirection.Input);
                    spParameters.Add("@volume", DbType.String, bookMaster.Volume, ParameterDirection.Input);
                    spParameters.Add("@edition", DbType.String, bookMaster.Edition, ParameterDirection.Input);
                    spParameters.Add("@price", DbType.Decimal, bookMaster.Price, ParameterDirection.Input);
                    spParameters.Add("@PurchaseDate", DbType.Date, bookMaster.PurchaseDate, ParameterDirection.Input);
                    spParameters.Add("@status", DbType.Int32, bookMaster.StatusID, ParameterDirection.Input);
                    spParameters.Add("@damagedescription", DbType.String, bookMaster.DamageDescription, ParameterDirection.Input);
                    // The same InsertedUserID fills both @loggedinuser and CreatedBy above.
                    spParameters.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    spParameters.Add("@BookStatus", DbType.String, bookMaster.BookStatus1, ParameterDirection.Input);
                    spParameters.Add("@BookStatusId", DbType.Int32, bookMaster.BookStatusId, ParameterDirection.Input);
                    spParameters.Add("@publisherId", DbType.Int32, bookMaster.publisherId, ParameterDirection.Input);
                    spParameters.Add("@location", DbType.String, bookMaster.location, ParameterDirection.Input);
                    spParameters.Add("@AccessionDate", DbType.Date, bookMaster.AccessionDate, ParameterDirection.Input);
                    spParameters.Add("@AccessionNumber", DbType.Int64, bookMaster.AccessionNumber, ParameterDirection.Input);
                    spParameters.Add("@LibraryType", DbType.String, bookMaster.LibraryType, ParameterDirection.Input);
                    spParameters.Add("@Quantity", DbType.Int32, bookMaster.Quantity, ParameterDirection.Input);
                    // @rcode is declared with 1 here, whereas the read methods use 0. The code
                    // reported is whatever the procedure leaves in it after execution.
                    spParameters.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    // ExecuteDBQuery is used instead of ExecuteDataSet because only the output
                    // parameters are read back.
                    objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "usp_InsertUpdateDeleteBook2", spParameters);

                    string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                    objBookList = new List<LMSAPP_BO.BookMaster>();

                    Response = new ResponseBookMaster()
                    {
                        responseCode = responseCode,
                        responseMessage = responseMessage,
                        responseObject = objBookList
                    };
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures here use the code "Error" rather than the "0" of the read methods, so
                // callers must recognise both.
                Response.responseCode = "Error";
                Response.responseMessage = ex.Message.ToString();
                // A SQL Server unique-key error message contains this phrase. Matching it swaps
                // the raw database text for a readable message about duplicate ISBN number or
                // barcode, while any other exception keeps its own message.
                if (ex.Message.Contains("Violation of UNIQUE KEY"))
                {
                    Response.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";

                }
            }
            return Response;

        }
        /// <summary>
        /// Looks up books by a single ISBN or barcode text for a school and branch. It maps book,
        /// status and issue details, including the student holding the copy.
        /// </summary>
        public ResponseBookMaster GetBookByISBNBarcode(LMSAPP_BO.BookMaster bookMaster)
        {
            try
            {
                Hashtable obj = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // The result table is named "tblBooks" here, but as elsewhere only Tables[0] is
                // read.
                string[] tableNames = new string[] { "tblBooks" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@IsbnBarcode", DbType.String, bookMaster.ISBNBarcode, ParameterDirection.Input);
                spParameters.Add("@Schoolid", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // This call uses a bracketed, schema-qualified procedure name, unlike the other
                // calls.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_BindBooksByISBNBarCode]", dataSet, tableNames, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<LMSAPP_BO.BookMaster>();
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        LMSAPP_BO.BookMaster objBookMaster = new LMSAPP_BO.BookMaster();
                        // Every numeric and date column here (Class, Status, StudentID,
                        // ActionTypeID, IssueDate, CreatedOn and the rest) goes through Convert,
                        // which throws on DBNull. The procedure must fill them in every row, or
                        // the call ends in the code "0" response.
                        objBookMaster.BookID = Convert.ToInt32(dr["BookID"]);
                        objBookMaster.Author = Convert.ToString(dr["Author"]);
                        objBookMaster.Class = Convert.ToInt32(dr["Class"]);
                        objBookMaster.ISBNNo = Convert.ToString(dr["ISBNNo"]);
                        objBookMaster.UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]);
                        objBookMaster.Pages = Convert.ToString(dr["Pages"]);
                        objBookMaster.Volume = Convert.ToString(dr["Volume"]);
                        objBookMaster.Edition = Convert.ToString(dr["Edition"]);
                        objBookMaster.Price = Convert.ToDecimal(dr["Price"]);
                        objBookMaster.Status = Convert.ToInt32(dr["Status"]);
                        objBookMaster.DamageDescription = Convert.ToString(dr["DamageDescription"]);
                        objBookMaster.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        objBookMaster.CreatedOn = Convert.ToDateTime(dr["CreatedOn"]);
                        objBookMaster.BookStatusId = Convert.ToInt32(dr["BOOKSTATUSID"]);
                        objBookMaster.AdmissionNo = Convert.ToString(dr["AdmissionNo"]);
                        objBookMaster.SubjectName = Convert.ToString(dr["LIBRARYSUBJECT"]);
                        objBookMaster.StatusName = Convert.ToString(dr["StatusName"]);
                        objBookMaster.StudentID = Convert.ToInt32(dr["StudentID"]);
                        objBookMaster.StudentClass = Convert.ToString(dr["StudentClass"]);
                        objBookMaster.StudentName = Convert.ToString(dr["StudentName"]);
                        objBookMaster.EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]);
                        objBookMaster.ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]);
                        objBookMaster.IssueDate = Convert.ToDateTime(dr["IssueDate"]);
                        objBookMaster.Title = Convert.ToString(dr["Title"]);
                        // SchoolId and BranchId come from BookSchoolId and BookBranchId, the
                        // book's own school and branch, rather than echoing the ids that were sent
                        // in.
                        objBookMaster.SchoolId = Convert.ToInt32(dr["BookSchoolId"]);
                        objBookMaster.BranchId = Convert.ToInt32(dr["BookBranchId"]);
                        objBookList.Add(objBookMaster);

                    }
                }



                var Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
                return Response;
            }
            catch (Exception ex)
            {
                string sStackTrace = new System.Diagnostics.StackTrace().ToString();
                var Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                return Response;
            }
        }
        /// <summary>
        /// Performs the same lookup as GetBookByISBNBarcode, but over a start and end ISBN or
        /// barcode pair, and usp_GetBulkISBNBarCode decides how the range is compared. The mapping
        /// matches the single lookup except that AdmissionNo is not read.
        /// </summary>
        public ResponseBookMaster GetBulkISBNBarCode(LMSAPP_BO.BookMaster bookMaster)
        {
            try
            {
                Hashtable obj = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = new string[] { "tblBooks" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // Both ends are sent as strings, so any ordering between them is whatever the
                // procedure applies to text.
                spParameters.Add("@IsbnBarcodeStart", DbType.String, bookMaster.ISBNBarcodeStart, ParameterDirection.Input);
                spParameters.Add("@IsbnBarcodeEnd", DbType.String, bookMaster.ISBNBarcodeEnd, ParameterDirection.Input);
                spParameters.Add("@Schoolid", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_GetBulkISBNBarCode", dataSet, tableNames, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<LMSAPP_BO.BookMaster>();
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {
                        LMSAPP_BO.BookMaster objBookMaster = new LMSAPP_BO.BookMaster();
                        objBookMaster.BookID = Convert.ToInt32(dr["BookID"]);
                        objBookMaster.Author = Convert.ToString(dr["Author"]);
                        objBookMaster.Class = Convert.ToInt32(dr["Class"]);
                        objBookMaster.ISBNNo = Convert.ToString(dr["ISBNNo"]);
                        objBookMaster.UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]);
                        objBookMaster.Pages = Convert.ToString(dr["Pages"]);
                        objBookMaster.Volume = Convert.ToString(dr["Volume"]);
                        objBookMaster.Edition = Convert.ToString(dr["Edition"]);
                        objBookMaster.Price = Convert.ToDecimal(dr["Price"]);
                        objBookMaster.Status = Convert.ToInt32(dr["Status"]);
                        objBookMaster.DamageDescription = Convert.ToString(dr["DamageDescription"]);
                        objBookMaster.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        objBookMaster.CreatedOn = Convert.ToDateTime(dr["CreatedOn"]);
                        objBookMaster.BookStatusId = Convert.ToInt32(dr["BOOKSTATUSID"]);
                        objBookMaster.SubjectName = Convert.ToString(dr["LIBRARYSUBJECT"]);
                        objBookMaster.StatusName = Convert.ToString(dr["StatusName"]);
                        // As in the single lookup, DBNull in StudentID, ActionTypeID, IssueDate or
                        // any other converted number or date throws and returns the code "0"
                        // response.
                        objBookMaster.StudentID = Convert.ToInt32(dr["StudentID"]);
                        objBookMaster.StudentClass = Convert.ToString(dr["StudentClass"]);
                        objBookMaster.StudentName = Convert.ToString(dr["StudentName"]);
                        objBookMaster.EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]);
                        objBookMaster.ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]);
                        objBookMaster.IssueDate = Convert.ToDateTime(dr["IssueDate"]);
                        objBookMaster.Title = Convert.ToString(dr["Title"]);
                        objBookMaster.SchoolId = Convert.ToInt32(dr["BookSchoolId"]);
                        objBookMaster.BranchId = Convert.ToInt32(dr["BookBranchId"]);
                        objBookList.Add(objBookMaster);

                    }
                }



                var Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
                return Response;
            }
            catch (Exception ex)
            {
                string sStackTrace = new System.Diagnostics.StackTrace().ToString();
                var Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                return Response;
            }
        }
        /// <summary>
        /// Bulk-imports books by copying each entry of lstExcel2 into a DataTable. The table is
        /// sent as one table-valued parameter to usp_ImportBookByExcel along with branch, school
        /// and user ids.
        /// </summary>
        public ResponseBookMaster ImportBook(LMSAPP_BO.BookMaster bookMaster)
        {
            // Starts null and is assigned in both the success path and the catch path before it is
            // returned.
            ResponseBookMaster Response = null;
            try
            {
                Hashtable obj = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = new string[] { "BookMaster" };

                // Columns are added by name only, so every column is typed as string. SQL Server
                // matches structured-parameter columns by position, so this order must stay
                // aligned with the table type the procedure expects.
                DataTable dt = new DataTable();
                dt.Columns.Add("IndexNo");
                dt.Columns.Add("Title");
                dt.Columns.Add("Author");
                dt.Columns.Add("ClassID");
                dt.Columns.Add("SubjectID");
                dt.Columns.Add("ISBNNo");
                dt.Columns.Add("UniqueBarcodeNo");
                dt.Columns.Add("Pages");
                dt.Columns.Add("Volume");
                dt.Columns.Add("Edition");
                dt.Columns.Add("Price");
                // IndexNo numbers rows from 1 in list order, so three entries get 1, 2 and 3,
                // giving each row a distinct position number.
                int index = 1;
                // An empty list sends a table with no rows. A null lstExcel2 throws and returns
                // the code "0" response.
                foreach (var dr in bookMaster.lstExcel2)
                {
                    // Values are passed by position and must follow the column order declared
                    // above.
                    dt.Rows.Add(
                  index,
                  dr.Title,
                  dr.Author,
                  dr.ClassID,
                   dr.SubjectID,
                  dr.ISBNNo,
                  dr.UniqueBarcodeNo,
                  dr.Pages,
                  dr.Volume,
                  dr.Edition,
                  dr.Price
                   );
                    index++;
                }

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // AddSQL takes an SqlDbType because the DbType enumeration has no structured type
                // for a table-valued parameter.
                spParameters.AddSQL("@lstExcel2", SqlDbType.Structured, dt, ParameterDirection.Input);
                // These ids come from BookIssueBranchId and BookIssueSchoolId rather than BranchId
                // and SchoolId.
                spParameters.Add("@BookBranchID", DbType.Int64, bookMaster.BookIssueBranchId, ParameterDirection.Input);
                spParameters.Add("@BookSchoolid ", DbType.Int64, bookMaster.BookIssueSchoolId, ParameterDirection.Input);
                spParameters.Add("@loggedinuser", DbType.Int64, bookMaster.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "usp_ImportBookByExcel", spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<LMSAPP_BO.BookMaster>();
                // The return code is also parsed into BookID of a single list entry. A code that
                // is not a whole number, including an empty one, throws here and ends in the code
                // "0" response.
                objBookList.Add(new LMSAPP_BO.BookMaster { BookID = Convert.ToInt32(responseCode) });
                Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };

            }
            catch (Exception ex)
            {
                Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                // The catch returns directly, so the final return only serves the success path.
                return Response;
            }
            return Response;
        }
        /// <summary>
        /// Builds a DataTable from a list, making each property of T that TypeDescriptor reports
        /// into a column with the same name and type.
        /// </summary>
        private DataTable ToDataTable<T>(List<T> iList)
        {
            DataTable dataTable = new DataTable();
            PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(typeof(T));
            for (int i = 0; i < propertyDescriptorCollection.Count; i++)
            {
                PropertyDescriptor propertyDescriptor = propertyDescriptorCollection[i];
                Type type = propertyDescriptor.PropertyType;

                // DataColumn does not accept Nullable<T> types, so int? becomes an int column and
                // so on. Without this step, Columns.Add would throw for nullable properties.
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                    type = Nullable.GetUnderlyingType(type);


                dataTable.Columns.Add(propertyDescriptor.Name, type);
            }
            // One values array is reused for every item. Rows.Add copies the values into the new
            // row, so overwriting the array for the next item leaves earlier rows unchanged.
            object[] values = new object[propertyDescriptorCollection.Count];
            // An empty list gives a table with columns but no rows. A null list throws here.
            foreach (T iListItem in iList)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = propertyDescriptorCollection[i].GetValue(iListItem);
                }
                dataTable.Rows.Add(values);
            }
            return dataTable;
        }
        /// <summary>
        /// Reports library fines for a school and branch between FromDate and ToDate through
        /// LibraryFineReport, passing Action through unchanged. Each row becomes a BookMaster
        /// carrying student, book and payment details.
        /// </summary>
        public ResponseBookMaster GetFineReport(LMSAPP_BO.BookMaster bookMaster)
        {
            try
            {
                Hashtable obj = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                string[] tableNames = new string[] { "AppAccess" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                // Dates are sent as plain strings, so their format must be one the procedure
                // accepts. Nothing here checks or converts them, unlike GetSqlDateOrDbNull.
                spParameters.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                spParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "LibraryFineReport", dataSet, tableNames, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@rmessage"));

                objBookList = new List<LMSAPP_BO.BookMaster>();
                if (dataSet != null && dataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {

                        LMSAPP_BO.BookMaster objBookMaster = new LMSAPP_BO.BookMaster();

                        objBookMaster.StudentName = Convert.ToString(dr["StudentName"]);
                        // DataRow column lookup by name ignores case when there is no exact match,
                        // so "classname" and "staffname" find their columns whatever their stored
                        // case.
                        objBookMaster.ClassName = Convert.ToString(dr["classname"]);
                        objBookMaster.AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]);
                        objBookMaster.UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]);
                        objBookMaster.Title = Convert.ToString(dr["Title"]);
                        // TotalFine and AmountPaid go through Convert.ToDecimal, which throws on
                        // DBNull. A row with either amount null ends the whole call in the code
                        // "0" response.
                        objBookMaster.TotalFine = Convert.ToDecimal(dr["TotalFine"]);
                        objBookMaster.AmountPaid = Convert.ToDecimal(dr["AmountPaid"]);
                        objBookMaster.PaymentMode = Convert.ToString(dr["PaymentMode"]);
                        // PaymentDate is kept as text. If the column holds a date type,
                        // Convert.ToString formats it with the current culture.
                        objBookMaster.PaymentDate = Convert.ToString(dr["PaymentDate"]);
                        objBookMaster.FineType = Convert.ToString(dr["FineType"]);
                        objBookMaster.staffName = Convert.ToString(dr["staffname"]);
                        
                        objBookList.Add(objBookMaster);
                    }
                }



                // On success the response carries the procedure's code and message and the mapped
                // fine rows, which may be an empty list.
                var Response = new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
                return Response;
            }
            catch (Exception ex)
            {
                string sStackTrace = new System.Diagnostics.StackTrace().ToString();
                var Response = new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
                return Response;
            }
        }
    }
}
