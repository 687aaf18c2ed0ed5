/*
 * Runs SQL Server stored procedures through the dal CommandExecutor and maps the first result
 * table into SlcList objects, wrapped in a ResponseSlcBO. Both methods read the connection string
 * from a Hashtable kept under "Setting" in ASP.NET application state, so they need a live
 * HttpContext. GetSlcReport filters by branch, class and a date range, and uses today for any date
 * left empty. getslcformodelwebsite sends an action with branch, class and student ids, and maps a
 * much wider set of columns. Each method returns the procedure's output code and message when rows
 * come back, code "0" with a fixed message when none do, and the exception text when anything
 * throws.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        #region "Properties"

        /// <summary>
        /// Backing field for objSlcList. Both methods declare a local list with the same name,
        /// which hides this field, so their results reach callers only through the returned
        /// response.
        /// </summary>
        private List<SlcList> _objSlcList;
        public List<SlcList> objSlcList { get { return _objSlcList; } set { _objSlcList = value; } }
        #endregion

        /// <summary>
        /// Builds the filtered report. Dates arrive as day-month-year text and are sent to the
        /// procedure as year-month-day strings. Every failure is caught and reported in the
        /// response rather than thrown.
        /// </summary>
        public ResponseSlcBO GetSlcReport(SlcBO objSlcBO)
        {
            ResponseSlcBO responseBO = new ResponseSlcBO();

            try
            {
                DataSet dsSlcBO = new DataSet();
                DataTable dtSlc = new DataTable();
                Hashtable htSetting = new Hashtable();

                // If "Setting" is missing from application state, the cast yields null and the
                // indexer on the next line throws a NullReferenceException. The catch below turns
                // that into code "0" with the exception message.
                htSetting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor commandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();

                // Names the first returned table "Slc", although the mapping code below reads it
                // by index 0.
                string[] tablenames = { "Slc" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@BranchId", DbType.Int32, objSlcBO.BranchId, ParameterDirection.Input);
                // ClassId is sent as a string here, while getslcformodelwebsite sends the same
                // property as Int32.
                objSpParameters.Add("@ClassId", DbType.String, objSlcBO.ClassId, ParameterDirection.Input);
                if (!String.IsNullOrEmpty(objSlcBO.ToDate))
                {
                    // ParseExact accepts only the dd-MM-yyyy shape with invariant culture, and the
                    // value is re-emitted as yyyy-MM-dd. Any other shape throws a FormatException,
                    // which ends up as code "0" with the parse error as the message.
                    DateTime ToDate = DateTime.ParseExact(Convert.ToString(objSlcBO.ToDate), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty or null ToDate defaults to the server's current local date.
                    objSpParameters.Add("@ToDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                if (!String.IsNullOrEmpty(objSlcBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(Convert.ToString(objSlcBO.FromDate), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // FromDate also defaults to today, so a request with both dates empty sends
                    // the same day as both bounds.
                    objSpParameters.Add("@FromDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // The two output parameters are registered before execution and read back from the
                // same SpParameters instance after ExecuteDataSet returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, String.Empty, ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSlcReport", ds, tablenames, objSpParameters);
                // Convert.ToString turns a null output value into an empty string rather than
                // null.
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<SlcList> _objSlcList = new List<SlcList>();
                // ds is created above and is never null here. If the procedure returns no result
                // set, Tables[0] throws, and the catch reports that message instead.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Convert.ToString maps DBNull to an empty string, but Convert.ToInt32
                            // throws on DBNull. A null BranchId, SlcId or StudentId in any row
                            // therefore aborts the whole result through the catch block.
                            _objSlcList.Add(new SlcList()
                            {
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                SlcId = Convert.ToInt32(item["SlcId"]),
                                SRNNumber = Convert.ToString(item["SRNNumber"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                Admissionno = Convert.ToString(item["Admissionno"]),
                                Name = Convert.ToString(item["Name"]),
                                Fname = Convert.ToString(item["Fname"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                ClassMasterName = Convert.ToString(item["ClassMasterName"]),
                                Reason = Convert.ToString(item["Reason"])
                            });
                        }
                        // All rows go into one SlcBO inside a one-element list. For example, three
                        // rows give objST one item whose slcList holds three entries, and
                        // RecordCount is 3.
                        List<SlcBO> objST = new List<SlcBO>();
                        objST.Add(new SlcBO() { slcList = _objSlcList });
                        responseBO.responseCode = Rcode;
                        responseBO.responseMessage = Rmessage;
                        responseBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseBO.responseObject = objST;
                    }
                    else
                    {
                        // On an empty table the procedure's own Rcode and Rmessage are discarded
                        // in favour of this fixed message and code "0".
                        responseBO.responseMessage = "Record not exist in database";
                        responseBO.RecordCount = 0;
                        responseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace();
                // On failure, RecordCount and responseObject stay at whatever the new
                // ResponseSlcBO left them.
                responseBO.responseCode = "0";
                responseBO.responseMessage = exc.Message;
            }
            return responseBO;
        }

        /// <summary>
        /// Calls a single procedure whose behaviour depends on the caller's Action value. Whatever
        /// the action, this method reads back and maps the first result table into full certificate
        /// rows with branch details.
        /// </summary>
        public ResponseSlcBO getslcformodelwebsite(SlcBO objSlcBO)
        {
            ResponseSlcBO responseBO = new ResponseSlcBO();
            try
            {
                DataSet dsSlc = new DataSet();
                DataTable dtSlc = new DataTable();
                Hashtable htSetting = new Hashtable();

                htSetting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor commandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablenames = { "Slc" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is passed through unchecked, so the caller decides which branch of the
                // procedure runs.
                objSpParameters.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objSlcBO.BranchId, ParameterDirection.Input);
                // ClassId is sent as Int32 here, while GetSlcReport sends it as a string.
                objSpParameters.Add("@ClassId", DbType.Int32, objSlcBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objSlcBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, String.Empty, ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetSlcforWebsite", ds, tablenames, objSpParameters);
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<SlcList> _objSlcList = new List<SlcList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // ClassId is read from the CurrentClassId column and ModifyDate from
                            // UpdatedOn. The four date columns keep null for DBNull instead of the
                            // empty string that Convert.ToString would give. Applicationdate and
                            // Issuedate use dd-MM-yyyy, the same shape GetSlcReport parses.
                            // CreatedOn and ModifyDate use a 12-hour clock, where the tt
                            // designator comes from the current culture. CreatedBy, like the other
                            // Int32 fields, throws if the column is DBNull.
                            _objSlcList.Add(new SlcList()
                            {
                                ClassId = Convert.ToInt32(item["CurrentClassId"]),
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                SlcId = Convert.ToInt32(item["SlcId"]),
                                SRNNumber = Convert.ToString(item["SRNNumber"]),
                                TCNumber = Convert.ToString(item["TCNumber"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                Admissionno = Convert.ToString(item["Admissionno"]),
                                Name = Convert.ToString(item["Name"]),
                                Mname = Convert.ToString(item["Mname"]),
                                Fname = Convert.ToString(item["Fname"]),
                                Nationality = Convert.ToString(item["Nationality"]),
                                ScheduleCaste = Convert.ToString(item["ScheduleCaste"]),
                                FirstAdmissiondateWithClass = Convert.ToString(item["FirstAdmissiondateWithClass"]),
                                Dob = Convert.ToString(item["Dob"]),
                                DobInWords = Convert.ToString(item["DobInWords"]),
                                Lastclass = Convert.ToString(item["Lastclass"]),
                                LastclassInWords = Convert.ToString(item["LastclassInWords"]),
                                Lastschool = Convert.ToString(item["Lastschool"]),
                                Failedclass = Convert.ToString(item["Failedclass"]),
                                Subjects = Convert.ToString(item["Subjects"]),
                                QualifiedPromotion = Convert.ToString(item["QualifiedPromotion"]),
                                PromotionclassInFigures = Convert.ToString(item["PromotionclassInFigures"]),
                                PromotionclassInWords = Convert.ToString(item["PromotionclassInWords"]),
                                MonthUptoPaid = Convert.ToString(item["MonthUptoPaid"]),
                                Concessionname = Convert.ToString(item["Concessionname"]),
                                Workingdays = Convert.ToString(item["Workingdays"]),
                                Presentdays = Convert.ToString(item["Presentdays"]),
                                Nccdetail = Convert.ToString(item["Nccdetail"]),
                                Games = Convert.ToString(item["Games"]),
                                Generalconduct = Convert.ToString(item["Generalconduct"]),
                                Applicationdate = item["Applicationdate"] == DBNull.Value || item["Applicationdate"] == null
                                    ? null
                                    : Convert.ToDateTime(item["Applicationdate"])
                                                          .ToString("dd-MM-yyyy"),
                                Issuedate = item["Issuedate"] == DBNull.Value || item["Issuedate"] == null
                                    ? null
                                    : Convert.ToDateTime(item["Issuedate"])
                                                          .ToString("dd-MM-yyyy"),
                                Reason = Convert.ToString(item["Reason"]),
                                Remarks = Convert.ToString(item["Remarks"]),
                                CreatedBy = Convert.ToInt32(item["CreatedBy"]),
                                IsActive = Convert.ToString(item["IsActive"]),
                                CreatedOn = item["CreatedOn"] == DBNull.Value || item["CreatedOn"] == null ? null : Convert.ToDateTime(item["CreatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                ModifyDate = item["UpdatedOn"] == DBNull.Value || item["UpdatedOn"] == null ? null : Convert.ToDateTime(item["UpdatedOn"]).ToString("dd-MM-yyyy hh:mm tt"),
                                BranchName = Convert.ToString(item["BranchName"]),
                                BranchAddress = Convert.ToString(item["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(item["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(item["BranchEmail"]),
                                AffiliationNo = Convert.ToString(item["AffiliationNo"]),
                                SchoolCode = Convert.ToString(item["SchoolCode"]),
                                BranchLogo = Convert.ToString(item["BranchLogo"]),
                                ChallanStatus = Convert.ToString(item["ChallanStatus"]),
                                ChallanNo = Convert.ToString(item["ChallanNo"])
                            });
                        }
                        // As in GetSlcReport, all mapped rows are placed in a single SlcBO, and
                        // RecordCount equals the row count of the first table.
                        List<SlcBO> objST = new List<SlcBO>();
                        objST.Add(new SlcBO() { slcList = _objSlcList });
                        responseBO.responseCode = Rcode;
                        responseBO.responseMessage = Rmessage;
                        responseBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseBO.responseObject = objST;
                    }
                    else
                    {
                        // Code "0" is shared with the exception path, so callers can only tell an
                        // empty result from a failure by the message text.
                        responseBO.responseMessage = "Record not exist in database";
                        responseBO.RecordCount = 0;
                        responseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception exc)
            {
                StackTrace stackTrace = new StackTrace();
                // Only the exception message is kept, and the stack trace captured above is not
                // written into the response.
                responseBO.responseCode = "0";
                responseBO.responseMessage = exc.Message;
            }
            // The response is always returned, never null, whichever of the three paths set it.
            return responseBO;
        }
    }
}
