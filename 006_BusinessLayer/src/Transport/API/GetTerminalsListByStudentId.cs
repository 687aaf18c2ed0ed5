/*
 * Looks up the terminal and route details for one student and shift by calling the stored
 * procedure Transport.sp_GetTerminalListByStudentId. Each row of the first result table becomes
 * one ResponseGetTerminalListByStudentId. When rows exist, the procedure's output code and message
 * are returned with them. An empty table gives a fixed "No Record exist" response with code "0".
 * The mapped list is also kept on the shared singleton instance, and any exception is reported as
 * a code "0" response carrying the exception message.
 */
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    public class GetTerminalsListByStudentId
    {
        /// <summary>
        /// Created on the first read of _getInstance. Every caller using that accessor shares this
        /// instance and its objGetTerminalList.
        /// </summary>
        private static GetTerminalsListByStudentId objectGetTerminalList;

        public static GetTerminalsListByStudentId _getInstance
        {
            get
            {
                if (objectGetTerminalList == null)
                {
                    objectGetTerminalList = new GetTerminalsListByStudentId();
                }
                return objectGetTerminalList;
            }
        }
        /// <summary>
        /// Holds the list built by the most recent call on this instance; it is replaced on each
        /// call, not merged.
        /// </summary>
        public List<ResponseGetTerminalListByStudentId> objGetTerminalList { get; set; }
        /// <summary>
        /// The student and shift name are the only inputs. The result depends entirely on what the
        /// procedure returns for that pair.
        /// </summary>
        public ResponseGetTerminalListBO GetTerminalListByStudentId(GetTerminalListByStudentIdBO objTerminalListBO)
        {
            ResponseGetTerminalListBO objResponseGetTerminalListBO = new ResponseGetTerminalListBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable sh = new Hashtable();
                // The connection string comes from the application-state Hashtable under
                // "Setting", key "ConnectionString". This requires a current HttpContext, and if
                // it is missing the catch handles the failure.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableName = new string[] { "Transport.TransportShiftRouteStudentRelation" };
                SpParameters pr = new SpParameters(RdbmsType.SqlServer);
                pr.Add("@StudentId", DbType.Int32, objTerminalListBO.StudentId, ParameterDirection.Input);
                pr.Add("@ShiftName", DbType.String, objTerminalListBO.ShiftName, ParameterDirection.Input);
                pr.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pr.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The first result set is loaded into ds and named by tableName. Output parameters
                // become readable once this returns.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Transport.sp_GetTerminalListByStudentId", ds, tableName, pr);
                List<ResponseGetTerminalListByStudentId> objGetTerminalList = new List<ResponseGetTerminalListByStudentId>();
                // The property is given the same list reference before any rows are added. It
                // therefore sees the rows added below, and after an empty result it holds an empty
                // list.
                this.objGetTerminalList = objGetTerminalList;
                string resultCode = Convert.ToString(pr.GetOutputParamValue("@Rcode"));
                string resultMessage = Convert.ToString(pr.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Integer columns such as DriverId throw on DBNull through
                            // Convert.ToInt32, which sends the call to the catch. Text columns
                            // turn DBNull into "".
                            objGetTerminalList.Add(new ResponseGetTerminalListByStudentId()
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                TransportShiftRouteRelationId = Convert.ToInt32(item["TransportShiftRouteRelationId"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                RouteId = Convert.ToInt32(item["RouteId"]),
                                ShiftId = Convert.ToInt32(item["ShiftId"]),
                                TerminalMasterId = Convert.ToInt32(item["TerminalMasterId"]),
                                ShiftName = Convert.ToString(item["ShiftName"]),
                                RouteName = Convert.ToString(item["RouteName"]),
                                TerminalName = Convert.ToString(item["TerminalName"]),
                                RegularTime = Convert.ToString(item["RegularTime"]),
                                ArrivalTime = Convert.ToString(item["ArrivalTime"]),
                                DelayMinTime = Convert.ToString(item["DelayMinTime"]),
                                DriverId = Convert.ToInt32(item["DriverId"]),
                                DriverName = Convert.ToString(item["DriverName"]),
                                DriverNo = Convert.ToString(item["DriverNo"]),
                                DriverNo2 = Convert.ToString(item["DriverNo2"]),
                                Distance = Convert.ToString(item["Distance"]),
                                CurrentTerminal = Convert.ToString(item["CurrentTerminal"]),
                                StudentTerminalName = Convert.ToString(item["StudentTerminalName"]),
                                BusStatus = Convert.ToString(item["BusStatus"])
                            });
                        }
                        // Only the non-empty path uses the procedure's own @Rcode and @Rmessage.
                        objResponseGetTerminalListBO.responseCode = resultCode;
                        objResponseGetTerminalListBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseGetTerminalListBO.responseObject = objGetTerminalList;
                        objResponseGetTerminalListBO.responseMessage = resultMessage;
                    }
                    else
                    {
                        // An empty table ignores the procedure's outputs and reports a fixed
                        // message with code "0". A caller cannot tell this apart from a failure by
                        // the code alone.
                        objResponseGetTerminalListBO.responseMessage = "No Record exist";
                        objResponseGetTerminalListBO.RecordCount = 0;
                        objResponseGetTerminalListBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Also reached when the procedure returns no result set, because Tables[0] then
                // throws. responseObject is left unassigned here.
                objResponseGetTerminalListBO.responseCode = "0";
                objResponseGetTerminalListBO.RecordCount = 0;
                objResponseGetTerminalListBO.responseMessage = ex.Message;
            }
            return objResponseGetTerminalListBO;
        }
    }
}
