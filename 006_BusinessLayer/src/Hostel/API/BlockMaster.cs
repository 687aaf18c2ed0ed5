/*
 * Wraps the block save, update and list procedure for the hostel module behind one lazily created
 * shared instance. The lowercased Action picks the parameter values. Writes send the block name,
 * status and creator, while any other Action sends only school, branch and Action and leaves the
 * rest null. The first result table becomes BlockMasterBO rows in a ResponseBlockMasterBO with the
 * procedure's Rcode and Rmessage, and the same list is stored in objBlockMasterBOList. Exceptions
 * become code "0" with the exception message.
 */
using dal;
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Hostel.API
{
    public class BlockMaster
    {
        /// <summary>
        /// Set on the first read of _getInstance with no lock, so two simultaneous first reads may
        /// each construct one.
        /// </summary>
        private static BlockMaster blockMaster;
        public static BlockMaster _getInstance
        {
            get
            {
                if (blockMaster == null)
                {
                    blockMaster = new BlockMaster();
                }
                return blockMaster;
            }
        }
        /// <summary>
        /// Replaced by each call's list before rows are read, so callers sharing the instance see
        /// the latest call's list, even if it is empty.
        /// </summary>
        public List<BlockMasterBO> objBlockMasterBOList { get; set; }

        public ResponseBlockMasterBO AddUpdateGetBlockMaster(BlockMasterBO objBlockMasterBO)
        {
            ResponseBlockMasterBO responseBlockMasterBO = new ResponseBlockMasterBO();
            try
            {
                Hashtable mDictSetting = new Hashtable();
                CommandExecutor mCmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtSet = new DataSet();
                string[] mArTableNames = new string[] { "Block Master" };
                SpParameters pm = new SpParameters(RdbmsType.SqlServer);

                // SchoolId and BranchId reach the procedure as values for every Action.
                pm.Add("@SchoolId", DbType.Int32, objBlockMasterBO.SchoolId, ParameterDirection.Input);
                pm.Add("@BranchId", DbType.Int32, objBlockMasterBO.BranchId, ParameterDirection.Input);

                pm.Add("@Action", DbType.String, objBlockMasterBO.Action, ParameterDirection.Input);
                if (objBlockMasterBO.Action.ToLower() == "save" || objBlockMasterBO.Action.ToLower() == "update")
                {
                    // save sends a null BlockId, and update needs the existing BlockId of the
                    // block being changed.
                    if (objBlockMasterBO.Action.ToLower() == "save")
                    {
                        pm.Add("@BlockId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        pm.Add("@BlockId", DbType.Int32, objBlockMasterBO.BlockId, ParameterDirection.Input);
                    }

                    pm.Add("@BlockName", DbType.String, objBlockMasterBO.BlockName, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.String, objBlockMasterBO.IsActive, ParameterDirection.Input);
                    pm.Add("@CreatedBy", DbType.Int32, objBlockMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Reads null every write field, so only school, branch and Action carry
                    // values.
                    pm.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@BlockId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@BlockName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    pm.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                mCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Hostel.AddBlockMaster", dtSet, mArTableNames, pm);

                string returencode = Convert.ToString(pm.GetOutputParamValue("@Rcode"));
                string returenmessage = Convert.ToString(pm.GetOutputParamValue("@Rmessage"));

                List<BlockMasterBO> blockList = new List<BlockMasterBO>();
                objBlockMasterBOList = blockList;
                if (dtSet != null)
                {
                    // Only the first result table is read, and a missing table throws into the
                    // catch.
                    if (dtSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtSet.Tables[0].Rows)
                        {
                            // SchoolId, BlockId and IsActive must be non-null for Convert.ToInt32.
                            // UploadDate goes through Convert.ToString, so a NULL becomes "".
                            blockList.Add
                            (
                              new BlockMasterBO
                              {
                                  SchoolId=Convert.ToInt32(dr["SchoolId"]),
                                  BlockId = Convert.ToInt32(dr["BlockId"]),
                                  BlockName = Convert.ToString(dr["BlockName"]),
                                  IsActive = Convert.ToInt32(dr["IsActive"]),
                                  UploadDate = Convert.ToString(dr["UploadDate"]),
                              });

                        }

                        responseBlockMasterBO.responseObject = blockList;
                        responseBlockMasterBO.responseCode = returencode;
                        // RecordCount is the row count of the first table, so four blocks give 4.
                        responseBlockMasterBO.RecordCount = dtSet.Tables[0].Rows.Count;
                        responseBlockMasterBO.responseMessage = returenmessage;
                    }
                    else
                    {
                        // With zero rows the code and message are still set, so a successful save
                        // that returns nothing reports its code.
                        responseBlockMasterBO.responseCode = returencode;
                        responseBlockMasterBO.responseMessage = returenmessage;
                        responseBlockMasterBO.RecordCount = 0;
                    }
                  
                }

            }
            catch (Exception ex)
            {
                // Any exception yields code "0", RecordCount 0 and the exception message.
                responseBlockMasterBO.responseCode = "0";
                responseBlockMasterBO.RecordCount = 0;
                responseBlockMasterBO.responseMessage = ex.Message;

            }
            return responseBlockMasterBO;
        }

    }
}
