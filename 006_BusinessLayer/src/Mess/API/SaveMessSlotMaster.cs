/*
 * Saves a batch of meal slots. Each requested slot becomes a row of mess id and slot name in an
 * in-memory table, which is passed to the Mess.AddSlots procedure as a structured parameter
 * together with branch, active flag, creator and the caller's IP address. After the call, the
 * output code chooses the reply. "1" keeps the procedure's code and message; "2627" is reported as
 * an already-existing record and any other code as not saved, both with code "0". Exceptions are
 * caught and returned as code "0" with their message.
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
    public class SaveMessSlotMaster
    {
        /// <summary>
        /// Built on the first read of _getInstance; every later read returns the same object.
        /// </summary>
        private static SaveMessSlotMaster saveMessSlotMaster;
        public static SaveMessSlotMaster _getInstance
        {
            get
            {
                if (saveMessSlotMaster == null)
                {
                    saveMessSlotMaster = new SaveMessSlotMaster();
                }
                return saveMessSlotMaster;
            }
        }

        public List<SaveMessSlotMasterBO> objSaveMessSlotMasterBOList
        {
            get; set;
        }

        /// <summary>
        /// Add Slots
        /// </summary>
        /// <param name="objSaveMessSlotMasterBO"></param>
        /// <returns>ResponseSaveMessSlotMasterBO</returns>
        public ResponseSaveMessSlotMasterBO AddMessSlotMaster(SaveMessSlotMasterBO objSaveMessSlotMasterBO)
        {

            DataSet _data = new DataSet();
            // Untyped columns default to strings, so mess ids are stored as text. Rows reach the
            // procedure by column position, so MessId must stay first and SlotName second.
            DataTable _Slot = new DataTable();
            _Slot.Columns.Add("MessId");
            _Slot.Columns.Add("SlotName");

            ResponseSaveMessSlotMasterBO objResponseSaveMessSlotMasterBO = new ResponseSaveMessSlotMasterBO();
            try
            {
                CommandExecutor cmdManger = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] _tables = { "Slot List" };
                SpParameters _pramaters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                _pramaters.Add("@Action", DbType.String, objSaveMessSlotMasterBO.Action, ParameterDirection.Input);

                // The slot table and the branch, flag, creator and IP values are sent only for a
                // "save" action in any case. A null Slot_List or Action throws and is answered by
                // the catch.
                if (objSaveMessSlotMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objSaveMessSlotMasterBO.Slot_List)
                    {
                        _Slot.Rows.Add(item.MessId, item.SlotName);
                    }
                    _pramaters.AddSQL("@List", SqlDbType.Structured, _Slot, ParameterDirection.Input);
                    // The branch goes as its own parameter, while each slot row carries its own
                    // mess id.
                    _pramaters.Add("@BranchId", DbType.Int32, objSaveMessSlotMasterBO.BranchId, ParameterDirection.Input);

                    // "Active" in any case gives 1 and every other string gives 0, so "yes" or ""
                    // count as inactive; a null throws into the catch.
                    if (objSaveMessSlotMasterBO.IsActive.ToLower() == "active")
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                    _pramaters.Add("@CreatedBy", DbType.Int32, objSaveMessSlotMasterBO.CreatedBy, ParameterDirection.Input);
                    _pramaters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                _pramaters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pramaters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "Mess." + "AddSlots", _data, _tables, _pramaters);

                var responseCode = Convert.ToString(_pramaters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_pramaters.GetOutputParamValue("@Rmessage"));
                // Only code "1" keeps the procedure's message; the other branches overwrite it
                // with fixed text.
                if (responseCode == "1")
                {
                    objResponseSaveMessSlotMasterBO.responseCode = responseCode;
                    objResponseSaveMessSlotMasterBO.responseMessage = responseMessage;
                }
                else if (responseCode == "2627")
                {
                    objResponseSaveMessSlotMasterBO.responseMessage = "Record already exist in the database";
                    objResponseSaveMessSlotMasterBO.responseCode = "0";
                }
                else
                {
                    objResponseSaveMessSlotMasterBO.responseMessage = "Record not save in database";
                    objResponseSaveMessSlotMasterBO.RecordCount = 0;
                    objResponseSaveMessSlotMasterBO.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                objResponseSaveMessSlotMasterBO.responseCode = "0";
                objResponseSaveMessSlotMasterBO.responseMessage = Ex.Message;
                objResponseSaveMessSlotMasterBO.RecordCount = 0;

            }
            return objResponseSaveMessSlotMasterBO;
        }

    }
}
