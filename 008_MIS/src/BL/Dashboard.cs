/*
 * Loads dashboard data for a member list by calling PostgreSQL stored procedures and turns the
 * returned tables into business objects wrapped in a response. Each public method first reads a
 * connection string from the application-wide "Setting" hashtable using the request's Key. It then
 * binds input parameters plus the rcode/rmessage output pair, runs the procedure into a DataSet,
 * maps the rows and copies the procedure's code and message into the response. GetDashboardDetail
 * returns lead and opportunity totals with the activity list attached, while
 * GetDashboardActivityDetail returns only activities. On any exception both log the request and
 * return a code and message derived from the exception text, with a null object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Reflection;
using System.Diagnostics;
using MIS.BO;


namespace MIS.BL
{
    /// <summary>
    /// Business-layer class reached through the lazily created shared instance in _getInstance.
    /// </summary>
    public class Dashboard
    {
        /// <summary>
        /// Creates the instance on first read and hands back the same object afterwards, so every
        /// caller using this property shares its instance fields, including the error code and
        /// message below.
        /// </summary>
        public static Dashboard _getInstance
        {
            get
            {
                if (dashboard == null)
                {
                    dashboard = new Dashboard();
                }
                return dashboard;
            }
        }

        #region variable declaration

        /// <summary>
        /// Captured once, when the instance is constructed; the catch blocks read frame 1 from it
        /// to put a method name into the error log.
        /// </summary>
        StackTrace stackTrace = new StackTrace();
        static Dashboard dashboard = null;
        /// <summary>
        /// Filled by ErrorExtract in the catch blocks and copied into the failure response; it
        /// stays "0" and empty until the first failure.
        /// </summary>
        string _ErrorCode = "0";
        string _ErrorMessage = string.Empty;
        BO.Dashboard objRequestDashboard { get; set; }
        List<BO.Dashboard> objResponseDashboardList { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Runs pi_getdashboarddetail and returns one BO.Dashboard per row of the first result
        /// table, each holding eight integer figures plus the activity list built from the second
        /// table.
        /// </summary>
        public CommonClass.ResponseClass<BO.Dashboard> GetDashboardDetail(BO.Dashboard objDashboard)

        {
            CommonClass.ResponseClass<BO.Dashboard> objUpdateProcessLevelResponse = new CommonClass.ResponseClass<BO.Dashboard>();
            try
            {
                //Connection String----------
                Hashtable htSetting = new Hashtable();
                // The "Setting" hashtable lives in application state, so HttpContext.Current must
                // be non-null; Key picks the connection string, and a key not in the hashtable
                // yields a null string for the executor.
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnect = (string)htSetting[Convert.ToString(objDashboard.Key)];
                dal.CommandExecutor commandExecutor = new dal.CommandExecutor(strConnect, true);
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.PostgreSQL);
                // Example: MemberIDList "12,40" splits into {"12","40"}, and DecodeArray's result
                // is sent as one string parameter; a null MemberIDList throws here and ends in the
                // catch.
                spParameters.Add("SPMemberListId", DbType.String, CommonClass.CommonMethods.DecodeArray(objDashboard.MemberIDList.Split(',')), ParameterDirection.Input);
                spParameters.Add("SPCompanyID", DbType.Int32, objDashboard.CompanyID, ParameterDirection.Input);
                spParameters.Add("SPPageIndex", DbType.Int32, objDashboard.PageIndex, ParameterDirection.Input);
                spParameters.Add("SPPageSize", DbType.Int32, objDashboard.PageSize, ParameterDirection.Input);
                spParameters.Add("SPModuleId", DbType.Int32, objDashboard.ModuleID, ParameterDirection.Input);
                // rcode and rmessage are output parameters, so their values can only be read back
                // after ExecuteDataSet returns.
                spParameters.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("rmessage", DbType.String, "", ParameterDirection.Output);

                DataSet ds = new DataSet();
                // Names handed to ExecuteDataSet for the result tables; the mapping below still
                // reads the tables by position, 0 for totals and 1 for activities.
                string[] strTables = { "LeadAndOppo", "Activity" };
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "pi_getdashboarddetail", ds, strTables, spParameters);
                string _RespondCode = Convert.ToString(spParameters.GetOutputParamValue("rcode"));
                string _RespondMessage = Convert.ToString(spParameters.GetOutputParamValue("rmessage"));

                List<BO.Dashboard> objResponseList = new List<BO.Dashboard>();

                List<BO.ActivityDetail> objActivityDetail = new List<BO.ActivityDetail>();

                if (objDashboard != null)
                {
                    if (ds != null && ds.Tables.Count > 0)
                    {

                        // Activities are collected first so the finished list can be attached to
                        // each totals row built below.
                        if (ds.Tables[1] != null)
                        {
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow rw in ds.Tables[1].Rows)
                                {

                                    // ActivityID carries the encoded form of the database id, not
                                    // the raw value; a DBNull UpdatedTimeHour makes
                                    // Convert.ToInt32 throw, and the whole call then ends in the
                                    // catch.
                                    objActivityDetail.Add(new BO.ActivityDetail()
                                    {
                                        ActivityID = BAL.EncodeDecode.Encode(Convert.ToString(rw["Activitydetailid"])),
                                        CreatedByName = Convert.ToString(rw["CreatedByName"]),
                                        ActivityDescription = Convert.ToString(rw["ActivityDetails"]),
                                        ActivityOpration = Convert.ToString(rw["ActivityOpration"]),
                                        UpdatedTimeHour = Convert.ToInt32(rw["UpdatedTimeHour"])

                                    });

                                }
                            }


                        }


                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow rw in ds.Tables[0].Rows)
                            {

                                // Every figure goes through Convert.ToInt32, so if a column comes
                                // back as a decimal it is rounded to the nearest even integer (2.5
                                // becomes 2, 3.5 becomes 4), and a DBNull throws.
                                int AmtOpenLead = Convert.ToInt32(rw["Amtopenoppo"]);
                                int AmtWonLead = Convert.ToInt32(rw["AmtWonoppo"]);
                                int AmtCloseLead = Convert.ToInt32(rw["AmtCloseoppo"]);
                                int AmtLostLead = Convert.ToInt32(rw["AmtLostoppo"]);
                                int ThisWeekCount = Convert.ToInt32(rw["CThisWeekLead"]);
                                int LastWeekCount = Convert.ToInt32(rw["CLastWeekLead"]);
                                int ThisMonthCount = Convert.ToInt32(rw["CThisMonthLead"]);
                                int LastMonthCount = Convert.ToInt32(rw["CLastMonthLead"]);


                                // Every row receives the same objActivityDetail instance, so a
                                // change to one row's ActivityDetailList shows in all of them.
                                objResponseList.Add(new BO.Dashboard()
                                {
                                    AmtCloseLead = AmtCloseLead,
                                    AmtLostLead = AmtLostLead,
                                    AmtOpenLead = AmtOpenLead,
                                    AmtWonLead = AmtWonLead,
                                    ThisWeekCount = ThisWeekCount,
                                    ThisMonthCount = ThisMonthCount,
                                    LastWeekCount = LastWeekCount,
                                    LastMonthCount = LastMonthCount,
                                    ActivityDetailList = objActivityDetail

                                });

                            }
                        }

                    }

                    // The procedure's rcode and rmessage are passed through unchanged, even when
                    // no rows were mapped and responseObject is an empty list.
                    objUpdateProcessLevelResponse.responseCode = _RespondCode;
                    objUpdateProcessLevelResponse.responseMessage = _RespondMessage;
                    objUpdateProcessLevelResponse.responseObject = objResponseList;
                }

                return objUpdateProcessLevelResponse;

            }
            catch (Exception ex)
            {
                // The log line joins the URL, user id, class name, frame-1 method name and
                // exception message with "|" separators; it reads HttpContext.Current.Request and
                // objDashboard again, so it relies on both being available.
                CommonClass.CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(objDashboard.InsertedUserID) + "|" + GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                objUpdateProcessLevelResponse = new CommonClass.ResponseClass<BO.Dashboard>();
                // ErrorExtract derives the code and message from the exception text; they are
                // stored in the shared instance fields and then copied into a fresh response whose
                // responseObject is null.
                CommonClass.ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                objUpdateProcessLevelResponse.responseCode = _ErrorCode;
                objUpdateProcessLevelResponse.responseMessage = _ErrorMessage;
                objUpdateProcessLevelResponse.responseObject = null;
                return objUpdateProcessLevelResponse;
            }
        }
        /// <summary>
        /// Runs pi_get_dashboard_activity_detail with the member list and paging only, without
        /// company or module, and returns the activity rows as the response object.
        /// </summary>
        public CommonClass.ResponseClass<BO.ActivityDetail> GetDashboardActivityDetail(BO.Dashboard objDashboard)

        {
            CommonClass.ResponseClass<BO.ActivityDetail> objUpdateProcessLevelResponse = new CommonClass.ResponseClass<BO.ActivityDetail>();
            try
            {
                //Connection String----------
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnect = (string)htSetting[Convert.ToString(objDashboard.Key)];
                dal.CommandExecutor commandExecutor = new dal.CommandExecutor(strConnect, true);
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.PostgreSQL);
                spParameters.Add("SPMemberListId", DbType.String, CommonClass.CommonMethods.DecodeArray(objDashboard.MemberIDList.Split(',')), ParameterDirection.Input);
                spParameters.Add("SPPageIndex", DbType.Int32, objDashboard.PageIndex, ParameterDirection.Input);
                spParameters.Add("SPPageSize", DbType.Int32, objDashboard.PageSize, ParameterDirection.Input);
                spParameters.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("rmessage", DbType.String, "", ParameterDirection.Output);


                DataSet ds = new DataSet();
                string[] strTables = { "LeadAndOppo", "Activity" };
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "pi_get_dashboard_activity_detail", ds, strTables, spParameters);
                string _RespondCode = Convert.ToString(spParameters.GetOutputParamValue("rcode"));
                string _RespondMessage = Convert.ToString(spParameters.GetOutputParamValue("rmessage"));

                List<BO.ActivityDetail> objActivityDetail = new List<BO.ActivityDetail>();


                // Unlike GetDashboardDetail, activities are read from the first table here, even
                // though the same two table names are passed.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0] != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow rw in ds.Tables[0].Rows)
                            {

                                objActivityDetail.Add(new BO.ActivityDetail()
                                {
                                    ActivityID = BAL.EncodeDecode.Encode(Convert.ToString(rw["Activitydetailid"])),
                                    CreatedByName = Convert.ToString(rw["CreatedByName"]),
                                    ActivityDescription = Convert.ToString(rw["ActivityDetails"]),
                                    ActivityOpration = Convert.ToString(rw["ActivityOpration"]),
                                    UpdatedTimeHour = Convert.ToInt32(rw["UpdatedTimeHour"])

                                });

                            }
                        }


                    }
                }

                // The response carries the procedure's code and message together with the list,
                // which is empty when no rows came back.
                if (objDashboard != null)
                {
                    objUpdateProcessLevelResponse.responseCode = _RespondCode;
                    objUpdateProcessLevelResponse.responseMessage = _RespondMessage;
                    objUpdateProcessLevelResponse.responseObject = objActivityDetail;
                }

                return objUpdateProcessLevelResponse;

            }
            catch (Exception ex)
            {
                // Same logging and error mapping as in GetDashboardDetail: the exception text
                // decides the returned code and message.
                CommonClass.CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(objDashboard.InsertedUserID) + "|" + GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                objUpdateProcessLevelResponse = new CommonClass.ResponseClass<BO.ActivityDetail>();
                CommonClass.ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                objUpdateProcessLevelResponse.responseCode = _ErrorCode;
                objUpdateProcessLevelResponse.responseMessage = _ErrorMessage;
                objUpdateProcessLevelResponse.responseObject = null;
                return objUpdateProcessLevelResponse;
            }
        }
        #endregion

    }
}
