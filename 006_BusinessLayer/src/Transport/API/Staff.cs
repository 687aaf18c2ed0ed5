/*
 * Fetches staff and staff-transport data through three stored procedures and wraps each result in
 * a ResponseStaffBO. A single instance, created on first use, is handed out through _getInstance.
 * ReturnStaffList filters staff by category, designation and branch. ReturnStaffTransportList
 * lists the transport, route, shift and round assignments for one staff id, and
 * ReturnRoundListByTransportId lists the rounds for one transport. Each method reads the
 * procedure's @Rcode and @Rmessage outputs, maps table 0 row by row into a list and places that
 * list inside one StaffBO in the response. When there are no rows or the call fails, the response
 * has code "0" with either a fixed message or the exception's message.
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
    public class Staff
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property.
        /// </summary>
        private static Staff objectStaff;
        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards, so the two
        /// list properties on it are shared by every caller.
        /// </summary>
        public static Staff _getInstance
        {
            get
            {
                if (objectStaff == null)
                    objectStaff = new Staff();
                return objectStaff;
            }
        }
        /// <summary>
        /// Set by ReturnStaffList to the list built in that call. The local of the same name inside
        /// the method hides it, which is why the method writes this.objStaffList.
        /// </summary>
        public List<StaffList> objStaffList { get; set; }
        public ResponseStaffBO ReturnStaffList(StaffBO objStaffBO)
        {
            ResponseStaffBO objResponce = new ResponseStaffBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                // Reads the connection string from ASP.NET application state, so this needs a
                // current HTTP request; without one, HttpContext.Current is null and the catch
                // block answers.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableNames = new String[] { "StaffMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Category is sent as @CategoryId typed as a string and BranchId as Int32, each
                // passed exactly as the request holds it.
                objSpParameters.Add("@CategoryId", DbType.String, objStaffBO.Category, ParameterDirection.Input);
                objSpParameters.Add("@DesignationName", DbType.String, objStaffBO.DesignationName, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetStaffListbyCategory",
                objData, TableNames, objSpParameters);

                List<StaffList> objStaffList = new List<StaffList>();
                this.objStaffList = objStaffList;
                // Convert.ToString turns a null output value into an empty string, so both strings
                // are non-null here.
                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (objData != null)
                {
                    // If the data set holds no table, Tables[0] throws into the catch block; zero
                    // rows give code "0" and "Record not exist in database" instead of the
                    // procedure's outputs.
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            // A NULL StaffMasterId makes Convert.ToInt32 throw and ends in the
                            // catch block, while NULL text columns become empty strings.
                            // JoiningDate is kept as whatever text Convert.ToString produces from
                            // the column value.
                            objStaffList.Add(new StaffList
                            {
                                StaffMasterId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Designation = Convert.ToString(dr["Designation"]),

                            });
                            // This block runs once per row and rebuilds the response each time.
                            // Because every new StaffBO refers to the same growing list, the last
                            // pass leaves responseObject holding all rows and RecordCount equal to
                            // the row count; for example, 3 rows give 3.
                            List<StaffBO> objStaffMasterDetailsBOList = new List<StaffBO>();
                            objStaffMasterDetailsBOList.Add(new StaffBO()
                            {
                                staffList = objStaffList,
                            }); ;
                            objResponce.responseCode = strResponseCode;
                            objResponce.RecordCount = objData.Tables[0].Rows.Count;
                            objResponce.responseObject = objStaffMasterDetailsBOList;
                            objResponce.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        objResponce.responseCode = "0";
                        objResponce.RecordCount = 0;
                        objResponce.responseMessage = "Record not exist in database";

                    }
                }

            }
            catch (Exception ex)
            {
                // If a later row throws after an earlier pass has set responseObject, this block
                // resets the code, count and message but leaves that responseObject in place.
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }
        public List<StaffTransportDetails> objStaffTransportDetails { get; set; }
        /// <summary>
        /// Looks up the transport assignments for objStaffBO.StaffId through
        /// Transport.GetTransportByStaffId, sending the id typed as a string.
        /// </summary>
        public ResponseStaffBO ReturnStaffTransportList(StaffBO objStaffBO)
        {
            ResponseStaffBO objResponce = new ResponseStaffBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] TableNames = new String[] { "StaffTransportMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffId", DbType.String, objStaffBO.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportByStaffId",
                objData, TableNames, objSpParameters);

                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Each call fills its own list and publishes it to the shared property; the
                // response is built from the call's own list.
                List<StaffTransportDetails> objStaffTransportDetails = new List<StaffTransportDetails>();
                this.objStaffTransportDetails = objStaffTransportDetails;
                if (objData != null)
                {
                    // Zero rows give code "0" with a fixed message, whatever @Rcode held; a
                    // missing table throws into the catch block.
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            // Only TransportId is converted to int, so a NULL there throws into
                            // the catch block; the other ids, RoundNo included, are kept as
                            // strings, with NULL becoming "".
                            objStaffTransportDetails.Add(new StaffTransportDetails
                            {
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                ShiftMasterId = Convert.ToString(dr["ShiftMasterId"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RoundNo = Convert.ToString(dr["RoundNo"]),
                                TransportRouteShiftRelationId = Convert.ToString(dr["TransportRouteShiftRelationId"]),
                                TtransportShiftRouteStaffId = Convert.ToString(dr["TtransportShiftRouteStaffId"]),

                            });
                            // As in ReturnStaffList, the response is rebuilt on each row and
                            // finishes with the full list and the table's row count.
                            List<StaffBO> objStaffTransportBOList = new List<StaffBO>();
                            objStaffTransportBOList.Add(new StaffBO()
                            {
                                StaffTransportDetails = objStaffTransportDetails,
                            }); ;
                            objResponce.responseCode = strResponseCode;
                            objResponce.RecordCount = objData.Tables[0].Rows.Count;
                            objResponce.responseObject = objStaffTransportBOList;
                            objResponce.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        objResponce.responseCode = "0";
                        objResponce.RecordCount = 0;
                        objResponce.responseMessage = "Record not exist in database";

                    }
                }

            }
            catch (Exception ex)
            {
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }
        /// <summary>
        /// Lists the rounds for objStaffBO.TransportId, sent typed as a string, through
        /// [Transport].[GetTransportRoundByTransportId]. The square brackets are SQL Server
        /// identifier quoting and name the same kind of schema-qualified procedure as the
        /// unbracketed names elsewhere.
        /// </summary>
        public ResponseStaffBO ReturnRoundListByTransportId(StaffBO objStaffBO)
        {
            ResponseStaffBO objResponce = new ResponseStaffBO();
            try
            {
                DataSet objData = new DataSet();
                Hashtable objHashTable = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The result table is labelled StaffTransportMaster, the same label
                // ReturnStaffTransportList uses.
                String[] TableNames = new String[] { "StaffTransportMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@TransportId", DbType.String, objStaffBO.TransportId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[GetTransportRoundByTransportId]",
                objData, TableNames, objSpParameters);

                String strResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String strResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Publishes to the same shared property that ReturnStaffTransportList sets; the
                // response is built from the call's own list.
                List<StaffTransportDetails> objStaffTransportDetails = new List<StaffTransportDetails>();
                this.objStaffTransportDetails = objStaffTransportDetails;
                if (objData != null)
                {
                    if (objData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objData.Tables[0].Rows)
                        {
                            // This mapping reads no TtransportShiftRouteStaffId column, so that
                            // field keeps its default in these items, unlike in
                            // ReturnStaffTransportList.
                            objStaffTransportDetails.Add(new StaffTransportDetails
                            {
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                RouteId = Convert.ToString(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                ShiftMasterId = Convert.ToString(dr["ShiftMasterId"]),
                                ShiftName = Convert.ToString(dr["ShiftName"]),
                                RoundNo = Convert.ToString(dr["RoundNo"]),
                                TransportRouteShiftRelationId = Convert.ToString(dr["TransportRouteShiftRelationId"]),

                            });
                            // The response is rebuilt on each row, and the last pass leaves the
                            // full list and the table's row count.
                            List<StaffBO> objStaffTransportBOList = new List<StaffBO>();
                            objStaffTransportBOList.Add(new StaffBO()
                            {
                                StaffTransportDetails = objStaffTransportDetails,
                            }); ;
                            objResponce.responseCode = strResponseCode;
                            objResponce.RecordCount = objData.Tables[0].Rows.Count;
                            objResponce.responseObject = objStaffTransportBOList;
                            objResponce.responseMessage = strResponseMessage;
                        }

                    }
                    else
                    {
                        // With zero rows, the code is forced to "0" and the procedure's own
                        // message is not used.
                        objResponce.responseCode = "0";
                        objResponce.RecordCount = 0;
                        objResponce.responseMessage = "Record not exist in database";

                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, from a missing HTTP context to a NULL TransportId, ends here with
                // code "0" and the exception's message.
                objResponce.responseCode = "0";
                objResponce.RecordCount = 0;
                objResponce.responseMessage = ex.Message;
            }
            return objResponce;
        }

    }
}
