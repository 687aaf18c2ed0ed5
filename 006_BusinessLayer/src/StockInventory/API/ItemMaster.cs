/*
 * Calls the item master stored procedures: a common lookup list, item save, update, get and status
 * changes, an item-wise details report, and a quick add of other items. Each method reads the
 * connection string from the application's "Setting" hashtable and builds SQL Server parameters
 * that end with the @Rcode and @Rmessage outputs. It runs one procedure and copies those outputs
 * into a ResponseItemMasterBO. Callers use the lazily created shared instance from _getInstance,
 * and AddSaveGetItemMaster also stores its mapped list in objItemMasterList on that instance,
 * replacing the previous call's list. Any exception becomes response code "0" with the exception
 * message instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;
using dal;

namespace BusinessLayer.StockInventory.API
{
    public class ItemMaster
    {
        /// <summary>
        /// Holds the single shared instance, created on the first read of _getInstance.
        /// </summary>
        private static ItemMaster objectItemMaster;

        public static ItemMaster _getInstance
        {

            get
            {

                if (objectItemMaster == null)
                {
                    objectItemMaster = new ItemMaster();
                }
                return objectItemMaster;

            }
        }

        List<ItemMasterBO> objCommonList { get; set; }

        //Common list
        public ResponseItemMasterBO GetInventoryCommonMasterList(ItemMasterBO objCommon)
        {

            // Fetches value code and name pairs for the requested CommonMasterCode within
            // CommonBranchId through SP_GETInventoryCommonDataList.
            try
            {
                string strCon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmd = new CommandExecutor(strCon, true);
                DataSet ds = new DataSet();

                // This name only labels the result set; the code reads it by index.
                string[] tables = { "CountryMaster" };

                SpParameters oSpP = new SpParameters(RdbmsType.SqlServer);

                oSpP.Add("@BranchId", DbType.Int32, objCommon.CommonBranchId, ParameterDirection.Input);
                oSpP.Add("@CommonMasterCode", DbType.String, objCommon.CommonMasterCode, ParameterDirection.Input);

                // The two output parameters are read back only after ExecuteDataSet returns.
                oSpP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETInventoryCommonDataList", ds, tables, oSpP);
                string objRCode = Convert.ToString(oSpP.GetOutputParamValue("@Rcode"));
                string objRmessage = Convert.ToString(oSpP.GetOutputParamValue("@Rmessage"));



                List<ItemMasterBO> objCommonList = new List<ItemMasterBO>();
                // Rows are mapped only when exactly one result set comes back. Zero sets, or two
                // or more, give an empty list while the procedure's code and message are still
                // returned.
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {


                        // Only the two value columns are read; a NULL in either becomes an empty
                        // string through Convert.ToString.
                        objCommonList.Add(new ItemMasterBO
                        {
                            CommonMasterValueCode = Convert.ToString(dr["CommonMasterValueCode"]),
                            CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                        });

                    }



                }

                return new ResponseItemMasterBO
                {
                    responseCode = objRCode,
                    responseMessage = objRmessage,
                    responseObject = objCommonList,
                };

            }
            catch (Exception ex)
            {
                // On failure responseObject is null, while on success it is a list that may be
                // empty, so callers must handle both.
                return new ResponseItemMasterBO
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null

                };
            }
        }

        //Purpose : to get view Item Master
        public List<ItemMasterList> objItemMasterList { get; set; }

        /// <summary>
        /// Runs StockInventory.AddUpdateGetItemMaster for the action named in
        /// objItemMasterBO.Action and returns the item rows it produces.
        /// </summary>
        public ResponseItemMasterBO AddSaveGetItemMaster(ItemMasterBO objItemMasterBO)
        {
            DataSet ds = new DataSet();

            string objRCode = "";
            string objRmessage = "";

            ResponseItemMasterBO objResponceBo = new ResponseItemMasterBO();
            try
            {
                string strCon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Defaults sent for any field the action does not copy; for example, a get call
                // sends ItemMasterId 0, CategoryId 0 and an empty name.
                int objBranchId = 0;
                int ItemMasterId = 0;
                int objCategoryId = 0;
                string objItemName = "";
                string objIsActive = "";

                // Each entry overwrites the values, so the last entry wins, and an empty list
                // sends only defaults. A null Action throws on ToLower and ends in code "0".
                foreach (ItemMasterList objItemMaster in objItemMasterBO.ItemMasterList)
                {
                    if (objItemMasterBO.Action.ToLower() == "save" || objItemMasterBO.Action.ToLower() == "update")
                    {
                        if (objItemMasterBO.Action.ToLower() == "save")
                        {
                            // Save always sends id 0, whatever id the entry carries; update sends
                            // the entry's id, so "Update" with ItemMasterId 7 sends 7 along with
                            // the branch, category, name and status.
                            ItemMasterId = 0;
                        }
                        else
                        {
                            ItemMasterId = objItemMaster.ItemMasterId;
                        }

                        objBranchId = objItemMaster.BranchId;
                        objCategoryId = objItemMaster.CategoryId;
                        objItemName = objItemMaster.ItemName;
                        objIsActive = objItemMaster.IsActive;

                    }
                    else if (objItemMasterBO.Action.ToLower() == "get")
                    {
                        // A get sends only the branch filter.
                        objBranchId = objItemMaster.BranchId;

                    }
                    else if (objItemMasterBO.Action.ToLower() == "activeitem")
                    {
                        // An activeitem call filters by branch and category.
                        objBranchId = objItemMaster.BranchId;
                        objCategoryId = objItemMaster.CategoryId;
                    }
                    else if (objItemMasterBO.Action.ToLower() == "changestatus")
                    {
                        // A status change sends the id, branch and status, and leaves the name
                        // empty and the category at 0.
                        ItemMasterId = objItemMaster.ItemMasterId;
                        objBranchId = objItemMaster.BranchId;
                        objIsActive = objItemMaster.IsActive;
                    }
                }

                CommandExecutor cmd = new CommandExecutor(strCon, true);
                // This name only labels the result set; the mapping reads it as Tables[0].
                string[] tables = { "LoanMaster" };

                SpParameters oSpP = new SpParameters(RdbmsType.SqlServer);

                oSpP.Add("@Action", DbType.String, objItemMasterBO.Action, ParameterDirection.Input);
                oSpP.Add("@CreatedBy", DbType.Int32, objItemMasterBO.CreatedBy, ParameterDirection.Input);
                oSpP.Add("@ItemMasterId", DbType.Int32, ItemMasterId, ParameterDirection.Input);
                oSpP.Add("@BranchId", DbType.Int32, objBranchId, ParameterDirection.Input);
                oSpP.Add("@CategoryId", DbType.Int32, objCategoryId, ParameterDirection.Input);
                oSpP.Add("@ItemName", DbType.String, objItemName, ParameterDirection.Input);

                // Only the exact string "1" sends true; "0", "", "true" or "Y" all send false.
                if (objIsActive == "1")
                {
                    oSpP.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                    oSpP.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                }

                oSpP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddUpdateGetItemMaster", ds, tables, oSpP);


                List<ItemMasterList> objItemMasterList = new List<ItemMasterList>();

                objRCode = Convert.ToString(oSpP.GetOutputParamValue("@Rcode"));
                objRmessage = Convert.ToString(oSpP.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // When there are no rows the list stays empty, but the response is still
                    // filled in below.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow TableRow in ds.Tables[0].Rows)
                        {

                            // A NULL in any numeric column makes Convert.ToInt32 throw, so the
                            // whole call ends in code "0".
                            objItemMasterList.Add(new ItemMasterList
                            {
                                ItemMasterId = Convert.ToInt32(TableRow["ItemMasterId"]),
                                BranchId = Convert.ToInt32(TableRow["BranchId"]),
                                BranchName = Convert.ToString(TableRow["BranchName"]),
                                CategoryId = Convert.ToInt32(TableRow["CategoryId"]),
                                CategoryName = Convert.ToString(TableRow["CategoryName"]),
                                ItemName = Convert.ToString(TableRow["ItemName"]),
                                IsActive = Convert.ToString(TableRow["IsActive"]),
                                ItemCode = Convert.ToString(TableRow["ItemCode"])

                            });

                        }

                    }

                    // Stored on the shared instance, so this list is replaced by whichever call
                    // finishes last.
                    this.objItemMasterList = objItemMasterList;
                    var listObjects = new List<ItemMasterBO>();
                    listObjects.Add(new ItemMasterBO
                    {
                        ItemMasterList = objItemMasterList
                    });

                    objResponceBo.responseCode = objRCode;
                    // RecordCount is the number of item rows; with no result set at all, Tables[0]
                    // throws and the catch reports code "0".
                    objResponceBo.RecordCount = ds.Tables[0].Rows.Count;
                    objResponceBo.responseObject = listObjects;
                    objResponceBo.responseMessage = objRmessage;
                }


            }
            catch (Exception ex)
            {
                objResponceBo.responseCode = "0";
                objResponceBo.responseMessage = ex.Message;
                objResponceBo.RecordCount = 0;
            }
            return objResponceBo;
        }

        /// <summary>
        /// Fetches the bill rows for one item in one branch through ItemDetailsReport.
        /// </summary>
        public ResponseItemMasterBO GetItemDetailsItemWise(ItemMasterBO objCommon)
        {

            try
            {
                string strCon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmd = new CommandExecutor(strCon, true);
                DataSet ds = new DataSet();

                string[] tables = { "CountryMaster" };

                SpParameters oSpP = new SpParameters(RdbmsType.SqlServer);

                oSpP.Add("@BranchId", DbType.Int32, objCommon.CommonBranchId, ParameterDirection.Input);
                oSpP.Add("@ItemId", DbType.Int32, objCommon.ItemId, ParameterDirection.Input);

                oSpP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ItemDetailsReport", ds, tables, oSpP);
                string objRCode = Convert.ToString(oSpP.GetOutputParamValue("@Rcode"));
                string objRmessage = Convert.ToString(oSpP.GetOutputParamValue("@Rmessage"));



                List<ItemMasterBO> objCommonList = new List<ItemMasterBO>();
                // As in the common list, rows are mapped only when exactly one result set is
                // returned.
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {


                        // BillNo is converted to an int and stored in Receipt, and Balance is kept
                        // as text; a NULL in any Convert.ToInt32 column throws and ends in code
                        // "0".
                        objCommonList.Add(new ItemMasterBO
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            Receipt = Convert.ToInt32(dr["BillNo"]),
                            BillDate = Convert.ToString(dr["BillDate"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            Quantity = Convert.ToInt32(dr["Quantity"]),
                            Balance = Convert.ToString(dr["Balance"]),

                        });

                    }



                }

                return new ResponseItemMasterBO
                {
                    responseCode = objRCode,
                    responseMessage = objRmessage,
                    responseObject = objCommonList,
                };

            }
            catch (Exception ex)
            {
                // Same failure shape as the common list: code "0" and a null responseObject.
                return new ResponseItemMasterBO
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null

                };
            }
        }

        /// <summary>
        /// Adds an item by name for a branch through StockInventory.AddItemMasterForOthers and
        /// reports only the procedure's code and message.
        /// </summary>
        public ResponseItemMasterBO AddItemMasterForOthers(ItemMasterBO objItemMasterBO)
        {
            DataSet ds = new DataSet();

            string objRCode = "";
            string objRmessage = "";

            ResponseItemMasterBO objResponceBo = new ResponseItemMasterBO();
            try
            {
                string strCon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                int objBranchId = 0;
                string objItemName = "";

                // Only the branch and the name are taken, and the last entry wins; an empty list
                // sends branch 0 and an empty name.
                foreach (ItemMasterList objItemMaster in objItemMasterBO.ItemMasterList)
                {

                    objBranchId = objItemMaster.BranchId;
                    objItemName = objItemMaster.ItemName;


                }

                CommandExecutor cmd = new CommandExecutor(strCon, true);
                string[] tables = { "LoanMaster" };

                SpParameters oSpP = new SpParameters(RdbmsType.SqlServer);

                // Unlike AddSaveGetItemMaster, no action, category, id or status is sent.
                oSpP.Add("@BranchId", DbType.Int32, objBranchId, ParameterDirection.Input);
                oSpP.Add("@ItemName", DbType.String, objItemName, ParameterDirection.Input);
                oSpP.Add("@CreatedBy", DbType.Int32, objItemMasterBO.CreatedBy, ParameterDirection.Input);
                oSpP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddItemMasterForOthers", ds, tables, oSpP);

                objRCode = Convert.ToString(oSpP.GetOutputParamValue("@Rcode"));
                objRmessage = Convert.ToString(oSpP.GetOutputParamValue("@Rmessage"));

                // No rows are read, so even on success RecordCount is 0 and responseObject is
                // null; the outcome is carried only by the code and message.
                objResponceBo.responseCode = objRCode;
                objResponceBo.RecordCount = 0;
                objResponceBo.responseObject = null;
                objResponceBo.responseMessage = objRmessage;


            }
            catch (Exception ex)
            {
                // Code "0" with the exception text marks a failure.
                objResponceBo.responseCode = "0";
                objResponceBo.responseMessage = ex.Message;
                objResponceBo.RecordCount = 0;
            }
            return objResponceBo;
        }
    }
}
