/*
 * Wraps four SQL Server stored procedures that save, update, list and change the active status of
 * common master records and of their values, each in a plain and an inventory form. Every public
 * method follows the same path: it reads the connection string from the application's "Setting"
 * table, chooses input parameters by the request's Action, runs the procedure through
 * CommandExecutor, then maps the first result table into a ResponseCommonMasterBO together with
 * the procedure's @Rcode and @Rmessage outputs. The static _getInstance property hands out one
 * lazily created instance, so the two list properties that each call refills are shared by every
 * caller of that instance. Exceptions inside each method are caught and returned as response code
 * "0" with the exception's message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// The class keeps no state besides the shared instance and the two last-result list
    /// properties; every call builds its own executor, dataset and parameter set, so calls do not
    /// depend on one another's order.
    /// </summary>
    public class CommonMaster
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static CommonMaster commonMaster;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static CommonMaster _getInstance
        {
            get
            {
                if (commonMaster == null)
                {
                    commonMaster = new CommonMaster();
                    return commonMaster;
                }
                else
                {
                    return commonMaster;
                }
            }
        }

        /// <summary>
        /// Holds the rows mapped by the last call of either common master method. Each call
        /// replaces it with a fresh list before reading results, so on the shared instance it
        /// reflects whichever call ran last; if a call fails before that replacement, the previous
        /// call's list remains.
        /// </summary>
        public List<CommonMasterList> objCommonMasterList { get; set; }

        public ResponseCommonMasterBO SaveUpdateGetCommonMaster(CommonMasterBO objCommonMasterBO)
        {
            ResponseCommonMasterBO objResponseCommonMasterBO = new ResponseCommonMasterBO();
            try
            {
                Hashtable htReturnValue = new Hashtable();
                // The connection string is looked up on each call in the "Setting" Hashtable held
                // in HttpContext application state, so this method needs a current HTTP context;
                // without one the lookup throws and the catch returns code "0".
                CommandExecutor vObj_CommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet vObj_Dataset = new System.Data.DataSet();
                // This name is handed to ExecuteDataSet with the dataset, but the results below
                // are read by index, Tables[0], not by this name.
                String[] TableNameList = { "Student Master" };
                var spParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action keeps its original casing; only the branch choice below lowers it.
                spParameters.Add("@Action", System.Data.DbType.String, objCommonMasterBO.Action, System.Data.ParameterDirection.Input);

                // Save sends no id (DBNull) and takes code, name and status from the request's
                // list items.
                if (objCommonMasterBO.Action.ToLower() == "save")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterId = 0;
                    // Each pass overwrites the locals, so only the last item counts: items with
                    // codes 5 and then 7 send code 7. With an empty list the defaults stay,
                    // sending code 0, an empty name and status 0.
                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        _commonMasterName = item.CommonMasterName;
                        strStatus = item.IsActive;
                    }
                    // commonMaster
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    // The status test ignores case, so "Active" or "ACTIVE" send 1 and anything
                    // else, including an empty string, sends 0; a null IsActive throws here and
                    // the call returns code "0".
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "update")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterId = 0;
                    // Only the last item's id, code, name and status are sent, as in the save branch.
                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        _commonMasterName = item.CommonMasterName;
                        iCommonMasterId = item.CommonMasterId;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, iCommonMasterId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    // Same case-insensitive rule as save: "active" in any casing sends 1,
                    // everything else 0.
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "get")
                {
                    string strStatus = "";
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // strStatus is never assigned in this branch, so the test is always false and
                    // @IsActive always goes out as 0.
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "changestatus")
                {
                    string strStatus = "";

                    int iCommonMasterId = 0;

                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        strStatus = item.IsActive;
                        iCommonMasterId = item.CommonMasterId;
                    }
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, iCommonMasterId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // iStatus starts at 0 and becomes 1 only for "active" in any casing, so both
                    // arms add the same parameter, just with the chosen value.
                    int iStatus = 0;
                    if (strStatus.ToLower() == "active")
                    {
                        iStatus = 1;
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, iStatus, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, iStatus, System.Data.ParameterDirection.Input);
                    }
                }
                // @Rcode and @Rmessage are declared as outputs and are read back only after the
                // procedure has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Executes the procedure and fills vObj_Dataset with its result sets; output
                // values can be read only after this call returns.
                vObj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdategetCommonMaster", vObj_Dataset, TableNameList, spParameters);

                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responceCode and msg are never null.
                String responceCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<CommonMasterList> _commonMasterRows = new List<CommonMasterList>();
                // The property receives the list before it is filled; both refer to the same list,
                // so rows added below show up in objCommonMasterList, and a failure partway
                // through the mapping leaves the rows mapped so far.
                objCommonMasterList = _commonMasterRows;
                // The dataset was created above, so this test passes; if the procedure returned no
                // result set, Tables[0] throws and the catch reports it as code "0".
                if (vObj_Dataset != null)
                {
                    if (vObj_Dataset.Tables[0].Rows.Count > 0)
                    {
                        // Each row must carry the four columns read here; a missing column throws,
                        // and Convert.ToInt32 throws on a DBNull id or code, while
                        // Convert.ToString maps a DBNull name or status to an empty string.
                        foreach (System.Data.DataRow dr in vObj_Dataset.Tables[0].Rows)
                        {
                            _commonMasterRows.Add(new CommonMasterList
                            {
                                CommonMasterId = Convert.ToInt32(dr["CommonMasterId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterName = Convert.ToString(dr["CommonMasterName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }
                        // The rows go back wrapped in a single CommonMasterBO, so callers read
                        // them as responseObject[0].commonMasterList.
                        List<CommonMasterBO> _data = new List<CommonMasterBO>();
                        _data.Add(new CommonMasterBO
                        {
                            commonMasterList = _commonMasterRows,

                        });

                        // The procedure's own code and message reach the caller only on this path,
                        // when at least one row came back.
                        objResponseCommonMasterBO.responseCode = responceCode;
                        objResponseCommonMasterBO.responseMessage = msg;
                        // RecordCount equals the number of rows mapped: a result table of 3 rows
                        // gives 3.
                        objResponseCommonMasterBO.RecordCount = vObj_Dataset.Tables[0].Rows.Count;
                        objResponseCommonMasterBO.responseObject = _data;
                    }
                    else
                    {
                        // With zero rows the procedure's @Rcode and @Rmessage are dropped in
                        // favour of this fixed message and code "0", and responseObject is left
                        // unset, so a save or update whose procedure returns no rows also reads as
                        // code "0".
                        objResponseCommonMasterBO.responseMessage = "Recorc not exist in database";
                        objResponseCommonMasterBO.RecordCount = 0;
                        objResponseCommonMasterBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace(ex, true);
                // Every exception, whether from the connection lookup, the database or a column
                // conversion, ends here as code "0" with the exception's message; RecordCount and
                // responseObject are not set on this path.
                objResponseCommonMasterBO.responseCode = "0";
                objResponseCommonMasterBO.responseMessage = ex.Message;
            }
            return objResponseCommonMasterBO;
        }
        /// <summary>
        /// Same flow as SaveUpdateGetCommonMaster but runs SaveUpdategetInventoryCommonMaster,
        /// sends BranchId and SchoolId from the request object for every action, and also maps
        /// BranchId and BranchName from each result row.
        /// </summary>
        public ResponseCommonMasterBO SaveUpdateGetInventoryCommonMaster(CommonMasterBO objCommonMasterBO)
        {
            ResponseCommonMasterBO objResponseCommonMasterBO = new ResponseCommonMasterBO();
            try
            {
                Hashtable htReturnValue = new Hashtable();
                // Needs a current HTTP context for the "Setting" lookup, exactly as the plain
                // method does.
                CommandExecutor vObj_CommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet vObj_Dataset = new System.Data.DataSet();
                String[] TableNameList = { "Student Master" };
                var spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", System.Data.DbType.String, objCommonMasterBO.Action, System.Data.ParameterDirection.Input);
                // These two are added before the action branches, so even an unmatched action
                // sends @BranchId and @SchoolId together with @Action.
                spParameters.Add("@BranchId", System.Data.DbType.Int32, objCommonMasterBO.BranchId, System.Data.ParameterDirection.Input);
                spParameters.Add("@SchoolId", System.Data.DbType.Int32, objCommonMasterBO.SchoolId, System.Data.ParameterDirection.Input);

                if (objCommonMasterBO.Action.ToLower() == "save")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterId = 0;
                    // Only the last item counts; an empty list sends code 0, an empty name and
                    // status 0, and a null list throws.
                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        _commonMasterName = item.CommonMasterName;
                        strStatus = item.IsActive;
                    }
                    // commonMaster
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    // Case-insensitive like the plain method; a null IsActive throws and the call
                    // returns code "0".
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "update")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterId = 0;
                    // Only the last item's id, code, name and status are sent.
                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        _commonMasterName = item.CommonMasterName;
                        iCommonMasterId = item.CommonMasterId;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, iCommonMasterId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "get")
                {
                    string strStatus = "";
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    // strStatus stays empty in this branch, so @IsActive is always sent as 0 for
                    // get.
                    if (strStatus.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "changestatus")
                {
                    string strStatus = "";

                    int iCommonMasterId = 0;

                    // Only the last item's id and status are used; an empty list sends id 0 and
                    // status 0.
                    foreach (var item in objCommonMasterBO.commonMasterList)
                    {
                        strStatus = item.IsActive;
                        iCommonMasterId = item.CommonMasterId;
                    }
                    spParameters.Add("@CommonMasterId", System.Data.DbType.Int32, iCommonMasterId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    int iStatus = 0;
                    if (strStatus.ToLower() == "active")
                    {
                        iStatus = 1;
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, iStatus, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, iStatus, System.Data.ParameterDirection.Input);
                    }
                }
                // Outputs are added last and read back after execution, as in the plain method.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries no schema prefix, unlike the SuperAdmin-qualified
                // name used by the plain method.
                vObj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdategetInventoryCommonMaster", vObj_Dataset, TableNameList, spParameters);

                // Null or DBNull outputs become empty strings here.
                String responceCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // This local shares its name with the property; the next line assigns the property
                // through this, so both point at the list filled below.
                List<CommonMasterList> objCommonMasterList = new List<CommonMasterList>();
                this.objCommonMasterList = objCommonMasterList;
                if (vObj_Dataset != null)
                {
                    if (vObj_Dataset.Tables[0].Rows.Count > 0)
                    {
                        // Six columns are read per row, including BranchId and BranchName; a
                        // DBNull in any of the three integer columns throws InvalidCastException
                        // and the whole call returns code "0".
                        foreach (System.Data.DataRow dr in vObj_Dataset.Tables[0].Rows)
                        {
                            objCommonMasterList.Add(new CommonMasterList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CommonMasterId = Convert.ToInt32(dr["CommonMasterId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterName = Convert.ToString(dr["CommonMasterName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }
                        // Rows are wrapped in one CommonMasterBO, matching the plain method's
                        // response shape.
                        List<CommonMasterBO> _data = new List<CommonMasterBO>();
                        _data.Add(new CommonMasterBO
                        {
                            commonMasterList = objCommonMasterList,

                        });

                        objResponseCommonMasterBO.responseCode = responceCode;
                        objResponseCommonMasterBO.responseMessage = msg;
                        // RecordCount is the number of rows in the first result table.
                        objResponseCommonMasterBO.RecordCount = vObj_Dataset.Tables[0].Rows.Count;
                        objResponseCommonMasterBO.responseObject = _data;
                    }
                    else
                    {
                        // As in the plain method, an empty result discards the procedure's outputs
                        // and reports code "0".
                        objResponseCommonMasterBO.responseMessage = "Recorc not exist in database";
                        objResponseCommonMasterBO.RecordCount = 0;
                        objResponseCommonMasterBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace(ex, true);
                // Any exception becomes code "0" with its message.
                objResponseCommonMasterBO.responseCode = "0";
                objResponseCommonMasterBO.responseMessage = ex.Message;
            }
            return objResponseCommonMasterBO;
        }

        /// <summary>
        /// Holds the rows mapped by the last call of either value method, refilled the same way as
        /// objCommonMasterList.
        /// </summary>
        public List<CommonMasterValueList> objCommonMasterValueList { get; set; }

        /// <summary>
        /// Runs SuperAdmin.SaveUpdateGetCommonMasterValue. Unlike the master methods, input comes
        /// from commonMasterValueList, and the branch id is taken from the last list item rather
        /// than from the request object. The status test here is exact, so only "Active" sends 1. A
        /// null list throws for every matched action, get included.
        /// </summary>
        public ResponseCommonMasterBO SaveUpdateGetCommonMasterValue(CommonMasterBO objCommonMasterBO)
        {
            ResponseCommonMasterBO objResponseCommonMasterBO = new ResponseCommonMasterBO();
            try
            {
                Hashtable htReturnValue = new Hashtable();
                // The connection string again comes from the "Setting" table in application state
                // and needs a current HTTP context.
                CommandExecutor vObj_CommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet vObj_Dataset = new System.Data.DataSet();
                String[] TableNameList = { "Student Master" };
                var spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", System.Data.DbType.String, objCommonMasterBO.Action, System.Data.ParameterDirection.Input);


                // Save sends no value id (DBNull) and six fields from the last list item.
                if (objCommonMasterBO.Action.ToLower() == "save")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueCode = 0;
                    int iPriorityNo = 0;
                    int iBranchId = 0;
                    // Each pass overwrites all six locals, so the last item supplies code, value
                    // code, priority, branch, name and status; an empty list sends zeros, an empty
                    // name and status 0.
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueCode = item.CommonMasterValueCode;
                        iPriorityNo = item.PriorityNo;
                        iBranchId = item.BranchId;
                        // The value's name, not the master's, is stored in _commonMasterName and
                        // sent as @CommonMasterValueName.
                        _commonMasterName = item.CommonMasterValueName;
                        strStatus = item.IsActive;
                    }
                    // commonMasterValue
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, iCommonMasterValueCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, iPriorityNo, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    // Exact, case-sensitive comparison: "Active" sends 1, while "active",
                    // "ACTIVE", empty or null send 0, and a null status does not throw here.
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "update")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueId = 0;
                    int iCommonMasterValueCode = 0;
                    int iPriorityNo = 0;
                    int iBranchId = 0;
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueId = item.CommonMasterValueId;
                        iCommonMasterValueCode = item.CommonMasterValueCode;
                        iPriorityNo = item.PriorityNo;
                        iBranchId = item.BranchId;
                        _commonMasterName = item.CommonMasterValueName;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, iCommonMasterValueId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, iCommonMasterValueCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, iPriorityNo, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    // Same exact "Active" test as save.
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "get")
                {
                    int iCommonMasterCode = 0;
                    int iBranchId = 0;
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iBranchId = item.BranchId;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IsActive", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objCommonMasterBO.Action.ToLower() == "changestatus")
                {
                    string strStatus = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueId = 0;
                    int iBranchId = 0;
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueId = item.CommonMasterValueId;
                        iBranchId = item.BranchId;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, iCommonMasterValueId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    // Exact comparison again: only "Active" sends 1.
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                // Outputs are read back after the procedure runs.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Like the plain master procedure, this one is called with the SuperAdmin schema
                // prefix.
                vObj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetCommonMasterValue", vObj_Dataset, TableNameList, spParameters);

                // Null or DBNull outputs become empty strings.
                String responceCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The local shares the property's name; assigning through this makes the property
                // point at the list filled below, so it holds the mapped rows after return.
                List<CommonMasterValueList> objCommonMasterValueList = new List<CommonMasterValueList>();
                this.objCommonMasterValueList = objCommonMasterValueList;
                if (vObj_Dataset != null)
                {
                    if (vObj_Dataset.Tables[0].Rows.Count > 0)
                    {
                        // Nine columns are read per row; a DBNull in any of the five integer
                        // columns throws InvalidCastException and the whole call returns code "0",
                        // while DBNull text columns become empty strings.
                        foreach (System.Data.DataRow dr in vObj_Dataset.Tables[0].Rows)
                        {
                            objCommonMasterValueList.Add(new CommonMasterValueList
                            {
                                CommonMasterValueId = Convert.ToInt32(dr["CommonMasterValueId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CommonMasterName = Convert.ToString(dr["CommonMasterName"]),
                                PriorityNo = Convert.ToInt32(dr["PriorityNo"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }
                        // The rows are wrapped in one CommonMasterBO under commonMasterValueList,
                        // so callers read responseObject[0].commonMasterValueList.
                        List<CommonMasterBO> _data = new List<CommonMasterBO>();
                        _data.Add(new CommonMasterBO
                        {
                            commonMasterValueList = objCommonMasterValueList,

                        });
                        // The procedure's code and message reach the caller only when rows came
                        // back.
                        objResponseCommonMasterBO.responseCode = responceCode;
                        objResponseCommonMasterBO.responseMessage = msg;
                        objResponseCommonMasterBO.RecordCount = vObj_Dataset.Tables[0].Rows.Count;
                        objResponseCommonMasterBO.responseObject = _data;
                    }
                    else
                    {
                        // Zero rows replace the procedure's outputs with this fixed message and
                        // code "0", and leave responseObject unset.
                        objResponseCommonMasterBO.responseMessage = "Recorc not exist in database";
                        objResponseCommonMasterBO.RecordCount = 0;
                        objResponseCommonMasterBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace(ex, true);
                // Any exception, including a null list or a conversion failure, becomes code "0"
                // with its message.
                objResponseCommonMasterBO.responseCode = "0";
                objResponseCommonMasterBO.responseMessage = ex.Message;
            }
            return objResponseCommonMasterBO;
        }

        public ResponseCommonMasterBO SaveUpdateGetInventoryCommonMasterValue(CommonMasterBO objCommonMasterBO)
        {
            ResponseCommonMasterBO objResponseCommonMasterBO = new ResponseCommonMasterBO();
            try
            {
                Hashtable htReturnValue = new Hashtable();
                // Needs a current HTTP context for the connection string lookup.
                CommandExecutor vObj_CommandExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                System.Data.DataSet vObj_Dataset = new System.Data.DataSet();
                String[] TableNameList = { "Student Master" };
                var spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", System.Data.DbType.String, objCommonMasterBO.Action, System.Data.ParameterDirection.Input);


                if (objCommonMasterBO.Action.ToLower() == "save")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueCode = 0;
                    int iPriorityNo = 0;
                    int iBranchId = 0;
                    // Only the last item's six fields are sent; an empty list sends zeros, an
                    // empty name and status 0.
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueCode = item.CommonMasterValueCode;
                        iPriorityNo = item.PriorityNo;
                        iBranchId = item.BranchId;
                        _commonMasterName = item.CommonMasterValueName;
                        strStatus = item.IsActive;
                    }
                    // commonMasterValue
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, iCommonMasterValueCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, iPriorityNo, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    // Exact comparison: only "Active" sends 1.
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "update")
                {
                    string strStatus = "";
                    string _commonMasterName = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueId = 0;
                    int iCommonMasterValueCode = 0;
                    int iPriorityNo = 0;
                    int iBranchId = 0;
                    // Update also sends the last item's CommonMasterValueId.
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueId = item.CommonMasterValueId;
                        iCommonMasterValueCode = item.CommonMasterValueCode;
                        iPriorityNo = item.PriorityNo;
                        iBranchId = item.BranchId;
                        _commonMasterName = item.CommonMasterValueName;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, iCommonMasterValueId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, _commonMasterName, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, iCommonMasterValueCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, iPriorityNo, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                else if (objCommonMasterBO.Action.ToLower() == "get")
                {
                    int iCommonMasterCode = 0;
                    int iBranchId = 0;
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iBranchId = item.BranchId;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@IsActive", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objCommonMasterBO.Action.ToLower() == "changestatus")
                {
                    string strStatus = "";
                    int iCommonMasterCode = 0;
                    int iCommonMasterValueId = 0;
                    int iBranchId = 0;
                    // Change status uses the last item's value id, code, branch and status; an
                    // empty list sends zeros and status 0.
                    foreach (var item in objCommonMasterBO.commonMasterValueList)
                    {
                        iCommonMasterCode = item.CommonMasterCode;
                        iCommonMasterValueId = item.CommonMasterValueId;
                        iBranchId = item.BranchId;
                        strStatus = item.IsActive;
                    }
                    spParameters.Add("@CommonMasterValueId", System.Data.DbType.Int32, iCommonMasterValueId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterCode", System.Data.DbType.Int32, iCommonMasterCode, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueName", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@CommonMasterValueCode", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@PriorityNo", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, iBranchId, System.Data.ParameterDirection.Input);
                    if (strStatus == "Active")
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 1, System.Data.ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", System.Data.DbType.Int32, 0, System.Data.ParameterDirection.Input);
                    }
                }
                // Outputs are read back after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No schema prefix here, unlike the plain value procedure.
                vObj_CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetInventoryCommonMasterValue", vObj_Dataset, TableNameList, spParameters);

                String responceCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                String msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The local list and the property end up as one list, filled below.
                List<CommonMasterValueList> objCommonMasterValueList = new List<CommonMasterValueList>();
                this.objCommonMasterValueList = objCommonMasterValueList;
                if (vObj_Dataset != null)
                {
                    if (vObj_Dataset.Tables[0].Rows.Count > 0)
                    {
                        // Same nine columns as the plain value method; a DBNull integer column
                        // throws and the call returns code "0".
                        foreach (System.Data.DataRow dr in vObj_Dataset.Tables[0].Rows)
                        {
                            objCommonMasterValueList.Add(new CommonMasterValueList
                            {
                                CommonMasterValueId = Convert.ToInt32(dr["CommonMasterValueId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                CommonMasterName = Convert.ToString(dr["CommonMasterName"]),
                                PriorityNo = Convert.ToInt32(dr["PriorityNo"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }
                        // Rows are returned inside one CommonMasterBO.
                        List<CommonMasterBO> _data = new List<CommonMasterBO>();
                        _data.Add(new CommonMasterBO
                        {
                            commonMasterValueList = objCommonMasterValueList,

                        });
                        // Procedure outputs are copied only when at least one row came back.
                        objResponseCommonMasterBO.responseCode = responceCode;
                        objResponseCommonMasterBO.responseMessage = msg;
                        objResponseCommonMasterBO.RecordCount = vObj_Dataset.Tables[0].Rows.Count;
                        objResponseCommonMasterBO.responseObject = _data;
                    }
                    else
                    {
                        // An empty result reports the fixed message and code "0" instead of the
                        // procedure's outputs.
                        objResponseCommonMasterBO.responseMessage = "Recorc not exist in database";
                        objResponseCommonMasterBO.RecordCount = 0;
                        objResponseCommonMasterBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace(ex, true);
                // Any exception becomes code "0" with its message.
                objResponseCommonMasterBO.responseCode = "0";
                objResponseCommonMasterBO.responseMessage = ex.Message;
            }
            return objResponseCommonMasterBO;
        }
    }
}
