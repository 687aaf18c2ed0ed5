/*
 * Saves a batch of mess items for a branch. Each requested item is packed into an in-memory table,
 * which is passed to the Mess.AddItem procedure as a structured parameter along with branch,
 * active flag, creator and the caller's IP address. The procedure's output code decides the reply.
 * Code "1" passes the procedure's code and message through; "2627" becomes an already-exists
 * message and anything else a not-saved message, both with code "0". Any exception is caught and
 * returned as code "0" with its message.
 */
using BusinessLayer.Mess.BO;
using BusinessLayer.CommonClass;
using System;
using System.Data;
using System.Web;
using dal;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class SaveItemMaster
    {
        /// <summary>
        /// Created on the first read of _getInstance and shared by every later caller.
        /// </summary>
        private static SaveItemMaster saveItemMaster;
        public static SaveItemMaster _getInstance
        {
            get
            {
                if (saveItemMaster == null)
                {
                    saveItemMaster = new SaveItemMaster();
                }
                return saveItemMaster;
            }
        }

        public List<SaveItemMasterBO> objSaveItemMasterBOList
        {
            get; set;
        }

        /// <summary>
        /// Add Items
        /// </summary>
        /// <param name="objSaveItemMasterBO"></param>
        /// <returns>ResponseSaveItemMasterBO</returns>
        public ResponseSaveItemMasterBO AddMessItemMaster(SaveItemMasterBO objSaveItemMasterBO)
        {

            DataSet _data = new DataSet();
            // The columns are declared without a type, so each is a string column and the values
            // added below are held as text. The rows are passed by position, so the column order
            // must match the table type the procedure expects.
            DataTable _Item = new DataTable();
            _Item.Columns.Add("BranchId");
            _Item.Columns.Add("CategoryId");
            _Item.Columns.Add("ItemName");
            _Item.Columns.Add("MinValue");
            _Item.Columns.Add("UnitId");


            ResponseSaveItemMasterBO objResponseSaveItemMasterBO = new ResponseSaveItemMasterBO();
            try
            {
                CommandExecutor cmdManger = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] _tables = { "Item List" };
                SpParameters _pramaters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                _pramaters.Add("@Action", DbType.String, objSaveItemMasterBO.Action, ParameterDirection.Input);

                // Only "save", in any letter case, fills and sends the item table and its
                // companion values; other actions send just @Action and the outputs. A null
                // ItemList throws in the loop and ends in the catch.
                if (objSaveItemMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objSaveItemMasterBO.ItemList)
                    {
                        _Item.Rows.Add(item.BranchId, item.CategoryId, item.ItemName, item.MinValue, item.UnitId);
                    }

                    _pramaters.AddSQL("@List", SqlDbType.Structured, _Item, ParameterDirection.Input);
                    _pramaters.Add("@BranchId", DbType.Int32, objSaveItemMasterBO.BranchId, ParameterDirection.Input);

                    // Only the word "active", in any case, maps to 1; "inactive", an empty string
                    // or any other text maps to 0. A null IsActive throws into the catch.
                    if (objSaveItemMasterBO.IsActive.ToLower() == "active")
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                    _pramaters.Add("@CreatedBy", DbType.Int32, objSaveItemMasterBO.CreatedBy, ParameterDirection.Input);
                    _pramaters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                _pramaters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pramaters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "Mess." + "AddItem", _data, _tables, _pramaters);

                var responseCode = Convert.ToString(_pramaters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_pramaters.GetOutputParamValue("@Rmessage"));
                // For code "2627" and for any other non-"1" code, the procedure's own @Rmessage is
                // dropped and a fixed text is returned instead.
                if (responseCode == "1")
                {
                    objResponseSaveItemMasterBO.responseCode = responseCode;
                    objResponseSaveItemMasterBO.responseMessage = responseMessage;
                }
                else if (responseCode == "2627")
                {
                    objResponseSaveItemMasterBO.responseMessage = "Record already exist in the database";
                    objResponseSaveItemMasterBO.responseCode = "0";
                }
                else
                {
                    objResponseSaveItemMasterBO.responseMessage = "Record not save in database";
                    objResponseSaveItemMasterBO.RecordCount = 0;
                    objResponseSaveItemMasterBO.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                objResponseSaveItemMasterBO.responseCode = "0";
                objResponseSaveItemMasterBO.responseMessage = Ex.Message;
                objResponseSaveItemMasterBO.RecordCount = 0;

            }
            return objResponseSaveItemMasterBO;
        }

    }
}
