/*
 * Saves, updates, lists and changes the status of section records through one SQL Server stored
 * procedure, reached via a lazily created shared instance. SaveUpdateGetSectionMaster reads the
 * connection string from the application's "Setting" hashtable, fills parameters according to the
 * Action text, runs the procedure and reads its @Rcode and @Rmessage outputs. Only the get action
 * turns the first result table into SectionMasterList entries; every other action returns just the
 * procedure's code and message. Exceptions are caught and returned as code "0" with the
 * exception's message.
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
    public class SectionMaster
    {
        private static SectionMaster sectionMaster = null;
        /// <summary>
        /// Creates the shared instance on first read and returns the same object afterwards. The
        /// method below keeps all its working data in locals.
        /// </summary>
        public static SectionMaster _getInstance
        {
            get
            {

                if (sectionMaster == null)
                {
                    sectionMaster = new SectionMaster();

                }
                return sectionMaster;
            }
        }

        public List<SectionMasterList> objSectionMasterList
        {
            get;
            set;
        }

        public ResponseSectionMasterBO SaveUpdateGetSectionMaster(SectionMasterBO objSectionMasterBO)
        {
            ResponseSectionMasterBO objResponseBO = new ResponseSectionMasterBO();

            try
            {
                DataSet dsResults = new DataSet();
                DataTable dtResult = new DataTable();
                // Needs a live web request for HttpContext.Current and the application's "Setting"
                // hashtable.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenname = { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objSectionMasterBO.Action, ParameterDirection.Input);
                string SectionCode = "";
                string SectionName = "";
                string IsActive = "";
                int BranchId = 0;
                // SchoolId is filled only by the get branch. Save and update send it as 0, because
                // they read no SchoolId from the items.
                int SchoolId = 0;
                int SectionMasterId = 0;
                if (objSectionMasterBO.Action.ToLower() == "save")
                {
                    // Only the last item counts. An empty list sends an empty code and name,
                    // BranchId 0 and IsActive 0.
                    foreach (var item in objSectionMasterBO.sectionMasterList)
                    {
                        SectionCode = item.SectionCode;
                        SectionName = item.SectionName;
                        BranchId = item.BranchId;
                        IsActive = item.IsActive;
                    }
                    sp.Add("@SectionMasterId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionName", DbType.String, SectionName, ParameterDirection.Input);
                    sp.Add("@SectionCode", DbType.String, SectionCode, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, SchoolId, ParameterDirection.Input);
                    // Any casing of "active" gives 1, and any other text, including an empty
                    // string, gives 0. A null IsActive throws at ToLower.
                    if (IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objSectionMasterBO.Action.ToLower() == "update")
                {
                    // Same as save, except that SectionMasterId comes from the last item instead
                    // of DBNull.
                    foreach (var item in objSectionMasterBO.sectionMasterList)
                    {
                        SectionCode = item.SectionCode;
                        SectionName = item.SectionName;
                        BranchId = item.BranchId;
                        IsActive = item.IsActive;
                        SectionMasterId = item.SectionMasterId;
                    }
                    sp.Add("@SectionMasterId", DbType.Int32, SectionMasterId, ParameterDirection.Input);
                    sp.Add("@SectionName", DbType.String, SectionName, ParameterDirection.Input);
                    sp.Add("@SectionCode", DbType.String, SectionCode, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, SchoolId, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objSectionMasterBO.Action.ToLower() == "get")
                {
                    // Get filters by the BranchId and SchoolId of the last item, and an empty list
                    // sends both as 0. Id, name, code and status go as DBNull.
                    foreach (var item in objSectionMasterBO.sectionMasterList)
                    {
                        BranchId = item.BranchId;
                        SchoolId = item.SchoolId;
                    }
                    sp.Add("@SectionMasterId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionCode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, SchoolId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objSectionMasterBO.Action.ToLower() == "changestatus")
                {
                    // This branch adds no @SchoolId parameter at all. It sends only the id, the
                    // branch and the status, with name and code as DBNull.
                    foreach (var item in objSectionMasterBO.sectionMasterList)
                    {
                        SectionMasterId = item.SectionMasterId;
                        BranchId = item.BranchId;
                        IsActive = item.IsActive;
                    }
                    sp.Add("@SectionMasterId", DbType.Int32, SectionMasterId, ParameterDirection.Input);
                    sp.Add("@SectionName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionCode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    // This comparison is case-sensitive and tolerates null, unlike the other
                    // branches. Only exactly "Active" gives 1, so "active" or null gives 0.
                    if (IsActive == "Active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetSection", ds, tablenname, sp);
                String responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Rows are read only for get. Save, update and changestatus report the procedure's
                // code and message unchanged, even if the procedure returns rows.
                if (objSectionMasterBO.Action.ToLower() == "get")
                {
                    List<SectionMasterList> objSectionMasterList = new List<SectionMasterList>();

                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[0].Rows)
                            {
                                // Copies each row by column name. DBNull text becomes an empty
                                // string, and DBNull in an id column makes Convert.ToInt32 throw.
                                objSectionMasterList.Add(new SectionMasterList
                                {
                                    SectionMasterId = Convert.ToInt32(row["SectionMasterId"]),
                                    SectionCode = Convert.ToString(row["SectionCode"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    IsActive = Convert.ToString(row["IsActive"]),
                                    BranchId = Convert.ToInt32(row["BranchId"]),
                                    BranchName = Convert.ToString(row["BranchName"]),
                                    SchoolId = Convert.ToInt32(row["SchoolId"]),
                                    SchoolName = Convert.ToString(row["SchoolName"])
                                });
                            }
                            // All rows go into one SectionMasterBO, so responseObject has a single
                            // element and RecordCount carries the row count.
                            List<SectionMasterBO> sectionMasterBOslist = new List<SectionMasterBO>();
                            sectionMasterBOslist.Add(new SectionMasterBO()
                            {
                                sectionMasterList = objSectionMasterList,
                            });
                            objResponseBO.responseCode = responseCode;
                            objResponseBO.responseMessage = responseMessage;
                            objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                            objResponseBO.responseObject = sectionMasterBOslist;
                        }
                        else
                        {
                            // When get returns no rows, the procedure's code and message are
                            // replaced by code "0" and this fixed text.
                            objResponseBO.responseMessage = "Recorc not exist in database";
                            objResponseBO.RecordCount = 0;
                            objResponseBO.responseCode = "0";
                        }
                    }

                }
                else
                {
                    objResponseBO.responseCode = responseCode;
                    objResponseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing first result table, comes back as code "0" with
                // the exception's message.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }

            return objResponseBO;
        }

    }
}
