/*
 * Saves, updates or reads agenda follow-up entries through the single procedure
 * SaveGetAgendaFollowUp, with Action deciding which inputs are sent. Save and update convert the
 * follow-up date from dd-MM-yyyy to yyyy-MM-dd before sending it. Other actions send null for the
 * date, work and status fields. Rows of the first result set become MeetingMasterFollowBO entries,
 * which go both into the response and into the shared instance property.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class MeetingMasterFollow
    {
        /// <summary>
        /// Shared instance; objMeetingMasterFollowBOList is overwritten on every call from any
        /// thread, but each response holds the list its own call built.
        /// </summary>
        static MeetingMasterFollow meetingMasterFollow;

        public static MeetingMasterFollow _getInstance
        {
            get
            {
                if (meetingMasterFollow == null)
                {
                    meetingMasterFollow = new MeetingMasterFollow();
                }
                return meetingMasterFollow;
            }
        }

        public List<MeetingMasterFollowBO> objMeetingMasterFollowBOList { get; set; }
        /// <summary>
        /// Any exception, including a FormatException from a date not in dd-MM-yyyy form or a
        /// NullReferenceException from a null Action on ToLower, is caught and returned as a code
        /// "0" response.
        /// </summary>
        public ResponseMeetingMasterFollowBO AddUpdateGetMeetingMasterFollow(MeetingMasterFollowBO objMeetingMasterFollowBO)
        {

            ResponseMeetingMasterFollowBO resMeetingMasterFollowBO = new ResponseMeetingMasterFollowBO();

            try
            {

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] sqlTablesNames = { "AgendaFollowUp" };
                string Rcode1 = "";
                string Rmessage1 = "";
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId and Action are sent on every call, whatever the branch below, and
                // Action keeps its original casing.
                objSpParameters.Add("@BranchId", DbType.Int32, objMeetingMasterFollowBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objMeetingMasterFollowBO.Action, ParameterDirection.Input);
                if (objMeetingMasterFollowBO.Action.ToLower() == "save" || objMeetingMasterFollowBO.Action.ToLower() == "update")
                {
                    // Save sends AgendaId and StaffId, and update sends only AgendaId; both then
                    // send the same date, work and status values.
                    if (objMeetingMasterFollowBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@AgendaId", DbType.Int32, objMeetingMasterFollowBO.AgendaId, ParameterDirection.Input);
                        objSpParameters.Add("@StaffId", DbType.Int32, objMeetingMasterFollowBO.StaffId, ParameterDirection.Input);
                    }

                    else
                    {
                        objSpParameters.Add("@AgendaId", DbType.Int32, objMeetingMasterFollowBO.AgendaId, ParameterDirection.Input);
                    }
                    // ParseExact accepts only a two-digit day and month and a four-digit year
                    // joined by dashes, and the result is re-emitted as a string in year-month-day
                    // order for the procedure.
                    DateTime FolowUpDate = DateTime.ParseExact(objMeetingMasterFollowBO.FolowUpDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FolowUpDate", DbType.String, FolowUpDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParameters.Add("@WorkingDone", DbType.String, objMeetingMasterFollowBO.WorkingDone, ParameterDirection.Input);
                    objSpParameters.Add("@Status", DbType.String, objMeetingMasterFollowBO.Status, ParameterDirection.Input);
                }
                else
                {
                    // For any other action, including reads, AgendaId is sent typed as a string
                    // rather than Int32, and the three update fields are sent as null.
                    objSpParameters.Add("@AgendaId", DbType.String, objMeetingMasterFollowBO.AgendaId, ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.Int32, objMeetingMasterFollowBO.StaffId, ParameterDirection.Input);
                    objSpParameters.Add("@FolowUpDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@WorkingDone", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetAgendaFollowUp", ds, sqlTablesNames, objSpParameters);
                Rcode1 = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage1 = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<MeetingMasterFollowBO> localFollowList = new List<MeetingMasterFollowBO>();
                // The property and the response share this one list object, so rows added below
                // appear in both.
                objMeetingMasterFollowBOList = localFollowList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull in Id, BranchId, AgendaId or
                            // StaffId, which sends the call into the catch.
                            localFollowList.Add(new MeetingMasterFollowBO()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AgendaId = Convert.ToInt32(dr["AgendaId"]),
                                FolowUpDate = Convert.ToString(dr["FolowUpDate"]),
                                WorkingDone = Convert.ToString(dr["WorkingDone"]),
                                Status = Convert.ToString(dr["Status"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"])

                            }
                            );

                        }
                        resMeetingMasterFollowBO.responseObject = localFollowList;
                        resMeetingMasterFollowBO.responseCode = Rcode1;
                        resMeetingMasterFollowBO.RecordCount = ds.Tables[0].Rows.Count;
                        resMeetingMasterFollowBO.responseMessage = Rmessage1;
                    }
                    else
                    {
                        // With no rows, responseCode and responseObject are not assigned, so the
                        // procedure's Rcode is not passed on in this case.
                        resMeetingMasterFollowBO.responseMessage = Rmessage1;
                        resMeetingMasterFollowBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                resMeetingMasterFollowBO.responseCode = "0";
                resMeetingMasterFollowBO.RecordCount = 0;
                resMeetingMasterFollowBO.responseMessage = ex.Message;
            }
            return resMeetingMasterFollowBO;
        }
    }
}
