/*
 * Sends item group saves and lookups to the StockInventory.SaveGetUpdateItemGroupMaster stored
 * procedure and turns its two result sets into one response object. Callers reach the class
 * through the lazily created _getInstance, so one shared instance serves every call. Its
 * objGroupMasterList and objGroupItemList properties hold the lists from the most recent call.
 * SaveGetUpdateItemGroupMaster picks scalar values from the request according to the action and
 * packs the group's items into a table-valued parameter. It then runs the procedure and maps the
 * first result set to group headers and the second to group items, and any exception comes back as
 * response code "0" with the exception message.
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
    public class ItemGroupMaster
    {
        /// <summary>
        /// Holds the single shared instance, created on the first read of _getInstance.
        /// </summary>
        private static ItemGroupMaster objectItemGroupMaster;

        public static ItemGroupMaster _getInstance
        {

            get
            {

                if (objectItemGroupMaster == null)
                {
                    objectItemGroupMaster = new ItemGroupMaster();

                }
                return objectItemGroupMaster;
            }
        }





        /// <summary>
        /// Group headers from the latest call; each call that reaches the mapping step replaces
        /// this list with a new one.
        /// </summary>
        public List<GroupMasterList> objGroupMasterList { get; set; }

        public List<GroupItemList> objGroupItemList { get; set; }

        //add and update by group id
        public ResponseItemGroupMasterBO SaveGetUpdateItemGroupMaster(ItemGroupMasterBO objItemGroupMasterBO)
        {
            DataSet ds = new DataSet();

            string objRCode = "";
            string objRmessage = "";


            // Rows of this table go to the procedure as @ItemList. The columns are added without a
            // type, so they hold strings, and Rows.Add fills them in this order: brand id,
            // quantity, sale price, total.
            System.Data.DataTable itemMasterTable = new System.Data.DataTable();

            itemMasterTable.Columns.Add("ItemBrandId");
            itemMasterTable.Columns.Add("Quantity");
            itemMasterTable.Columns.Add("SalePrice");
            itemMasterTable.Columns.Add("TotalAmount");

            // These defaults are sent unchanged when the action supplies no value; for example, a
            // getbygroupidlist call sends an empty GroupName and a TotalItem of 0.
            int TotalItem = 0;

            string GroupName = "";
            string Remarks = "";
            string GroupIdList = "";
            double TotalAmount = 0;
            double Discount = 0;

            ResponseItemGroupMasterBO objResponceBo = new ResponseItemGroupMasterBO();
            try
            {
                // The connection string comes from the Hashtable stored in application state under
                // "Setting"; outside a web request HttpContext.Current is null, and the catch
                // below returns code "0".
                string strCon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // ToLower makes the match case-insensitive, so "Save" also matches; a null Action
                // throws here and ends in code "0".
                if (objItemGroupMasterBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the scalars, so with several headers only the last one
                    // reaches the procedure; an empty list leaves the defaults.
                    foreach (GroupMasterList bo in objItemGroupMasterBO.GroupMasterList)
                    {
                        TotalItem = bo.TotalItem;
                        GroupName = bo.GroupName;
                        Discount = bo.Discount;
                        TotalAmount = bo.TotalAmount;
                        Remarks = bo.Remarks;
                    }

                    // Every item in the request becomes one row of @ItemList.
                    foreach (GroupItemList bo in objItemGroupMasterBO.GroupItemList)
                    {
                        itemMasterTable.Rows.Add(bo.ItemBrandId, bo.Quantity, bo.SalePrice, bo.TotalAmount);
                    }

                }

                // For this action only the group id list string is taken from the request, and it
                // is passed through as it is.
                if (objItemGroupMasterBO.Action.ToLower() == "getbygroupidlist")
                {


                    foreach (GroupMasterList bo in objItemGroupMasterBO.GroupMasterList)
                    {
                        GroupIdList = bo.GroupIdList;

                    }
                }


                CommandExecutor cmd = new CommandExecutor(strCon, true);
                // The mapping below reads the result sets by position: group headers first, then
                // items.
                string[] tables = { "GroupMaster", "GroupItemList" };

                SpParameters oSpP = new SpParameters(RdbmsType.SqlServer);

                oSpP.Add("@GroupName", DbType.String, GroupName, ParameterDirection.Input);
                oSpP.Add("@Remarks", DbType.String, Remarks, ParameterDirection.Input);
                oSpP.Add("@TotalItem", DbType.String, TotalItem, ParameterDirection.Input);
                oSpP.Add("@TotalAmount", DbType.String, TotalAmount, ParameterDirection.Input);
                oSpP.Add("@Discount", DbType.String, Discount, ParameterDirection.Input);
                oSpP.AddSQL("@ItemList", SqlDbType.Structured, itemMasterTable, ParameterDirection.Input);
                oSpP.Add("@GroupIdList", DbType.String, GroupIdList, ParameterDirection.Input);
                // Action is passed with its original casing. Any action other than save or
                // getbygroupidlist still runs the procedure, with all-default scalars and an empty
                // item table.
                oSpP.Add("@Action", DbType.String, objItemGroupMasterBO.Action, ParameterDirection.Input);
                oSpP.Add("@CreateBy", DbType.Int32, objItemGroupMasterBO.CreatedBy, ParameterDirection.Input);
                oSpP.Add("@BranchId", DbType.Int32, objItemGroupMasterBO.BranchId, ParameterDirection.Input);
                oSpP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.SaveGetUpdateItemGroupMaster", ds, tables, oSpP);


                // The properties are pointed at these lists before they are filled, so they see
                // every row added below, and they keep any partial rows if mapping throws.
                List<GroupMasterList> objGroupMasterList = new List<GroupMasterList>();
                List<GroupItemList> objGroupItemList = new List<GroupItemList>();
                this.objGroupMasterList = objGroupMasterList;
                this.objGroupItemList = objGroupItemList;

                objRCode = Convert.ToString(oSpP.GetOutputParamValue("@Rcode"));
                objRmessage = Convert.ToString(oSpP.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Items are read only when at least one header row came back; with no headers
                    // both lists stay empty and RecordCount is 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow TableRow in ds.Tables[0].Rows)
                        {

                            // A NULL in a numeric column makes Convert throw, and the call ends in
                            // code "0"; a NULL text column becomes an empty string.
                            objGroupMasterList.Add(new GroupMasterList
                            {
                                Id = Convert.ToInt32(TableRow["Id"]),
                                GroupName = Convert.ToString(TableRow["GroupName"]),
                                TotalItem = Convert.ToInt32(TableRow["TotalItem"]),
                                TotalAmount = Convert.ToDouble(TableRow["TotalAmount"]),
                                Discount = Convert.ToDouble(TableRow["Discount"]),
                                IsActive = Convert.ToString(TableRow["IsActive"]),
                                Remarks = Convert.ToString(TableRow["Remarks"])
                            });

                        }


                        if (ds.Tables[1] != null)
                        {
                            foreach (DataRow TableRow in ds.Tables[1].Rows)
                            {

                                objGroupItemList.Add(new GroupItemList
                                {
                                    Id = Convert.ToInt32(TableRow["Id"]),
                                    ItemBrandId = Convert.ToInt32(TableRow["ItemBrandId"]),
                                    ItemGroupId = Convert.ToInt32(TableRow["ItemGroupId"]),
                                    SalePrice = Convert.ToDouble(TableRow["SalePrice"]),
                                    Quantity = Convert.ToInt32(TableRow["Quantity"]),
                                    TotalAmount = Convert.ToDouble(TableRow["TotalAmount"]),
                                    ItemName = Convert.ToString(TableRow["ItemName"]),
                                    ColorName = Convert.ToString(TableRow["ColorName"]),
                                    SIzeName = Convert.ToString(TableRow["SIzeName"]),
                                    WeightName = Convert.ToString(TableRow["WeightName"]),

                                });

                            }
                        }

                    }

                    var listObjects = new List<ItemGroupMasterBO>();
                    // Both lists are wrapped in a single ItemGroupMasterBO, which is the only
                    // element of responseObject.
                    listObjects.Add(new ItemGroupMasterBO
                    {
                        GroupMasterList = objGroupMasterList,
                        GroupItemList = objGroupItemList,
                    });

                    objResponceBo.responseCode = objRCode;
                    // RecordCount counts group headers only; for example, one group with five
                    // items gives 1.
                    objResponceBo.RecordCount = ds.Tables[0].Rows.Count;
                    objResponceBo.responseObject = listObjects;
                    objResponceBo.responseMessage = objRmessage;
                }


            }
            catch (Exception ex)
            {
                // Code "0" marks a failure, and responseObject stays unset.
                objResponceBo.responseCode = "0";
                objResponceBo.responseMessage = ex.Message;
                objResponceBo.RecordCount = 0;
            }
            return objResponceBo;
        }

    }
}
