/*
 * Handles save, update, status change and fetch for firm records by sending one request to the
 * StockInventory.AddUpdateGetFirmMaster stored procedure. AddSaveGetFirmMaster reads the
 * connection string from the application-level "Setting" table. It picks out the fields that the
 * request's Action needs and sends every parameter on each call, with unused ones left at 0, an
 * empty string or false. It then turns the first result table into FirmList rows inside a response
 * object. Callers reach the method through the shared instance from _getInstance. Any exception is
 * reported as response code "0" with the exception message, never thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;

namespace BusinessLayer.StockInventory.API
{
    public class FirmMaster
    {
        /// <summary>
        /// Backing field for _getInstance; null until the property is first read, then it holds the
        /// one instance for the life of the process.
        /// </summary>
        private static FirmMaster objectFirmMaster;
        #region ServiceInstantiationMethod
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read,
        /// so the objFirmList property is shared by all callers.
        /// </summary>
        public static FirmMaster _getInstance
        {
            get
            {
                if (objectFirmMaster == null)
                {
                    objectFirmMaster = new FirmMaster();
                }
                return objectFirmMaster;
            }
        }
        #endregion ServiceInstantiationMethod

        /// <summary>
        /// Instance state on a shared instance: each call points this at its own local list, from
        /// which its response is built.
        /// </summary>
        public List<FirmList> objFirmList { get; set; }

        public ResponseFirmMasterBO AddSaveGetFirmMaster(FirmMasterBO objFirmMasterBO)
        {
            // Passed to the executor to be filled, then read back as Tables[0] below.
            DataSet dtout = new DataSet();
            string RCode = "";
            string Rmessage = "";
            ResponseFirmMasterBO objResponseFirmMasterBO = new ResponseFirmMasterBO();

            try
            {
                System.Collections.Hashtable appSetting = new System.Collections.Hashtable();
                // If the "Setting" entry is missing, the cast yields null and the indexer throws.
                // The catch block then returns code "0" with that message.
                string ConnString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Defaults that are sent when an Action does not set a field. For example, a "get"
                // request leaves FirmName as "" and Id as 0.
                int BranchId = 0;
                int Id = 0;

                string FirmName = "";
                string OwnerName = "";
                string MobileNo = "";
                string OtherContactNo = "";
                string State = "";
                string City = "";
                string Address = "";
                string GSTNo = "";
                string PanNo = "";
                string RegistrationNo = "";
                string WebSite = "";
                string MailId = "";
                string OtherDetails = "";
                string IsActive = "";

                // ToLower is called on Action before any check, so a null Action throws here and
                // ends in the catch block.
                if (objFirmMasterBO.Action.ToLower() == "save" || objFirmMasterBO.Action.ToLower() == "update")
                {
                    // The loop overwrites the same locals on each pass, so only the last entry of
                    // FirmList reaches the procedure. For example, with two entries the second
                    // one's values are sent. An empty list leaves every default in place, and a
                    // null list throws.
                    foreach (FirmList objFirmListModel in objFirmMasterBO.FirmList)
                    {
                        // A save always sends Id 0, whatever Id the entry carries; an update sends
                        // the entry's Id.
                        if (objFirmMasterBO.Action.ToLower() == "save")
                        {
                            Id = 0;
                        }
                        else
                        {
                            Id = objFirmListModel.Id;
                        }
                        BranchId = objFirmListModel.BranchId;
                        FirmName = objFirmListModel.FirmName;
                        OwnerName = objFirmListModel.OwnerName;
                        MobileNo = objFirmListModel.MobileNo;
                        OtherContactNo = objFirmListModel.OtherContactNo;
                        State = objFirmListModel.State;
                        City = objFirmListModel.City;
                        Address = objFirmListModel.Address;
                        GSTNo = objFirmListModel.GSTNo;
                        PanNo = objFirmListModel.PanNo;
                        RegistrationNo = objFirmListModel.RegistrationNo;
                        WebSite = objFirmListModel.WebSite;
                        MailId = objFirmListModel.MailId;
                        OtherDetails = objFirmListModel.OtherDetails;
                        IsActive = objFirmListModel.IsActive;
                    }
                }
                else if (objFirmMasterBO.Action.ToLower() == "changestatus")
                {
                    // A status change carries only Id, BranchId and IsActive. All text fields stay
                    // "".
                    foreach (FirmList objFirmListModel in objFirmMasterBO.FirmList)
                    {
                        Id = objFirmListModel.Id;
                        BranchId = objFirmListModel.BranchId;
                        IsActive = objFirmListModel.IsActive;
                    }
                }
                else if (objFirmMasterBO.Action.ToLower() == "get")
                {
                    // A fetch takes only BranchId from the last entry. Id stays 0 and IsActive
                    // stays "", which becomes false below.
                    foreach (FirmList objFirmListModel in objFirmMasterBO.FirmList)
                    {
                        BranchId = objFirmListModel.BranchId;
                    }
                }

                // The executor runs against the connection string read above; the second argument
                // is passed as true.
                dal.CommandExecutor objCmdExecutor = new dal.CommandExecutor(ConnString, true);
                // Name given to the result table; the code below reads it by index 0, not by this
                // name.
                string[] tableNames = { "LoanMaster" };
                dal.SpParameters objcol = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Every parameter is added whatever the Action, so the procedure always receives
                // the full set. Fields the Action did not set arrive as 0 or "".
                objcol.Add("@Action", DbType.String, objFirmMasterBO.Action, ParameterDirection.Input);
                objcol.Add("@CreatedBy", DbType.Int32, objFirmMasterBO.CreatedBy, ParameterDirection.Input);
                objcol.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                objcol.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                objcol.Add("@FirmName", DbType.String, FirmName, ParameterDirection.Input);
                objcol.Add("@OwnerName", DbType.String, OwnerName, ParameterDirection.Input);
                objcol.Add("@MobileNo", DbType.String, MobileNo, ParameterDirection.Input);
                objcol.Add("@OtherContactNo", DbType.String, OtherContactNo, ParameterDirection.Input);
                objcol.Add("@State", DbType.String, State, ParameterDirection.Input);
                objcol.Add("@City", DbType.String, City, ParameterDirection.Input);
                objcol.Add("@Address", DbType.String, Address, ParameterDirection.Input);
                objcol.Add("@GSTNo", DbType.String, GSTNo, ParameterDirection.Input);
                objcol.Add("@PanNo", DbType.String, PanNo, ParameterDirection.Input);
                objcol.Add("@RegistrationNo", DbType.String, RegistrationNo, ParameterDirection.Input);
                objcol.Add("@WebSite", DbType.String, WebSite, ParameterDirection.Input);
                objcol.Add("@MailId", DbType.String, MailId, ParameterDirection.Input);
                objcol.Add("@OtherDetails", DbType.String, OtherDetails, ParameterDirection.Input);
                // Only the exact string "1" sends true. Null, "", "true" or "0" all send false.
                if (IsActive == "1")
                {
                    objcol.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                    objcol.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                }

                // The request's IP address, taken from CommonMethods, is sent with each call.
                objcol.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters; their values are read back through objcol after the procedure
                // runs.
                objcol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objcol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Runs the procedure, filling dtout with the result sets under the names in
                // tableNames.
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AddUpdateGetFirmMaster", dtout, tableNames, objcol);

                List<FirmList> objFirmList = new List<FirmList>();
                // Points the shared property at this call's list, so the list it refers to after
                // the call belongs to the latest request.
                this.objFirmList = objFirmList;
                // Convert.ToString turns a null output into "", so a missing @Rcode yields an
                // empty responseCode rather than an exception.
                RCode = Convert.ToString(objcol.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(objcol.GetOutputParamValue("@Rmessage"));

                // dtout was created at the start of the method, so this branch is taken. Tables[0]
                // then throws if the procedure returned no result set, which ends in the catch
                // block with code "0".
                if (dtout != null)
                {
                    if (dtout.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in dtout.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull Id or BranchId, so such a row
                            // sends the whole call to the catch block. Convert.ToString turns
                            // DBNull text columns into "".
                            objFirmList.Add(new FirmList
                            {
                                Id = Convert.ToInt32(data["Id"]),
                                BranchId = Convert.ToInt32(data["BranchId"]),
                                BranchName = Convert.ToString(data["BranchName"]),
                                FirmName = Convert.ToString(data["FirmName"]),
                                OwnerName = Convert.ToString(data["OwnerName"]),
                                MobileNo = Convert.ToString(data["MobileNo"]),
                                OtherContactNo = Convert.ToString(data["OtherContactNo"]),
                                State = Convert.ToString(data["State"]),
                                City = Convert.ToString(data["City"]),
                                Address = Convert.ToString(data["Address"]),
                                GSTNo = Convert.ToString(data["GSTNo"]),
                                PanNo = Convert.ToString(data["PanNo"]),
                                RegistrationNo = Convert.ToString(data["RegistrationNo"]),
                                WebSite = Convert.ToString(data["WebSite"]),
                                MailId = Convert.ToString(data["MailId"]),
                                OtherDetails = Convert.ToString(data["OtherDetails"]),
                                IsActive = Convert.ToString(data["IsActive"])
                            });
                        }
                    }

                    // The rows are wrapped in a single FirmMasterBO whose FirmList holds them, and
                    // responseObject is a one-element list.
                    List<FirmMasterBO> objFirmModelBO = new List<FirmMasterBO>();
                    objFirmModelBO.Add(new FirmMasterBO { FirmList = objFirmList });

                    objResponseFirmMasterBO.responseCode = RCode;
                    // RecordCount is the row count of the first table for every Action, save and
                    // update included.
                    objResponseFirmMasterBO.RecordCount = dtout.Tables[0].Rows.Count;
                    objResponseFirmMasterBO.responseObject = objFirmModelBO;
                    objResponseFirmMasterBO.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Code "0" marks a failure caught here. The message is the exception text, and
                // responseObject is left unset.
                objResponseFirmMasterBO.responseCode = "0";
                objResponseFirmMasterBO.responseMessage = ex.Message;
                objResponseFirmMasterBO.RecordCount = 0;
            }
            return objResponseFirmMasterBO;
        }
    }
}
