/*
 * Saves, updates and lists bed records through two stored-procedure wrappers on one lazily created
 * shared instance. Each method fills an SpParameters set whose values depend on the lowercased
 * Action text. It runs the procedure through CommandExecutor using the connection string from the
 * web application's Setting table. The first result table is mapped to BedMasterBO rows inside a
 * ResponseBedMasterBO along with Rcode and Rmessage. Both methods also store their list in
 * objBedMasterBOList on the shared instance, so that property holds the list of whichever call
 * last reached that assignment. Exceptions return code "0" with the exception message.
 */
using dal;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System;
using BusinessLayer.Hostel.BO;
using System.Web;

namespace BusinessLayer.Hostel.API
{
    public class BedMaster
    {
        /// <summary>
        /// Set on the first read of _getInstance with no lock, so two threads arriving together may
        /// each construct an instance.
        /// </summary>
        private static BedMaster bedMaster;
        public static BedMaster _getInstance
        {
            get
            {
                if (bedMaster == null)
                {
                    bedMaster = new BedMaster();
                }
                return bedMaster;
            }
        }
        /// <summary>
        /// Shared by every caller of the single instance. Each method replaces it with a fresh list
        /// before reading rows, so one request's list can be swapped out by another request's.
        /// </summary>
        public List<BedMasterBO> objBedMasterBOList { get; set; }
        /// <summary>
        /// BedId, the building, block and floor ids, BranchId, SchoolId, Action and CreatedBy are
        /// sent for every Action, including BedId on a save. Action then decides how BedNo,
        /// CategoryId, RoomId and IsActive are sent.
        /// </summary>
        public ResponseBedMasterBO AddUpdateGetBedMaster(BedMasterBO objBedMasterBO)
        {
            ResponseBedMasterBO responseBedMasterBO = new ResponseBedMasterBO();
            try
            {
                Hashtable mDictSetting = new Hashtable();
                CommandExecutor mCmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtSet = new DataSet();
                string[] mArTableNames = new string[] { "Bed Master" };
                SpParameters pm = new SpParameters(RdbmsType.SqlServer);
                pm.Add("@BedId", DbType.Int32, objBedMasterBO.BedId, ParameterDirection.Input);
                pm.Add("@BuildingId", DbType.Int32, objBedMasterBO.BuildingId, ParameterDirection.Input);
                pm.Add("@BlockId", DbType.Int32, objBedMasterBO.BlockId, ParameterDirection.Input);
                pm.Add("@FloorId", DbType.Int32, objBedMasterBO.FloorId, ParameterDirection.Input);
               
                pm.Add("@BranchId", DbType.Int32, objBedMasterBO.BranchId, ParameterDirection.Input);
                pm.Add("@SchoolId", DbType.Int32, objBedMasterBO.SchoolId, ParameterDirection.Input);
                pm.Add("@Action", DbType.String, objBedMasterBO.Action, ParameterDirection.Input);
                pm.Add("@CreatedBy", DbType.Int32, objBedMasterBO.CreatedBy, ParameterDirection.Input);
                // save and update send all four bed fields as values, with CategoryId and IsActive
                // bound as DbType.String.
                if (objBedMasterBO.Action.ToLower() == "save" || objBedMasterBO.Action.ToLower() == "update")
                {
                    pm.Add("@BedNo", DbType.Int32, objBedMasterBO.BedNo, ParameterDirection.Input);
                    pm.Add("@CategoryId", DbType.String, objBedMasterBO.CategoryId, ParameterDirection.Input);
                    pm.Add("@RoomId", DbType.Int32, objBedMasterBO.RoomId, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.String, objBedMasterBO.IsActive, ParameterDirection.Input);
                }
                 else if (objBedMasterBO.Action.ToLower() == "notassignedbed")
                {
                    // notassignedbed sends no @CategoryId parameter at all, unlike every other
                    // Action, and nulls IsActive. If the procedure gives @CategoryId no default,
                    // SQL Server rejects the call and the catch returns code "0".
                    pm.Add("@BedNo", DbType.Int32, objBedMasterBO.BedNo, ParameterDirection.Input);
                    pm.Add("@RoomId", DbType.Int32, objBedMasterBO.RoomId, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action, such as a listing, sends BedNo, CategoryId and RoomId with
                    // IsActive null.
                    pm.Add("@BedNo", DbType.Int32, objBedMasterBO.BedNo, ParameterDirection.Input);
                    pm.Add("@CategoryId", DbType.String, objBedMasterBO.CategoryId, ParameterDirection.Input);
                    pm.Add("@RoomId", DbType.Int32, objBedMasterBO.RoomId, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                mCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetBedMaster", dtSet, mArTableNames, pm);

                // Output values are read only after execution, and a null output becomes an empty
                // string.
                string returencode = Convert.ToString(pm.GetOutputParamValue("@Rcode"));
                string returenmessage = Convert.ToString(pm.GetOutputParamValue("@Rmessage"));

                List<BedMasterBO> bedList = new List<BedMasterBO>();
                // Assigned before any row is read. An empty result leaves an empty list in the
                // shared property, and a failure partway through the loop leaves a partial list
                // there while the response reports code "0".
                objBedMasterBOList = bedList;
                if (dtSet != null)
                {
                    // Only the first result table is used, and a missing table makes Tables[0]
                    // throw into the catch.
                    if (dtSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtSet.Tables[0].Rows)
                        {
                            // All fifteen columns must be present. The numeric ones must be
                            // non-null, since Convert.ToInt32 throws on DBNull, while
                            // Convert.ToString turns a null CreatedDate or name into "".
                            bedList.Add
                            (
                              new BedMasterBO
                              {
                                  FloorId = Convert.ToInt32(dr["FloorId"]),
                                  FloorName = Convert.ToString(dr["FloorName"]),
                                  BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                  BuildingName = Convert.ToString(dr["BuildingName"]),
                                  BlockId = Convert.ToInt32(dr["BlockId"]),
                                  BlockName = Convert.ToString(dr["BlockName"]),
                                  RoomId = Convert.ToInt32(dr["RoomId"]),
                                  RoomNo = Convert.ToString(dr["RoomNo"]),
                                  BedId = Convert.ToInt32(dr["BedId"]),
                                  BedNo = Convert.ToInt32(dr["BedNo"]),
                                  CategoryId= Convert.ToInt32(dr["CategoryId"]),
                                  CategoryName = Convert.ToString(dr["CategoryName"]),
                                  SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                  IsActive= Convert.ToInt32(dr["IsActive"]),
                                  CreatedDate= Convert.ToString(dr["CreatedDate"])
                              });
                        }
                        responseBedMasterBO.responseObject = bedList;
                        responseBedMasterBO.responseCode = returencode;
                        // RecordCount equals the rows copied, so 12 beds returned give RecordCount
                        // 12 and a 12-item list.
                        responseBedMasterBO.RecordCount = dtSet.Tables[0].Rows.Count;
                        responseBedMasterBO.responseMessage = returenmessage;
                    }
                    else
                    {
                        // Empty results return the code and message, RecordCount 0 and no list.
                        responseBedMasterBO.responseCode = returencode;
                        responseBedMasterBO.responseMessage = returenmessage;
                        responseBedMasterBO.RecordCount = 0;
                    }
                  
                }

            }
            catch (Exception ex)
            {
                // Any exception gives code "0", RecordCount 0 and the exception text, even if the
                // procedure already ran.
                responseBedMasterBO.responseCode = "0";
                responseBedMasterBO.RecordCount = 0;
                responseBedMasterBO.responseMessage = ex.Message;

            }

            return responseBedMasterBO;
        }

        /// <summary>
        /// Calls a separate bed-creation procedure whose rows carry assignment columns (AssignedId,
        /// StudentId) beside the bed and room fields. The same response shape and shared list are
        /// used as in the first method.
        /// </summary>
        public ResponseBedMasterBO AddNewBedForGalbeliaSchool(BedMasterBO objBedMasterBO)
        {
            ResponseBedMasterBO responseBedMasterBO = new ResponseBedMasterBO();
            try
            {
                Hashtable mDictSetting = new Hashtable();
                CommandExecutor mCmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtSet = new DataSet();
                string[] mArTableNames = new string[] { "Bed Master" };
                SpParameters pm = new SpParameters(RdbmsType.SqlServer);
                pm.Add("@Action", DbType.String, objBedMasterBO.Action, ParameterDirection.Input);
                // Only "save", in any letter case, passes StudentId, IsActive and CreatedBy as
                // values. BedId and CreatedOn are null in both branches.
                if (objBedMasterBO.Action.ToLower() == "save")
                {
                    pm.Add("@BedId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@BranchId", DbType.Int32, objBedMasterBO.BranchId, ParameterDirection.Input);
                    pm.Add("@RoomId", DbType.Int32, objBedMasterBO.RoomId, ParameterDirection.Input);
                    pm.Add("@StudentId", DbType.Int32, objBedMasterBO.StudentId, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.Int32, objBedMasterBO.IsActive, ParameterDirection.Input);
                    pm.Add("@CreatedBy", DbType.Int32, objBedMasterBO.CreatedBy, ParameterDirection.Input);
                    // @CreatedOn is always sent as null from here, in both branches.
                    pm.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other Action, including "update", sends only BranchId and RoomId as
                    // values and leaves the rest null.
                    pm.Add("@BedId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@BranchId", DbType.Int32, objBedMasterBO.BranchId, ParameterDirection.Input);
                    pm.Add("@RoomId", DbType.Int32, objBedMasterBO.RoomId, ParameterDirection.Input);
                    pm.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@CreatedOn", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                mCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[CreateNewBedForGalbeliaSchool]", dtSet, mArTableNames, pm);

                string returencode = Convert.ToString(pm.GetOutputParamValue("@Rcode"));
                string returenmessage = Convert.ToString(pm.GetOutputParamValue("@Rmessage"));

                List<BedMasterBO> bedList = new List<BedMasterBO>();
                // The same shared-property assignment as in the first method, so this call's list
                // replaces any earlier one.
                objBedMasterBOList = bedList;
                if (dtSet != null)
                {
                    if (dtSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtSet.Tables[0].Rows)
                        {
                            // Twelve columns are read. AssignedId, StudentId, CreatedBy and the
                            // other ids go through Convert.ToInt32, so a NULL in any of them fails
                            // the whole call with code "0".
                            bedList.Add
                            (
                              new BedMasterBO
                              {
                                  BranchId = Convert.ToInt32(dr["BranchId"]),
                                  FloorId = Convert.ToInt32(dr["FloorId"]),
                                  FloorName = Convert.ToString(dr["FloorName"]),
                                  RoomId = Convert.ToInt32(dr["RoomId"]),
                                  RoomNo = Convert.ToString(dr["RoomNo"]),
                                  BedId = Convert.ToInt32(dr["BedId"]),
                                  BedNo = Convert.ToInt32(dr["BedNo"]),
                                  IsActive = Convert.ToInt32(dr["IsActive"]),
                                  CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                  CreatedDate = Convert.ToString(dr["CreatedDate"]),
                                  AssignedId = Convert.ToInt32(dr["AssignedId"]),
                                  StudentId = Convert.ToInt32(dr["StudentId"]),
                              });
                        }
                        responseBedMasterBO.responseObject = bedList;
                        responseBedMasterBO.responseCode = returencode;
                        responseBedMasterBO.RecordCount = dtSet.Tables[0].Rows.Count;
                        responseBedMasterBO.responseMessage = returenmessage;
                    }
                    else
                    {
                        // With no rows, only the code, message and a zero RecordCount are set, and
                        // responseObject is not assigned.
                        responseBedMasterBO.responseCode = returencode;
                        responseBedMasterBO.responseMessage = returenmessage;
                        responseBedMasterBO.RecordCount = 0;
                    }

                }

            }
            catch (Exception ex)
            {
                // Failures before or after execution both end here with code "0" and the exception
                // message.
                responseBedMasterBO.responseCode = "0";
                responseBedMasterBO.RecordCount = 0;
                responseBedMasterBO.responseMessage = ex.Message;

            }

            return responseBedMasterBO;
        }

    }
}
