/*
 * Runs the stored procedure Transport.AssignUnAssignTerminalToRoute for three actions on a route's
 * terminals: reading them, saving a set of terminal ids against the route, and setting those
 * terminals active or inactive. SaveUpdateGetRouteTerminalAssignment picks the parameter set from
 * the request's Action and sends the terminal ids as a one-column table-valued parameter. It reads
 * two result sets back into an assigned list and an unassigned list. Both lists are wrapped in one
 * RouteTerminalAssignmentBO inside the response, together with the procedure's output code and
 * message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class RouteTerminalAssignment
    {
        /// <summary>
        /// Shared instance behind _getInstance. It is created on the first read of the property and
        /// returned on every later read, so the public list properties below live on that one
        /// object.
        /// </summary>
        private static RouteTerminalAssignment objectRouteTerminalAssignment;
        public static RouteTerminalAssignment _getInstance
        {
            get
            {
                if (objectRouteTerminalAssignment == null)
                {
                    objectRouteTerminalAssignment = new RouteTerminalAssignment();
                }
                return objectRouteTerminalAssignment;
            }
        }

        /// <summary>
        /// Not filled by SaveUpdateGetRouteTerminalAssignment, which builds its own lists for
        /// each call.
        /// </summary>
        public System.Collections.Generic.List<RouteUnAssignTerminalList> objRouteUnAssignTerminalList { get; set; }
        public System.Collections.Generic.List<RouteAssignTerminalList> objRouteAssignTerminalList { get; set; }


        public ResponseRouteTerminalAssignmentBO SaveUpdateGetRouteTerminalAssignment(RouteTerminalAssignmentBO objRouteTerminalAssignmentBO)
        {
            ResponseRouteTerminalAssignmentBO objResponseRouteTerminalAssignmentBO = new ResponseRouteTerminalAssignmentBO();
            try
            {
                DataSet objDataSet = new DataSet();
                System.Collections.Hashtable filters = new System.Collections.Hashtable();

                // The connection string is read from the application-wide "Setting" Hashtable on
                // the current HttpContext, so this only works inside a web request. Outside one,
                // HttpContext.Current is null and the resulting exception ends in the catch block.
                string connectionString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                DataTable objDt = new DataTable();

                // One-column table sent as the structured @TerminalMasterId parameter. The get
                // action sends it with no rows, while save and activate/deactivate fill it from
                // the comma-separated ids.
                objDt.Columns.Add("TerminalMasterId");

                CommandExecutor obj = new CommandExecutor(connectionString, true);
                // Names for the returned result sets, in the order the code later reads them:
                // Tables[0] as assigned terminals and Tables[1] as unassigned ones.
                string[] dt = { "AssignTerminal Master", "UnAssignTerminal Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objRouteTerminalAssignmentBO.Action, ParameterDirection.Input);

                // Action is matched after ToLower, so "Get", "GET" and "get" all select this
                // branch. An Action matching none of the three branches sends only @Action and the
                // two output parameters.
                if (objRouteTerminalAssignmentBO.Action.ToLower() == "get")
                {
                    sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RouteMasterId", DbType.Int32, objRouteTerminalAssignmentBO.RouteMasterId, ParameterDirection.Input);
                    // For get, only RouteMasterId and BranchId carry values; the other inputs go
                    // as DBNull and the terminal table has no rows.
                    sp.AddSQL("@TerminalMasterId", SqlDbType.Structured, objDt, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRouteTerminalAssignmentBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);


                }
                else if (objRouteTerminalAssignmentBO.Action.ToLower() == "save")
                {
                    // Each comma-separated id becomes one trimmed row, e.g. "3, 7,12" gives rows
                    // "3", "7" and "12". An empty string still yields one row holding "", and a
                    // null TerminalMasterId throws.
                    var values = objRouteTerminalAssignmentBO.TerminalMasterId.Split(',');
                    for (var i = 0; i < values.Length; i++)
                    {
                        objDt.Rows.Add(values[i].Trim());
                    }
                   
                    sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RouteMasterId", DbType.Int32, objRouteTerminalAssignmentBO.RouteMasterId, ParameterDirection.Input);
                    sp.AddSQL("@TerminalMasterId", SqlDbType.Structured, objDt, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objRouteTerminalAssignmentBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRouteTerminalAssignmentBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // IsActive
                    if (objRouteTerminalAssignmentBO.IsActive.ToLower() == "active")
                    {
                        // Reached when IsActive, lowered, equals "active". Every other value,
                        // "inactive" included, takes the else branch and sends 0.
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objRouteTerminalAssignmentBO.Action.ToLower() == "activeordeactviveterminal")
                {
                    // Builds the same id table as save. The parameter list below is identical to
                    // save's, so the two actions differ only in the @Action value.
                    var values = objRouteTerminalAssignmentBO.TerminalMasterId.Split(',');
                    for (var i = 0; i < values.Length; i++)
                    {
                        objDt.Rows.Add(values[i].Trim());
                    }

                    sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RouteMasterId", DbType.Int32, objRouteTerminalAssignmentBO.RouteMasterId, ParameterDirection.Input);
                    sp.AddSQL("@TerminalMasterId", SqlDbType.Structured, objDt, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objRouteTerminalAssignmentBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRouteTerminalAssignmentBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // IsActive
                    if (objRouteTerminalAssignmentBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }

 
                // The output parameters are added after the branch-specific inputs for every
                // action. Their values are read only after ExecuteDataSet returns.
                sp.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                sp.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                obj.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AssignUnAssignTerminalToRoute", objDataSet, dt, sp);
                var objRouteUnAssignTerminalList = new System.Collections.Generic.List<RouteUnAssignTerminalList>();
                var objRouteAssignTerminalList = new System.Collections.Generic.List<RouteAssignTerminalList>();

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (objDataSet != null)
                {

                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in objDataSet.Tables[1].Rows)
                        {
                            objRouteUnAssignTerminalList.Add(new RouteUnAssignTerminalList()
                            {
                                TerminalMasterId = Convert.ToInt32(item["TerminalMasterId"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                IsActive = Convert.ToString(item["IsActive"]),
                                FeeAmount = Convert.ToDouble(item["FeeAmount"])
                            });
                        }

                    }

                    // Assigned terminals come from the first result set and also carry the
                    // assignment row's Id.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in objDataSet.Tables[0].Rows)
                        {
                            objRouteAssignTerminalList.Add(new RouteAssignTerminalList()
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                TerminalMasterId = Convert.ToInt32(item["TerminalMasterId"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                IsActive = Convert.ToString(item["IsActive"]),
                                FeeAmount = Convert.ToDouble(item["FeeAmount"]),

                            });
                        }

                    }

                   // The response carries a one-element list whose single
                   // RouteTerminalAssignmentBO holds both lists, even when both are empty.
                   var objResult =  new System.Collections.Generic.List<RouteTerminalAssignmentBO>();
                    {
                        objResult.Add(new RouteTerminalAssignmentBO()
                        {
                            routeUnAssignTerminalList = objRouteUnAssignTerminalList,
                            routeAssignTerminalList = objRouteAssignTerminalList
                        });
                    }


                    objResponseRouteTerminalAssignmentBO.responseCode = Rcode;
                    // Counts rows from both result sets, e.g. 3 assigned and 5 unassigned give 8.
                    objResponseRouteTerminalAssignmentBO.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count;
                    objResponseRouteTerminalAssignmentBO.responseObject = objResult;
                    objResponseRouteTerminalAssignmentBO.responseMessage = Rmsg;

                   
                }

            }
            catch (Exception ex)
            {
                // This block does not assign responseObject; it forces the code and count to "0"
                // and 0.
                objResponseRouteTerminalAssignmentBO.responseCode = "0";
                objResponseRouteTerminalAssignmentBO.RecordCount = 0;
                objResponseRouteTerminalAssignmentBO.responseMessage = ex.Message;
            }

            return objResponseRouteTerminalAssignmentBO;
        }



    }
}
