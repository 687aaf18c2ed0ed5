/*
 * Fetches the staff assigned to follow up an agenda by calling the
 * examptc.GetAgendaFollowUpStaffList stored procedure, and turns the rows into a response object.
 * Callers reach one lazily created instance through _getInstance and call GetFollowUpStaffList.
 * That method builds parameters from the request's Action, runs the procedure into a DataSet,
 * reads back the @Rcode and @Rmessage output values, and maps each row to an
 * AssignTo/AssignToStaff pair. The list built by each call is also stored on the shared instance's
 * objFollowUpStaffList property. Any exception becomes a response with code "0" and the exception
 * message instead of propagating to the caller.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class AgendaFollowStaff
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused for every later call.
        /// </summary>
        private static AgendaFollowStaff objectGetAgendaFollowUpStaff;

        public static AgendaFollowStaff _getInstance
        {
            get
            {
                if (objectGetAgendaFollowUpStaff == null)
                {
                    objectGetAgendaFollowUpStaff = new AgendaFollowStaff();
                }
                return objectGetAgendaFollowUpStaff;
            }
        }
        /// <summary>
        /// Each GetFollowUpStaffList call overwrites this, so it holds the rows of whichever call
        /// last ran on the shared instance.
        /// </summary>
        public List<FollowUpStaffList> objFollowUpStaffList { get; set; }

        public ResponseGetFollowUpStaffListBO GetFollowUpStaffList(GetFollowUpStaffListBO objGetFollowUpListBO)
        {
            ResponseGetFollowUpStaffListBO response = new ResponseGetFollowUpStaffListBO();
            try
            {

                DataSet dsGetFollowUpStaffList = new DataSet();

                SpParameters objSpParam = null;
                Hashtable oHasTbl = new Hashtable();
                // The connection string comes from a Hashtable kept in application state under
                // "Setting". Outside an HTTP request, or without that entry, this line throws and
                // the catch block returns code "0".
                CommandExecutor objCommandExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                string[] stDataSetName = { "AssignedMomAgenda" };

                objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@Action", DbType.String, objGetFollowUpListBO.Action, ParameterDirection.Input);

                // BranchId and AgendaId are sent only when Action is "get", in any letter case. A
                // null Action throws here and ends in the catch block.
                if (objGetFollowUpListBO.Action.ToLower() == "get")
                {
                    objSpParam.Add("@BranchId", DbType.Int32, objGetFollowUpListBO.BranchId, ParameterDirection.Input);
                    objSpParam.Add("@AgendaId", DbType.Int32, objGetFollowUpListBO.AgendaId, ParameterDirection.Input);
                }

                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The procedure's first result set is loaded into a table named
                // "AssignedMomAgenda", which the code below reads as Tables[0].
                objCommandExec.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetAgendaFollowUpStaffList", dsGetFollowUpStaffList, stDataSetName, objSpParam);

                // Output values are read only after execution. Rcode is declared as Int16 and is
                // passed on as text, for example 1 becomes "1".
                string res_code = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string res_msg = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));


                response.responseCode = res_code;
                // If the procedure returns no result set, Tables[0] throws here and the catch
                // block resets the response.
                response.RecordCount = dsGetFollowUpStaffList.Tables[0].Rows.Count;
                response.responseMessage = res_msg;

                List<FollowUpStaffList> objFollowUpStaffList = new List<FollowUpStaffList>();
                this.objFollowUpStaffList = objFollowUpStaffList;

                if (dsGetFollowUpStaffList != null)
                {

                    if (dsGetFollowUpStaffList.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGetFollowUpStaffList.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull AssignTo, which sends the whole
                            // call to the catch block. A DBNull AssignToStaff becomes an empty
                            // string.
                            objFollowUpStaffList.Add(new FollowUpStaffList
                            {
                                AssignTo = Convert.ToInt32(dr["AssignTo"]),
                                AssignToStaff = Convert.ToString(dr["AssignToStaff"])
                            });
                        }
                        List<GetFollowUpStaffListBO> objFollowStaffList = new List<GetFollowUpStaffListBO>();
                        // All rows are wrapped in one GetFollowUpStaffListBO, so responseObject is
                        // a one-element list whose FollowUpStaffList holds every staff entry.
                        objFollowStaffList.Add(new GetFollowUpStaffListBO { FollowUpStaffList = objFollowUpStaffList });

                        response.responseCode = res_code;
                        response.responseMessage = res_msg;
                        response.RecordCount = dsGetFollowUpStaffList.Tables[0].Rows.Count;
                        response.responseObject = objFollowStaffList;
                    }
                    else
                    {
                        // When there are zero rows, the procedure's own code and message are
                        // replaced with code "0" and a fixed message, and responseObject is left
                        // unset.
                        response.responseMessage = "Record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
