/*
 * Runs the transport module's SQL Server stored procedures in the Transport schema and wraps their
 * results in a ResponseTransportShiftRouteStaffRelationBO. The operations cover assigning or
 * toggling a driver and conductor on a shift-route relation, listing transports by staff or
 * branch, listing and updating route terminals, and returning branch-wide terminal and student
 * pickup data as JSON. Every method takes the same path: read the connection string from the
 * application settings, build SpParameters ending with the @Rmessage and @Rcode outputs, fill a
 * DataSet, then either map rows into typed lists or serialize whole tables. Callers reach it
 * through the lazily created instance from _getInstance, and each call resets one of that
 * instance's list properties. Exceptions raised inside the methods' try blocks are not rethrown;
 * they come back as responseCode "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// Apart from the three list properties below, the class keeps no data between calls; each
    /// method builds a fresh executor and parameter set.
    /// </summary>
    public class TransportShiftRouteStaffRelation
    {
        /// <summary>
        /// Backing field for the shared instance; stays null until _getInstance is first read.
        /// </summary>
        private static TransportShiftRouteStaffRelation objectTransportShiftRouteStaffRelation;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access,
        /// so the list properties below are shared by every caller that goes through it.
        /// </summary>
        public static TransportShiftRouteStaffRelation _getInstance
        {
            get
            {
                if (objectTransportShiftRouteStaffRelation == null)
                {
                    objectTransportShiftRouteStaffRelation = new TransportShiftRouteStaffRelation();
                }
                return objectTransportShiftRouteStaffRelation;
            }
        }

        /// <summary>
        /// Replaced by AssignUnAssignTRansportToDriverConductor with a fresh list before any result
        /// row is read. After a call it holds that call's mapped rows: empty when there were none,
        /// or only the rows mapped before a conversion failure.
        /// </summary>
        public List<TransportShiftRouteStaffRelationList> objTransportShiftRouteStaffRelationList { get; set; } = null;
        public ResponseTransportShiftRouteStaffRelationBO AssignUnAssignTRansportToDriverConductor(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                DataSet ds = new DataSet();
                // The connection string is read on each call from the Hashtable stored under
                // Application["Setting"]; HttpContext.Current is null outside a request, so
                // calling this without a live request context throws and the catch reports the
                // message.
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objTransportShiftRouteStaffRelationBO.Action, ParameterDirection.Input);
                // Action must be non-null, since ToLower on null throws and lands in the catch;
                // because the value is lowered first, "Save" and "SAVE" also take this branch.
                if (objTransportShiftRouteStaffRelationBO.Action.ToLower() == "save")
                {
                    // On save @Id is DBNull; driver, conductor and IsActive come from the request,
                    // which is what distinguishes this branch from the other two.
                    spParameters.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStaffRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStaffRelationBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DriverId", DbType.Int32, objTransportShiftRouteStaffRelationBO.DriverId, ParameterDirection.Input);
                    spParameters.Add("@ConductorId", DbType.Int32, objTransportShiftRouteStaffRelationBO.ConductorId, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStaffRelationBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objTransportShiftRouteStaffRelationBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStaffRelationBO.Action.ToLower() == "activedeactive")
                {
                    // Toggling sends the existing row @Id and the new IsActive; driver and
                    // conductor go as DBNull.
                    spParameters.Add("@Id", DbType.String, objTransportShiftRouteStaffRelationBO.Id, ParameterDirection.Input);
                    spParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStaffRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStaffRelationBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DriverId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objTransportShiftRouteStaffRelationBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objTransportShiftRouteStaffRelationBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTransportShiftRouteStaffRelationBO.Action.ToLower() == "get")
                {
                    // A get sends only relation id, branch and IP address; every other input,
                    // including @CreatedBy and @IsActive, is DBNull.
                    spParameters.Add("@Id", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TransportShiftRouteRelationId", DbType.String, objTransportShiftRouteStaffRelationBO.TransportShiftRouteRelationId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStaffRelationBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DriverId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ConductorId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                
                // The two output parameters are added after the inputs in every branch, and their
                // values are read back only after ExecuteDataSet returns.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveActiveDeActiveTransportShiftRouteStaffRelation", ds, table_name, spParameters); ;
                // The new list is stored in the instance property before any row is added, so the
                // property and every response wrapper built below refer to this same list object.
                List<TransportShiftRouteStaffRelationList> objTransportShiftRouteStaffRelationList = new List<TransportShiftRouteStaffRelationList>();
                this.objTransportShiftRouteStaffRelationList = objTransportShiftRouteStaffRelationList;
                // @Rcode and @Rmessage are converted to strings as returned; on the success path
                // they are copied unchanged into the response, so the caller sees the procedure's
                // own code and message.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Only the first result table is examined; if the procedure returns no result
                    // set, Tables[0] throws and the catch response is returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Integer columns go through Convert.ToInt32, which throws on DBNull,
                            // so a null DriverId, ConductorId, Id or RoundNo in any row aborts
                            // mapping and yields the catch response; the string columns, IsActive
                            // included, use Convert.ToString and do not throw on null.
                            objTransportShiftRouteStaffRelationList.Add(new TransportShiftRouteStaffRelationList()
                            {
                                DriverId = Convert.ToInt32(dr["DriverId"]),
                                ConductorId = Convert.ToInt32(dr["ConductorId"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                DriverName = Convert.ToString(dr["DriverName"]),
                                DriverMobileNo = Convert.ToString(dr["DriverMobileNo"]),
                                ConductorName = Convert.ToString(dr["ConductorName"]),
                                ConductorMobileNo = Convert.ToString(dr["ConductorMobileNo"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });

                            // A one-item wrapper list is built on every row, but each wrapper
                            // references the same growing list, so after the last row the response
                            // holds all mapped rows. Example: three rows set the response three
                            // times, ending with RecordCount 3 and a wrapper whose list has three
                            // items.
                            List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                transportShiftRouteStaffRelationList = objTransportShiftRouteStaffRelationList
                            });

                            // RecordCount is the result table's total row count, not the loop
                            // position, so it has the same value on every pass.
                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        // An empty result replaces the procedure's @Rcode and @Rmessage with code
                        // "0" and a fixed message; responseObject is left unset.
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the settings lookup, execution or row conversion all become code
                // "0" with the exception text, so callers must check responseCode rather than
                // expect an exception. RecordCount is reset to 0, though responseObject may
                // already hold rows mapped before the failure.
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Shared by GetTransportShiftRouteListbyStaffId and GetTransportShiftRouteListbyBranchId;
        /// whichever of them ran last on this instance leaves its list here.
        /// </summary>
        public List<TransportShiftRouteList> objTransportShiftRouteList { get; set; } = null;
        /// <summary>
        /// Lists transport, route, shift and round assignments for one staff member via
        /// Transport.GetTransportByStaffId, mapping each row to a TransportShiftRouteList. Result
        /// handling matches AssignUnAssignTRansportToDriverConductor: the procedure's code and
        /// message when rows exist, a fixed "0" response when none, and the exception text on
        /// failure.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO GetTransportShiftRouteListbyStaffId(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // @StaffId is the only input; the request's StaffMasterId is passed as an Int32.
                spParameters.Add("@StaffId", DbType.Int32, objTransportShiftRouteStaffRelationBO.StaffMasterId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportByStaffId", ds, table_name, spParameters); ;
                List<TransportShiftRouteList> objTransportShiftRouteList = new List<TransportShiftRouteList>();
                this.objTransportShiftRouteList = objTransportShiftRouteList;
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every integer column here, including TransportRouteShiftRelationId
                            // and TtransportShiftRouteStaffId, uses Convert.ToInt32, so a null in
                            // any of them for any row sends the call to the catch.
                            objTransportShiftRouteList.Add(new TransportShiftRouteList()
                            {
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                ShiftMasterId=Convert.ToInt32(dr["ShiftMasterId"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),
                                TransportRouteShiftRelationId = Convert.ToInt32(dr["TransportRouteShiftRelationId"]),
                                TtransportShiftRouteStaffId = Convert.ToInt32(dr["TtransportShiftRouteStaffId"])
                            });

                            // Same shared-list wrapper as in
                            // AssignUnAssignTRansportToDriverConductor: the final response carries
                            // every mapped row.
                            List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                transportShiftRouteList = objTransportShiftRouteList
                            });

                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }



        /// <summary>
        /// Branch-wide form of the staff lookup: sends BranchId to
        /// Transport.GettransportWithRouteShiftByBranchId and maps the same fields plus
        /// TransportStatus, DriverId and ConductorId, storing the list in the shared
        /// objTransportShiftRouteList.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO GetTransportShiftRouteListbyBranchId(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objTransportShiftRouteStaffRelationBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GettransportWithRouteShiftByBranchId", ds, table_name, spParameters); ;
                List<TransportShiftRouteList> objTransportShiftRouteList = new List<TransportShiftRouteList>();
                this.objTransportShiftRouteList = objTransportShiftRouteList;
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // DriverId and ConductorId are read with Convert.ToString here, unlike
                            // the Int32 mapping in AssignUnAssignTRansportToDriverConductor, so
                            // null driver or conductor columns do not throw, while the six integer
                            // columns still do.
                            objTransportShiftRouteList.Add(new TransportShiftRouteList()
                            {
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                ShiftMasterId = Convert.ToInt32(dr["ShiftMasterId"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RoundNo = Convert.ToInt32(dr["RoundNo"]),
                                TransportRouteShiftRelationId = Convert.ToInt32(dr["TransportRouteShiftRelationId"]),
                                TtransportShiftRouteStaffId = Convert.ToInt32(dr["TtransportShiftRouteStaffId"]),
                                TransportStatus = Convert.ToString(dr["TransportStatus"]),
                                DriverId  = Convert.ToString(dr["DriverId"]),
                                ConductorId = Convert.ToString(dr["ConductorId"]),
                            });

                            List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                transportShiftRouteList = objTransportShiftRouteList
                            });

                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Filled by GetTerminalByRouteId and UpdateGetTerminalLatituterecord with the terminals
        /// they map; GetTerminalsByBranchIds and
        /// getStudentRouteTerminalWiseWithPickupandDroptimeMultiBranch reset it to an empty list
        /// without filling it.
        /// </summary>
        public List<TerminalList> objTerminalList { get; set; } = null;
        /// <summary>
        /// Lists the terminals of one route through Transport.GetTerminalsByrouteId, mapping id,
        /// name and the Latitude and LongLatitude strings into TerminalList items, with the same
        /// response rules as the methods above.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO GetTerminalByRouteId(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@RouteId", DbType.Int32, objTransportShiftRouteStaffRelationBO.RouteId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTerminalsByrouteId", ds, table_name, spParameters); ;
                List<TerminalList> objTerminalList = new List<TerminalList>();
                this.objTerminalList = objTerminalList;
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // TerminalId is the only integer column, so it alone throws on null;
                            // the coordinates stay strings exactly as the procedure returns them.
                            objTerminalList.Add(new TerminalList()
                            {
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                LongLatitude = Convert.ToString(dr["LongLatitude"])
                            });

                            List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                terminalList = objTerminalList
                            });

                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Sends a route, a terminal and the two coordinate strings to
        /// Transport.UpdateTerminallatituteRecord, then maps the terminal rows it returns into
        /// TerminalList items and the shared objTerminalList.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO UpdateGetTerminalLatituterecord(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@RouteId", DbType.Int32, objTransportShiftRouteStaffRelationBO.RouteId, ParameterDirection.Input);
                spParameters.Add("@TerminalId", DbType.Int32, objTransportShiftRouteStaffRelationBO.TerminalId, ParameterDirection.Input);
                // The request's Latitude is bound to a parameter named @Latidute; SQL Server
                // matches parameters by name, so that spelling must match the procedure's
                // declaration.
                spParameters.Add("@Latidute", DbType.String, objTransportShiftRouteStaffRelationBO.Latitude, ParameterDirection.Input);
                spParameters.Add("@LongLatitude", DbType.String, objTransportShiftRouteStaffRelationBO.LongLatitude, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.UpdateTerminallatituteRecord", ds, table_name, spParameters); ;
                List<TerminalList> objTerminalList = new List<TerminalList>();
                this.objTerminalList = objTerminalList;
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objTerminalList.Add(new TerminalList()
                            {
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                LongLatitude = Convert.ToString(dr["LongLatitude"])
                            });

                            List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                terminalList = objTerminalList
                            });

                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Returns the first result of Transport.GetTerminalsByBranchIds as one JSON string instead
        /// of typed items, so the caller receives whatever columns the procedure selects.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO GetTerminalsByBranchIds(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                string jsonData = string.Empty;
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] table_name = new string[] { "StaffMaster" };
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // MultiBranchId goes to @BranchId as a string, so the procedure receives the
                // branch selection in one text value rather than the single Int32 used by
                // GetTransportShiftRouteListbyBranchId.
                spParameters.Add("@BranchId", DbType.String, objTransportShiftRouteStaffRelationBO.MultiBranchId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTerminalsByBranchIds", ds, table_name, spParameters); ;
                objTerminalList = new List<TerminalList>();
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert serializes the DataTable as a JSON array with one object per
                        // row keyed by column name; no per-column conversion happens, so null
                        // columns do not throw here.
                        jsonData = JsonConvert.SerializeObject(ds.Tables[0]);


                        // One wrapper carries the JSON string, and RecordCount still reports the
                        // table's row count, for example 5 for five terminal rows.
                        List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                            lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                            {
                                JsonData = jsonData
                            });

                            response.responseCode = responseCode;
                            response.RecordCount = ds.Tables[0].Rows.Count;
                            response.responseObject = lstTransportShiftRouteRelationBO;
                            response.responseMessage = responseMessage;
                        
                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Filters student pickup and drop data by branches, routes, terminals, class and month,
        /// all passed to the procedure as strings, and returns its first two result tables as
        /// JsonData and JsonData2.
        /// </summary>
        public ResponseTransportShiftRouteStaffRelationBO getStudentRouteTerminalWiseWithPickupandDroptimeMultiBranch(TransportShiftRouteStaffRelationBO objTransportShiftRouteStaffRelationBO)
        {
            ResponseTransportShiftRouteStaffRelationBO response = new ResponseTransportShiftRouteStaffRelationBO();
            try
            {
                string jsonData = string.Empty; string jsonData2 = string.Empty;
                DataSet ds = new DataSet();
                dal.CommandExecutor cmdexecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Two table names are passed here, matching the two result tables this method
                // serializes.
                string[] table_name = new string[] { "StaffMaster","Driver Detail"};
                dal.SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.String, objTransportShiftRouteStaffRelationBO.MultiBranchId, ParameterDirection.Input);
                spParameters.Add("@Routes", DbType.String, objTransportShiftRouteStaffRelationBO.Routes, ParameterDirection.Input);
                spParameters.Add("@Terminals", DbType.String, objTransportShiftRouteStaffRelationBO.Terminals, ParameterDirection.Input);
                spParameters.Add("@Class", DbType.String, objTransportShiftRouteStaffRelationBO.Class, ParameterDirection.Input);
                spParameters.Add("@MonthId", DbType.String, objTransportShiftRouteStaffRelationBO.MonthId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdexecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.getStudentRouteTerminalWiseWithPickupandDroptimeMultiBranch", ds, table_name, spParameters); 
                // objTerminalList is reset to an empty list although this method stores nothing in
                // it, so afterwards the shared property no longer holds terminals from an earlier
                // call.
                objTerminalList = new List<TerminalList>();
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Only the first table decides success. When it has rows, the second table
                    // must also exist, or Tables[1] throws and the catch response is returned; an
                    // empty second table serializes to an empty JSON array.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                        jsonData2 = JsonConvert.SerializeObject(ds.Tables[1]);

                        List<TransportShiftRouteStaffRelationBO> lstTransportShiftRouteRelationBO = new List<TransportShiftRouteStaffRelationBO>();
                        lstTransportShiftRouteRelationBO.Add(new TransportShiftRouteStaffRelationBO()
                        {
                            JsonData = jsonData,
                            JsonData2 = jsonData2
                        });

                        response.responseCode = responseCode;
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = lstTransportShiftRouteRelationBO;
                        response.responseMessage = responseMessage;

                    }
                    else
                    {
                        response.responseCode = Convert.ToString(0);
                        response.RecordCount = 0;
                        response.responseMessage = "Record not exist in database";
                    }
                }
            }
            catch (Exception ex)
            {
                response.responseCode = Convert.ToString(0);
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }
    }
}
