/*
 * Wraps library stored procedures for newspaper vendors, newspapers, magazines, book master
 * records and the last accession number. Each method takes a BookMaster holding the request and
 * returns a ResponseBookMaster. Each method follows the same path: read the connection string from
 * the application-wide "Setting" hashtable, build a dal.SpParameters list from the request plus
 * @rcode and @rmessage output parameters, run the procedure through dal.CommandExecutor, and copy
 * both outputs into the response. Read methods turn the rows of a single result table into new
 * BookMaster objects, while write methods return an empty list. The newspaper pair, and likewise
 * the magazine pair, call the same procedure and differ in the action sent, the date-range
 * parameters and whether rows are read.
 */
using BusinessLayer.LMSAPP.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore

    {

        public ResponseBookMaster GetVendor(BookMaster bookMaster)
        {

            // Any exception in the block, from a missing web context to a bad column value, ends
            // in the catch below, so callers receive a response object instead of an exception.
            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                // The connection string comes from a Hashtable stored under
                // Application["Setting"], so this needs a live HttpContext; outside a request
                // HttpContext.Current is null and the resulting exception is turned into an error
                // response.
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBook = new DataSet();
                string[] TableName = { "tblBooks" };


                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);


                // The action is lower-cased before sending, so "Insert" and "INSERT" both reach
                // the procedure as "insert"; a null Action throws here and is reported through the
                // catch.
                objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                objSpParams.Add("@VendorName", DbType.String, bookMaster.VendorName, ParameterDirection.Input);
                objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);

                objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                // The output parameters are created with a starting value and direction Output;
                // their real values are read back only after the procedure has run.
                objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills dsBook and names its table from TableName.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddLibraryNewspaperVendor", dsBook, TableName, objSpParams);

                // Convert.ToString gives an empty string for a null or DBNull output, so rcode and
                // rmessage are never null here.
                string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                // objBookList is a class member rather than a local, and every method in this
                // class replaces it with a new list, so its contents reflect only the latest call.
                objBookList = new List<BookMaster>();
                // Rows are read only when the dataset holds exactly one table; with zero or
                // several tables the list stays empty but rcode and rmessage are still returned.
                if (dsBook != null && dsBook.Tables.Count == 1)
                {


                    foreach (DataRow dr in dsBook.Tables[0].Rows)
                    {

                        // A DBNull in VendorID makes Convert.ToInt32 throw, which discards the
                        // whole list, including rows already converted, and returns code "0" from
                        // the catch.
                        objBookList.Add(new BookMaster
                        {
                            VendorId = Convert.ToInt32(dr["VendorID"]),
                            VendorName = Convert.ToString(dr["VendorName"]),

                        });


                    }
                }


                // On success the list is returned even when empty, so callers should check
                // responseCode rather than the list's length.
                return new ResponseBookMaster() { responseCode = rcode, responseMessage = rmessage, responseObject = objBookList };
            }
            catch (Exception exception)
            {
                System.Diagnostics.StackTrace str = new System.Diagnostics.StackTrace();


                // Read failures are reported with code "0" and a null responseObject, unlike the
                // write methods, which use "Error".
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exception.Message, responseObject = null };

            }
        }

        public ResponseBookMaster InsertUpdateDeleteNewspaper(BookMaster bookMaster)
        {
            // Created before the try so the catch can fill in the error fields; on failure
            // responseObject keeps whatever default a new ResponseBookMaster has.
            ResponseBookMaster response = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                // Kept in a local because it feeds both the executor and the SqlConnection below.
                string connectionString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor(connectionString, true);
                // These assignments change the caller's BookMaster, so the caller sees the new
                // CreatedOn and CreatedBy after the call returns.
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = bookMaster.InsertedUserID;

                using (SqlConnection con = new SqlConnection(connectionString))
                {


                    dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    objSpParams.Add("@NewspaperId", DbType.Int64, bookMaster.NewspaperId, ParameterDirection.Input);
                    objSpParams.Add("@NewsPaperName", DbType.String, bookMaster.NewsPaperName, ParameterDirection.Input);
                    objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                    // Price and date travel as text, so their format must be whatever the
                    // procedure accepts; no parsing or checking happens here.
                    objSpParams.Add("@NewspaperPrice", DbType.String, bookMaster.NewspaperPrice, ParameterDirection.Input);
                    objSpParams.Add("@NewspaperDate", DbType.String, bookMaster.NewspaperDate, ParameterDirection.Input);
                    objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);

                    objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    // ExecuteDBQuery is used because this path reads no result rows, only the two
                    // output parameters.
                    _CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Examptc.AddLibraryNewspaperDetails", objSpParams);
                    string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                    string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                    // The write response always carries an empty list, so callers needing the
                    // stored row must call GetNewspaperDetails.
                    objBookList = new List<BookMaster>();

                    response = new ResponseBookMaster
                    {
                        responseCode = rcode,
                        responseMessage = rmessage,
                        responseObject = objBookList
                    };

                    con.Close();


                }



            }
            catch (Exception exception)
            {
                // Write failures are marked with the literal code "Error" and the exception
                // message, which callers must tell apart from the read methods' "0".
                response.responseCode = "Error";
                response.responseMessage = exception.Message;

            }
            return response;
        }

        public ResponseBookMaster GetNewspaperDetails(BookMaster bookMaster)
        {

            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBook = new DataSet();
                string[] TableName = { "tblBooks" };


                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);


                objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                objSpParams.Add("@NewspaperId", DbType.Int64, bookMaster.NewspaperId, ParameterDirection.Input);
                objSpParams.Add("@NewsPaperName", DbType.String, bookMaster.NewsPaperName, ParameterDirection.Input);
                objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                objSpParams.Add("@NewspaperPrice", DbType.String, bookMaster.NewspaperPrice, ParameterDirection.Input);
                objSpParams.Add("@NewspaperDate", DbType.String, bookMaster.NewspaperDate, ParameterDirection.Input);
                // The date range is passed as strings exactly as held in the request; an empty or
                // null value is sent unchanged and the procedure decides its meaning.
                objSpParams.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                objSpParams.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);

                objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // Same procedure as the write path; the value of @Action sent above decides
                // whether rows are returned.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddLibraryNewspaperDetails", dsBook, TableName, objSpParams);

                string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsBook != null && dsBook.Tables.Count == 1)
                {


                    foreach (DataRow dr in dsBook.Tables[0].Rows)
                    {

                        // Every listed column must be present in the result table, or the indexer
                        // throws and the call returns code "0"; UpdatedOn and the CreatedOn column
                        // are kept as text, with CreatedOn going into CreatedOnDate rather than
                        // the CreatedOn member set by the write methods.
                        objBookList.Add(new BookMaster
                        {
                            VendorId = Convert.ToInt64(dr["VendorID"]),
                            VendorName = Convert.ToString(dr["VendorName"]),

                            NewspaperId = Convert.ToInt64(dr["NewsPaperId"]),
                            NewsPaperName = Convert.ToString(dr["NewsPaperName"]),
                            NewspaperPrice = Convert.ToString(dr["NewspaperPrice"]),
                            NewspaperDate = Convert.ToString(dr["NewspaperDate"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            CreatedOnDate = Convert.ToString(dr["CreatedOn"]),
                        });
                    }
                }


                return new ResponseBookMaster() { responseCode = rcode, responseMessage = rmessage, responseObject = objBookList };
            }
            catch (Exception exception)
            {
                System.Diagnostics.StackTrace str = new System.Diagnostics.StackTrace();


                // Same error shape as the other read methods: code "0", the exception message and
                // a null list.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exception.Message, responseObject = null };

            }
        }

        /// <summary>
        /// Adds, changes or removes a magazine entry through AddLibraryMagazineDetails, sending the
        /// magazine's name, price, editor, publisher, quantity, pages and edition, and returns only
        /// the procedure's code and message.
        /// </summary>
        public ResponseBookMaster InsertUpdateDeleteMagazineRecord(BookMaster bookMaster)
        {
            ResponseBookMaster response = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                string connectionString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor(connectionString, true);
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = bookMaster.InsertedUserID;

                using (SqlConnection con = new SqlConnection(connectionString))
                {


                    dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    objSpParams.Add("@MagazineId", DbType.Int64, bookMaster.MagazineId, ParameterDirection.Input);
                    objSpParams.Add("@MagazineName", DbType.String, bookMaster.MagazineName, ParameterDirection.Input);
                    objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                    objSpParams.Add("@MagazinePrice", DbType.String, bookMaster.MagazinePrice, ParameterDirection.Input);
                    objSpParams.Add("@MagazineEditor", DbType.String, bookMaster.MagazineEditor, ParameterDirection.Input);
                    objSpParams.Add("@MagazinePublisher", DbType.String, bookMaster.MagazinePublisher, ParameterDirection.Input);
                    // Quantity is the one numeric magazine field sent as Int64; price, pages and
                    // edition go as strings.
                    objSpParams.Add("@MagazineQuantity", DbType.Int64, bookMaster.MagazineQuantity, ParameterDirection.Input);
                    // This sends the lower-case pages member; InsertUpdateDeleteBookMaster2 sends
                    // the separate Pages member.
                    objSpParams.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                    objSpParams.Add("@MagazineEdition", DbType.String, bookMaster.MagazineEdition, ParameterDirection.Input);

                    objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);

                    objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    // The procedure name has no schema prefix, so SQL Server resolves it through
                    // the connecting user's default schema, unlike the examptc-qualified names
                    // used for newspapers.
                    _CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "AddLibraryMagazineDetails", objSpParams);
                    string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                    string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                    // As with newspapers, a successful write returns an empty list and the saved
                    // data must be fetched with GetMagazineDetails.
                    objBookList = new List<BookMaster>();

                    response = new ResponseBookMaster
                    {
                        responseCode = rcode,
                        responseMessage = rmessage,
                        responseObject = objBookList
                    };

                    con.Close();


                }



            }
            catch (Exception exception)
            {
                response.responseCode = "Error";
                response.responseMessage = exception.Message;

            }
            return response;
        }

        public ResponseBookMaster GetMagazineDetails(BookMaster bookMaster)
        {

            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBook = new DataSet();
                string[] TableName = { "tblBooks" };


                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);


                objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                objSpParams.Add("@MagazineId", DbType.Int64, bookMaster.MagazineId, ParameterDirection.Input);
                objSpParams.Add("@MagazineName", DbType.String, bookMaster.MagazineName, ParameterDirection.Input);
                objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                objSpParams.Add("@MagazinePrice", DbType.String, bookMaster.MagazinePrice, ParameterDirection.Input);
                objSpParams.Add("@MagazineEditor", DbType.String, bookMaster.MagazineEditor, ParameterDirection.Input);
                objSpParams.Add("@MagazinePublisher", DbType.String, bookMaster.MagazinePublisher, ParameterDirection.Input);
                objSpParams.Add("@MagazineQuantity", DbType.Int64, bookMaster.MagazineQuantity, ParameterDirection.Input);
                objSpParams.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                objSpParams.Add("@MagazineEdition", DbType.String, bookMaster.MagazineEdition, ParameterDirection.Input);
                // The date range is sent as text; the write path sends no date range at all.
                objSpParams.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                objSpParams.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);

                objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // Whether rows come back depends on the @Action value passed to the shared
                // procedure.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "AddLibraryMagazineDetails", dsBook, TableName, objSpParams);

                string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsBook != null && dsBook.Tables.Count == 1)
                {


                    foreach (DataRow dr in dsBook.Tables[0].Rows)
                    {

                        // MagazineQuantity and VendorID are converted to Int64, so a DBNull or
                        // non-numeric value in either column fails the whole call with code "0".
                        objBookList.Add(new BookMaster
                        {
                            MagazineId = Convert.ToInt64(dr["MagazineId"]),
                            MagazineName = Convert.ToString(dr["MagazineName"]),
                            MagazinePrice = Convert.ToString(dr["MagazinePrice"]),
                            MagazineEditor = Convert.ToString(dr["MagazineEditor"]),
                            MagazinePublisher = Convert.ToString(dr["MagazinePublisher"]),
                            MagazineQuantity = Convert.ToInt64(dr["MagazineQuantity"]),
                            pages = Convert.ToString(dr["pages"]),
                            MagazineEdition = Convert.ToString(dr["MagazineEdition"]),
                            VendorId = Convert.ToInt64(dr["VendorID"]),
                            VendorName = Convert.ToString(dr["VendorName"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            CreatedOnDate = Convert.ToString(dr["CreatedOn"]),
                        });
                    }
                }


                return new ResponseBookMaster() { responseCode = rcode, responseMessage = rmessage, responseObject = objBookList };
            }
            catch (Exception exception)
            {
                System.Diagnostics.StackTrace str = new System.Diagnostics.StackTrace();


                // On any failure the caller gets code "0", the exception message and no list.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exception.Message, responseObject = null };

            }
        }

        public ResponseBookMaster InsertUpdateDeleteBookMaster2(BookMaster bookMaster)
        {
            ResponseBookMaster response = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                string connectionString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor(connectionString, true);
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = bookMaster.InsertedUserID;

                using (SqlConnection con = new SqlConnection(connectionString))
                {


                    dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    // This procedure receives the action as @calltype rather than @Action, so
                    // renaming it here requires the same change in the procedure.
                    objSpParams.Add("@calltype", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    objSpParams.Add("@bookid", DbType.Int64, bookMaster.BookID, ParameterDirection.Input);
                    objSpParams.Add("@title", DbType.String, bookMaster.Title, ParameterDirection.Input);
                    objSpParams.Add("@author", DbType.String, bookMaster.Author, ParameterDirection.Input);
                    objSpParams.Add("@Publisher", DbType.String, bookMaster.Publisher, ParameterDirection.Input);
                    objSpParams.Add("@subject", DbType.String, bookMaster.Subject, ParameterDirection.Input);
                    objSpParams.Add("@SubSubject", DbType.String, bookMaster.SubSubject, ParameterDirection.Input);
                    objSpParams.Add("@BookType", DbType.String, bookMaster.BookType, ParameterDirection.Input);
                    objSpParams.Add("@pages", DbType.String, bookMaster.Pages, ParameterDirection.Input);
                    objSpParams.Add("@volume", DbType.String, bookMaster.Volume, ParameterDirection.Input);
                    objSpParams.Add("@edition", DbType.String, bookMaster.Edition, ParameterDirection.Input);
                    // Unlike the newspaper and magazine methods, price and dates here use Decimal
                    // and Date types, so the values are converted by the provider rather than sent
                    // as text.
                    objSpParams.Add("@price", DbType.Decimal, bookMaster.Price, ParameterDirection.Input);
                    objSpParams.Add("@PurchaseDate", DbType.Date, bookMaster.PurchaseDate, ParameterDirection.Input);
                    objSpParams.Add("@status", DbType.Int32, bookMaster.StatusID, ParameterDirection.Input);
                    objSpParams.Add("@damagedescription", DbType.String, bookMaster.DamageDescription, ParameterDirection.Input);
                    objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);

                    objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    objSpParams.Add("@BookStatus", DbType.String, bookMaster.BookStatus1, ParameterDirection.Input);
                    objSpParams.Add("@BookStatusId", DbType.Int32, bookMaster.BookStatusId, ParameterDirection.Input);

                    objSpParams.Add("@publisherId", DbType.Int32, bookMaster.publisherId, ParameterDirection.Input);
                    objSpParams.Add("@location", DbType.String, bookMaster.location, ParameterDirection.Input);

                    objSpParams.Add("@AccessionDate", DbType.Date, bookMaster.AccessionDate, ParameterDirection.Input);
                    // Both the numeric AccessionNumber and the text AccessionNo are sent; each
                    // comes from its own BookMaster member.
                    objSpParams.Add("@AccessionNumber", DbType.Int64, bookMaster.AccessionNumber, ParameterDirection.Input);
                    objSpParams.Add("@AccessionNo", DbType.String, bookMaster.AccessionNo, ParameterDirection.Input);

                    //added on 02-04-2024
                    objSpParams.Add("@LibraryType", DbType.String, bookMaster.LibraryType, ParameterDirection.Input);
                    // Quantity, session, source, bill number and date are sent exactly as held in
                    // the request; @Date is text like the newspaper dates.
                    objSpParams.Add("@Quantity", DbType.Int32, bookMaster.Quantity, ParameterDirection.Input);
                    objSpParams.Add("@BookStatusSession", DbType.String, bookMaster.BookStatusSession, ParameterDirection.Input);

                    objSpParams.Add("@Source", DbType.String, bookMaster.Source, ParameterDirection.Input);
                    objSpParams.Add("@BillNo", DbType.String, bookMaster.BillNo, ParameterDirection.Input);
                    objSpParams.Add("@Date", DbType.String, bookMaster.Date, ParameterDirection.Input);

                    objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    // The bracketed dbo-qualified name fixes the schema regardless of the
                    // connecting user's default.
                    _CommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[InsertUpdateDeleteBookMaster2]", objSpParams);
                    string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                    string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                    // A successful write again returns an empty list with the procedure's code and
                    // message.
                    objBookList = new List<BookMaster>();

                    response = new ResponseBookMaster
                    {
                        responseCode = rcode,
                        responseMessage = rmessage,
                        responseObject = objBookList
                    };

                    con.Close();


                }

               

            }
            catch (Exception exception)
            {
                // The error code and raw message are set first, so the message is kept for any
                // failure other than a unique-key violation.
                response.responseCode = "Error";
                response.responseMessage = exception.Message;

                // SQL Server's unique-constraint errors begin with "Violation of UNIQUE KEY"; for
                // example, inserting a second book with an existing barcode gives code "Error" and
                // the fixed duplicate text instead of the database message. The match is
                // case-sensitive.
                if (exception.Message.Contains("Violation of UNIQUE KEY"))
                {
                    response.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";
                }
            }
            // Reached after both success and failure, since the catch only adjusts fields of
            // response.
            return response;
        }

        //added on 20 june 2024
        public ResponseBookMaster BindLastAccessionNo2(BookMaster bookMaster)
        {

            // Fetches the last accession number for a school and branch through
            // [examptc].[BindLastAccessionNumber2] and returns each result row as a BookMaster
            // holding only AccessionNo.
            try
            {
                System.Collections.Hashtable _Hashtable = new System.Collections.Hashtable();
                dal.CommandExecutor _CommandExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsBook = new DataSet();
                // The table name given to the dataset is a label only; rows are read from
                // Tables[0] below.
                string[] TableName = { "AppAccess" };


                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // School and branch are sent as Int64 here, while the other methods send them as
                // Int32.
                objSpParams.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                objSpParams.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                // Unlike the other methods, @rcode starts at 0; the value returned is still
                // whatever the procedure sets.
                objSpParams.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the school and branch identify the request; Action is neither lower-cased
                // nor sent, so a null Action does not fail this method.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[BindLastAccessionNumber2]", dsBook, TableName, objSpParams);

                string rcode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                string rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsBook != null && dsBook.Tables.Count == 1)
                {


                    foreach (DataRow dr in dsBook.Tables[0].Rows)
                    {

                        // AccessionNo is read as text, so a DBNull becomes an empty string rather
                        // than an error.
                        objBookList.Add(new BookMaster
                        {
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),                           
                        });
                       
                    }
                }


                return new ResponseBookMaster() { responseCode = rcode, responseMessage = rmessage, responseObject = objBookList };
            }
            catch (Exception exception)
            {
                System.Diagnostics.StackTrace str = new System.Diagnostics.StackTrace();


                // Any failure yields code "0", the exception message and a null list, matching the
                // other read methods.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exception.Message, responseObject = null };

            }
        }
    }
}
