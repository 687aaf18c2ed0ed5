/*
 * Library data access for book records, accession-number lookups, book requests and newspaper
 * entries, all following one pattern. Each method reads the connection string from the Hashtable
 * held in HttpContext.Current.Application["Setting"], fills an SpParameters list from the
 * BookMaster it receives, and runs one stored procedure through CommandExecutor: ExecuteDBQuery
 * for writes, ExecuteDataSet for reads. The procedure's outcome comes back in the @rcode and
 * @rmessage output parameters, which are copied as text into a ResponseBookMaster together with a
 * list of BookMaster rows. Every method replaces the class-level objBookList, so that field
 * reflects only the most recent call on the instance.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        public ResponseBookMaster InsertUpdateDeleteBookMaster3(BookMaster bookMaster)
        {
            ResponseBookMaster responseBookMaster = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                // HttpContext.Current is null outside an ASP.NET request, so calling this from a
                // background thread throws here and ends in the catch. If the application has no
                // "Setting" Hashtable, indexing the null cast result throws the same way.
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                bookMaster.CreatedOn = System.DateTime.Now;
                // This conversion runs before any database work. If InsertedUserID cannot be
                // converted, the exception falls to the catch below and the procedure is never
                // called.
                bookMaster.CreatedBy = Convert.ToInt64(bookMaster.InsertedUserID);
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                    // Action is lower-cased before sending, so "Insert" and "INSERT" both reach
                    // the procedure as "insert". A null Action throws NullReferenceException here,
                    // which the catch turns into responseCode "Error".
                    spParam.Add("@calltype", System.Data.DbType.String, bookMaster.Action.ToLower(), System.Data.ParameterDirection.Input);
                    spParam.Add("@bookid", System.Data.DbType.Int64, bookMaster.BookID, System.Data.ParameterDirection.Input);
                    spParam.Add("@title", System.Data.DbType.String, bookMaster.Title, System.Data.ParameterDirection.Input);
                    spParam.Add("@author", System.Data.DbType.String, bookMaster.Author, System.Data.ParameterDirection.Input);
                    spParam.Add("@Publisher", System.Data.DbType.String, bookMaster.Publisher, System.Data.ParameterDirection.Input);
                    spParam.Add("@subject", System.Data.DbType.String, bookMaster.Subject, System.Data.ParameterDirection.Input);
                    spParam.Add("@SubSubject", System.Data.DbType.String, bookMaster.SubSubject, System.Data.ParameterDirection.Input);
                    spParam.Add("@BookType", System.Data.DbType.String, bookMaster.BookType, System.Data.ParameterDirection.Input);
                    spParam.Add("@pages", System.Data.DbType.String, bookMaster.Pages, System.Data.ParameterDirection.Input);
                    spParam.Add("@volume", System.Data.DbType.String, bookMaster.Volume, System.Data.ParameterDirection.Input);
                    spParam.Add("@edition", System.Data.DbType.String, bookMaster.Edition, System.Data.ParameterDirection.Input);
                    spParam.Add("@price", System.Data.DbType.Decimal, bookMaster.Price, System.Data.ParameterDirection.Input);
                    // DbType.Date sends only the date portion, so any time of day in PurchaseDate,
                    // or in AccessionDate below, does not reach the procedure through these
                    // parameters.
                    spParam.Add("@PurchaseDate", System.Data.DbType.Date, bookMaster.PurchaseDate, System.Data.ParameterDirection.Input);
                    spParam.Add("@status", System.Data.DbType.Int32, bookMaster.StatusID, System.Data.ParameterDirection.Input);
                    spParam.Add("@damagedescription", System.Data.DbType.String, bookMaster.DamageDescription, System.Data.ParameterDirection.Input);
                    spParam.Add("@loggedinuser", System.Data.DbType.Int32, bookMaster.InsertedUserID, System.Data.ParameterDirection.Input);
                    spParam.Add("@SchoolId", System.Data.DbType.Int32, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                    spParam.Add("@BranchId", System.Data.DbType.Int32, bookMaster.BranchId, System.Data.ParameterDirection.Input);
                    // @BookStatus is fed from BookStatus1, while @BookStatusId carries the numeric
                    // status separately.
                    spParam.Add("@BookStatus", System.Data.DbType.String, bookMaster.BookStatus1, System.Data.ParameterDirection.Input);
                    spParam.Add("@BookStatusId", System.Data.DbType.Int32, bookMaster.BookStatusId, System.Data.ParameterDirection.Input);
                    spParam.Add("@publisherId", System.Data.DbType.Int32, bookMaster.publisherId, System.Data.ParameterDirection.Input);
                    spParam.Add("@location", System.Data.DbType.String, bookMaster.location, System.Data.ParameterDirection.Input);
                    spParam.Add("@AccessionDate", System.Data.DbType.Date, bookMaster.AccessionDate, System.Data.ParameterDirection.Input);
                    // Both the numeric AccessionNumber and the text AccessionNo are sent. The
                    // lookup methods below search by the text AccessionNo only.
                    spParam.Add("@AccessionNumber", System.Data.DbType.Int64, bookMaster.AccessionNumber, System.Data.ParameterDirection.Input);
                    spParam.Add("@AccessionNo", System.Data.DbType.String, bookMaster.AccessionNo, System.Data.ParameterDirection.Input);
                    spParam.Add("@LibraryType", System.Data.DbType.String, bookMaster.LibraryType, System.Data.ParameterDirection.Input);
                    spParam.Add("@Quantity", System.Data.DbType.Int32, bookMaster.Quantity, System.Data.ParameterDirection.Input);
                    spParam.Add("@CallNo", System.Data.DbType.String, bookMaster.CallNo, System.Data.ParameterDirection.Input);
                    // These two outputs are the only result this method reports. Their values are
                    // read back after ExecuteDBQuery returns.
                    spParam.Add("@rcode", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Output);
                    spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                    objExec.ExecuteDBQuery(CommandType.StoredProcedure, "InsertUpdateDeleteBookMasterZENRATIA", spParam);

                    // Convert.ToString turns the integer code into text, so 1 becomes "1". A
                    // DBNull output becomes an empty string, so an empty responseCode means the
                    // procedure left @rcode as NULL.
                    string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                     // objBookList is replaced with a new empty list and handed back as
                     // responseObject, so a successful write always returns an empty, non-null
                     // list.
                     objBookList = new List<BookMaster>();
                    responseBookMaster = new ResponseBookMaster();
                    responseBookMaster.responseCode = responseCode;
                    responseBookMaster.responseMessage = responseMessage;
                    responseBookMaster.responseObject = objBookList;
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // On failure the code is the literal "Error", whereas the read methods use "0" on
                // their failure path.
                responseBookMaster.responseCode = "Error";
                responseBookMaster.responseMessage = ex.Message;
                // SQL Server's unique-constraint text begins "Violation of UNIQUE KEY". Every such
                // violation, whichever column it involves, is replaced with the same fixed message
                // about ISBN and barcode, while other errors keep their original text.
                if (ex.Message.Contains("Violation of UNIQUE KEY"))
                {
                    responseBookMaster.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";
                }
            }

            return responseBookMaster;
        }
        /// <summary>
        /// Looks up books by accession number for the given school and branch through
        /// Library.BindLibraryBooksByAccessionNo and maps each row, student columns included, to a
        /// BookMaster. Rows are mapped only when the procedure returns exactly one result table.
        /// With none or several, the list comes back empty but the procedure's codes are still
        /// returned. Any exception returns responseCode "0" and a null responseObject.
        /// </summary>
        public ResponseBookMaster GetBookByAccessionNo(BookMaster bookMaster)
        {
            try
            {
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                DataSet objDS = new DataSet();
                // The single name "tblBooks" labels the first result table. The mapping below
                // reads Tables[0] by index, not by this name.
                string[] tableNames = new string[] { "tblBooks" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", System.Data.DbType.String, bookMaster.Action, System.Data.ParameterDirection.Input);
                spParam.Add("@AccessionNo", System.Data.DbType.String, bookMaster.AccessionNo, System.Data.ParameterDirection.Input);
                // SchoolId and BranchId go out as Int64 here but as Int32 in the write methods,
                // although both read the same properties.
                spParam.Add("@Schoolid", System.Data.DbType.Int64, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int64, bookMaster.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@rcode", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Output);
                spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objExec.ExecuteDataSet(CommandType.StoredProcedure, "Library.BindLibraryBooksByAccessionNo", objDS, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                // The list is rebuilt before mapping, so rows from an earlier call on the same
                // instance never appear in this response.
                objBookList = new List<BookMaster>();

                if (objDS != null)
                {
                    if (objDS.Tables.Count == 1)
                    {
                        // Each column is read by name, so a column the result lacks throws and
                        // fails the whole call. Convert.ToInt32, ToDecimal, ToBoolean and
                        // ToDateTime throw on a NULL value: one row with a NULL IssueDate makes
                        // the method return code "0" with no rows at all. String columns instead
                        // turn NULL into an empty string.
                        foreach (DataRow dr in objDS.Tables[0].Rows)
                        {
                            // Several result columns differ from the property names. BOOKSTATUSID
                            // maps to BookStatusId, LIBRARYSUBJECT to SubjectName, and
                            // BookSchoolId and BookBranchId to SchoolId and BranchId. DueDate is
                            // kept as text while IssueDate is parsed as a DateTime.
                            objBookList.Add(new BookMaster()
                            {

                                BookID = Convert.ToInt32(dr["BookID"]),
                                Author = Convert.ToString(dr["Author"]),
                                Class = Convert.ToInt32(dr["Class"]),
                                ISBNNo = Convert.ToString(dr["ISBNNo"]),
                                UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]),
                                Pages = Convert.ToString(dr["Pages"]),
                                Volume = Convert.ToString(dr["Volume"]),
                                Edition = Convert.ToString(dr["Edition"]),
                                Price = Convert.ToDecimal(dr["Price"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                DamageDescription = Convert.ToString(dr["DamageDescription"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                                BookStatusId = Convert.ToInt32(dr["BOOKSTATUSID"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                                SubjectName = Convert.ToString(dr["LIBRARYSUBJECT"]),
                                StatusName = Convert.ToString(dr["StatusName"]),
                                StudentID = Convert.ToInt32(dr["StudentID"]),
                                StudentClass = Convert.ToString(dr["StudentClass"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                                IssueDate = Convert.ToDateTime(dr["IssueDate"]),
                                Title = Convert.ToString(dr["Title"]),
                                SchoolId= Convert.ToInt32(dr["BookSchoolId"]),
                                BranchId = Convert.ToInt32(dr["BookBranchId"]),
                                DueDate =Convert.ToString(dr["DueDate"]),
                                
                            });
                        }
                    }


                }
            // The procedure's codes are returned even when the list is empty, so an empty list
            // alone does not signal an error and the caller must read responseCode as well.
            return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new StackTrace();
                // A null responseObject marks this failure path only. The success path always
                // returns a list, possibly empty, so callers can test for null before iterating.
                return new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Same lookup as GetBookByAccessionNo but against
        /// Library.BindLibraryBooksByAccessionNoStaff. The row mapping drops the student columns
        /// and adds staffid, StaffName and DesignationName. The one-table rule, the failures on
        /// NULL conversion and the "0" error code work exactly as in the student version.
        /// </summary>
        public ResponseBookMaster GetBookByAccessionNoStaff(BookMaster bookMaster)
        {
            try
            {
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                DataSet objDS = new DataSet();
                string[] tableNames = new string[] { "tblBooks" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", System.Data.DbType.String, bookMaster.Action, System.Data.ParameterDirection.Input);
                spParam.Add("@AccessionNo", System.Data.DbType.String, bookMaster.AccessionNo, System.Data.ParameterDirection.Input);
                spParam.Add("@Schoolid", System.Data.DbType.Int64, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int64, bookMaster.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@rcode", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Output);
                spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objExec.ExecuteDataSet(CommandType.StoredProcedure, "Library.BindLibraryBooksByAccessionNoStaff", objDS, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                // Rebuilt before mapping, as in the student lookup, so this response holds only
                // rows from this call.
                objBookList = new List<BookMaster>();

                if (objDS != null)
                {
                    if (objDS.Tables.Count == 1)
                    {
                        foreach (DataRow dr in objDS.Tables[0].Rows)
                        {
                            // staffid, like the other integer, decimal, boolean and date columns,
                            // must be non-NULL in every row. AdmissionNo, SubjectName, StatusName
                            // and the student fields are not read here, so those properties keep
                            // BookMaster's defaults.
                            objBookList.Add(new BookMaster()
                            {

                                BookID = Convert.ToInt32(dr["BookID"]),
                                Author = Convert.ToString(dr["Author"]),
                                Class = Convert.ToInt32(dr["Class"]),
                                ISBNNo = Convert.ToString(dr["ISBNNo"]),
                                UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]),
                                Pages = Convert.ToString(dr["Pages"]),
                                Volume = Convert.ToString(dr["Volume"]),
                                Edition = Convert.ToString(dr["Edition"]),
                                Price = Convert.ToDecimal(dr["Price"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                DamageDescription = Convert.ToString(dr["DamageDescription"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                                BookStatusId = Convert.ToInt32(dr["BOOKSTATUSID"]),
                                ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                                IssueDate = Convert.ToDateTime(dr["IssueDate"]),
                                Title = Convert.ToString(dr["Title"]),
                                SchoolId = Convert.ToInt32(dr["BookSchoolId"]),
                                BranchId = Convert.ToInt32(dr["BookBranchId"]),
                                DueDate = Convert.ToString(dr["DueDate"]),
                              
                                StaffID = Convert.ToInt32(dr["staffid"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),

                            });
                        }
                    }


                }
                // The response carries the procedure's codes alongside the possibly empty
                // staff-mapped list.
                return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new StackTrace();
                // As in the student lookup, failure is the only path that yields responseCode "0"
                // together with a null responseObject.
                return new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public ResponseBookMaster RequestBook(BookMaster bookMaster)
        {
            ResponseBookMaster responseBookMaster = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                bookMaster.CreatedOn = System.DateTime.Now;
                bookMaster.CreatedBy = Convert.ToInt64(bookMaster.InsertedUserID);
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                    // The lower-casing and null-Action behaviour match the book-master write: a
                    // null Action ends in the catch with code "Error".
                    spParam.Add("@calltype", System.Data.DbType.String, bookMaster.Action.ToLower(), System.Data.ParameterDirection.Input);
                    // StudentID is the only input this method adds to the book-master parameter
                    // set, and it goes out as Int64.
                    spParam.Add("@StudentId", System.Data.DbType.Int64, bookMaster.StudentID, System.Data.ParameterDirection.Input);
                    spParam.Add("@bookid", System.Data.DbType.Int64, bookMaster.BookID, System.Data.ParameterDirection.Input);
                    spParam.Add("@title", System.Data.DbType.String, bookMaster.Title, System.Data.ParameterDirection.Input);
                    spParam.Add("@author", System.Data.DbType.String, bookMaster.Author, System.Data.ParameterDirection.Input);
                    spParam.Add("@Publisher", System.Data.DbType.String, bookMaster.Publisher, System.Data.ParameterDirection.Input);
                    spParam.Add("@subject", System.Data.DbType.String, bookMaster.Subject, System.Data.ParameterDirection.Input);
                    spParam.Add("@SubSubject", System.Data.DbType.String, bookMaster.SubSubject, System.Data.ParameterDirection.Input);
                    spParam.Add("@BookType", System.Data.DbType.String, bookMaster.BookType, System.Data.ParameterDirection.Input);
                    spParam.Add("@pages", System.Data.DbType.String, bookMaster.Pages, System.Data.ParameterDirection.Input);
                    spParam.Add("@volume", System.Data.DbType.String, bookMaster.Volume, System.Data.ParameterDirection.Input);
                    spParam.Add("@edition", System.Data.DbType.String, bookMaster.Edition, System.Data.ParameterDirection.Input);
                    spParam.Add("@price", System.Data.DbType.Decimal, bookMaster.Price, System.Data.ParameterDirection.Input);
                    spParam.Add("@PurchaseDate", System.Data.DbType.Date, bookMaster.PurchaseDate, System.Data.ParameterDirection.Input);
                    spParam.Add("@status", System.Data.DbType.Int32, bookMaster.StatusID, System.Data.ParameterDirection.Input);
                    spParam.Add("@damagedescription", System.Data.DbType.String, bookMaster.DamageDescription, System.Data.ParameterDirection.Input);
                    spParam.Add("@loggedinuser", System.Data.DbType.Int32, bookMaster.InsertedUserID, System.Data.ParameterDirection.Input);
                    spParam.Add("@SchoolId", System.Data.DbType.Int32, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                    spParam.Add("@BranchId", System.Data.DbType.Int32, bookMaster.BranchId, System.Data.ParameterDirection.Input);
                    spParam.Add("@BookStatus", System.Data.DbType.String, bookMaster.BookStatus1, System.Data.ParameterDirection.Input);
                    spParam.Add("@BookStatusId", System.Data.DbType.Int32, bookMaster.BookStatusId, System.Data.ParameterDirection.Input);
                    spParam.Add("@publisherId", System.Data.DbType.Int32, bookMaster.publisherId, System.Data.ParameterDirection.Input);
                    spParam.Add("@location", System.Data.DbType.String, bookMaster.location, System.Data.ParameterDirection.Input);
                    spParam.Add("@AccessionDate", System.Data.DbType.Date, bookMaster.AccessionDate, System.Data.ParameterDirection.Input);
                    spParam.Add("@AccessionNumber", System.Data.DbType.Int64, bookMaster.AccessionNumber, System.Data.ParameterDirection.Input);
                    spParam.Add("@AccessionNo", System.Data.DbType.String, bookMaster.AccessionNo, System.Data.ParameterDirection.Input);
                    spParam.Add("@LibraryType", System.Data.DbType.String, bookMaster.LibraryType, System.Data.ParameterDirection.Input);
                    spParam.Add("@Quantity", System.Data.DbType.Int32, bookMaster.Quantity, System.Data.ParameterDirection.Input);
                    // The procedure's outcome is read only from these two outputs after
                    // ExecuteDBQuery returns.
                    spParam.Add("@rcode", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Output);
                    spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                    objExec.ExecuteDBQuery(CommandType.StoredProcedure, "Library.RequestBook", spParam);

                    string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                    // A successful request, like the other writes, returns a fresh empty list
                    // rather than any book rows.
                    objBookList = new List<BookMaster>();
                    responseBookMaster = new ResponseBookMaster();
                    responseBookMaster.responseCode = responseCode;
                    responseBookMaster.responseMessage = responseMessage;
                    responseBookMaster.responseObject = objBookList;
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                responseBookMaster.responseCode = "Error";
                responseBookMaster.responseMessage = ex.Message;
                if (ex.Message.Contains("Violation of UNIQUE KEY"))
                {
                    responseBookMaster.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";
                }
            }

            return responseBookMaster;
        }
        public ResponseBookMaster InsertUpdateDeleteNewspaper2(BookMaster bookMaster)
        {
            ResponseBookMaster responseBookMaster = new ResponseBookMaster();
            try
            {
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                bookMaster.CreatedOn = System.DateTime.Now;
                bookMaster.CreatedBy = Convert.ToInt64(bookMaster.InsertedUserID);
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                    spParam.Add("@Action", System.Data.DbType.String, bookMaster.Action.ToLower(), System.Data.ParameterDirection.Input);
                    spParam.Add("@NewspaperId", System.Data.DbType.Int64, bookMaster.NewspaperId, System.Data.ParameterDirection.Input);
                    spParam.Add("@NewsPaperName", System.Data.DbType.String, bookMaster.NewsPaperName, System.Data.ParameterDirection.Input);
                    spParam.Add("@VendorId", System.Data.DbType.Int64, bookMaster.VendorId, System.Data.ParameterDirection.Input);
                    // NewspaperPrice, NewspaperDate and NewspaperBillDate are sent as strings, so
                    // parsing and format rules rest with the procedure. For example, a price of
                    // "12.50" arrives exactly as typed.
                    spParam.Add("@NewspaperPrice", System.Data.DbType.String, bookMaster.NewspaperPrice, System.Data.ParameterDirection.Input);
                    spParam.Add("@NewspaperDate", System.Data.DbType.String, bookMaster.NewspaperDate, System.Data.ParameterDirection.Input);
                    spParam.Add("@NewsPaperLanguage", System.Data.DbType.String, bookMaster.NewsPaperLanguage, System.Data.ParameterDirection.Input);

                    spParam.Add("@BillNo", System.Data.DbType.String, bookMaster.BillNo, System.Data.ParameterDirection.Input);
                    spParam.Add("@NewspaperRemarks", System.Data.DbType.String, bookMaster.NewspaperRemarks, System.Data.ParameterDirection.Input);
                    spParam.Add("@NewspaperBillDate", System.Data.DbType.String, bookMaster.NewspaperBillDate, System.Data.ParameterDirection.Input);

                    spParam.Add("@loggedinuser", System.Data.DbType.Int32, bookMaster.InsertedUserID, System.Data.ParameterDirection.Input);
                    spParam.Add("@SchoolId", System.Data.DbType.Int32, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                    spParam.Add("@BranchId", System.Data.DbType.Int32, bookMaster.BranchId, System.Data.ParameterDirection.Input);

                    spParam.Add("@rcode", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Output);
                    spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                    objExec.ExecuteDBQuery(CommandType.StoredProcedure, "examptc.AddLibraryNewspaperDetails2", spParam);

                    string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                    // The empty list keeps responseObject non-null on success, matching the other
                    // write methods.
                    objBookList = new List<BookMaster>();
                    responseBookMaster = new ResponseBookMaster();
                    responseBookMaster.responseCode = responseCode;
                    responseBookMaster.responseMessage = responseMessage;
                    responseBookMaster.responseObject = objBookList;
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                responseBookMaster.responseCode = "Error";
                responseBookMaster.responseMessage = ex.Message;
            }

            return responseBookMaster;
        }
        /// <summary>
        /// Calls the same examptc.AddLibraryNewspaperDetails2 procedure with the same parameters as
        /// InsertUpdateDeleteNewspaper2, but through ExecuteDataSet, so a single result table is
        /// read back and mapped to BookMaster rows. Which rows come back depends on the Action the
        /// caller sets. Action is lower-cased here too, so a null Action fails into the "0" path.
        /// </summary>
        public ResponseBookMaster GetNewspaperDetails2(BookMaster bookMaster)
        {
            try
            {
                System.Collections.Hashtable applicationVars = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)applicationVars["ConnectionString"];

                CommandExecutor objExec = new CommandExecutor(connectionString, true);
                DataSet objDS = new DataSet();
                string[] tableNames = new string[] { "tblBooks" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", System.Data.DbType.String, bookMaster.Action.ToLower(), System.Data.ParameterDirection.Input);
                spParam.Add("@NewspaperId", System.Data.DbType.Int64, bookMaster.NewspaperId, System.Data.ParameterDirection.Input);
                spParam.Add("@NewsPaperName", System.Data.DbType.String, bookMaster.NewsPaperName, System.Data.ParameterDirection.Input);
                spParam.Add("@VendorId", System.Data.DbType.Int64, bookMaster.VendorId, System.Data.ParameterDirection.Input);
                spParam.Add("@NewspaperPrice", System.Data.DbType.String, bookMaster.NewspaperPrice, System.Data.ParameterDirection.Input);
                spParam.Add("@NewspaperDate", System.Data.DbType.String, bookMaster.NewspaperDate, System.Data.ParameterDirection.Input);
                spParam.Add("@NewsPaperLanguage", System.Data.DbType.String, bookMaster.NewsPaperLanguage, System.Data.ParameterDirection.Input);

                spParam.Add("@BillNo", System.Data.DbType.String, bookMaster.BillNo, System.Data.ParameterDirection.Input);
                spParam.Add("@NewspaperRemarks", System.Data.DbType.String, bookMaster.NewspaperRemarks, System.Data.ParameterDirection.Input);
                spParam.Add("@NewspaperBillDate", System.Data.DbType.String, bookMaster.NewspaperBillDate, System.Data.ParameterDirection.Input);

                spParam.Add("@loggedinuser", System.Data.DbType.Int32, bookMaster.InsertedUserID, System.Data.ParameterDirection.Input);
                spParam.Add("@SchoolId", System.Data.DbType.Int32, bookMaster.SchoolId, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, bookMaster.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@rcode", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Output);
                spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objExec.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddLibraryNewspaperDetails2", objDS, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                // The list is rebuilt here so it holds only the newspaper rows of this call, and
                // the one-table rule applies as in the book lookups.
                objBookList = new List<BookMaster>();

                if (objDS != null)
                {
                    if (objDS.Tables.Count == 1)
                    {
                        foreach (DataRow dr in objDS.Tables[0].Rows)
                        {
                            // Only VendorID and NewsPaperId are numeric conversions, and a NULL in
                            // either fails the whole call. Every other column, dates included, is
                            // copied as text through Convert.ToString, which formats DateTime
                            // values with the current culture. The CreatedOn column lands in
                            // CreatedOnDate, not CreatedOn.
                            objBookList.Add(new BookMaster()
                            {
                                VendorId = Convert.ToInt64(dr["VendorID"]),
                                VendorName= Convert.ToString(dr["VendorName"]),

                                NewspaperId = Convert.ToInt64(dr["NewsPaperId"]),
                                NewsPaperName = Convert.ToString(dr["NewsPaperName"]),
                                NewspaperPrice= Convert.ToString(dr["NewspaperPrice"]),
                                NewspaperDate = Convert.ToString(dr["NewspaperDate"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                CreatedOnDate = Convert.ToString(dr["CreatedOn"]),
                                NewspaperRemarks = Convert.ToString(dr["NewspaperRemarks"]),
                                BillNo = Convert.ToString(dr["BillNo"]),
                                NewspaperBillDate = Convert.ToString(dr["NewspaperBillDate"]),
                                NewsPaperLanguage = Convert.ToString(dr["NewsPaperLanguage"])
                            });
                        }
                    }


                }
                // As in the book lookups, an empty list with the procedure's codes is a normal
                // result, not a failure.
                return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new StackTrace();
                // Failure returns code "0" and a null responseObject, while the matching write
                // method InsertUpdateDeleteNewspaper2 reports "Error" for the same procedure.
                return new ResponseBookMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
