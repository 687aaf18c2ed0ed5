/*
 * Saves, updates or lists fine settings through a single stored procedure,
 * Fee.AddUpdateGetFineSetting, choosing which parameters to send from the request's Action.
 * SaveUpdateGetFineSetting is reached through the lazily created _getInstance. It copies values
 * from the request's fineSettingList into locals and adds a parameter set for "save", "update" or
 * "get". It then runs the procedure, reads @Rcode and @Rmessage, and maps every returned row back
 * into FineSettingList objects wrapped in one FineSettingBO. The text IsActive value goes in as 1
 * or 0 and comes back as the column's text, and errors end as code "0" with the exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class FineSetting
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterward.
        /// </summary>
        private static FineSetting fineSetting;
        public static FineSetting _getInstance
        {
            get
            {
                if (fineSetting == null)
                {
                    fineSetting = new FineSetting();
                }
                return fineSetting;
            }
        }

        /// <summary>
        /// Lives on the shared instance. SaveUpdateGetFineSetting builds its rows in a per-call list instead.
        /// </summary>
        public List<FineSettingList> objFineSettingList { get; set; }

        public ResponseFineSettingBO SaveUpdateGetFineSetting(FineSettingBO objFineSettingBO)
        {
            ResponseFineSettingBO _response = new ResponseFineSettingBO();
            try
            {
                DataSet dsFineSetting = new DataSet();
                DataTable dt = new DataTable();

                SpParameters objSpParam = null;
                Hashtable oHasTbl = new Hashtable();
                // The connection string is read from the "Setting" Hashtable in application state.
                // Without a current HTTP request or that entry, this throws and the catch block
                // answers.
                CommandExecutor objCommandExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet dsFine = new DataSet();
                string[] stDataSetName = { "Fine Setting" };
                objSpParam = new SpParameters(RdbmsType.SqlServer);

                objSpParam.Add("@Action", DbType.String, objFineSettingBO.Action, ParameterDirection.Input);

                string fineMode = "";
                string applyFor = "";
                string isActive = "";
                int bId = 0;
                int fsId = 0;
                int createdBy = 0;

                // Action is matched ignoring case, and a null Action throws here. Any value other
                // than save, update or get sends only @Action plus the two output parameters.
                if (objFineSettingBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last item's values reach the
                    // procedure. An empty list sends BranchId 0, empty mode and apply-for strings,
                    // and IsActive 0. A null list throws and ends in the catch block.
                    foreach (FineSettingList item in objFineSettingBO.fineSettingList)
                    {
                        bId = item.BranchId;
                        fsId = item.FineSettingId;
                        fineMode = item.FineMode;
                        applyFor = item.ApplyFor;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                    }
                    // A save sends @FineSettingId as DBNull, even though fsId was read from the
                    // item.
                    objSpParam.Add("@FineSettingId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@FineMode", DbType.String, fineMode, ParameterDirection.Input);
                    objSpParam.Add("@ApplyFor", DbType.String, applyFor, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    // Only the text "active" in any case maps to 1, so "Inactive", "yes" or "" all
                    // map to 0. A null IsActive on the last item throws here.
                    if (isActive.ToLower() == "active")
                    {
                        objSpParam.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParam.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFineSettingBO.Action.ToLower() == "update")
                {
                    foreach (FineSettingList item in objFineSettingBO.fineSettingList)
                    {
                        bId = item.BranchId;
                        fsId = item.FineSettingId;
                        fineMode = item.FineMode;
                        applyFor = item.ApplyFor;
                        isActive = item.IsActive;
                        createdBy = item.CreatedBy;
                    }
                    // An update sends the last item's FineSettingId where a save sends DBNull. The
                    // other values are taken from the same item.
                    objSpParam.Add("@FineSettingId", DbType.Int32, fsId, ParameterDirection.Input);
                    objSpParam.Add("@FineMode", DbType.String, fineMode, ParameterDirection.Input);
                    objSpParam.Add("@ApplyFor", DbType.String, applyFor, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.String, bId, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, createdBy, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        objSpParam.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParam.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objFineSettingBO.Action.ToLower() == "get")
                {
                    // For "get", only BranchId is taken from the list, again from its last item.
                    // Every other input is sent as DBNull.
                    foreach (FineSettingList item in objFineSettingBO.fineSettingList)
                    {
                        bId = item.BranchId;
                    }
                    objSpParam.Add("@FineSettingId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@FineMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@ApplyFor", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@BranchId", DbType.Int32, bId, ParameterDirection.Input);
                    objSpParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParam.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The first result set is loaded as a table named "Fine Setting" and read as
                // Tables[0]. If no result set is returned, that indexing throws into the catch
                // block.
                objCommandExec.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFineSetting", dsFine, stDataSetName, objSpParam);

                string res_code = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string res_msg = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                List<FineSettingList> objFineSettingList = new List<FineSettingList>();

                if (dsFine != null)
                {

                    if (dsFine.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsFine.Tables[0].Rows)
                        {
                            // Every mapped column must be present in the result. A DBNull in
                            // BranchId, FineSettingId or CreatedBy makes Convert.ToInt32 throw,
                            // while DBNull text columns become empty strings.
                            objFineSettingList.Add(new FineSettingList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FineSettingId = Convert.ToInt32(dr["FineSettingId"]),
                                FineMode = Convert.ToString(dr["FineMode"]),
                                ApplyFor = Convert.ToString(dr["ApplyFor"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                        List<FineSettingBO> clsfineSetting = new List<FineSettingBO>();
                        clsfineSetting.Add(new FineSettingBO { fineSettingList = objFineSettingList });
                        // Any action whose procedure returns rows is reported the same way, with
                        // the procedure's own code and message and the row count.
                        _response.responseCode = res_code;
                        _response.responseMessage = res_msg;
                        _response.RecordCount = dsFine.Tables[0].Rows.Count;
                        _response.responseObject = clsfineSetting;
                    }
                    else
                    {
                        // Zero rows, even after a save or update, replaces the procedure's code
                        // and message with "0" and a fixed message, and leaves responseObject
                        // unset.
                        _response.responseMessage = "Record not exist in database";
                        _response.RecordCount = 0;
                        _response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace t = new StackTrace();
                _response.responseCode = "0";
                _response.responseMessage = ex.Message;
            }
            return _response;
        }
    }
}
