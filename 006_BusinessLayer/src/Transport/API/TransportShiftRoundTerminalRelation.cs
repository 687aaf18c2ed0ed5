/*
 * Wraps Transport.sp_SaveTransportShiftRoundTerminalRelation, which saves, deletes or lists
 * terminals and pick-up times tied to a shift-route-round relation.
 * AssignTransportShiftTerminalTiming sends a parameter set chosen by Action and maps the returned
 * rows into TransportShiftRoundTerminalResponse items. It stores that list both in the response
 * and on the shared instance. As with the route-shift class, one lazily created static instance
 * serves all callers, and any exception becomes a response with code "0".
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Transport.API
{
    public class TransportShiftRoundTerminalRelation
    {
        /// <summary>
        /// Stays null until _getInstance is first read; afterwards this one object, including its
        /// objTransportShiftRoundTerminalList property, is shared by every caller.
        /// </summary>
        private static TransportShiftRoundTerminalRelation objectTransportShiftRoundTerminalRelation;


        public static TransportShiftRoundTerminalRelation _getInstance
        {
            get
            {
                if (objectTransportShiftRoundTerminalRelation == null)
                {
                    objectTransportShiftRoundTerminalRelation = new TransportShiftRoundTerminalRelation();

                }
                return objectTransportShiftRoundTerminalRelation;
            }
        }

        /// <summary>
        /// Holds the list from the most recent call that reached the mapping step; since the
        /// instance is shared, a later call from any caller replaces it.
        /// </summary>
        public List<TransportShiftRoundTerminalResponse> objTransportShiftRoundTerminalList { get; set; }

        public ResponseTransportShiftRoundTerminalBO AssignTransportShiftTerminalTiming(TransportShiftRoundTerminalRelationBO objTransportShiftRoundTerminalRelationBO)
        {
            ResponseTransportShiftRoundTerminalBO objResponseTransportShiftRoundTerminalBO = new ResponseTransportShiftRoundTerminalBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable htIn = new Hashtable();

                string connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                DataTable dtNamesList = new DataTable();
               
                CommandExecutor _objExecute = new CommandExecutor(connection, true);
                String[] tables = new string[] { "TransportShiftRoundTerminalRelation" };
                SpParameters spCol = new SpParameters(RdbmsType.SqlServer);
                spCol.Add("@Action", DbType.String, objTransportShiftRoundTerminalRelationBO.Action, ParameterDirection.Input);

                if (objTransportShiftRoundTerminalRelationBO.Action.ToLower() == "save")
                {
                    spCol.Add("@TransportShiftRouteRoundRelationId", DbType.String, objTransportShiftRoundTerminalRelationBO.TransportShiftRouteRoundRelationId, ParameterDirection.Input);
                    spCol.Add("@BranchId", DbType.String, objTransportShiftRoundTerminalRelationBO.BranchId, ParameterDirection.Input);
                    spCol.Add("@TerminalId", DbType.String, objTransportShiftRoundTerminalRelationBO.TerminalId, ParameterDirection.Input);
                    spCol.Add("@TerminalRelationId", DbType.String, objTransportShiftRoundTerminalRelationBO.TerminalRelationId, ParameterDirection.Input);
                    spCol.Add("@PickUpTime", DbType.String, objTransportShiftRoundTerminalRelationBO.PickUpTime, ParameterDirection.Input);
                    spCol.Add("@IsActive", DbType.String, objTransportShiftRoundTerminalRelationBO.IsActive, ParameterDirection.Input);
                    spCol.Add("@CreatedBy", DbType.String, objTransportShiftRoundTerminalRelationBO.CreatedBy, ParameterDirection.Input);
                    // @CreatedOn takes the request's DateTime property as supplied rather than a
                    // time taken here.
                    spCol.Add("@CreatedOn", DbType.String, objTransportShiftRoundTerminalRelationBO.DateTime, ParameterDirection.Input);
                    spCol.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if(objTransportShiftRoundTerminalRelationBO.Action.ToLower() == "delete")
                {
                    spCol.Add("@TerminalRelationId", DbType.String, objTransportShiftRoundTerminalRelationBO.TerminalRelationId, ParameterDirection.Input);

                }
                else if(objTransportShiftRoundTerminalRelationBO.Action.ToLower() == "get")
                {
                    spCol.Add("@TransportShiftRouteRoundRelationId", DbType.String, objTransportShiftRoundTerminalRelationBO.TransportShiftRouteRoundRelationId, ParameterDirection.Input);
                }

                spCol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spCol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The first result set is read by index 0 below, so the procedure must return at
                // least one result set, possibly empty, for every action; otherwise indexing
                // throws and the catch reports code "0".
                _objExecute.ExecuteDataSet(CommandType.StoredProcedure, "Transport.sp_SaveTransportShiftRoundTerminalRelation", ds, tables, spCol);

                List<TransportShiftRoundTerminalResponse> objTransportShiftRoundTerminalList = new List<TransportShiftRoundTerminalResponse>();
                string rcode = Convert.ToString(spCol.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spCol.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                          
                            // Both ids are read as strings, so numeric ids from the database
                            // arrive in text form, and DBNull cells become empty strings through
                            // Convert.ToString.
                            objTransportShiftRoundTerminalList.Add(new TransportShiftRoundTerminalResponse
                            {
                               
                                TerminalRelationId = Convert.ToString(dr["TerminalRelationId"]),
                                TransportShiftRouteRoundRelationId = Convert.ToString(dr["TransportShiftRouteRoundRelationId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                PickUpTime = Convert.ToString(dr["PickUpTime"])
                            });
                           
                        }
                    
                     
                    }

                    else
                    {
                        // These not-found values are replaced right after by @Rcode, the zero row
                        // count and @Rmessage, so an empty result reaches the caller with the
                        // procedure's own code and message and an empty list.
                        objResponseTransportShiftRoundTerminalBO.responseCode = "0";
                        objResponseTransportShiftRoundTerminalBO.RecordCount = 0;
                        objResponseTransportShiftRoundTerminalBO.responseMessage = "Record not exist in database";
                    }

                    
                    objResponseTransportShiftRoundTerminalBO.responseCode = rcode;
                    objResponseTransportShiftRoundTerminalBO.RecordCount = ds.Tables[0].Rows.Count;
                    // Also keeps the list on the shared instance, where
                    // objTransportShiftRoundTerminalList exposes it until the next call replaces
                    // it.
                    this.objTransportShiftRoundTerminalList = objTransportShiftRoundTerminalList;
                    objResponseTransportShiftRoundTerminalBO.responseObject = objTransportShiftRoundTerminalList;
                    objResponseTransportShiftRoundTerminalBO.responseMessage = rmessage;
                }

            }
            catch (Exception ex)
            {
                // Any exception ends here with code "0", RecordCount 0 and the exception text,
                // while the instance property keeps the list from the previous successful call.
                objResponseTransportShiftRoundTerminalBO.responseCode = "0";
                objResponseTransportShiftRoundTerminalBO.RecordCount = 0;
                objResponseTransportShiftRoundTerminalBO.responseMessage = ex.Message;
            }
            return objResponseTransportShiftRoundTerminalBO;
        }

    }


}
