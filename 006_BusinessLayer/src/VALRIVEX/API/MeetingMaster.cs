/*
 * Saves a meeting together with its staff and agenda, reads meetings back by a date filter,
 * removes staff entries and updates agenda items, each through one SQL Server stored procedure.
 * Every method follows the same path: it takes the connection string from the "Setting" hashtable
 * in application state and fills an SpParameters set, sending staff and agenda as DataTables in
 * structured parameters. It then runs the procedure through CommandExecutor.ExecuteDataSet and
 * reads the @Rcode and @Rmessage outputs. The save and read calls also map three result sets, by
 * position, into flat meeting, staff and agenda lists. An exception inside the try blocks becomes
 * a response with code "0" and the exception message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class MeetingMaster
    {
        /// <summary>
        /// Shared by every caller through _getInstance; the list properties below live on this one
        /// object, but the save and read calls build and return their own lists.
        /// </summary>
        static MeetingMaster objectMeetingMaster;

        /// <summary>
        /// Creates the shared instance on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static MeetingMaster _getInstance
        {
            get
            {
                if (objectMeetingMaster == null)
                {
                    objectMeetingMaster = new MeetingMaster();
                }
                return objectMeetingMaster;
            }
        }

        /// <summary>
        /// Only RemoveStaffFromMeetingMaster and UpdateMeetingAgenda assign these three properties,
        /// and they set them to new empty lists; the save and read methods declare locals with the
        /// same names instead.
        /// </summary>
        public List<MeetingStaffList> objMeetingStaffList { get; set; }
        public List<MeetingAgendaList> objMeetingAgendaList { get; set; }
        public List<MeetingMasterList> objMeetingMasterList { get; set; }
        /// <summary>
        /// Sends one meeting, its staff ids and its agenda items to SpAddMeetingMaster in a single
        /// call and returns what the procedure selects back. The input DataTables are built before
        /// the try block, so a null MeetingStaffIdList or MeetingAgendaList throws out of this
        /// method rather than becoming a code "0" response.
        /// </summary>
        public ResponseMeetingMasterBO SaveGetMeetingMaster(MeetingMasterBO objMeetingMasterBO)
        {
            DataSet ds = new DataSet();
            string Rcode = "";
            string Rmessage = "";

            // Columns of a structured parameter are matched to the table type by position, so Id
            // must stay before StaffId here, and the agenda columns below must keep their order
            // too.
            DataTable dtStaffList = new DataTable();
            dtStaffList.Columns.Add("Id");
            dtStaffList.Columns.Add("StaffId");
            // Each comma-separated entry becomes one row with Id "0"; for example "12,15" gives
            // rows ("0","12") and ("0","15"). Entries are not trimmed, so "12, 15" sends " 15",
            // and an empty string still yields one row with an empty StaffId.
            string[] arrstaffid = objMeetingMasterBO.MeetingStaffIdList.Split(',');
            for (int j = 0; j < arrstaffid.Length; j++)
            {
                dtStaffList.Rows.Add("0", arrstaffid[j].ToString());
            }

            DataTable dtAgendaList = new DataTable();
            dtAgendaList.Columns.Add("IndexNo");
            dtAgendaList.Columns.Add("Id");
            dtAgendaList.Columns.Add("Agenda");
            dtAgendaList.Columns.Add("AgendaDescription");
            dtAgendaList.Columns.Add("Status");
            dtAgendaList.Columns.Add("TimeFrame");
            dtAgendaList.Columns.Add("FolowUp");
            // IndexNo numbers the agenda rows from 1 in list order, so three items get 1, 2 and 3;
            // Id is "0" for every row here, while UpdateMeetingAgenda sends each item's own Id in
            // the same column.
            int i = 1;
            foreach (var item in objMeetingMasterBO.MeetingAgendaList)
            {
                dtAgendaList.Rows.Add(i, "0", item.Agenda, item.AgendaDescription, item.Status, item.TimeFrame, item.FolowUp);
                i++;
            }



            ResponseMeetingMasterBO objRes = new ResponseMeetingMasterBO();
            try
            {
                // HttpContext.Current is only set during an HTTP request, and the "Setting" entry
                // must hold a Hashtable with a ConnectionString key; if either is missing, the
                // resulting exception is caught below and returned as the response message.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                // These names are given, in order, to the result sets the procedure returns; the
                // mapping below reads the tables by index 0, 1 and 2, not by name.
                string[] sqlTablesNames = { "MeetingMaster", "MeetingStaff", "MeetingAgenda" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Each item in MeetingMasterList adds the same seven parameter names; the meeting
                // date and times pass through as the caller's strings without parsing, and only
                // MeetingIncharge is typed as an integer.
                foreach (var item in objMeetingMasterBO.MeetingMasterList)
                {
                    objSpParameters.Add("@MeetingPurpose", DbType.String, item.MeetingPurpose, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingDate", DbType.String, item.MeetingDate, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingStartTime", DbType.String, item.MeetingStartTime, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingEndTime", DbType.String, item.MeetingEndTime, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingCalledBy", DbType.String, item.MeetingCalledBy, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingMembers", DbType.String, item.MeetingMembers, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingIncharge", DbType.Int32, item.MeetingIncharge, ParameterDirection.Input);
                }
                objSpParameters.AddSQL("@AgendaList", SqlDbType.Structured, dtAgendaList, ParameterDirection.Input);
                objSpParameters.AddSQL("@StaffList", SqlDbType.Structured, dtStaffList, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objMeetingMasterBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objMeetingMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both outputs are placeholders that the procedure fills; their values are read
                // only after ExecuteDataSet returns.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SpAddMeetingMaster", ds, sqlTablesNames, objSpParameters);
                // These locals hide the instance properties of the same name, so this call builds
                // fresh lists and leaves the shared properties untouched.
                var objMeetingAgendaList = new List<MeetingAgendaList>();
                var objMeetingStaffList = new List<MeetingStaffList>();
                var objMeetingMasterList = new List<MeetingMasterList>();
                // The Int16 code is converted to its string form, so a returned 1 becomes "1" in
                // responseCode.
                Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {


                    // The procedure must return at least three result sets, since Tables[1] and
                    // Tables[2] are indexed directly; with fewer, the indexer throws and the catch
                    // reports the error.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Convert.ToInt32 throws on a DBNull MeetingMasterId or
                            // MeetingIncharge, while Convert.ToString turns DBNull text columns
                            // into empty strings.
                            objMeetingMasterList.Add(new MeetingMasterList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                MeetingPurpose = Convert.ToString(dr["MeetingPurpose"]),
                                MeetingDate = Convert.ToString(dr["MeetingDate"]),
                                MeetingStartTime = Convert.ToString(dr["MeetingStartTime"]),
                                MeetingEndTime = Convert.ToString(dr["MeetingEndTime"]),
                                MeetingCalledBy = Convert.ToString(dr["MeetingCalledBy"]),
                                MeetingMembers = Convert.ToString(dr["MeetingMembers"]),
                                MeetingIncharge = Convert.ToInt32(dr["MeetingIncharge"])

                            }
                            );
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            objMeetingStaffList.Add(new MeetingStaffList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            }
                             );
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {

                            objMeetingAgendaList.Add(new MeetingAgendaList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                Agenda = Convert.ToString(dr["Agenda"]),
                                AgendaDescription = Convert.ToString(dr["AgendaDescription"]),
                                Status = Convert.ToString(dr["Status"]),
                                TimeFrame = Convert.ToString(dr["TimeFrame"]),
                                FolowUp = Convert.ToString(dr["FolowUp"])
                            }
                             );
                        }
                    }
                    // All three lists go into one MeetingMasterBO; staff and agenda rows are tied
                    // to their meeting only by MeetingMasterId, so a caller showing several
                    // meetings must group them by that value.
                    var chkList = new List<MeetingMasterBO>();
                    chkList.Add(new MeetingMasterBO()
                    {
                        MeetingMasterList = objMeetingMasterList,
                        MeetingStaffList = objMeetingStaffList,
                        MeetingAgendaList = objMeetingAgendaList
                    });
                    objRes.responseCode = Rcode;
                    // RecordCount counts meeting rows only, not staff or agenda rows.
                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = chkList;
                    objRes.responseMessage = Rmessage;
                }
            }

            catch (Exception ex)
            {
                // On failure responseObject is left unset, and only the code, message and a zero
                // count are filled.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;

        }
        /// <summary>
        /// Reads a branch's meetings through Sp_GetMeetingMaster, choosing which date parameters to
        /// send from Action, and maps the three result sets in the same way as
        /// SaveGetMeetingMaster.
        /// </summary>
        public ResponseMeetingMasterBO GetMeetingMaster(MeetingMasterBO objMeetingMasterBO)
        {
            DataSet ds = new DataSet();
            string Rcode = "";
            string Rmessage = "";
            ResponseMeetingMasterBO objRes = new ResponseMeetingMasterBO();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                string[] sqlTablesNames = { "MeetingMaster", "MeetingStaff", "MeetingAgenda" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is compared case-insensitively: "betweendate" sends both dates,
                // "meetingdate" sends the start date with a null end date, and "all" sends both as
                // null. Any other value adds neither date parameter, and a null Action throws on
                // ToLower and ends in the catch.
                if (objMeetingMasterBO.Action.ToLower() == "betweendate")
                {
                    objSpParameters.Add("@MeetingStartDate", DbType.String, objMeetingMasterBO.MeetingStartDate, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingEndDate", DbType.String, objMeetingMasterBO.MeetingEndDate, ParameterDirection.Input);
                }
                else if (objMeetingMasterBO.Action.ToLower() == "meetingdate")
                {
                    objSpParameters.Add("@MeetingStartDate", DbType.String, objMeetingMasterBO.MeetingStartDate, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMeetingMasterBO.Action.ToLower() == "all")
                {
                    objSpParameters.Add("@MeetingStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@MeetingEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Action is passed in the caller's original casing, whichever branch was taken
                // above.
                objSpParameters.Add("@Action", DbType.String, objMeetingMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objMeetingMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Sp_GetMeetingMaster", ds, sqlTablesNames, objSpParameters);
                var objMeetingAgendaList = new List<MeetingAgendaList>();
                var objMeetingStaffList = new List<MeetingStaffList>();
                var objMeetingMasterList = new List<MeetingMasterList>();
                Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {


                    // This is the same column mapping as the save path, so a change to the
                    // procedure's result columns has to be made in both methods.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objMeetingMasterList.Add(new MeetingMasterList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                MeetingPurpose = Convert.ToString(dr["MeetingPurpose"]),
                                MeetingDate = Convert.ToString(dr["MeetingDate"]),
                                MeetingStartTime = Convert.ToString(dr["MeetingStartTime"]),
                                MeetingEndTime = Convert.ToString(dr["MeetingEndTime"]),
                                MeetingCalledBy = Convert.ToString(dr["MeetingCalledBy"]),
                                MeetingMembers = Convert.ToString(dr["MeetingMembers"]),
                                MeetingIncharge = Convert.ToInt32(dr["MeetingIncharge"])

                            }
                            );
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            objMeetingStaffList.Add(new MeetingStaffList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            }
                             );
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {

                            objMeetingAgendaList.Add(new MeetingAgendaList()
                            {
                                MeetingMasterId = Convert.ToInt32(dr["MeetingMasterId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                Agenda = Convert.ToString(dr["Agenda"]),
                                AgendaDescription = Convert.ToString(dr["AgendaDescription"]),
                                Status = Convert.ToString(dr["Status"]),
                                TimeFrame = Convert.ToString(dr["TimeFrame"]),
                                FolowUp = Convert.ToString(dr["FolowUp"])
                            }
                             );
                        }
                    }
                    var chkList = new List<MeetingMasterBO>();
                    chkList.Add(new MeetingMasterBO()
                    {
                        MeetingMasterList = objMeetingMasterList,
                        MeetingStaffList = objMeetingStaffList,
                        MeetingAgendaList = objMeetingAgendaList
                    });
                    objRes.responseCode = Rcode;
                    objRes.RecordCount = ds.Tables[0].Rows.Count;
                    objRes.responseObject = chkList;
                    objRes.responseMessage = Rmessage;
                }
            }

            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;

        }
        /// <summary>
        /// Sends staff entry ids to SP_DeleteStaffMemberFromMeeting and returns only the
        /// procedure's code and message; no result set is read.
        /// </summary>
        public ResponseMeetingMasterBO RemoveStaffFromMeetingMaster(MeetingMasterBO objMeetingMasterBO)
        {
            DataSet ds = new DataSet();
            string Rcode = "";
            string Rmessage = "";

            DataTable dtStaffList = new DataTable();
            dtStaffList.Columns.Add("Id");
            dtStaffList.Columns.Add("StaffId");
            // The columns are used the reverse way from SaveGetMeetingMaster: Id carries the staff
            // entry's own Id and StaffId is "0", so items with Id 4 and 9 give rows (4,"0") and
            // (9,"0"). A null MeetingStaffList throws before the try block.
            foreach(var item in objMeetingMasterBO.MeetingStaffList)
            {
                dtStaffList.Rows.Add(item.Id, "0");
            }
            
            ResponseMeetingMasterBO objRes = new ResponseMeetingMasterBO();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                // One name is enough because nothing from the returned DataSet is read.
                string[] sqlTablesNames = { "MeetingMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.AddSQL("@StaffList", SqlDbType.Structured, dtStaffList, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_DeleteStaffMemberFromMeeting", ds, sqlTablesNames, objSpParameters);
                // Unlike in the save and read methods, these lines assign the shared instance's
                // properties, so every caller of _getInstance sees them reset to empty lists.
                objMeetingAgendaList = new List<MeetingAgendaList>();
                objMeetingStaffList = new List<MeetingStaffList>();
                objMeetingMasterList = new List<MeetingMasterList>();
                Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // RecordCount is not set on success and keeps its default value.
                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;
            }

            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;

        }
        /// <summary>
        /// Sends the edited agenda items to Sp_UpdateMeetingAgenda and returns only the procedure's
        /// code and message.
        /// </summary>
        public ResponseMeetingMasterBO UpdateMeetingAgenda(MeetingMasterBO objMeetingMasterBO)
        {
            DataSet ds = new DataSet();
            string Rcode = "";
            string Rmessage = "";


            DataTable dtAgendaList = new DataTable();
            dtAgendaList.Columns.Add("IndexNo");
            dtAgendaList.Columns.Add("Id");
            dtAgendaList.Columns.Add("Agenda");
            dtAgendaList.Columns.Add("AgendaDescription");
            dtAgendaList.Columns.Add("Status");
            dtAgendaList.Columns.Add("TimeFrame");
            dtAgendaList.Columns.Add("FolowUp");
            int i = 1;
            // Rows use the same seven-column layout and 1-based IndexNo as the save path, but
            // carry each item's Id instead of "0".
            foreach (var item in objMeetingMasterBO.MeetingAgendaList)
            {
                dtAgendaList.Rows.Add(i, item.Id, item.Agenda, item.AgendaDescription, item.Status, item.TimeFrame, item.FolowUp);
                i++;
            }
            ResponseMeetingMasterBO objRes = new ResponseMeetingMasterBO();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                string[] sqlTablesNames = { "MeetingMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The agenda table is the only input; no branch or user parameter is sent.
                objSpParameters.AddSQL("@AgendaList", SqlDbType.Structured, dtAgendaList, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Sp_UpdateMeetingAgenda", ds, sqlTablesNames, objSpParameters);
                // As in RemoveStaffFromMeetingMaster, this resets the shared instance's list
                // properties.
                objMeetingAgendaList = new List<MeetingAgendaList>();
                objMeetingStaffList = new List<MeetingStaffList>();
                objMeetingMasterList = new List<MeetingMasterList>();
                Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objRes.responseCode = Rcode;
                objRes.responseMessage = Rmessage;
            }

            catch (Exception ex)
            {
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
                objRes.RecordCount = 0;
            }
            return objRes;

        }
    }





}
