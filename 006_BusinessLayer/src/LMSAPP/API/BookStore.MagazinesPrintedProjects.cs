/*
 * Lets callers add, change, remove and list library magazines, printed-general items and projects
 * by passing one BookMaster request to a SQL Server stored procedure. Each method reads the
 * connection string from the "Setting" hashtable in the current HTTP application state. It then
 * copies the request's fields into named procedure parameters, with the Action value lowered, runs
 * the procedure through CommandExecutor, and reads back the @rcode and @rmessage output
 * parameters. The listing methods also turn the single returned table into typed rows. Every
 * method catches exceptions and reports them inside a ResponseBookMaster, so callers must inspect
 * responseCode rather than rely on exceptions.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public partial class BookStore
    {
        #region[InsertUpdateDeleteMagazineRecord2]

        public ResponseBookMaster InsertUpdateDeleteMagazineRecord2(BookMaster bookMaster)
        {
            // Created before the try so the catch block has an object to fill; on failure only
            // responseCode and responseMessage are set by this method.
            ResponseBookMaster responseBookMaster = new ResponseBookMaster();
            try
            {

                Hashtable ht = new Hashtable();
                //get connection string from application settings
                string strConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                // The procedure call goes through this executor, which is built from the
                // connection string alone; the SqlConnection created below is never handed to it.
                CommandExecutor cmdEx = new CommandExecutor(strConnString, true);
                // These values are written onto the caller's own BookMaster, so the caller sees
                // them changed after the call. If InsertedUserID cannot be converted to a long,
                // Convert throws here and the method returns the "Error" response before the
                // procedure runs.
                bookMaster.CreatedOn = DateTime.Now;
                bookMaster.CreatedBy = Convert.ToInt64(bookMaster.InsertedUserID);
                // Disposed at the end of the block; nothing inside passes this connection to the
                // executor.
                using (var con = new System.Data.SqlClient.SqlConnection(strConnString))
                {
                    // The names given here are the procedure's parameter names. The list is
                    // identical to the one GetMagazineDetails2 sends to the same procedure, so a
                    // parameter added to the procedure needs adding in both places.
                    SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                    #region [SP Parameters list]
                    // Lowering Action means the procedure only ever receives lower-case action
                    // strings.
                    objSpParams.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                    objSpParams.Add("@MagazineId", DbType.Int64, bookMaster.MagazineId, ParameterDirection.Input);
                    objSpParams.Add("@MagazineName", DbType.String, bookMaster.MagazineName, ParameterDirection.Input);
                    objSpParams.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                    // Price travels as a string, not a number, so any parsing or range check of it
                    // happens in the procedure, not here.
                    objSpParams.Add("@MagazinePrice", DbType.String, bookMaster.MagazinePrice, ParameterDirection.Input);
                    objSpParams.Add("@MagazineEditor", DbType.String, bookMaster.MagazineEditor, ParameterDirection.Input);
                    objSpParams.Add("@MagazinePublisher", DbType.String, bookMaster.MagazinePublisher, ParameterDirection.Input);
                    // Quantity is the one magazine field besides the ids that is sent as a number
                    // (Int64).
                    objSpParams.Add("@MagazineQuantity", DbType.Int64, bookMaster.MagazineQuantity, ParameterDirection.Input);
                    objSpParams.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                    objSpParams.Add("@MagazineEdition", DbType.String, bookMaster.MagazineEdition, ParameterDirection.Input);
                    // The logged-in user is InsertedUserID, the same value copied into CreatedBy
                    // above, here typed as Int32.
                    objSpParams.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                    objSpParams.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                    objSpParams.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                    objSpParams.Add("@TimePeriod", DbType.String, bookMaster.TimePeriod, ParameterDirection.Input);
                    objSpParams.Add("@MagazineVolume", DbType.String, bookMaster.MagazineVolume, ParameterDirection.Input);
                    objSpParams.Add("@MagazineBillNo", DbType.String, bookMaster.MagazineBillNo, ParameterDirection.Input);
                    // Dates are passed as strings, so their text must be in a form the procedure
                    // can convert; nothing here checks them.
                    objSpParams.Add("@MagazineBillDate", DbType.String, bookMaster.MagazineBillDate, ParameterDirection.Input);
                    objSpParams.Add("@MagazineSubscriptionNo", DbType.String, bookMaster.MagazineSubscriptionNo, ParameterDirection.Input);
                    objSpParams.Add("@MagazineSubject", DbType.String, bookMaster.MagazineSubject, ParameterDirection.Input);
                    objSpParams.Add("@MagazineEmail", DbType.String, bookMaster.MagazineEmail, ParameterDirection.Input);
                    objSpParams.Add("@MagazinePhoneNo", DbType.String, bookMaster.MagazinePhoneNo, ParameterDirection.Input);
                    objSpParams.Add("@MagazineFromDate", DbType.String, bookMaster.MagazineFromDate, ParameterDirection.Input);
                    objSpParams.Add("@MagazineToDate", DbType.String, bookMaster.MagazineToDate, ParameterDirection.Input);
                    objSpParams.Add("@MagazineMonth", DbType.String, bookMaster.MagazineMonth, ParameterDirection.Input);
                    objSpParams.Add("@MagazineYear", DbType.String, bookMaster.MagazineYear, ParameterDirection.Input);
                    // The initial 1 and empty string are only the values sent in; what is read
                    // back after execution is whatever the procedure assigns to these output
                    // parameters.
                    objSpParams.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                    objSpParams.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                    #endregion
                    //call stored procedure 
                    cmdEx.ExecuteDBQuery(CommandType.StoredProcedure, "AddLibraryMagazineDetails2", objSpParams);
                    // If the output value comes back null or DBNull, Convert.ToString gives an
                    // empty string, so responseCode and responseMessage are never null on this
                    // path.
                    string responseCode = Convert.ToString(objSpParams.GetOutputParamValue("@rcode"));
                    string responseMessage = Convert.ToString(objSpParams.GetOutputParamValue("@rmessage"));

                    // objBookList is an instance member, so this replaces the list held by the
                    // BookStore object, and the response below refers to that same empty list.
                    objBookList = new List<BookMaster>();
                    // A fresh response replaces the one made before the try, so the success path
                    // carries nothing from earlier.
                    responseBookMaster = new ResponseBookMaster();
                    responseBookMaster.responseCode = responseCode;
                    responseBookMaster.responseMessage = responseMessage;
                    responseBookMaster.responseObject = objBookList;
                    con.Close();
                }
            }
            catch (Exception exc)
            {
                // On failure the code is the literal "Error", whereas the other methods in this
                // file use "0", so callers handling both must test for each.
                responseBookMaster.responseCode = "Error";
                responseBookMaster.responseMessage = exc.Message;
            }

            // Returned on both paths; an exception raised inside the try never reaches the caller.
            return responseBookMaster;
        }
        #endregion


        #region[GetMagazine2 Details]
        /// <summary>
        /// Insert , Update , Delete Magazine Details
        /// </summary>  
        /// <param name="bookMaster"></param>        
        public ResponseBookMaster GetMagazineDetails2(BookMaster bookMaster)
        {
            // Sends the same parameter set as InsertUpdateDeleteMagazineRecord2 to the same
            // AddLibraryMagazineDetails2 procedure, but through ExecuteDataSet so that rows the
            // procedure selects come back. Which rows appear depends on the lowered Action value.
            // Unlike the insert method, it does not set CreatedOn or CreatedBy on the request.
            try
            {
                Hashtable ht = new Hashtable();
                // A missing HttpContext or a missing "Setting" entry makes this line throw
                // NullReferenceException, which the catch below turns into a "0" response.
                string strConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdEx = new CommandExecutor(strConnString, true);
                //DataSet and Table Name
                DataSet ds = new DataSet();
                // The single name "tblBooks" labels the first result table the procedure returns;
                // only that table is read below.
                string[] strTables = { "tblBooks" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                #region[Sp Parameter]
                prms.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@MagazineId", DbType.Int64, bookMaster.MagazineId, ParameterDirection.Input);
                prms.Add("@MagazineName", DbType.String, bookMaster.MagazineName, ParameterDirection.Input);
                prms.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                prms.Add("@MagazinePrice", DbType.String, bookMaster.MagazinePrice, ParameterDirection.Input);
                prms.Add("@MagazineEditor", DbType.String, bookMaster.MagazineEditor, ParameterDirection.Input);
                prms.Add("@MagazinePublisher", DbType.String, bookMaster.MagazinePublisher, ParameterDirection.Input);
                prms.Add("@MagazineQuantity", DbType.Int64, bookMaster.MagazineQuantity, ParameterDirection.Input);
                prms.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                prms.Add("@MagazineEdition", DbType.String, bookMaster.MagazineEdition, ParameterDirection.Input);
                prms.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                prms.Add("@TimePeriod", DbType.String, bookMaster.TimePeriod, ParameterDirection.Input);
                prms.Add("@MagazineVolume", DbType.String, bookMaster.MagazineVolume, ParameterDirection.Input);
                prms.Add("@MagazineBillNo", DbType.String, bookMaster.MagazineBillNo, ParameterDirection.Input);
                prms.Add("@MagazineBillDate", DbType.String, bookMaster.MagazineBillDate, ParameterDirection.Input);
                prms.Add("@MagazineSubscriptionNo", DbType.String, bookMaster.MagazineSubscriptionNo, ParameterDirection.Input);
                prms.Add("@MagazineSubject", DbType.String, bookMaster.MagazineSubject, ParameterDirection.Input);
                prms.Add("@MagazineEmail", DbType.String, bookMaster.MagazineEmail, ParameterDirection.Input);
                prms.Add("@MagazinePhoneNo", DbType.String, bookMaster.MagazinePhoneNo, ParameterDirection.Input);
                prms.Add("@MagazineFromDate", DbType.String, bookMaster.MagazineFromDate, ParameterDirection.Input);
                prms.Add("@MagazineToDate", DbType.String, bookMaster.MagazineToDate, ParameterDirection.Input);
                prms.Add("@MagazineMonth", DbType.String, bookMaster.MagazineMonth, ParameterDirection.Input);
                prms.Add("@MagazineYear", DbType.String, bookMaster.MagazineYear, ParameterDirection.Input);
                prms.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                prms.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion
                //call stored procedure 
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "AddLibraryMagazineDetails2", ds, strTables, prms);
                // Output parameters are read after the data set has been filled, so they hold the
                // procedure's final values.
                string responseCode = Convert.ToString(prms.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@rmessage"));
                // This replaces the instance-level objBookList. The returned response holds this
                // list, so a later call on the same BookStore instance replaces the member, while
                // the earlier response keeps its own list.
                objBookList = new List<BookMaster>();
                // Rows are read only when exactly one table came back. With none or several, the
                // list stays empty, and the @rcode and @rmessage values are still returned as a
                // success-shaped response.
                if (ds != null && ds.Tables.Count == 1)
                {
                    // Each column is read by name, and a missing column throws ArgumentException,
                    // which ends the whole call in the catch. Int64 fields go through
                    // Convert.ToInt64, which throws on DBNull, so one row with a null MagazineId,
                    // MagazineQuantity or VendorID fails the entire read. String fields turn
                    // DBNull into an empty string.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The vendor column is looked up as "VendorID", and the CreatedOn column
                        // fills CreatedOnDate. DataTable column lookups fall back to ignoring
                        // case, so a column named VendorId also matches.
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
                            TimePeriod = Convert.ToString(dr["TimePeriod"]),
                            MagazineVolume = Convert.ToString(dr["MagazineVolume"]),
                            MagazineBillNo = Convert.ToString(dr["MagazineBillNo"]),
                            MagazineBillDate = Convert.ToString(dr["MagazineBillDate"]),
                            MagazineSubscriptionNo = Convert.ToString(dr["MagazineSubscriptionNo"]),
                            MagazineSubject = Convert.ToString(dr["MagazineSubject"]),
                            MagazineEmail = Convert.ToString(dr["MagazineEmail"]),
                            MagazinePhoneNo = Convert.ToString(dr["MagazinePhoneNo"]),
                            MagazineFromDate = Convert.ToString(dr["MagazineFromDate"]),
                            MagazineMonth = Convert.ToString(dr["MagazineMonth"]),
                            MagazineYear = Convert.ToString(dr["MagazineYear"]),
                            MagazineToDate = Convert.ToString(dr["MagazineToDate"]),

                        });
                    }
                }
                // On success responseObject is never null, though it can be an empty list.
                return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (System.Exception exc)
            {
                StackTrace st = new StackTrace();
                // A failure returns code "0", the exception message and a null responseObject, so
                // callers must check the code before touching the list.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exc.Message, responseObject = null };
            }
        }

        #endregion

        #region[GetInsertUpdateDeletePrintedGeneralDetails]

        /// <summary>
        /// The method below builds its result in a local variable with this same name, so its calls
        /// do not assign this property.
        /// </summary>
        public List<PrintedGeneralList> objPrintedGeneralList { get; set; }
        /// <summary>
        /// Handles printed-general items through examptc.AddPrintedGeneralDetails, one procedure
        /// for every action, selected by the lowered Action value. The result rows become
        /// PrintedGeneralList items, wrapped in a single BookMaster. Unlike the magazine methods,
        /// it also sends an accession number.
        /// </summary>
        public ResponseBookMaster GetInsertUpdateDeletePrintedGeneralDetails(BookMaster bookMaster)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // As in the other methods, a missing HttpContext or "Setting" entry throws here
                // and ends in the "0" response.
                string strConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdEx = new CommandExecutor(strConnString, true);
                //DataSet and Table Name
                DataSet ds = new DataSet();
                // tblPrintedGeneral names the one result table that is read below.
                string[] strTables = { "tblPrintedGeneral" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                #region[Sp Parameter]
                prms.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@PrintedGeneralId", DbType.Int64, bookMaster.PrintedGeneralId, ParameterDirection.Input);
                prms.Add("@PrintedGeneralName", DbType.String, bookMaster.PrintedGeneralName, ParameterDirection.Input);
                prms.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                prms.Add("@PrintedGeneralPrice", DbType.String, bookMaster.PrintedGeneralPrice, ParameterDirection.Input);
                prms.Add("@PrintedGeneralEditor", DbType.String, bookMaster.PrintedGeneralEditor, ParameterDirection.Input);
                prms.Add("@PrintedGeneralPublisher", DbType.String, bookMaster.PrintedGeneralPublisher, ParameterDirection.Input);
                // Quantity and the two ids are the only numeric parameters; every other
                // descriptive field, including price, is sent as a string.
                prms.Add("@PrintedGeneralQuantity", DbType.Int64, bookMaster.PrintedGeneralQuantity, ParameterDirection.Input);
                prms.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                prms.Add("@PrintedGeneralEdition", DbType.String, bookMaster.PrintedGeneralEdition, ParameterDirection.Input);
                prms.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                prms.Add("@PrintedGeneralTimePeriod", DbType.String, bookMaster.PrintedGeneralTimePeriod, ParameterDirection.Input);
                prms.Add("@PrintedGeneralVolume", DbType.String, bookMaster.PrintedGeneralVolume, ParameterDirection.Input);
                prms.Add("@PrintedGeneralBillNo", DbType.String, bookMaster.PrintedGeneralBillNo, ParameterDirection.Input);
                prms.Add("@PrintedGeneralBillDate", DbType.String, bookMaster.PrintedGeneralBillDate, ParameterDirection.Input);
                prms.Add("@PrintedGeneralSubscriptionNo", DbType.String, bookMaster.PrintedGeneralSubscriptionNo, ParameterDirection.Input);
                prms.Add("@PrintedGeneralSubject ", DbType.String, bookMaster.PrintedGeneralSubject, ParameterDirection.Input);
                prms.Add("@PrintedGeneralEmail", DbType.String, bookMaster.PrintedGeneralEmail, ParameterDirection.Input);
                prms.Add("@PrintedGeneralPhoneNo", DbType.String, bookMaster.PrintedGeneralPhoneNo, ParameterDirection.Input);
                // The parameter names end in "Fromdate" and "Todate", while the result columns
                // read below are PrintedGeneralFromDate and PrintedGeneralToDate.
                prms.Add("@PrintedGeneralFromdate", DbType.String, bookMaster.PrintedGeneralFromDate, ParameterDirection.Input);
                prms.Add("@PrintedGeneralTodate", DbType.String, bookMaster.PrintedGeneralToDate, ParameterDirection.Input);
                prms.Add("@PrintedGeneralMonth", DbType.String, bookMaster.PrintedGeneralMonth, ParameterDirection.Input);
                prms.Add("@PrintedGeneralYear", DbType.String, bookMaster.PrintedGeneralYear, ParameterDirection.Input);
                // The accession number is sent only by the printed-general and project methods in
                // this file.
                prms.Add("@PrintedGeneralAccessionNo", DbType.String, bookMaster.PrintedGeneralAccessionNo, ParameterDirection.Input);
                prms.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                prms.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion
                //call stored procedure 
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddPrintedGeneralDetails", ds, strTables, prms);
                string responseCode = Convert.ToString(prms.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@rmessage"));
                // A local list, so each call gets a fresh collection, and the instance property of
                // the same name keeps its value.
                var objPrintedGeneralList = new List<PrintedGeneralList>();
                // As with magazines, rows are read only when exactly one table is returned;
                // otherwise the wrapped list below is empty.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Unlike magazine rows, no UpdatedOn column is read. PrintedGeneralId,
                        // PrintedGeneralQuantity and VendorID go through Convert.ToInt64, so a
                        // DBNull in any of them throws InvalidCastException and the caller gets
                        // code "0" with that message.
                        objPrintedGeneralList.Add(new PrintedGeneralList
                        {
                            PrintedGeneralId = Convert.ToInt64(dr["PrintedGeneralId"]),
                            PrintedGeneralName = Convert.ToString(dr["PrintedGeneralName"]),
                            PrintedGeneralPrice = Convert.ToString(dr["PrintedGeneralPrice"]),
                            PrintedGeneralEditor = Convert.ToString(dr["PrintedGeneralEditor"]),
                            PrintedGeneralPublisher = Convert.ToString(dr["PrintedGeneralPublisher"]),
                            PrintedGeneralQuantity = Convert.ToInt64(dr["PrintedGeneralQuantity"]),
                            pages = Convert.ToString(dr["pages"]),
                            PrintedGeneralEdition = Convert.ToString(dr["PrintedGeneralEdition"]),
                            VendorId = Convert.ToInt64(dr["VendorID"]),
                            VendorName = Convert.ToString(dr["VendorName"]),
                            CreatedOnDate = Convert.ToString(dr["CreatedOn"]),
                            PrintedGeneralTimePeriod = Convert.ToString(dr["PrintedGeneralTimePeriod"]),
                            PrintedGeneralVolume = Convert.ToString(dr["PrintedGeneralVolume"]),
                            PrintedGeneralBillNo = Convert.ToString(dr["PrintedGeneralBillNo"]),
                            PrintedGeneralBillDate = Convert.ToString(dr["PrintedGeneralBillDate"]),
                            PrintedGeneralSubscriptionNo = Convert.ToString(dr["PrintedGeneralSubscriptionNo"]),
                            PrintedGeneralSubject = Convert.ToString(dr["PrintedGeneralSubject"]),
                            PrintedGeneralEmail = Convert.ToString(dr["PrintedGeneralEmail"]),
                            PrintedGeneralPhoneNo = Convert.ToString(dr["PrintedGeneralPhoneNo"]),
                            PrintedGeneralFromDate = Convert.ToString(dr["PrintedGeneralFromDate"]),
                            PrintedGeneralMonth = Convert.ToString(dr["PrintedGeneralMonth"]),
                            PrintedGeneralYear = Convert.ToString(dr["PrintedGeneralYear"]),
                            PrintedGeneralToDate = Convert.ToString(dr["PrintedGeneralToDate"]),
                            PrintedGeneralAccessionNo = Convert.ToString(dr["PrintedGeneralAccessionNo"])
                        });
                    }
                }
                // The items are not returned directly. They are wrapped as the PrintedGeneralList
                // of one BookMaster, so on success responseObject always holds exactly one
                // element, even when no rows came back, and callers find the data under that
                // element's PrintedGeneralList.
                List<BookMaster> objBookList = new List<BookMaster>();
                objBookList.Add(new BookMaster { PrintedGeneralList = objPrintedGeneralList });
                return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception exc)
            {
                StackTrace st = new StackTrace();
                // The failure shape matches GetMagazineDetails2: code "0", the exception message
                // and a null responseObject.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exc.Message, responseObject = null };
            }
        }
        #endregion


        #region[GetInsertUpdateDeleteProjectDetails]

        /// <summary>
        /// As with objPrintedGeneralList, the method below fills a local variable of the same name,
        /// not this property.
        /// </summary>
        public List<ProjectList> objProjectList { get; set; }
        /// <summary>
        /// Mirrors the printed-general method for projects. It calls examptc.AddProjectDetails with
        /// Project-prefixed parameters, including an accession number, and wraps the returned rows
        /// as the ProjectList of one BookMaster.
        /// </summary>
        public ResponseBookMaster GetInsertUpdateDeleteProjectDetails(BookMaster bookMaster)
        {
            ResponseBookMaster responseBookMaster = new ResponseBookMaster();
            try
            {
                Hashtable ht = new Hashtable();
                // Throws on a missing HttpContext or "Setting" entry, which the catch converts to
                // code "0".
                string strConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdEx = new CommandExecutor(strConnString, true);
                //DataSet and Table Name
                DataSet ds = new DataSet();
                // tblProject names the one result table that is read below.
                string[] strTables = { "tblProject" };
                SpParameters prms = new SpParameters(RdbmsType.SqlServer);
                #region[Sp Parameter]
                // Lowered like every other Action in this file, so the procedure compares against
                // lower-case action names only.
                prms.Add("@Action", DbType.String, bookMaster.Action.ToLower(), ParameterDirection.Input);
                prms.Add("@ProjectId", DbType.Int64, bookMaster.ProjectId, ParameterDirection.Input);
                prms.Add("@ProjectName", DbType.String, bookMaster.ProjectName, ParameterDirection.Input);
                prms.Add("@VendorId", DbType.Int64, bookMaster.VendorId, ParameterDirection.Input);
                prms.Add("@ProjectPrice", DbType.String, bookMaster.ProjectPrice, ParameterDirection.Input);
                prms.Add("@ProjectEditor", DbType.String, bookMaster.ProjectEditor, ParameterDirection.Input);
                prms.Add("@ProjectPublisher", DbType.String, bookMaster.ProjectPublisher, ParameterDirection.Input);
                prms.Add("@ProjectQuantity", DbType.Int64, bookMaster.ProjectQuantity, ParameterDirection.Input);
                prms.Add("@pages", DbType.String, bookMaster.pages, ParameterDirection.Input);
                prms.Add("@ProjectEdition", DbType.String, bookMaster.ProjectEdition, ParameterDirection.Input);
                prms.Add("@loggedinuser", DbType.Int32, bookMaster.InsertedUserID, ParameterDirection.Input);
                prms.Add("@SchoolId", DbType.Int32, bookMaster.SchoolId, ParameterDirection.Input);
                prms.Add("@BranchId", DbType.Int32, bookMaster.BranchId, ParameterDirection.Input);
                prms.Add("@ProjectTimePeriod", DbType.String, bookMaster.ProjectTimePeriod, ParameterDirection.Input);
                prms.Add("@ProjectVolume", DbType.String, bookMaster.ProjectVolume, ParameterDirection.Input);
                prms.Add("@ProjectBillNo", DbType.String, bookMaster.ProjectBillNo, ParameterDirection.Input);
                prms.Add("@ProjectBillDate", DbType.String, bookMaster.ProjectBillDate, ParameterDirection.Input);
                prms.Add("@ProjectSubscriptionNo", DbType.String, bookMaster.ProjectSubscriptionNo, ParameterDirection.Input);
                prms.Add("@ProjectSubject ", DbType.String, bookMaster.ProjectSubject, ParameterDirection.Input);
                prms.Add("@ProjectEmail", DbType.String, bookMaster.ProjectEmail, ParameterDirection.Input);
                prms.Add("@ProjectPhoneNo", DbType.String, bookMaster.ProjectPhoneNo, ParameterDirection.Input);
                // As with printed-general items, the date parameter names end in "Fromdate" and
                // "Todate", while the columns read back end in "FromDate" and "ToDate".
                prms.Add("@ProjectFromdate", DbType.String, bookMaster.ProjectFromDate, ParameterDirection.Input);
                prms.Add("@ProjectTodate", DbType.String, bookMaster.ProjectToDate, ParameterDirection.Input);
                prms.Add("@ProjectMonth", DbType.String, bookMaster.ProjectMonth, ParameterDirection.Input);
                prms.Add("@ProjectYear", DbType.String, bookMaster.ProjectYear, ParameterDirection.Input);
                prms.Add("@ProjectAccessionNo", DbType.String, bookMaster.ProjectAccessionNo, ParameterDirection.Input);
                prms.Add("@rcode", DbType.Int32, 1, ParameterDirection.Output);
                prms.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion
                //call stored procedure 
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddProjectDetails", ds, strTables, prms);
                string responseCode = Convert.ToString(prms.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(prms.GetOutputParamValue("@rmessage"));
                // A fresh local list per call; nothing is stored on the instance.
                var objProjectList = new List<ProjectList>();
                // Tables.Count must be exactly 1. With zero tables the ProjectList below is empty
                // but still wrapped and returned with the procedure's codes.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ProjectId, ProjectQuantity and VendorID are converted with
                        // Convert.ToInt64, so a DBNull in any of them throws and the caller gets
                        // code "0" with the conversion's message. String columns with DBNull
                        // become empty strings.
                        objProjectList.Add(new ProjectList
                        {
                            ProjectId = Convert.ToInt64(dr["ProjectId"]),
                            ProjectName = Convert.ToString(dr["ProjectName"]),
                            ProjectPrice = Convert.ToString(dr["ProjectPrice"]),
                            ProjectEditor = Convert.ToString(dr["ProjectEditor"]),
                            ProjectPublisher = Convert.ToString(dr["ProjectPublisher"]),
                            ProjectQuantity = Convert.ToInt64(dr["ProjectQuantity"]),
                            pages = Convert.ToString(dr["pages"]),
                            ProjectEdition = Convert.ToString(dr["ProjectEdition"]),
                            VendorId = Convert.ToInt64(dr["VendorID"]),
                            VendorName = Convert.ToString(dr["VendorName"]),
                            CreatedOnDate = Convert.ToString(dr["CreatedOn"]),
                            ProjectTimePeriod = Convert.ToString(dr["ProjectTimePeriod"]),
                            ProjectVolume = Convert.ToString(dr["ProjectVolume"]),
                            ProjectBillNo = Convert.ToString(dr["ProjectBillNo"]),
                            ProjectBillDate = Convert.ToString(dr["ProjectBillDate"]),
                            ProjectSubscriptionNo = Convert.ToString(dr["ProjectSubscriptionNo"]),
                            ProjectSubject = Convert.ToString(dr["ProjectSubject"]),
                            ProjectEmail = Convert.ToString(dr["ProjectEmail"]),
                            ProjectPhoneNo = Convert.ToString(dr["ProjectPhoneNo"]),
                            ProjectFromDate = Convert.ToString(dr["ProjectFromDate"]),
                            ProjectMonth = Convert.ToString(dr["ProjectMonth"]),
                            ProjectYear = Convert.ToString(dr["ProjectYear"]),
                            ProjectToDate = Convert.ToString(dr["ProjectToDate"]),
                            ProjectAccessionNo = Convert.ToString(dr["ProjectAccessionNo"])
                        });
                    }
                }
                // Success always yields one BookMaster whose ProjectList holds the rows. For
                // example, three project rows give a responseObject with one element, whose
                // ProjectList has three items.
                List<BookMaster> objBookList = new List<BookMaster>();
                objBookList.Add(new BookMaster { ProjectList = objProjectList });
                return new ResponseBookMaster()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objBookList
                };
            }
            catch (Exception exc)
            {
                StackTrace st = new StackTrace();
                // Failure returns code "0" with a null responseObject, the same shape as the other
                // listing methods.
                return new ResponseBookMaster() { responseCode = "0", responseMessage = exc.Message, responseObject = null };
            }
        }
        #endregion


        #region[GetInsertUpdateDeleteCDDetails]
        /// <summary>
        /// A public read-write list of CDList items held on the BookStore instance.
        /// </summary>
        public List<CDList> objCDList { get; set; }
        #endregion
    }
}
