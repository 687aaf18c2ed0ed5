/*
 * Runs library stored procedures and turns their result rows into ResponseBookMaster objects. It
 * covers CD records, subject and title counts, ISBN or barcode book lookups, printed barcode
 * lists, newspapers, magazines and accession-range book reports. Every method reads the connection
 * string from the application-level "Setting" hashtable, builds SpParameters from fields of the
 * incoming BookMaster, runs one procedure into a fresh DataSet, reads the @rcode and @rmessage
 * outputs, then maps rows of the first table by column name. Four methods store their row list in
 * the instance member objBookList, so it holds whichever of those calls ran last; the others build
 * local lists. Any exception, including a failed column conversion, is caught and returned as
 * responseCode "0" with the exception message and a null responseObject.
 */
using BusinessLayer.LMSAPP.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using dal;


namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        /// <summary>
        /// Sends one CD record plus an action to examptc.AddCDDetails and returns the CD rows the
        /// procedure selects. The rows come back inside a single BookMaster whose CDList holds
        /// them, so callers read the first element of responseObject and then its CDList, rather
        /// than iterating responseObject itself.
        /// </summary>
        public ResponseBookMaster GetInsertUpdateDeleteCDDetails(BookMaster bookMaster)
        {

            try
            {
                var h = new Hashtable();
                // The connection string comes from the "Setting" hashtable in
                // HttpContext.Current.Application, so this only works during a request with that
                // entry present. A missing context, hashtable or key makes the cast or ToString
                // throw, and the catch returns code "0".
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "tblCD" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                // The action is lowercased before it is sent, so any casing of the same word
                // reaches the procedure as one value. A null Action throws here and ends in the
                // catch.
                spParameters2.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                spParameters2.Add("@CDId", DbType.Int64, bookMaster.CDId, ParameterDirection.Input);
                spParameters2.Add("@CDName", DbType.String, bookMaster.CDName, ParameterDirection.Input);
                spParameters2.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                // Price, editor, publisher, page count, edition and every date field below are
                // declared DbType.String, so the procedure receives them as text in whatever form
                // BookMaster holds them; nothing is parsed or checked here.
                spParameters2.Add("@CDPrice", DbType.String, bookMaster.CDPrice, ParameterDirection.Input);
                spParameters2.Add("@CDEditor", DbType.String, bookMaster.CDEditor, ParameterDirection.Input);
                spParameters2.Add("@CDPublisher", DbType.String, bookMaster.CDPublisher, ParameterDirection.Input);
                spParameters2.Add("@CDQuantity", DbType.Int64, bookMaster.CDQuantity, ParameterDirection.Input);
                spParameters2.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                spParameters2.Add("@CDEdition", DbType.String, bookMaster.CDEdition, ParameterDirection.Input);
                // The acting user is taken from InsertedUserID and sent as @loggedinuser, typed
                // Int32 like the school and branch ids.
                spParameters2.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                spParameters2.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);

                spParameters2.Add("@CDTimePeriod", DbType.String, bookMaster.CDTimePeriod, ParameterDirection.Input);
                spParameters2.Add("@CDVolume", DbType.String, bookMaster.CDVolume, ParameterDirection.Input);
                spParameters2.Add("@CDBillNo", DbType.String, bookMaster.CDBillNo, ParameterDirection.Input);
                spParameters2.Add("@CDBillDate", DbType.String, bookMaster.CDBillDate, ParameterDirection.Input);
                spParameters2.Add("@CDSubscriptionNo", DbType.String, bookMaster.CDSubscriptionNo, ParameterDirection.Input);
                spParameters2.Add("@CDSubject ", DbType.String, bookMaster.CDSubject, ParameterDirection.Input);
                spParameters2.Add("@CDEmail", DbType.String, bookMaster.CDEmail, ParameterDirection.Input);
                spParameters2.Add("@CDPhoneNo", DbType.String, bookMaster.CDPhoneNo, ParameterDirection.Input);
                spParameters2.Add("@CDFromdate", DbType.String, bookMaster.CDFromDate, ParameterDirection.Input);
                spParameters2.Add("@CDTodate", DbType.String, bookMaster.CDToDate, ParameterDirection.Input);
                spParameters2.Add("@CDMonth", DbType.String, bookMaster.CDMonth, ParameterDirection.Input);
                spParameters2.Add("@CDYear", DbType.String, bookMaster.CDYear, ParameterDirection.Input);
                spParameters2.Add("@CDAccessionNo", DbType.String, bookMaster.CDAccessionNo, ParameterDirection.Input);

                // The procedure fills @rcode and @rmessage, and they are read back only after
                // ExecuteDataSet returns. Their values become responseCode and responseMessage
                // with no interpretation in this method.
                spParameters2.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds in place. The output reads on the next two lines depend
                // on this call finishing, and any database error thrown here skips straight to the
                // catch.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddCDDetails", ds, objDataTables, spParameters2);
                // Convert.ToString returns an empty string for a null or DBNull value, so an
                // output the procedure never sets shows up as "" rather than as null.
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));
                // A new local list on every call, so two calls at once each fill their own list.
                var objCDList = new List<CDList>();
                // ds was created above and passed in to be filled, so the table-count check below
                // is what actually decides whether rows are mapped.
                if (ds != null)
                {
                    // Rows are mapped only when the procedure returns exactly one result set. With
                    // zero, two or more, CDList stays empty, yet responseCode and responseMessage
                    // still carry the procedure's outputs.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // CDId, CDQuantity and VendorID go through Convert.ToInt64, which
                            // throws on DBNull, so a null in any of them fails the whole call with
                            // code "0". The string columns turn DBNull into an empty string
                            // instead. Note that CreatedOnDate is read from the CreatedOn column.
                            objCDList.Add(new CDList
                            {

                                CDId = Convert.ToInt64(dr["CDId"]),
                                CDName = Convert.ToString(dr["CDName"]),

                                CDPrice = Convert.ToString(dr["CDPrice"]),
                                CDEditor = Convert.ToString(dr["CDEditor"]),
                                CDPublisher = Convert.ToString(dr["CDPublisher"]),
                                CDQuantity = Convert.ToInt64(dr["CDQuantity"]),
                                pages = Convert.ToString(dr["pages"]),
                                CDEdition = Convert.ToString(dr["CDEdition"]),
                                VendorId = Convert.ToInt64(dr["VendorID"]),
                                VendorName = Convert.ToString(dr["VendorName"]),
                                CreatedOnDate = Convert.ToString(dr["CreatedOn"]),

                                CDTimePeriod = Convert.ToString(dr["CDTimePeriod"]),
                                CDVolume = Convert.ToString(dr["CDVolume"]),
                                CDBillNo = Convert.ToString(dr["CDBillNo"]),
                                CDBillDate = Convert.ToString(dr["CDBillDate"]),
                                CDSubscriptionNo = Convert.ToString(dr["CDSubscriptionNo"]),
                                CDSubject = Convert.ToString(dr["CDSubject"]),
                                CDEmail = Convert.ToString(dr["CDEmail"]),
                                CDPhoneNo = Convert.ToString(dr["CDPhoneNo"]),
                                CDFromDate = Convert.ToString(dr["CDFromDate"]),
                                CDMonth = Convert.ToString(dr["CDMonth"]),
                                CDYear = Convert.ToString(dr["CDYear"]),
                                CDToDate = Convert.ToString(dr["CDToDate"]),
                                CDAccessionNo = Convert.ToString(dr["CDAccessionNo"]),

                            });
                        }
                    }
                }

                // The outer list always has exactly one BookMaster, used only to carry CDList. An
                // empty result still yields that one element with an empty CDList.
                List<BookMaster> mwclist = new List<BookMaster>();
                mwclist.Add(new BookMaster
                {

                    CDList = objCDList

                });


                return new ResponseBookMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = mwclist
                };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                // Errors from the connection lookup, the procedure, a missing column or a failed
                // conversion all end here. The procedure's own outputs are not returned on this
                // path, only the exception message.
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public List<BookList2> objBookList2 { get; set; }
        /// <summary>
        /// Runs usp_LibrarySubjectList and chooses the row mapping from Action after ToLower.
        /// "getsubjectlist" reads full book rows, "getsubjectcount" reads per-subject counts and
        /// "gettitlelist" reads per-title counts. Action is sent to the procedure in its original
        /// casing, while the comparisons here ignore case.
        /// </summary>
        public ResponseBookMaster GetSubjectCountList(BookMaster bookMaster)
        {
            // response starts as an empty object so the else branch can fill it in place; the
            // success path and the catch each replace it with a new one.
            ResponseBookMaster response = new ResponseBookMaster();
            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "SubjectCountList" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                spParameters2.Add("@Subject", DbType.String, bookMaster.Subject, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_LibrarySubjectList", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));

                // This local list is filled by at most one of the three branches below, since the
                // lowercased Action can equal only one of the literals. It leaves the method only
                // inside the response.
                var objBookList2 = new List<BookList2>();
                if (ds != null)
                {
                    // For example, Action "GetSubjectList" lowercases to "getsubjectlist" and
                    // takes this branch. Unlike the CD method, this reads ds.Tables[0] without
                    // checking Tables.Count, so a procedure that returns no result set makes the
                    // indexer throw, which is caught and returned as code "0".
                    if (ds != null && bookMaster.Action.ToLower() == "getsubjectlist")
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Price uses Convert.ToDecimal, and AccessionNumber, Status and BookID
                            // use Convert.ToInt32. IsActive uses Convert.ToBoolean. A DBNull in
                            // any of these throws and fails the call, while text columns become
                            // empty strings. Subject and SubSubject come from LIBRARYSUBJECT and
                            // LIBRARYSUBSUBJECT, and BookStatus1 from BookStatus.
                            objBookList2.Add(new BookList2
                            {
                                UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]),
                                Title = Convert.ToString(dr["Title"]),
                                Author = Convert.ToString(dr["Author"]),
                                Publisher = Convert.ToString(dr["Publisher"]),
                                BookStatus1 = Convert.ToString(dr["BookStatus"]),
                                Subject = Convert.ToString(dr["LIBRARYSUBJECT"]),
                                SubSubject = Convert.ToString(dr["LIBRARYSUBSUBJECT"]),
                                BookType = Convert.ToString(dr["BOOKTYPE"]),
                                Volume = Convert.ToString(dr["Volume"]),
                                Pages = Convert.ToString(dr["Pages"]),
                                Edition = Convert.ToString(dr["Edition"]),
                                Price = Convert.ToDecimal(dr["Price"]),
                                location = Convert.ToString(dr["location"]),
                                PurchaseDate = Convert.ToString(dr["BookPurchasedate"]),
                                AccessionDate = Convert.ToString(dr["AccessionDate"]),
                                AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),
                                DamageDescription = Convert.ToString(dr["DamageDescription"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                BookID = Convert.ToInt32(dr["BookID"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                LibraryType = Convert.ToString(dr["LibraryType"]),
                                AccessionNo = Convert.ToString(dr["AccessionNo"]),
                                BillNo = Convert.ToString(dr["BillNo"]),
                                Source = Convert.ToString(dr["Source"]),
                                BillDate = Convert.ToString(dr["BillDate"])
                            });
                        }
                    }
                    // Count rows fill only LIBRARYSUBJECT, SUBJECTCOUNT and TOTALTTITLECOUNT; the
                    // other members keep whatever a new BookList2 holds. A row ("Physics", 12, 40)
                    // becomes one item with exactly those three values.
                    if (ds != null && bookMaster.Action.ToLower() == "getsubjectcount")
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBookList2.Add(new BookList2
                            {
                                LIBRARYSUBJECT = Convert.ToString(dr["LIBRARYSUBJECT"]),
                                SUBJECTCOUNT = Convert.ToInt32(dr["SUBJECTCOUNT"]),
                                TOTALTTITLECOUNT = Convert.ToInt32(dr["TOTALTTITLECOUNT"])
                            });
                        }
                    }
                    // Title rows put the Subject column into Subject2, not Subject, so callers of
                    // this action must read Subject2. TitleCount goes through Convert.ToInt32 and
                    // throws on DBNull.
                    if (ds != null && bookMaster.Action.ToLower() == "gettitlelist")
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objBookList2.Add(new BookList2
                            {
                                Subject2 = Convert.ToString(dr["Subject"]),
                                Title = Convert.ToString(dr["Title"]),
                                TitleCount = Convert.ToInt32(dr["TitleCount"])
                            });
                        }
                    }

                    // One BookMaster carries the list in BookList2, the same single-element
                    // wrapper shape the CD method uses for CDList.
                    List<BookMaster> dr2 = new List<BookMaster>();
                    dr2.Add(new BookMaster
                    {
                        BookList2 = objBookList2
                    });
                    response = new ResponseBookMaster();
                    response.responseCode = responseCode;
                    response.responseMessage = responseMessage;
                    response.responseObject = dr2;
                    // RecordCount is the first table's row count whatever the action. With an
                    // unrecognised action it can be non-zero while BookList2 is empty, so callers
                    // should not treat it as the list length.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    response.responseMessage = "Record not exist in database";
                    response.RecordCount = 0;
                    response.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }
            return response;
        }
        /// <summary>
        /// Looks up books by the ISBNBarcode text for a school and branch through
        /// usp_BindBooksByISBNBarCodeMultiple. Unlike the CD and subject methods, responseObject is
        /// the row list itself, one BookMaster per row, with no single-element wrapper.
        /// </summary>
        public ResponseBookMaster GetBookByISBNBarcodeMultiple(BookMaster bookMaster)
        {

            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "tblBooks" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@IsbnBarcode", DbType.String, bookMaster.ISBNBarcode, ParameterDirection.Input);
                spParameters2.Add("@Schoolid", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBooksByISBNBarCodeMultiple", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));

                // objBookList is an instance member, not a local. It is replaced at this point and
                // keeps this result after the method returns, until the next assignment to it.
                objBookList = new List<BookMaster>();
                if (ds != null)
                {
                    // Only a single result set is mapped. Any other count returns an empty list
                    // together with the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // CreatedOn alone has a null fallback: DBNull becomes 1 January 1900,
                            // written as a string under the current culture and parsed back by
                            // Convert.ToDateTime under the same culture. IssueDate, StudentID,
                            // ActionTypeID, Class and the other integer columns have no fallback,
                            // so a null in any of them throws and the call returns code "0".
                            // SchoolId and BranchId come from the BookSchoolId and BookBranchId
                            // columns, not from the request.
                            objBookList.Add(new BookMaster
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
                                CreatedOn = Convert.ToDateTime(dr["CreatedOn"] == DBNull.Value ? new DateTime(1900, 1, 1).ToString() : dr["CreatedOn"]),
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
                                SchoolId = Convert.ToInt32(dr["BookSchoolId"]),
                                BranchId = Convert.ToInt32(dr["BookBranchId"])
                            });
                        }
                    }
                }
                // Success returns the procedure's code and message with the list just built, which
                // may be empty.
                return new ResponseBookMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
        public List<PrintedBookBarcodeList> objPrintedBookBarcodeList { set; get; }
        /// <summary>
        /// Sends a list of book entries as a table-valued parameter to SaveGetBookBarcodeList,
        /// together with Action and BranchId, and returns the printed-barcode rows the procedure
        /// selects. The rows are wrapped in one BookMaster under PrintedBookBarcodeList, and
        /// RecordCount is set from the first table.
        /// </summary>
        public ResponseBookMaster SaveGetBookBarcode(BookMaster bookMaster)
        {
            // Both the success path and the catch assign response before returning, so the null
            // start value never reaches a caller.
            ResponseBookMaster response = null;
            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "Barcodelist" };
                // Columns added by name only are of type string, so Branchid, SchoolId, BookId and
                // Author all travel as text. SQL Server binds a DataTable table-valued parameter
                // to the table type by column position, so this column order must stay as it is.
                DataTable BarcodeIds = new DataTable();
                BarcodeIds.Columns.Add("Branchid");
                BarcodeIds.Columns.Add("SchoolId");
                BarcodeIds.Columns.Add("BookId");
                BarcodeIds.Columns.Add("Author");

                // bookMaster.Barcode must not be null, or the foreach throws and the catch returns
                // code "0"; an empty list sends an empty table. Each item adds one row in the
                // column order above; an item with Branchid 3, SchoolId 1, BookId 250 and Author
                // "A" becomes one row holding those four values in that order.
                foreach (BarcodeList item in bookMaster.Barcode)
                {
                    BarcodeIds.Rows.Add(item.Branchid, item.SchoolId, item.BookId, item.Author);
                }

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                // Structured has no DbType counterpart, so this parameter goes through AddSQL with
                // a SqlDbType instead of Add.
                spParameters2.AddSQL("@Barcode", System.Data.SqlDbType.Structured, BarcodeIds, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetBookBarcodeList", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));
                // Local list, reachable by callers only through PrintedBookBarcodeList in the
                // response.
                var objPrintedBookBarcodeList = new List<PrintedBookBarcodeList>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BookId, AccessionNumber and BranchId use Convert.ToInt32 and throw
                            // on DBNull. Date is kept as the string form of whatever the column
                            // holds.
                            objPrintedBookBarcodeList.Add(new PrintedBookBarcodeList
                            {
                                BookId = Convert.ToInt32(dr["BookId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Author = Convert.ToString(dr["Author"]),
                                UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]),
                                AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Date = Convert.ToString(dr["Date"]),
                            });
                        }
                    }
                }
                List<BookMaster> dr1 = new List<BookMaster>();
                dr1.Add(new BookMaster
                {
                    PrintedBookBarcodeList = objPrintedBookBarcodeList
                });
                response = new ResponseBookMaster();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = dr1;
                // This reads ds.Tables[0] outside the count check above. With no result set it
                // throws, and the catch replaces the response. With two or more result sets it
                // reports the first table's row count, even though the list stayed empty.
                response.RecordCount = ds.Tables[0].Rows.Count;
                return response;
            }
            catch (Exception ex)
            {
                response = new ResponseBookMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;

            }
        }
        /// <summary>
        /// Passes a newspaper name, vendor and branch to Library.saveUpdateGetNewspaper. No Action
        /// parameter is sent, so these three values are all the procedure receives. Each returned
        /// row becomes a BookMaster carrying only the vendor id, newspaper name and newspaper id,
        /// and the list is stored in objBookList as well as returned.
        /// </summary>
        public ResponseBookMaster saveUpdateGetNewspaper(BookMaster bookMaster)
        {
            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "tblBooks" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@NewsPaper", DbType.String, bookMaster.NewsPaperName, ParameterDirection.Input);
                spParameters2.Add("@VenderId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Library.saveUpdateGetNewspaper", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));

                // Replaces the shared objBookList, so any earlier result held there from another
                // lookup is dropped.
                objBookList = new List<BookMaster>();

                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // VendorId is read from the VenderId column, and NewsPaperId goes
                            // through Convert.ToInt32, so a null id throws and the call returns
                            // code "0". Every other member stays as a new BookMaster has it.
                            objBookList.Add(new BookMaster
                            {
                                VendorId = Convert.ToInt64(dr["VenderId"]),
                                NewsPaperName = Convert.ToString(dr["NewsPaper"]),
                                NewsPaperId = Convert.ToInt32(dr["NewsPaperId"])
                            });

                        }
                    }
                }

                return new ResponseBookMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Same flow as the newspaper method but for magazines, calling
        /// Library.saveUpdateGetmagazine with the magazine name, vendor and branch. It also sends
        /// no Action and also replaces objBookList with the rows it maps.
        /// </summary>
        public ResponseBookMaster saveUpdateGetmagazine(BookMaster bookMaster)
        {
            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "tblBooks" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@magazine", DbType.String, bookMaster.magazine, ParameterDirection.Input);
                spParameters2.Add("@VenderId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Library.saveUpdateGetmagazine", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));

                objBookList = new List<BookMaster>();

                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row sets only VendorId from VenderId, magazine and magazineId.
                            // Convert.ToInt64 and Convert.ToInt32 throw on a null id, which fails
                            // the whole call.
                            objBookList.Add(new BookMaster
                            {
                                VendorId = Convert.ToInt64(dr["VenderId"]),
                                magazine = Convert.ToString(dr["magazine"]),
                                magazineId = Convert.ToInt32(dr["magazineId"])
                            });

                        }
                    }
                }

                return new ResponseBookMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Reports books for a school and branch within the FromAccession and ToAccession bounds
        /// via LibraryBindBookReportWithAccession, sending Action as given without lowercasing.
        /// Each row becomes a BookMaster, and the list is both stored in objBookList and returned
        /// as responseObject.
        /// </summary>
        public ResponseBookMaster GetBookReportWithAccession(BookMaster bookMaster)
        {

            try
            {
                var h = new Hashtable();
                var objCommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                var ds = new DataSet();
                var objDataTables = new string[] { "AppAccess" };

                var spParameters2 = new SpParameters(RdbmsType.SqlServer);
                spParameters2.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                spParameters2.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                spParameters2.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                // Both bounds are passed through unchanged as Int64 values, for example 100 and
                // 150. How they limit the rows is decided by the procedure.
                spParameters2.Add("@FromAccession", DbType.Int64, bookMaster.FromAccession, ParameterDirection.Input);
                spParameters2.Add("@ToAccession", DbType.Int64, bookMaster.ToAccession, ParameterDirection.Input);
                spParameters2.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                spParameters2.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "LibraryBindBookReportWithAccession", ds, objDataTables, spParameters2);
                string responseCode = Convert.ToString(spParameters2.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(spParameters2.GetOutputParamValue("@rmessage"));

                objBookList = new List<BookMaster>();

                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Reads the same columns as the "getsubjectlist" mapping in
                            // GetSubjectCountList, except that BookStatusSession is added and
                            // Source, BillNo and BillDate are not read. Price, AccessionNumber,
                            // Status, BookID and IsActive throw on DBNull, as they do there.
                            objBookList.Add(new BookMaster
                            {

                                UniqueBarcodeNo = Convert.ToString(dr["UniqueBarcodeNo"]),
                                Title = Convert.ToString(dr["Title"]),
                                Author = Convert.ToString(dr["Author"]),
                                Publisher = Convert.ToString(dr["Publisher"]),
                                BookStatus1 = Convert.ToString(dr["BookStatus"]),
                                Subject = Convert.ToString(dr["LIBRARYSUBJECT"]),
                                SubSubject = Convert.ToString(dr["LIBRARYSUBSUBJECT"]),
                                BookType = Convert.ToString(dr["BOOKTYPE"]),
                                Volume = Convert.ToString(dr["Volume"]),
                                Pages = Convert.ToString(dr["Pages"]),
                                Edition = Convert.ToString(dr["Edition"]),
                                Price = Convert.ToDecimal(dr["Price"]),
                                location = Convert.ToString(dr["location"]),
                                PurchaseDate = Convert.ToString(dr["BookPurchasedate"]),
                                AccessionDate = Convert.ToString(dr["AccessionDate"]),
                                AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),
                                DamageDescription = Convert.ToString(dr["DamageDescription"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BookStatusSession = Convert.ToString(dr["BookStatusSession"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                BookID = Convert.ToInt32(dr["BookID"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                LibraryType = Convert.ToString(dr["LibraryType"]),
                                AccessionNo = Convert.ToString(dr["AccessionNo"])
                            });
                        }
                    }
                }
                return new ResponseBookMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                // As in the other methods, any failure from the connection lookup to the last row
                // conversion returns code "0" with the exception message and no list.
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
