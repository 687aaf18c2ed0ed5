/*
 * Reads library reports and dashboard figures from SQL Server stored procedures and returns them
 * as lists of BookMaster inside a ResponseBookMaster. One further method sends a vendor action.
 * Each read method follows the same path. It takes the connection string from the application-wide
 * "Setting" table and sends school, branch and sometimes date fields from the request as
 * parameters. It runs the procedure into a DataSet, reads the @rcode and @rmessage outputs, and
 * maps each row of the single result table onto a new BookMaster. The rows are collected in a
 * per-thread list that the call replaces before filling and then returns as the response object.
 * Exceptions raised inside each try block are caught and returned as a response carrying the
 * exception message, not thrown to the caller.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.LMSAPP.BO;
using System.Data;
using System.Web;
using dal;
using System.Collections;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        /// <summary>
        /// Each call replaces this list, and it is shared by every method of the instance. It is
        /// kept per thread, so two calls running at once on the shared BookStore each fill their
        /// own list.
        /// </summary>
        [ThreadStatic]
        static List<BookMaster> threadBookList;
        /// <summary>
        /// The property lets the methods write objBookList like an instance member while the
        /// storage stays per thread. A thread that has not yet run any of these methods reads null.
        /// Each method assigns a new list before filling it, so a response that was already
        /// returned keeps its own list even after a later call on the same thread reassigns the
        /// field.
        /// </summary>
        List<BookMaster> objBookList { get { return threadBookList; } set { threadBookList = value; } }

        /// <summary>
        /// Returns the full catalogue record for each book that the procedure selects for the given
        /// action, school, branch and date range. On success, responseObject is the filled list,
        /// which may be empty. On any exception it is null and responseCode is "0", so a caller can
        /// tell a failed call from one that found nothing.
        /// </summary>
        public ResponseBookMaster GetBookReport(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // HttpContext.Current exists only while an ASP.NET request is being served. Called
                // outside a request, this line throws, and the call comes back through the catch
                // as code "0". The "Setting" application entry must be a Hashtable holding a
                // string under "ConnectionString", otherwise the casts or the indexer throw here.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                // The alias names the table that the executor loads. The mapping below reads the
                // table by position through Tables[0], not by this name.
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                // Dates are passed as strings, so the text in FromDate and ToDate reaches the
                // procedure exactly as the caller supplied it, with no conversion or check here.
                SPParameters.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                SPParameters.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                // The values given to the two output parameters are only initial values. The ones
                // read back after ExecuteDataSet are whatever the procedure set.
                SPParameters.Add("@rcode", DbType.Int32,0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String,"", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryBindBookReport",
                    dsData, tableAlias, SPParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is not null here even if the procedure leaves @rcode unset.
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                // The list is created before the table check, so a successful response carries an
                // empty list rather than null when no rows are mapped.
                objBookList = new List<BookMaster>();
                // Rows are mapped only when exactly one result table comes back. With no result
                // set, or with several, the response still carries rcode and rmessage but with an
                // empty list.
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    // Each row becomes one BookMaster in result order. Every column named below
                    // must exist in the table, because indexing a DataRow by a missing column name
                    // throws and sends the whole call to the catch.
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // Text columns go through Convert.ToString, which turns a database NULL
                        // into an empty string, so a missing text value never fails a row.
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        clsBookMaster.BookStatus1 = Convert.ToString(row["BookStatus"]);
                        clsBookMaster.Subject = Convert.ToString(row["LIBRARYSUBJECT"]);
                        clsBookMaster.SubSubject = Convert.ToString(row["LIBRARYSUBSUBJECT"]);
                        clsBookMaster.BookType = Convert.ToString(row["BOOKTYPE"]);
                        clsBookMaster.Volume = Convert.ToString(row["Volume"]);
                        clsBookMaster.Pages = Convert.ToString(row["Pages"]);
                        clsBookMaster.Edition = Convert.ToString(row["Edition"]);

                        // Numeric and boolean columns behave differently. A NULL in Price,
                        // AccessionNumber, Status, BookID or IsActive makes Convert throw. That
                        // one row then ends the whole call in the catch with code "0", and the
                        // rows already mapped are discarded.
                        clsBookMaster.Price = Convert.ToDecimal(row["Price"]);
                        clsBookMaster.location = Convert.ToString(row["location"]);
                        clsBookMaster.PurchaseDate = Convert.ToString(row["BookPurchasedate"]);
                        clsBookMaster.AccessionDate = Convert.ToString(row["AccessionDate"]);
                        clsBookMaster.AccessionNumber = Convert.ToInt32(row["AccessionNumber"]);
                        clsBookMaster.DamageDescription = Convert.ToString(row["DamageDescription"]);
                        clsBookMaster.BranchName = Convert.ToString(row["BranchName"]);
                        clsBookMaster.BookStatusSession = Convert.ToString(row["BookStatusSession"]);
                        clsBookMaster.Status = Convert.ToInt32(row["Status"]);
                        clsBookMaster.BookID = Convert.ToInt32(row["BookID"]);
                        clsBookMaster.IsActive = Convert.ToBoolean(row["IsActive"]);
                        clsBookMaster.LibraryType = Convert.ToString(row["LibraryType"]);
                        clsBookMaster.AccessionNo = Convert.ToString(row["AccessionNo"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                // The failure response carries only the exception message as text, and
                // responseObject is null, unlike the success path.
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Uses the same row mapping as GetBookReport, but sends only action, school and branch, so
        /// the request's FromDate and ToDate have no effect on this call.
        /// </summary>
        public ResponseBookMaster GetBookReportForDirectorDashBoard(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@Action", DbType.String, bookMaster.Action, ParameterDirection.Input);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32,0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String,"", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[LibraryBindBookReportforDirectorDashBoard]",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                // Same single-table rule as GetBookReport: any other table count leaves the list
                // empty while rcode and rmessage are still returned.
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                       // This mapping matches GetBookReport field for field, including the NULL
                       // rules for Price, AccessionNumber, Status, BookID and IsActive. A column
                       // change in one procedure usually has to be mirrored in both methods.
                       BookMaster clsBookMaster = new BookMaster();
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        clsBookMaster.BookStatus1 = Convert.ToString(row["BookStatus"]);
                        clsBookMaster.Subject = Convert.ToString(row["LIBRARYSUBJECT"]);
                        clsBookMaster.SubSubject = Convert.ToString(row["LIBRARYSUBSUBJECT"]);
                        clsBookMaster.BookType = Convert.ToString(row["BOOKTYPE"]);
                        clsBookMaster.Volume = Convert.ToString(row["Volume"]);
                        clsBookMaster.Pages = Convert.ToString(row["Pages"]);
                        clsBookMaster.Edition = Convert.ToString(row["Edition"]);

                        clsBookMaster.Price = Convert.ToDecimal(row["Price"]);
                        clsBookMaster.location = Convert.ToString(row["location"]);
                        clsBookMaster.PurchaseDate = Convert.ToString(row["BookPurchasedate"]);
                        clsBookMaster.AccessionDate = Convert.ToString(row["AccessionDate"]);
                        clsBookMaster.AccessionNumber = Convert.ToInt32(row["AccessionNumber"]);
                        clsBookMaster.DamageDescription = Convert.ToString(row["DamageDescription"]);
                        clsBookMaster.BranchName = Convert.ToString(row["BranchName"]);
                        clsBookMaster.BookStatusSession = Convert.ToString(row["BookStatusSession"]);
                        clsBookMaster.Status = Convert.ToInt32(row["Status"]);
                        clsBookMaster.BookID = Convert.ToInt32(row["BookID"]);
                        clsBookMaster.IsActive = Convert.ToBoolean(row["IsActive"]);
                        clsBookMaster.LibraryType = Convert.ToString(row["LibraryType"]);
                        clsBookMaster.AccessionNo = Convert.ToString(row["AccessionNo"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Lists issued books for one school, branch and date range, with the borrower's name,
        /// admission number, issue date and due date. Only the eight fields set below are filled;
        /// every other property of each BookMaster keeps its default value.
        /// </summary>
        public ResponseBookMaster GetDueDateReport(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                SPParameters.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Unlike the book reports, no @Action parameter is sent; the procedure name alone
                // decides what is returned.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDueDate",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // DataTable column lookup falls back to a case-insensitive match, so
                        // "studentname" also finds a column spelled StudentName.
                        clsBookMaster.StudentName = Convert.ToString(row["studentname"]);
                        clsBookMaster.AdmissionNumber = Convert.ToString(row["AdmissionNumber"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        // IssuedDate and DueDate are kept as strings. If the columns are date
                        // types, Convert.ToString formats them with the current culture, so the
                        // same date can read differently on servers with different culture
                        // settings. A text column passes through unchanged.
                        clsBookMaster.IssuedDate = Convert.ToString(row["IssuedDate"]);
                        clsBookMaster.DueDate = Convert.ToString(row["DueDate"]);                      
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns book counts for one branch. Each row yields a BookMaster carrying only
        /// Available, WriteOff, Lost and Damage.
        /// </summary>
        public ResponseBookMaster GetBookSummary(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                // Only BranchId is sent, so SchoolId and the date fields of the request do not
                // affect this call.
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDashboardBookSummary",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // Counts are read with Convert.ToInt64. A NULL count throws and turns the
                        // call into code "0", so an empty category has to come back as 0 for the
                        // call to succeed.
                        clsBookMaster.Available = Convert.ToInt64(row["Available"]);
                        clsBookMaster.WriteOff = Convert.ToInt64(row["WriteOff"]);
                        clsBookMaster.Lost = Convert.ToInt64(row["Lost"]);
                        clsBookMaster.Damage = Convert.ToInt64(row["Damage"]);                       
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Same shape as GetBookSummary, but for fine totals: one branch in, and LateFine, LostFine
        /// and DamageFine out for each row.
        /// </summary>
        public ResponseBookMaster GetFineSummary(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDashboardFineSummary",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // If the fine columns are decimal, Convert.ToInt64 rounds to the nearest
                        // whole number, with halves going to the even neighbour. For example,
                        // 12.50 becomes 12 and 13.50 becomes 14, so fractional fines are lost from
                        // these totals.
                        clsBookMaster.LateFine = Convert.ToInt64(row["LateFine"]);
                        clsBookMaster.LostFine = Convert.ToInt64(row["LostFine"]);
                        clsBookMaster.DamageFine = Convert.ToInt64(row["DamageFine"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Looks up books matching the request's ISBNBarcode value for a school and branch. For
        /// each row it returns the book's identity and status, together with the staff and action
        /// columns from the same row.
        /// </summary>
        public ResponseBookMaster GetBookByISBNBarcodeTeacher(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                // This method uses a different alias from the other readers, but rows are still
                // read through Tables[0], so the name does not change which table is mapped.
                string[] tableAlias = new string[1] { "tblBooks" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@IsbnBarcode", DbType.String, bookMaster.ISBNBarcode, ParameterDirection.Input);
                SPParameters.Add("@Schoolid", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library_BindBooksByISBNBarCodeStaff",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // BookID, IsActive, status, Staffid, BookSchoolId and BookBranchId are
                        // converted to numbers or bool. A NULL in any of them throws and returns
                        // the whole lookup as code "0".
                        clsBookMaster.BookID = Convert.ToInt32(row["BookID"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.IsActive = Convert.ToBoolean(row["IsActive"]);
                        clsBookMaster.Status = Convert.ToInt32(row["status"]);
                        clsBookMaster.SubjectName = Convert.ToString(row["LIBRARYSUBJECT"]);
                        clsBookMaster.StaffID = Convert.ToInt32(row["Staffid"]);
                        clsBookMaster.StaffName = Convert.ToString(row["StaffName"]);
                        clsBookMaster.DesignationName = Convert.ToString(row["DesignationName"]);
                        clsBookMaster.ActionName = Convert.ToString(row["ActionName"]);
                        clsBookMaster.ActionTypeName = Convert.ToString(row["ActionTypeName"]);
                        // SchoolId and BranchId on each result come from the row's BookSchoolId
                        // and BookBranchId columns, so they describe where the book belongs, not
                        // the school and branch that were sent. The request object itself is left
                        // unchanged.
                        clsBookMaster.SchoolId = Convert.ToInt32(row["BookSchoolId"]);
                        clsBookMaster.BranchId = Convert.ToInt32(row["BookBranchId"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Staff counterpart of GetDueDateReport, with the same four inputs. Each row names a staff
        /// member and designation instead of a student and admission number.
        /// </summary>
        public ResponseBookMaster GetDueDateReportStaff(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@FromDate", DbType.String, bookMaster.FromDate, ParameterDirection.Input);
                SPParameters.Add("@ToDate", DbType.String, bookMaster.ToDate, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDueDateStaff",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        clsBookMaster.StaffName = Convert.ToString(row["StaffName"]);
                        // DesignationName is read from the StaffDesignation column here, while
                        // GetBookByISBNBarcodeTeacher reads it from DesignationName. Each mapping
                        // has to match the column names of its own procedure.
                        clsBookMaster.DesignationName = Convert.ToString(row["StaffDesignation"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        clsBookMaster.IssuedDate = Convert.ToString(row["IssuedDate"]);
                        clsBookMaster.DueDate = Convert.ToString(row["DueDate"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Uses the same mapping as GetDueDateReport, but sends only school and branch, so the
        /// request's FromDate and ToDate are not used.
        /// </summary>
        public ResponseBookMaster GetDueDateReportDashboard(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDueDateDashboard",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        clsBookMaster.StudentName = Convert.ToString(row["studentname"]);
                        clsBookMaster.AdmissionNumber = Convert.ToString(row["AdmissionNumber"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        clsBookMaster.IssuedDate = Convert.ToString(row["IssuedDate"]);
                        clsBookMaster.DueDate = Convert.ToString(row["DueDate"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Staff counterpart of GetDueDateReportDashboard. It uses the same mapping as
        /// GetDueDateReportStaff and sends no date parameters.
        /// </summary>
        public ResponseBookMaster GetDueDateReportStaffDashboard(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "LibraryDueDateStaffDashboard",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        clsBookMaster.StaffName = Convert.ToString(row["StaffName"]);
                        clsBookMaster.DesignationName = Convert.ToString(row["StaffDesignation"]);
                        clsBookMaster.Title = Convert.ToString(row["Title"]);
                        clsBookMaster.Author = Convert.ToString(row["Author"]);
                        clsBookMaster.UniqueBarcodeNo = Convert.ToString(row["UniqueBarcodeNo"]);
                        clsBookMaster.Publisher = Convert.ToString(row["Publisher"]);
                        clsBookMaster.IssuedDate = Convert.ToString(row["IssuedDate"]);
                        clsBookMaster.DueDate = Convert.ToString(row["DueDate"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns the AccessionNo values that the procedure selects for one school and branch, one
        /// BookMaster per row with only AccessionNo set.
        /// </summary>
        public ResponseBookMaster BindLastAccessionNo(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsData = new DataSet();
                string[] tableAlias = new string[1] { "AppAccess" };
                SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                SPParameters.Add("@SchoolId", DbType.Int64, bookMaster.SchoolId, ParameterDirection.Input);
                SPParameters.Add("@BranchId", DbType.Int64, bookMaster.BranchId, ParameterDirection.Input);
                SPParameters.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "BindLastAccessionNumber",
                    dsData, tableAlias, SPParameters);
                string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                objBookList = new List<BookMaster>();
                if (dsData != null && dsData.Tables.Count == 1)
                {
                    foreach (DataRow row in dsData.Tables[0].Rows)
                    {
                        BookMaster clsBookMaster = new BookMaster();
                        // The value is read as text, so a non-numeric accession value is kept as
                        // stored instead of failing a numeric conversion.
                        clsBookMaster.AccessionNo = Convert.ToString(row["AccessionNo"]);
                        objBookList.Add(clsBookMaster);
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
                var st = new System.Diagnostics.StackTrace();
                return new ResponseBookMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends a vendor action, with the vendor's id and name for a school and branch, to one
        /// procedure. It returns the procedure's rcode and rmessage with an empty list, and no rows
        /// are read back. Unlike the read methods, a failure is reported with responseCode "Error"
        /// instead of "0".
        /// </summary>
        public ResponseBookMaster InsertUpdateDeleteVendor(BookMaster bookMaster)
        {
            // The response is created before the try so that the catch can set the code and
            // message on it. On failure, responseObject keeps whatever value the
            // ResponseBookMaster constructor gave it.
            ResponseBookMaster obj = new ResponseBookMaster();
            try
            {
                Hashtable ht = new Hashtable();
                string Connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Connectionstring, true);

                // These values are written onto the caller's own BookMaster, so the caller sees
                // CreatedOn and CreatedBy changed after the call returns.
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = (long)bookMaster.InsertedUserID;
                using (var connection = new System.Data.SqlClient.SqlConnection(Connectionstring))
                {
                    SpParameters SPParameters = new SpParameters(RdbmsType.SqlServer);
                    // Action is lower-cased before sending, so "Insert", "INSERT" and "insert" all
                    // reach the procedure as "insert". A null Action throws here, and the call
                    // returns "Error".
                    SPParameters.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    SPParameters.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                    SPParameters.Add("@VendorName", DbType.String, bookMaster.VendorName, ParameterDirection.Input);
                    // The user, school and branch ids are declared as Int32 for this procedure,
                    // while the read methods declare SchoolId and BranchId as Int64.
                    SPParameters.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    SPParameters.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                    SPParameters.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    SPParameters.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    SPParameters.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    // No DataSet is passed, so the two output parameters are the only outcome that
                    // comes back from the procedure.
                    cmd.ExecuteDBQuery(CommandType.StoredProcedure, "examptc.AddLibraryNewspaperVendor", SPParameters);
                    string responseCode = Convert.ToString(SPParameters.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(SPParameters.GetOutputParamValue("@rmessage"));
                    // The per-thread list is replaced with an empty one, so this response never
                    // carries rows left over from an earlier read on the same thread.
                    objBookList = new List<BookMaster>();
                    obj = new ResponseBookMaster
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
                obj.responseCode = "Error";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
    }
}
