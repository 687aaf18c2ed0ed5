/*
 * Reads hostel dashboard figures from procedures in the Hostel schema and returns them as
 * HostelRecordBO lists inside a response. Four methods, by building, block, floor and room, share
 * one shape. The Action value decides between sending a set of location ids and sending only
 * @Action and @SchoolId, and the rows of the first result table are then mapped to the columns
 * that procedure returns. GetHostelAssignAndUnassignBed follows the same flow but adds its inputs
 * only when Action is "get". Each method replaces objHostlNoBOList on the shared instance, and
 * each turns an exception into a response with code "0".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.Hostel.BO;
using dal;

namespace BusinessLayer.Hostel.API
{
    public class HostelRecord
    {

        #region Declare 

        /// <summary>
        /// Null until the first _getInstance access creates the instance; later accesses return
        /// that same object.
        /// </summary>
        private static HostelRecord hostelRecord;

        public static HostelRecord _getInstance
        {
            get
            {
                if (hostelRecord == null)
                {
                    hostelRecord = new HostelRecord();
                }
                return hostelRecord;
            }
        }
        #endregion

        #region Create Object

        /// <summary>
        /// Shared by all five methods: each call points it at its own new list before filling it.
        /// After GetHostelRecordByFloorId it holds floor rows, and after GetHostelRecordByRoomId it
        /// holds room rows.
        /// </summary>
        public List<HostelRecordBO> objHostlNoBOList { get; set; }

        #endregion

        #region Get Method

        
        /// <summary>
        /// GetHostelRecordByBuildingId
        /// </summary>
        /// <param name="objHostelRecordBO"></param>
        /// <returns></returns>
        public ResponseHostelRecordBO GetHostelRecordByBuildingId(HostelRecordBO objHostelRecordBO)
        {
            // Starts with responseCode unset. It is filled from @Rcode once the procedure has
            // run, or with "0" when an exception occurs.
            ResponseHostelRecordBO objResponse = new ResponseHostelRecordBO();
            try
            {
                // The connection string is looked up in the "Setting" Hashtable of application
                // state on every call. A missing HTTP context or Hashtable throws here, inside the
                // try.
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                // All five methods pass this same table name; only the procedure name and the
                // parameters differ.
                string[] tables = { "Hostel Record" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                // The match goes through ToLower, so an Action of "Building" also takes this
                // branch. A null Action throws a NullReferenceException here and ends in the catch
                // with code "0".
                if (objHostelRecordBO.Action.ToLower() == "building")
                {
                    // This branch sends branch, building and school ids. Any other Action sends
                    // only itself and the school id, so the procedure then receives no @BranchId
                    // or @BuildingId.
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@BranchId", DbType.Int32, objHostelRecordBO.BranchId, ParameterDirection.Input);
                    cprams.Add("@BuildingId", DbType.Int32, objHostelRecordBO.BuildingId, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                
                // The output parameters are added after either branch, so both paths read @Rcode
                // and @Rmessage in the same way.
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Hostel].[CountDashBoardrecord]", ds, tables, cprams);
                // A null or DBNull output becomes an empty string here; an Int16 such as 1 becomes
                // "1".
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelRecordBO> objBuildingList = new List<HostelRecordBO>();
                // The new list is published before it is filled, so a conversion error part way
                // leaves the property holding the rows mapped so far.
                objHostlNoBOList = objBuildingList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Building rows carry an integer Building value and a BuildingName,
                            // along with integer Block, Floor, Room, Bed and Student values. Each
                            // integer goes through Convert.ToInt32, so a DBNull in any of them
                            // throws and the whole call fails.
                            objBuildingList.Add(new HostelRecordBO
                            {
                                Building = Convert.ToInt32(dr["Building"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                Block = Convert.ToInt32(dr["Block"]),
                                Floor = Convert.ToInt32(dr["Floor"]),
                                Room = Convert.ToInt32(dr["Room"]),
                                Bed = Convert.ToInt32(dr["Bed"]),
                                Student = Convert.ToInt32(dr["Student"])

                            });

                        }
                        objResponse.responseObject = objBuildingList;
                        objResponse.responseCode = rCode;
                        // RecordCount mirrors the row count; for example, four buildings give a
                        // four-item list and a count of 4.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        // When there are no rows, responseObject stays unset; responseCode is
                        // still copied from @Rcode and RecordCount is 0.
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception gives code "0", a count of 0 and the exception's message, with
                // responseObject left unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }


        /// <summary>
        /// GetHostelRecordByBlockId
        /// </summary>
        /// <param name="objHostelRecordBO"></param>
        /// <returns></returns>
        public ResponseHostelRecordBO GetHostelRecordByBlockId(HostelRecordBO objHostelRecordBO)
        {
            // Same flow as the building lookup, driven here by an Action of "block" and by
            // [Hostel].[CountDashboardCountByBlockId].
            ResponseHostelRecordBO objResponse = new ResponseHostelRecordBO();
            try
            {
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Hostel Record" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                // The block branch sends @BlockId but not @BuildingId, so a building id set on the
                // BO is ignored here.
                if (objHostelRecordBO.Action.ToLower() == "block")
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@BranchId", DbType.Int32, objHostelRecordBO.BranchId, ParameterDirection.Input);
                    cprams.Add("@BlockId", DbType.Int32, objHostelRecordBO.BlockId, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The outputs are read only after the procedure has run, in the same way as in the
                // building lookup.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Hostel].[CountDashboardCountByBlockId]", ds, tables, cprams);
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelRecordBO> objBlockList = new List<HostelRecordBO>();
                // Overwrites whatever list an earlier method on the shared instance left in the
                // property.
                objHostlNoBOList = objBlockList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Block rows add TotalFloor, TotalRoom, TotalBed and ReservedBed. The
                            // Building, Block, Floor, Room, Bed and Student fields are not read
                            // here and keep their defaults.
                            objBlockList.Add(new HostelRecordBO
                            {
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                TotalFloor = Convert.ToInt32(dr["TotalFloor"]),
                                TotalRoom = Convert.ToInt32(dr["TotalRoom"]),
                                TotalBed = Convert.ToInt32(dr["TotalBed"]),
                                ReservedBed = Convert.ToInt32(dr["ReservedBed"])

                            });

                        }
                        objResponse.responseObject = objBlockList;
                        objResponse.responseCode = rCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // As in the other methods, a failure reports code "0" and the exception's message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }

        /// <summary>
        /// GetHostelRecordByFloorId
        /// </summary>
        /// <param name="objHostelRecordBO"></param>
        /// <returns></returns>
        public ResponseHostelRecordBO GetHostelRecordByFloorId(HostelRecordBO objHostelRecordBO)
        {
            // Same flow again, for an Action of "floor" and
            // [Hostel].[CountDashboardCountByFloorId].
            ResponseHostelRecordBO objResponse = new ResponseHostelRecordBO();
            try
            {
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Hostel Record" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                // The floor branch sends the building, block and floor ids from the BO together
                // with branch and school.
                if (objHostelRecordBO.Action.ToLower() == "floor")
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@BranchId", DbType.Int32, objHostelRecordBO.BranchId, ParameterDirection.Input);
                    cprams.Add("@BuildingId", DbType.Int32, objHostelRecordBO.BuildingId, ParameterDirection.Input);
                    cprams.Add("@BlockId", DbType.Int32, objHostelRecordBO.BlockId, ParameterDirection.Input);
                    cprams.Add("@FloorId", DbType.Int32, objHostelRecordBO.FloorId, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Hostel].[CountDashboardCountByFloorId]", ds, tables, cprams);
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelRecordBO> objFloorList = new List<HostelRecordBO>();
                objHostlNoBOList = objFloorList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Floor rows carry TotalVacant where the block rows carried
                            // TotalFloor, plus room, bed and reserved-bed totals.
                            objFloorList.Add(new HostelRecordBO
                            {
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                TotalVacant = Convert.ToInt32(dr["TotalVacant"]),
                                TotalRoom = Convert.ToInt32(dr["TotalRoom"]),
                                TotalBed = Convert.ToInt32(dr["TotalBed"]),
                                ReservedBed = Convert.ToInt32(dr["ReservedBed"])

                            });

                        }
                        objResponse.responseObject = objFloorList;
                        objResponse.responseCode = rCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // The catch reports code "0" with the exception's message, so a caller can tell
                // failure only from the code and the message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }

        /// <summary>
        /// GetHostelRecordByRoomId
        /// </summary>
        /// <param name="objHostelRecordBO"></param>
        /// <returns></returns>
        public ResponseHostelRecordBO GetHostelRecordByRoomId(HostelRecordBO objHostelRecordBO)
        {
            // Same flow for an Action of "room" and [Hostel].[CountDashboardCountByRoomId].
            ResponseHostelRecordBO objResponse = new ResponseHostelRecordBO();
            try
            {
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Hostel Record" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                // The room branch sends the whole chain of building, block, floor and room ids
                // along with branch and school.
                if (objHostelRecordBO.Action.ToLower() == "room")
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@BranchId", DbType.Int32, objHostelRecordBO.BranchId, ParameterDirection.Input);
                    cprams.Add("@BuildingId", DbType.Int32, objHostelRecordBO.BuildingId, ParameterDirection.Input);
                    cprams.Add("@BlockId", DbType.Int32, objHostelRecordBO.BlockId, ParameterDirection.Input);
                    cprams.Add("@FloorId", DbType.Int32, objHostelRecordBO.FloorId, ParameterDirection.Input);
                    cprams.Add("@RoomId", DbType.Int32, objHostelRecordBO.RoomId, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                else
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Hostel].[CountDashboardCountByRoomId]", ds, tables, cprams);
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelRecordBO> objRoomList = new List<HostelRecordBO>();
                objHostlNoBOList = objRoomList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // RoomNo is read as text and RoomId as an integer. No TotalRoom or
                            // TotalFloor is read at this level.
                            objRoomList.Add(new HostelRecordBO
                            {
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                TotalVacant = Convert.ToInt32(dr["TotalVacant"]),
                                TotalBed = Convert.ToInt32(dr["TotalBed"]),
                                ReservedBed = Convert.ToInt32(dr["ReservedBed"])

                            });

                        }
                        objResponse.responseObject = objRoomList;
                        objResponse.responseCode = rCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure here yields the same code "0" response as the other lookups.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }
        /// <summary>
        /// GetHostelAssignAndUnassignBed
        /// </summary>
        /// <param name="objHostelRecordBO"></param>
        /// <returns></returns>
        public ResponseHostelRecordBO GetHostelAssignAndUnassignBed(HostelRecordBO objHostelRecordBO)
        {
            // Follows the same flow as the lookups above, with
            // [Hostel].[CountDetailOcAndVacantBed] as the procedure.
            ResponseHostelRecordBO objResponse = new ResponseHostelRecordBO();
            try
            {
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Hostel Record" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                // There is no else branch. For any Action other than "get", no input parameter is
                // added, and only the two output parameters reach the procedure.
                if (objHostelRecordBO.Action.ToLower() == "get")
                {
                    cprams.Add("@Action", DbType.String, objHostelRecordBO.Action, ParameterDirection.Input);
                    cprams.Add("@BranchId", DbType.Int32, objHostelRecordBO.BranchId, ParameterDirection.Input);
                    cprams.Add("@SchoolId", DbType.Int32, objHostelRecordBO.SchoolId, ParameterDirection.Input);
                }
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Hostel].[CountDetailOcAndVacantBed]", ds, tables, cprams);
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelRecordBO> objBedList = new List<HostelRecordBO>();
                objHostlNoBOList = objBedList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row yields only TotalVacant and ReservedBed. For example, a row
                            // with 12 and 30 becomes a BO holding those two values, with every
                            // other field at its default.
                            objBedList.Add(new HostelRecordBO
                            {
                                TotalVacant = Convert.ToInt32(dr["TotalVacant"]),                               
                                ReservedBed = Convert.ToInt32(dr["ReservedBed"])

                            });

                        }
                        // The list may hold several rows, and RecordCount reports however many the
                        // first table returned.
                        objResponse.responseObject = objBedList;
                        objResponse.responseCode = rCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception, including a null Action at the ToLower call, ends here with code
                // "0".
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }
        #endregion
    }



}
