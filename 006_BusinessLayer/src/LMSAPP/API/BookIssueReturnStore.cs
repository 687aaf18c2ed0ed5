/*
 * Wraps the library issue and return stored procedures for students and staff behind one shared
 * instance. Each public method copies fields of a BookIssueReturn request into an SpParameters set
 * and runs one procedure through CommandExecutor, using the connection string kept in the ASP.NET
 * application's "Setting" table. It then reads the @rcode and @rmessage outputs and maps the
 * single result table, if there is one, into BookIssueReturn objects. On success the response
 * holds a fresh, possibly empty list stored in a per-thread property; on any exception the code is
 * "0", the message is the exception text and the list is null. No method relies on another having
 * run first.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.LMSAPP.API
{
    /// <summary>
    /// Has no instance fields of its own. The only mutable state is the thread-static list behind
    /// objBookIssueReturnList, so calls running on different threads never touch each other's
    /// lists, while calls on one thread take turns replacing it.
    /// </summary>
    public class BookIssueReturnStore
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until the first read of that property and
        /// afterwards holds the one object that property returns.
        /// </summary>
        private static BookIssueReturnStore bookIssuereturnstore;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read;
        /// callers reach the methods below only through this property.
        /// </summary>
        public static BookIssueReturnStore _getInstance
        {
            get
            {
                // The null check and the assignment are two separate steps, and this is the only
                // place the backing field is written.
                if (bookIssuereturnstore == null)
                {
                    bookIssuereturnstore = new BookIssueReturnStore();
                }
                return bookIssuereturnstore;
            }
        }
        /// <summary>
        /// ThreadStatic gives every thread its own copy of the field. An initializer would run for
        /// only one thread, so the field starts null on each thread, and every method below assigns
        /// it before adding anything.
        /// </summary>
        [ThreadStatic]
        private static List<BookIssueReturn> threadBookIssueReturnList;
        /// <summary>
        /// Property over the thread-static field. Each method sets it to a new List before filling
        /// it, so a response already returned keeps its own list even when a later call on the same
        /// thread replaces the field.
        /// </summary>
        private List<BookIssueReturn> objBookIssueReturnList { get { return threadBookIssueReturnList; } set { threadBookIssueReturnList = value; } }


        #region "Method"
        /// <summary>
        /// Lists student issue/return records for one branch and school, filtered by record ID,
        /// action ID, action type ID and a from/to range. The FromDate and ToDate strings go to the
        /// procedure exactly as the caller supplied them, including null. GetBookIssueReturnNew
        /// calls the same procedure but reformats the dates first.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturn(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                // Reads the connection string from the Hashtable stored under application key
                // "Setting". If there is no current HTTP context, or the key or entry is missing,
                // this cast chain throws inside the try, and the caller gets the code "0" response
                // with no database call made. Every method in this class passes true as the second
                // argument.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The one table name given to ExecuteDataSet together with the DataSet. Every
                // method in this class passes the same single-entry array.
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // The procedure receives inputs by parameter name, so each string here must match
                // the procedure's declaration exactly. The IDs are declared Int64, but the
                // matching row fields are read back below with Convert.ToInt32.
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@FromDate", DbType.String, bookIssueReturn.FromDate, ParameterDirection.Input);
                oSpParameter.Add("@ToDate", DbType.String, bookIssueReturn.ToDate, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                // @rcode and @rmessage are output parameters. The 0 and the empty string are only
                // starting values, and the procedure's values are fetched with GetOutputParamValue
                // once ExecuteDataSet returns.
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills ds. The output parameters are read only after this
                // call, because before it they hold only the placeholder values set above.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookIssueReturn", ds, TableNames, oSpParameter);
                // Convert.ToString keeps the code as text in the response. A procedure code of 1
                // reaches the caller as "1", the same string form the catch block uses when it
                // reports "0".
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                // Replaces the thread's list with a new empty one before mapping. The success
                // response therefore never shares a list with an earlier response.
                objBookIssueReturnList = new List<BookIssueReturn>();
                // Rows are mapped only when exactly one result table came back. With zero tables,
                // or with two or more, the list stays empty while the procedure's code and message
                // are still returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each column is read by name. Convert.ToInt32 or Convert.ToDateTime on a
                        // DBNull value throws InvalidCastException, and a missing column makes the
                        // indexer throw ArgumentException. Either one abandons the whole loop and
                        // produces the catch response instead of a partial list, whereas
                        // Convert.ToString turns DBNull into an empty string.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            IssuedDays = Convert.ToString(dr["IssuedDays"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                // On this success path responseObject is always a non-null list, possibly empty,
                // and the code and message come straight from the procedure.
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Every failure in the try lands here: a missing setting, a database error, a null
                // column or a bad conversion. The caller gets code "0", the exception's message as
                // responseMessage, and a null list, and that null list is what tells this path
                // apart from a successful call with no rows.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends the same inputs as GetBookIssueReturn without the date range, to the
        /// schema-qualified dashboard procedure. The row mapping is identical, so that procedure
        /// must return the same sixteen column names, including IssuedDays and ActionTypeName.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnForStudent(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                // The connection string lookup is inside the try here too, so a missing
                // application setting returns the code "0" response rather than throwing to the
                // caller.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries its schema in brackets, so SQL Server resolves it in
                // dbo rather than through the connection user's default schema.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_BindBookIssueByStudentListForDashBoard]", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                // The single-table rule applies here as well. A second result set from the
                // dashboard procedure would leave the list empty even though rows were returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            IssuedDays = Convert.ToString(dr["IssuedDays"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // The failure shape matches every other method: code "0", the exception text, and
                // a null responseObject.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Asks usp_CalculateFine for one fine total and returns it in FineAmount. No result rows
        /// are mapped, so on success responseObject is an empty list and the fine travels only
        /// through the output parameter.
        /// </summary>
        public ResponseBookIssueReturn GetBookWiseFine(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            double FineAmount;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                // Builds a new executor on each call, so no connection object is kept between
                // calls or shared across methods.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // The ISBN is sent under the generic name @inputparam. The fine type, branch and
                // school IDs are declared Int32 here, while the listing methods declare their
                // branch and school IDs as Int64.
                oSpParameter.Add("@inputparam", DbType.String, bookIssueReturn.BookISBN, ParameterDirection.Input);
                oSpParameter.Add("@fineTypeID", DbType.Int32, bookIssueReturn.FineTypeID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int32, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int32, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                // @totalFine is a Decimal output whose placeholder is 0. The procedure's value
                // replaces it after execution, and it is read back with the other outputs.
                oSpParameter.Add("@totalFine", DbType.Decimal, 0, ParameterDirection.Output);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_CalculateFine", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                FineAmount = Convert.ToDouble(oSpParameter.GetOutputParamValue("@totalFine"));
                // The list is created empty so that a successful response always carries a
                // non-null responseObject, keeping the same shape as the listing methods.
                objBookIssueReturnList = new List<BookIssueReturn>();

                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    FineAmount = FineAmount,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // This initializer does not set FineAmount. Callers should check the code or the
                // null list before trusting any fine value.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Same request fields and outputs as GetBookWiseFine (ISBN, fine type, branch, school,
        /// total fine), but sent to the staff fine procedure usp_CalculateFineStaff. The response
        /// carries the fine and an empty list.
        /// </summary>
        public ResponseBookIssueReturn GetBookWiseFineTeacher(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            double FineAmount;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@inputparam", DbType.String, bookIssueReturn.BookISBN, ParameterDirection.Input);
                oSpParameter.Add("@fineTypeID", DbType.Int32, bookIssueReturn.FineTypeID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int32, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int32, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@totalFine", DbType.Decimal, 0, ParameterDirection.Output);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name differs from GetBookWiseFine. Both procedures must
                // accept the same parameter names, including @inputparam and @totalFine.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_CalculateFineStaff", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                // A FineAmount of 0 here means the procedure itself reported zero; a failed
                // conversion takes the catch path instead.
                FineAmount = Convert.ToDouble(oSpParameter.GetOutputParamValue("@totalFine"));
                objBookIssueReturnList = new List<BookIssueReturn>();

                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    FineAmount = FineAmount,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A database error or a failed conversion of @totalFine both end here with code
                // "0" and a null list.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Records an issue or return action for a student identified by admission number. The
        /// procedure returns a table of book IDs, and each row becomes a BookIssueReturn with only
        /// BookID filled in.
        /// </summary>
        public ResponseBookIssueReturn InsertBookIssueReturn(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Action is lower-cased before sending, so "Issue" and "issue" reach @calltype as
                // the same text. A null Action throws NullReferenceException here, before any
                // database call, and the caller gets the catch response.
                oSpParameter.Add("@calltype", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@IDNum", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                // BookIDs is one string sent under @BookID. How several IDs are packed into it is
                // up to the caller and the procedure.
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);
                oSpParameter.Add("@AdmissionNo", DbType.String, bookIssueReturn.AdmissionNo, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@ActionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                // The fine flag and the fine total come from the request as they are; nothing here
                // computes or checks them, so a total from GetBookWiseFine must be copied in by
                // the caller.
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                // The acting user's ID is taken from CreatedBy and sent as @loggedinuser.
                oSpParameter.Add("@loggedinuser", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                // The write methods send BookIssueBranchId and BookIssueSchoolId, not the
                // BookBranchID and BookSchoolID pair read by the listing and fine methods. A
                // caller must fill the pair that matches the method it calls.
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure both performs the write and returns rows. The outputs and the
                // result table are read from this single call.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_InsertBookIssueReturn", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Only BookID is copied, so every other field of these result objects
                        // keeps its default value.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // The write may or may not have taken effect when an exception happens after the
                // procedure runs, for example while converting a BookID. The response gives code
                // "0" either way.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseBookIssueReturn GetStudentIssuedBooks(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // The admission number is the only input. A null or empty value still reaches the
                // procedure, and what comes back depends on the procedure.
                oSpParameter.Add("@admissionNumber", DbType.String, bookIssueReturn.AdmissionNo, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table must carry IDNum and the other columns read below, or the
                // mapping throws and the catch response is returned.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindStudentIssuedBooks", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // BookIssueReturnID is filled from the IDNum column. This mapping adds
                        // Status, BookIssueType, BookClass and BookSubject, and leaves out
                        // IssuedDays, AdmissionNo, ActionName and ActionTypeName.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["IDNum"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Status = Convert.ToString(dr["Status"]),
                            BookIssueType = Convert.ToString(dr["BookIssueType"]),
                            BookClass = Convert.ToString(dr["BookClass"]),
                            BookSubject = Convert.ToString(dr["BookSubject"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A missing or null column in any row gives this response with no partial list.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Works like InsertBookIssueReturn but also sends StudentID and calls
        /// usp_InsertBookIssueReturn2. The student can therefore be identified by ID as well as by
        /// admission number, and the returned book IDs are mapped the same way.
        /// </summary>
        public ResponseBookIssueReturn InsertBookIssueReturnBySid(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Lower-casing applies here too, so a null Action ends the call before the
                // database is reached.
                oSpParameter.Add("@calltype", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@IDNum", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);
                oSpParameter.Add("@AdmissionNo", DbType.String, bookIssueReturn.AdmissionNo, ParameterDirection.Input);
                // StudentID is declared as a String parameter, so the procedure receives it under
                // a text type even though the model field is numeric in the row mappings.
                oSpParameter.Add("@StudentID", DbType.String, bookIssueReturn.StudentID, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@ActionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@loggedinuser", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Apart from the added @StudentID input and the procedure name, the parameter set
                // matches InsertBookIssueReturn.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_InsertBookIssueReturn2", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each returned row yields one object carrying only BookID.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Code "0" here does not show whether the procedure had already written anything.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Staff counterpart of the insert methods. StaffID takes the place of the admission number
        /// and student ID, and usp_InsertBookIssueReturnStaff performs the issue or return.
        /// </summary>
        public ResponseBookIssueReturn InsertBookIssueReturnByStaffID(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@calltype", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@IDNum", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);                
                // StaffID is declared Int64 here, whereas BookIssueReturnStaff sends its staff ID
                // as a String.
                oSpParameter.Add("@StaffID", DbType.Int64, bookIssueReturn.StaffID, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@ActionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@loggedinuser", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                // The branch and school come from the BookIssue pair, as in the other write
                // methods.
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table returns book IDs just as the student insert procedures do.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_InsertBookIssueReturnStaff", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // As in the student inserts, the failure response gives no indication of how far
                // the write had progressed.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Lists staff issue/return records with no date filter. The rows carry StaffID, StaffName
        /// and StaffDesignation in place of the student fields.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnStaff(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // The filters match GetBookIssueReturnForStudent: record ID, action, action type,
                // branch and school.
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // usp_BindBookIssueReturnTeacher must return the fifteen staff columns read below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookIssueReturnTeacher", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The staff ID column is looked up as "staffid". DataRow name lookup
                        // ignores case unless the table has two columns differing only by case, so
                        // a column named StaffID also matches.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StaffID = Convert.ToInt32(dr["staffid"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffDesignation = Convert.ToString(dr["StaffDesignation"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A failed staff listing returns the same shape as every other failure.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Same inputs and row mapping as GetBookIssueReturnStaff, but it runs the
        /// BookIssuedByStaff procedure. Both procedures must return the same fifteen column names.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnStaffforDashBoard(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The schema-qualified name is bracketed in the same way as the student dashboard
                // procedure.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BookIssuedByStaff]", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The mapping is copied column for column from GetBookIssueReturnStaff, so
                        // a column added to one procedure needs the matching line here as well.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StaffID = Convert.ToInt32(dr["staffid"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffDesignation = Convert.ToString(dr["StaffDesignation"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Error handling is unchanged: code "0", the message, and a null list.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Lists student records from Library.BookIssueReturnList by action, branch, school and a
        /// raw date-string range. Unlike the other student listings, it maps accession, class and
        /// due-date fields and leaves BookIssueReturnID and ActionTypeID unset.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnRecord(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                // The dates are sent as strings without parsing, as in GetBookIssueReturn.
                // Whatever format the caller used reaches the procedure unchanged.
                oSpParameter.Add("@FromDate", DbType.String, bookIssueReturn.FromDate, ParameterDirection.Input);
                oSpParameter.Add("@ToDate", DbType.String, bookIssueReturn.ToDate, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.BookIssueReturnList", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // AccessionNumber and ClassId are read as ints and AccessionNo as text, so
                        // all three columns must exist, and a NULL in either int column takes the
                        // catch path. DueDate and DueDateStatus stay as text in whatever format
                        // the procedure produces.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"]),                            
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),                            
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            DueDate = Convert.ToString(dr["DueDate"]),
                            DueDateStatus = Convert.ToString(dr["DueDateStatus"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A NULL ClassId or AccessionNumber in any one row turns the whole call into this
                // response.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseBookIssueReturn BookIssueReturnStudent(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // A null Action throws on ToLower before the executor runs, and the result is the
                // catch response.
                oSpParameter.Add("@Action", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);
                // StudentID is sent as text, as in InsertBookIssueReturnBySid.
                oSpParameter.Add("@StudentID", DbType.String, bookIssueReturn.StudentID, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                // The acting user goes in @CreatedBy here, whereas the usp_ write methods send the
                // same CreatedBy value as @loggedinuser.
                oSpParameter.Add("@CreatedBy", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.IssueReturnBook", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The returned book IDs are mapped the same way as in the insert methods,
                        // one object per row.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseBookIssueReturn BookIssueReturnStaff(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@Action", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);                
                // StaffID goes as text here, whereas InsertBookIssueReturnByStaffID declares it
                // Int64.
                oSpParameter.Add("@StaffID", DbType.String, bookIssueReturn.StaffID, ParameterDirection.Input);                
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);                
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@CreatedBy", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure returns book IDs in one table, read as in the other write methods.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.IssueReturnBookStaff", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A failed staff action returns code "0" and a null list, like the student path.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Staff listing with a date range from Library.BindBookIssueReturnTeacher. It combines the
        /// staff fields of GetBookIssueReturnStaff with the accession and due-date fields of
        /// GetBookIssueReturnRecord.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnRecordStaff(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                // The dates pass through as raw strings, with no parsing or reordering.
                oSpParameter.Add("@FromDate", DbType.String, bookIssueReturn.FromDate, ParameterDirection.Input);
                oSpParameter.Add("@ToDate", DbType.String, bookIssueReturn.ToDate, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.BindBookIssueReturnTeacher", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Nineteen columns are read by name, including the int AccessionNumber and
                        // the lowercase "staffid", so the procedure must supply each of them in
                        // its one result table.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StaffID = Convert.ToInt32(dr["staffid"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),                            
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffDesignation = Convert.ToString(dr["StaffDesignation"]),
                            ActionName = Convert.ToString(dr["ActionName"]),                            
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"]),
                            DueDate = Convert.ToString(dr["DueDate"]),
                            DueDateStatus = Convert.ToString(dr["DueDateStatus"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A NULL AccessionNumber in any row ends the mapping here.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseBookIssueReturn GetRequestedBook(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                // Because this method sends ActionID under @Action, the request's Action text is
                // never read, so a null Action does not fail here.
                oSpParameter.Add("@Action", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // Library.GetRequestBook must return one table with the columns named below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.GetRequestBook", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Some fields come from differently named columns: BookISBN from
                        // UniqueBarcodeNo, AdmissionNo from AdmissionNumber, and StudentID from
                        // StudentId, which matches only through DataRow's case-insensitive lookup.
                        // The other fields keep their defaults.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            AccessionNumber = Convert.ToInt32(dr["AccessionNumber"]),
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),
                            BookISBN = Convert.ToString(dr["UniqueBarcodeNo"]),
                            StudentID = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ActionDate = Convert.ToString(dr["ActionDate"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A request list that fails to map returns code "0" and no list.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Issues or returns books for several students in one call. Each studentbooklist entry
        /// becomes a row of a DataTable, which is sent as a table-valued parameter to
        /// usp_InsertBookIssueReturnMultiStudent; the returned book IDs are mapped as in the other
        /// write methods.
        /// </summary>
        public ResponseBookIssueReturn InsertBookIssueReturnByMultiSid(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // The columns are added without a type, so each is a string column and values are
                // stored as text; a RowNo of 3 is held as "3".
                DataTable bookmaster = new DataTable();
                #region  Datatable
                // Keep this column order. SQL Server matches table-valued parameter columns to the
                // table type by position, not by name, so it must line up with the type the
                // procedure declares.
                bookmaster.Columns.Add("RowNo");
                bookmaster.Columns.Add("StudentId");
                bookmaster.Columns.Add("AdmissionNo");
                bookmaster.Columns.Add("AccessionNo2");
                bookmaster.Columns.Add("BookStatus");
                #endregion
                // A null studentbooklist throws in the foreach and returns the catch response. An
                // empty list sends a table with no rows.
                foreach (studentbooklist f1 in bookIssueReturn.studentbooklist)
                {
                    // Values are added in the same order as the columns above; swapping two
                    // arguments would put data in the wrong column without any error.
                    bookmaster.Rows.Add(f1.RowNo, f1.StudentId, f1.AdmissionNo, f1.AccessionNo2, f1.BookStatus);
                }

                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@calltype", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@IDNum", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                // AddSQL takes a SqlDbType because DbType has no Structured member, and Structured
                // is required to pass a DataTable as a table parameter.
                oSpParameter.AddSQL("@InsertStudentBook", SqlDbType.Structured, bookmaster, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@ActionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@loggedinuser", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // All rows in the table go to the procedure in this one call, together with the
                // shared action, fine and user inputs.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_InsertBookIssueReturnMultiStudent", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure returns code "0" whether the exception came from building the table or
                // from the procedure.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Uses the same procedure and row mapping as GetBookIssueReturn, but parses and reorders
        /// the date filters before sending them.
        /// </summary>
        public ResponseBookIssueReturn GetBookIssueReturnNew(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                // A null or empty FromDate is sent as DBNull.Value. Otherwise it must match
                // dd-MM-yyyy exactly, with a two-digit day, a two-digit month and a four-digit
                // year; a single-digit day or a slash separator makes ParseExact throw
                // FormatException, which becomes the catch response.
                if (!string.IsNullOrEmpty(bookIssueReturn.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(bookIssueReturn.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date is re-emitted as yyyy-MM-dd text, so the procedure receives
                    // year-first strings. Input with day and month swapped, both 12 or less,
                    // parses to a different day rather than failing.
                    oSpParameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate follows the same rules on its own, so either end of the range may be left
                // empty.
                if (!string.IsNullOrEmpty(bookIssueReturn.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(bookIssueReturn.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is the same as in GetBookIssueReturn; only the form of the date
                // parameters differs.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookIssueReturn", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The mapping is identical to GetBookIssueReturn, sixteen columns by name.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            IssuedDays = Convert.ToString(dr["IssuedDays"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A malformed date string ends the call here before the database is contacted.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Lists student rows from GetIssuedBookOnly filtered by branch, school, class and section.
        /// Each row carries student and parent contact details and an accession number rather than
        /// book or action fields.
        /// </summary>
        public ResponseBookIssueReturn GetIssuedBookOnly(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                // ClassId and SectionId are sent as Int64 exactly as supplied, whatever their
                // values.
                oSpParameter.Add("@ClassId", DbType.Int64, bookIssueReturn.ClassId, ParameterDirection.Input);
                oSpParameter.Add("@SectionId", DbType.Int64, bookIssueReturn.SectionId, ParameterDirection.Input);

                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetIssuedBookOnly", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // No book ID or action is mapped, so BookID and the action fields keep
                        // their defaults, and AccessionNo is the only book-related value.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {                            
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),                            
                            ClassName = Convert.ToString(dr["ClassName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A NULL StudentID in any row ends the call here.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        public ResponseBookIssueReturn GetBookIssueReturnWithUserID(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@bookIssueReturnID", DbType.Int64, bookIssueReturn.BookIssueReturnID, ParameterDirection.Input);
                oSpParameter.Add("@actionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                oSpParameter.Add("@actionTypeID", DbType.Int64, bookIssueReturn.ActionTypeID, ParameterDirection.Input);
                // The same dd-MM-yyyy parsing, yyyy-MM-dd output and DBNull for empty values apply
                // here.
                if (!string.IsNullOrEmpty(bookIssueReturn.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(bookIssueReturn.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(bookIssueReturn.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(bookIssueReturn.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // InsertedUserID is the only input this adds to the GetBookIssueReturnNew set.
                oSpParameter.Add("@InsertedUserID", DbType.Int64, bookIssueReturn.InsertedUserID, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindBookIssueReturnWithUserID", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The sixteen-column mapping matches GetBookIssueReturn, so both
                        // procedures must share those column names.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookIssueReturnID = Convert.ToInt32(dr["BookIssueReturnID"]),
                            BookID = Convert.ToInt32(dr["BookID"]),
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            ActionID = Convert.ToInt32(dr["ActionID"]),
                            ActionDate = Convert.ToString(dr["ActionDate"]),
                            IssuedDays = Convert.ToString(dr["IssuedDays"]),
                            ActionTypeID = Convert.ToInt32(dr["ActionTypeID"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                            CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                            BookName = Convert.ToString(dr["BookName"]),
                            BookISBN = Convert.ToString(dr["BookISBN"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            ActionName = Convert.ToString(dr["ActionName"]),
                            ActionTypeName = Convert.ToString(dr["ActionTypeName"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A bad date format or a database error both lead here.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Works like GetIssuedBookOnly with InsertedUserID as an added input and
        /// GetIssuedBookOnlyWithUserID as the procedure. Its rows are mapped to the same eight
        /// fields.
        /// </summary>
        public ResponseBookIssueReturn GetIssuedBookOnlyWithUserID(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookBranchID, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookSchoolID, ParameterDirection.Input);
                oSpParameter.Add("@ClassId", DbType.Int64, bookIssueReturn.ClassId, ParameterDirection.Input);
                oSpParameter.Add("@SectionId", DbType.Int64, bookIssueReturn.SectionId, ParameterDirection.Input);
                // The user filter is the only parameter this method adds.
                oSpParameter.Add("@InsertedUserID", DbType.Int64, bookIssueReturn.InsertedUserID, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetIssuedBookOnlyWithUserID", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The eight student and contact fields must come back under the same names
                        // as for GetIssuedBookOnly.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            StudentID = Convert.ToInt32(dr["StudentID"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                            AccessionNo = Convert.ToString(dr["AccessionNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Issues or returns books for a student through Library.StudentIssueReturnBook with an
        /// optional due date. Apart from the date, its inputs match BookIssueReturnStudent.
        /// </summary>
        public ResponseBookIssueReturn BookIssueReturnToStudent(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@Action", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);
                oSpParameter.Add("@StudentID", DbType.String, bookIssueReturn.StudentID, ParameterDirection.Input);                
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                // An empty or null DueDate sends DBNull.Value. A non-empty one must parse as
                // dd-MM-yyyy and is sent as yyyy-MM-dd text, and a different shape throws before
                // the procedure runs.
                if (!string.IsNullOrEmpty(bookIssueReturn.DueDate))
                {
                    DateTime DueDate = DateTime.ParseExact(bookIssueReturn.DueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameter.Add("@DueDate", DbType.String, DueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The fine inputs and the acting user follow the due date; @CreatedBy again
                // carries the user, as in BookIssueReturnStudent.
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@CreatedBy", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.StudentIssueReturnBook", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // One BookID per returned row, with all other fields at their defaults.
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // A due-date format error or a procedure error both return code "0" and a null
                // list.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Staff counterpart of BookIssueReturnToStudent. It calls Library.StaffIssueReturnBook and
        /// takes the same optional due date.
        /// </summary>
        public ResponseBookIssueReturn BookIssueReturnToStaff(BookIssueReturn bookIssueReturn)
        {
            string responseCode, responseMessage;
            try
            {
                Hashtable Databasesettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableNames = new string[] { "AppAccess" };
                SpParameters oSpParameter = new SpParameters(RdbmsType.SqlServer);
                oSpParameter.Add("@Action", DbType.String, bookIssueReturn.Action.ToLower(), ParameterDirection.Input);
                oSpParameter.Add("@BookID", DbType.String, bookIssueReturn.BookIDs, ParameterDirection.Input);
                // This method reads the StaffId member and sends it as text under @StaffId.
                oSpParameter.Add("@StaffId", DbType.String, bookIssueReturn.StaffId, ParameterDirection.Input);
                oSpParameter.Add("@ActionID", DbType.Int64, bookIssueReturn.ActionID, ParameterDirection.Input);
                // The due date uses the same rules as in BookIssueReturnToStudent: empty becomes
                // DBNull, and anything else must be dd-MM-yyyy.
                if (!string.IsNullOrEmpty(bookIssueReturn.DueDate))
                {
                    DateTime DueDate = DateTime.ParseExact(bookIssueReturn.DueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParameter.Add("@DueDate", DbType.String, DueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    oSpParameter.Add("@DueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                oSpParameter.Add("@isFinePaid", DbType.Boolean, bookIssueReturn.IsFinePaid, ParameterDirection.Input);
                oSpParameter.Add("@TotalFine", DbType.Decimal, bookIssueReturn.TotalFine, ParameterDirection.Input);
                oSpParameter.Add("@Remarks", DbType.String, bookIssueReturn.Remarks, ParameterDirection.Input);
                oSpParameter.Add("@CreatedBy", DbType.Int64, bookIssueReturn.CreatedBy, ParameterDirection.Input);
                oSpParameter.Add("@BranchId", DbType.Int64, bookIssueReturn.BookIssueBranchId, ParameterDirection.Input);
                oSpParameter.Add("@SchoolId", DbType.Int64, bookIssueReturn.BookIssueSchoolId, ParameterDirection.Input);
                oSpParameter.Add("@rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameter.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                // The staff procedure returns book IDs in one table, read the same way as the
                // student one.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Library.StaffIssueReturnBook", ds, TableNames, oSpParameter);
                responseCode = Convert.ToString(oSpParameter.GetOutputParamValue("@rcode"));
                responseMessage = Convert.ToString(oSpParameter.GetOutputParamValue("@rmessage"));
                objBookIssueReturnList = new List<BookIssueReturn>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBookIssueReturnList.Add(new BookIssueReturn
                        {
                            BookID = Convert.ToInt32(dr["BookID"])
                        });
                    }
                }
                return new ResponseBookIssueReturn
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookIssueReturnList
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // As everywhere in this class, the caller gets a null list and the exception
                // message when anything fails.
                return new ResponseBookIssueReturn { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion
    }
}
