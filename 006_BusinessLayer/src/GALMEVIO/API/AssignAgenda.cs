/*
 * Saves, reads or deletes agenda assignments through one stored procedure, choosing which
 * parameters to send from the request's Action string. Callers reach one lazily created shared
 * instance through _getInstance and call SaveGetAssignAgendaMOM. That method builds the parameter
 * list, runs the procedure into a DataSet, and reads the procedure's code and message from output
 * parameters. It then maps each returned row into a StaffAssignList item. The mapped list is
 * stored on the shared instance's objStaffAssignList and also returned, wrapped in a one-element
 * list, inside the response.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.GALMEVIO.API
{
    public class AssignAgenda
    {
        private static AssignAgenda objectSaveGetAssignAgendaDetails;
        public static AssignAgenda _getInstance
        {
            get
            {
                // The instance is created only on the first read; every later read returns the
                // same object, so objStaffAssignList is shared by all callers of that instance.
                if (objectSaveGetAssignAgendaDetails == null)
                {
                    objectSaveGetAssignAgendaDetails = new AssignAgenda();
                }
                return objectSaveGetAssignAgendaDetails;
            }
        }

        /// <summary>
        /// A call that reaches the mapping step replaces this with a fresh list, so it holds only
        /// that call's rows; a call that throws earlier leaves the previous list in place.
        /// </summary>
        public List<BO.StaffAssignList> objStaffAssignList { get; set; }
        public BO.ResponseAssignAgendaMOMBO SaveGetAssignAgendaMOM(BO.SaveGetAssignAgendaDetailsBO obSaveGetAssignAgendaDetailsBO)
        {
            BO.ResponseAssignAgendaMOMBO obResponseSaveGetAssignAgendaDetailsBO = new BO.ResponseAssignAgendaMOMBO();
            try
            {
                DataSet ObjDst = new DataSet();
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                // The connection string comes from the "Setting" hashtable in application state;
                // if that entry is absent, the casts or the executor throw and the catch reports
                // the message.
                dal.CommandExecutor ObjCE = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                // Names the single result table; the mapping below reads only Tables[0].
                string[] TableNames = { "AssignedMomAgenda" };

                dal.SpParameters parmList = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parmList.Add("@Action", DbType.String, obSaveGetAssignAgendaDetailsBO.Action, ParameterDirection.Input);
                if(obSaveGetAssignAgendaDetailsBO.Action.ToLower() == "save")
                {
                    // Columns are added in the same order as the values passed to Rows.Add below,
                    // because that overload fills columns by position; the table goes out as a
                    // structured parameter.
                    DataTable objStaffAssignInformation = new DataTable();
                    objStaffAssignInformation.Columns.Add("Agenda");
                    objStaffAssignInformation.Columns.Add("AssignBy");
                    objStaffAssignInformation.Columns.Add("AssignTo");
                    objStaffAssignInformation.Columns.Add("AgendaTimeFrame");
                    objStaffAssignInformation.Columns.Add("DesignationName");
                    objStaffAssignInformation.Columns.Add("MobileNo");

                    // Builds one row per assignment, so three entries yield a three-row table; an
                    // empty list sends an empty table, and a null list throws into the catch.
                    foreach (var objAssignedAgendaToStaff in obSaveGetAssignAgendaDetailsBO.AssignedAgendaToStaff)
                    {
                        objStaffAssignInformation.Rows.Add(objAssignedAgendaToStaff.Agenda,objAssignedAgendaToStaff.AssignBy,objAssignedAgendaToStaff.AssignTo, objAssignedAgendaToStaff.AgendaTimeFrame
                            , objAssignedAgendaToStaff.DesignationName, objAssignedAgendaToStaff.MobileNo);
                    }
                    parmList.AddSQL("@AssignedAgendaToStaff", SqlDbType.Structured, objStaffAssignInformation, ParameterDirection.Input);
                    // @Id is sent as DBNull on save and get; only the delete branch passes the
                    // request's Id.
                    parmList.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@BranchId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.BranchId, ParameterDirection.Input);
                    parmList.Add("@AgendaId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.AgendaId, ParameterDirection.Input);
                    parmList.Add("@AssignBy", DbType.String, obSaveGetAssignAgendaDetailsBO.AssignBy, ParameterDirection.Input);
                    parmList.Add("@InchargeId", DbType.String, obSaveGetAssignAgendaDetailsBO.InchargeId, ParameterDirection.Input);
                }
                else if(obSaveGetAssignAgendaDetailsBO.Action.ToLower() == "get")
                {
                    parmList.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@BranchId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.BranchId, ParameterDirection.Input);
                    parmList.Add("@AgendaId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.AgendaId, ParameterDirection.Input);
                    parmList.Add("@AssignBy", DbType.Int32, obSaveGetAssignAgendaDetailsBO.AssignBy, ParameterDirection.Input);
                    parmList.Add("@InchargeId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.InchargeId, ParameterDirection.Input);
                }
                else if (obSaveGetAssignAgendaDetailsBO.Action.ToLower() == "delete")
                {
                    parmList.Add("@BranchId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.BranchId, ParameterDirection.Input);
                    parmList.Add("@AgendaId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.AgendaId, ParameterDirection.Input);
                    parmList.Add("@Id", DbType.Int32, obSaveGetAssignAgendaDetailsBO.Id, ParameterDirection.Input);
                    parmList.Add("@InchargeId", DbType.Int32, obSaveGetAssignAgendaDetailsBO.InchargeId, ParameterDirection.Input);
                }

                // These output parameters are read back after execution as the response code and
                // message.
                parmList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parmList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                ObjCE.ExecuteDataSet(CommandType.StoredProcedure, "examptc.SaveGetAsssignAgendaMom_Testing21july", ObjDst, TableNames, parmList);
                // Convert.ToString turns the returned values into text, so a numeric code of 1
                // becomes "1".
                string strStatusCode = Convert.ToString(parmList.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parmList.GetOutputParamValue("@Rmessage"));
                obResponseSaveGetAssignAgendaDetailsBO.responseCode = strStatusCode;
                // When the procedure returns no rows, the else branch below replaces this code and
                // message with "0" and "Record not exist in database", even on save or delete.
                obResponseSaveGetAssignAgendaDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                obResponseSaveGetAssignAgendaDetailsBO.responseMessage = strStatusMessage;
                List<BO.StaffAssignList> objStaffAssignListLocal = new List<BO.StaffAssignList>();
                // The property gets the same list object that is filled below, so it sees the
                // mapped rows without a second assignment.
                objStaffAssignList = objStaffAssignListLocal;
                if (ObjDst != null)
                {
                    if (ObjDst.Tables[0].Rows.Count > 0)
                    {
                        // Columns are read by name. A missing column, or a DBNull in Id, BranchId,
                        // AgendaId or InchargeId, makes the lookup or Int32 conversion throw, and
                        // the whole call falls to the catch.
                        foreach (DataRow item in ObjDst.Tables[0].Rows)
                        {
                            objStaffAssignListLocal.Add(new BO.StaffAssignList
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                AgendaId = Convert.ToInt32(item["AgendaId"]),
                                Agenda = Convert.ToString(item["Agenda"]),
                                AssignBy = Convert.ToString(item["AssignBy"]),
                                InchargeId = Convert.ToInt32(item["InchargeId"]),
                                AssignByStaff = Convert.ToString(item["AssignByStaff"]),
                                AssignToStaff = Convert.ToString(item["AssignToStaff"]),
                                AssignTo = Convert.ToString(item["AssignTo"]),
                                AgendaTimeFrame = Convert.ToString(item["AgendaTimeFrame"]),
                                DesignationName = Convert.ToString(item["DesignationName"]),
                                MobileNo = Convert.ToString(item["MobileNo"]),

                            });
                        }
                        // The rows are wrapped in a single SaveGetAssignAgendaDetailsBO inside a
                        // list; with 3 rows, responseObject[0].StaffAssignList holds 3 items and
                        // RecordCount is 3.
                        List<BO.SaveGetAssignAgendaDetailsBO> obResponseObject1 = new List<BO.SaveGetAssignAgendaDetailsBO>();

                        obResponseObject1.Add(new BO.SaveGetAssignAgendaDetailsBO
                        {
                            StaffAssignList = objStaffAssignListLocal
                        });
                        obResponseSaveGetAssignAgendaDetailsBO.responseCode = strStatusCode;
                        obResponseSaveGetAssignAgendaDetailsBO.responseMessage = strStatusMessage;
                        obResponseSaveGetAssignAgendaDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                        obResponseSaveGetAssignAgendaDetailsBO.responseObject = obResponseObject1;
                    }
                    else
                    {
                        obResponseSaveGetAssignAgendaDetailsBO.responseMessage = "Record not exist in database";
                        obResponseSaveGetAssignAgendaDetailsBO.RecordCount = 0;
                        obResponseSaveGetAssignAgendaDetailsBO.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure yields code "0", count 0 and the exception text, with responseObject
                // not assigned.
                obResponseSaveGetAssignAgendaDetailsBO.responseCode = "0";
                obResponseSaveGetAssignAgendaDetailsBO.RecordCount = 0;
                obResponseSaveGetAssignAgendaDetailsBO.responseMessage = ex.Message;
            }
            return obResponseSaveGetAssignAgendaDetailsBO;
        }

		
    }
}
