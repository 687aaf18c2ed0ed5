/*
 * Saves a batch of measurement units. Each requested unit becomes a row of name and description in
 * an in-memory table, which is passed to the Mess.AddUnit procedure as a structured parameter. The
 * branch, active flag, creator and caller IP address go with it. The output code shapes the reply.
 * "1" keeps the procedure's code and message; "2627" is reported as an existing record and
 * anything else as not saved, both with code "0". Exceptions are caught and returned as code "0"
 * with their message.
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
    public class SaveUnitMaster
    {
        /// <summary>
        /// Instantiated on the first read of _getInstance; later reads return that same instance.
        /// </summary>
        private static SaveUnitMaster saveUnitMaster;
        public static SaveUnitMaster _getInstance
        {
            get
            {
                if (saveUnitMaster == null)
                {
                    saveUnitMaster = new SaveUnitMaster();
                }
                return saveUnitMaster;
            }
        }

        public List<SaveUnitMasterBO> objSaveUnitMasterBOList
        {
            get; set;
        }

        /// <summary>
        /// Add Units
        /// </summary>
        /// <param name="objSaveUnitMasterBO"></param>
        /// <returns>ResponseSaveUnitMasterBO</returns>
        public ResponseSaveUnitMasterBO AddMessUnitMaster(SaveUnitMasterBO objSaveUnitMasterBO)
        {

            DataSet _data = new DataSet();
            // Both columns are untyped and so hold strings; they are matched to the procedure's
            // table type by position, name first and description second. Unit rows carry no
            // branch; the branch is sent as a separate parameter.
            DataTable _Unit = new DataTable();
            _Unit.Columns.Add("UnitName");
            _Unit.Columns.Add("UnitDescription");

            ResponseSaveUnitMasterBO objResponseSaveUnitMasterBO = new ResponseSaveUnitMasterBO();
            try
            {
                CommandExecutor cmdManger = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] _tables = { "Unit List" };
                SpParameters _pramaters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                _pramaters.Add("@Action", DbType.String, objSaveUnitMasterBO.Action, ParameterDirection.Input);

                // The unit table and the other inputs are added only for a "save" action, in any
                // case. A null UnitList or Action throws and is handled by the catch.
                if (objSaveUnitMasterBO.Action.ToLower() == "save")
                {
                    foreach (var item in objSaveUnitMasterBO.UnitList)
                    {
                        _Unit.Rows.Add(item.UnitName, item.UnitDescription);
                    }
                    _pramaters.AddSQL("@List", SqlDbType.Structured, _Unit, ParameterDirection.Input);
                    _pramaters.Add("@BranchId", DbType.Int32, objSaveUnitMasterBO.BranchId, ParameterDirection.Input);

                    // Only "active", ignoring case, becomes 1; all other strings become 0, and a
                    // null throws into the catch.
                    if (objSaveUnitMasterBO.IsActive.ToLower() == "active")
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        _pramaters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                    }
                    _pramaters.Add("@CreatedBy", DbType.Int32, objSaveUnitMasterBO.CreatedBy, ParameterDirection.Input);
                    _pramaters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                _pramaters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pramaters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "Mess." + "AddUnit", _data, _tables, _pramaters);

                var responseCode = Convert.ToString(_pramaters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_pramaters.GetOutputParamValue("@Rmessage"));
                // Only code "1" passes the procedure's message back; the other codes get fixed
                // text.
                if (responseCode == "1")
                {
                    objResponseSaveUnitMasterBO.responseCode = responseCode;
                    objResponseSaveUnitMasterBO.responseMessage = responseMessage;
                }
                else if (responseCode == "2627")
                {
                    objResponseSaveUnitMasterBO.responseMessage = "Record already exist in the database";
                    objResponseSaveUnitMasterBO.responseCode = "0";
                }
                else
                {
                    objResponseSaveUnitMasterBO.responseMessage = "Record not save in database";
                    objResponseSaveUnitMasterBO.RecordCount = 0;
                    objResponseSaveUnitMasterBO.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                objResponseSaveUnitMasterBO.responseCode = "0";
                objResponseSaveUnitMasterBO.responseMessage = Ex.Message;
                objResponseSaveUnitMasterBO.RecordCount = 0;

            }
            return objResponseSaveUnitMasterBO;
        }

    }
}
