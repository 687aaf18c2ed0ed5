/*
 * Manages vendor records through the Mess.AddUpdateGetSaveVendorMaster procedure, which serves
 * save, update, status change and get actions. The action decides which fields are copied from the
 * request's VendorsList into local values, all of which start as 0 or empty strings. The full
 * parameter set is then sent whatever the action, so fields an action does not use go out at those
 * defaults. The first result set is turned into VendorsList entries, wrapped in one
 * SaveVendorMasterBO for the reply and also stored on the shared instance. Any exception is caught
 * and returned as code "0" with its message.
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
    public class SaveVendorMaster
    {
        /// <summary>
        /// Created on the first read of _getInstance and shared by every later caller, so
        /// objVendorsList reflects the most recent call that reached the result handling.
        /// </summary>
        private static SaveVendorMaster objectSaveVendorMaster;
        public static SaveVendorMaster _getInstance
        {
            get
            {
                if (objectSaveVendorMaster == null)
                {
                    objectSaveVendorMaster = new SaveVendorMaster();
                }
                return objectSaveVendorMaster;
            }
        }
        public List<VendorsList> objVendorsList
        {
            get; set;
        }
        public List<DocumentList> objDocumentList
        {
            get; set;
        }
        /// <summary>
        /// Add, Update, ChangeStatus and Get Record from SaveVendorMaster Table
        /// </summary>
        /// <param name="objSaveVendorMasterBO"></param>
        /// <returns>ResponseSaveVendorMasterBO</returns>
        public ResponseSaveVendorMasterBO AddSaveGetSaveVendorMaster(SaveVendorMasterBO objSaveVendorMasterBO)
        {
            DataSet _data = new DataSet();
            string _responseCode = "";
            string _responseResult = "";

            ResponseSaveVendorMasterBO objResponseSaveVendorMasterBO = new ResponseSaveVendorMasterBO();
            try
            {
                // Read from the "Setting" hashtable in application state; without a current HTTP
                // context this throws and the catch answers code "0".
                var Conn = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Defaults for every field the chosen action does not fill: 0 for the two ids and
                // empty strings for the text fields and IsActive.
                int _BranchId = 0;
                int _Id = 0;
                string _VendorName = "";
                string _OwnerName = ""; 
                string _MobileNo = "";
                string _OtherContactNo = "";
                string _State = "";
                string _City = "";
                string _Address = "";
                string _GSTNo = "";
                string _PanNo = "";
                string _RegistrationNo = "";
                string _WebSite = "";
                string _MailId = "";
                string _OtherDetails = "";
                string _IsActive = "";

                // Action is compared in lower case, so "Save" and "SAVE" both match; a null Action
                // throws into the catch.
                if (objSaveVendorMasterBO.Action.ToLower() == "save" || objSaveVendorMasterBO.Action.ToLower() == "update")
                {
                    // Each pass overwrites the same locals, so only the last list entry reaches
                    // the procedure. With two entries the second one's values are sent; an empty
                    // list leaves every default in place, and a null list throws into the catch.
                    foreach (var item in objSaveVendorMasterBO.VendorsList)
                    {
                        // A save always sends Id 0 whatever the entry holds, while an update sends
                        // the entry's own Id.
                        if (objSaveVendorMasterBO.Action.ToLower() == "save")
                        {
                            _Id = 0;
                        }
                        else
                        {
                            _Id = item.Id;
                        }
                        _BranchId = item.BranchId;
                        _VendorName = item.VendorName;
                        _OwnerName = item.OwnerName;
                        _MobileNo = item.MobileNo;
                        _OtherContactNo = item.OtherContactNo;
                        _State = item.State;
                        _City = item.City;
                        _Address = item.Address;
                        _GSTNo = item.GSTNo;
                        _PanNo = item.PanNo;
                        _RegistrationNo = item.RegistrationNo;
                        _WebSite = item.WebSite;
                        _MailId = item.MailId;
                        _OtherDetails = item.OtherDetails;
                        _IsActive = item.IsActive;
                    }
                }
                else if (objSaveVendorMasterBO.Action.ToLower() == "changestatus")
                {
                    // A status change sends only the Id, branch and IsActive; every other vendor
                    // field stays empty.
                    foreach (var item in objSaveVendorMasterBO.VendorsList)
                    {
                        _Id = item.Id;
                        _BranchId = item.BranchId;
                        _IsActive = item.IsActive;
                    }
                }
                else if (objSaveVendorMasterBO.Action.ToLower() == "get")
                {
                    // A get passes only the branch; all other inputs stay at their defaults.
                    foreach (var item in objSaveVendorMasterBO.VendorsList)
                    {
                        _BranchId = item.BranchId;
                    }
                }
                CommandExecutor cmdManger = new CommandExecutor(Conn, true);
                string[] _tables = { "SaveVendorMaster" };
                SpParameters _parms = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Every action sends this same parameter list. @CreatedBy comes from the request
                // object itself, not from the list entries.
                _parms.Add("@Action", DbType.String, objSaveVendorMasterBO.Action, ParameterDirection.Input);
                _parms.Add("@CreatedBy", DbType.Int32, objSaveVendorMasterBO.CreatedBy, ParameterDirection.Input);
                _parms.Add("@Id", DbType.Int32, _Id, ParameterDirection.Input);
                _parms.Add("@BranchId", DbType.Int32, _BranchId, ParameterDirection.Input);
                _parms.Add("@VendorName", DbType.String, _VendorName, ParameterDirection.Input);
                _parms.Add("@OwnerName", DbType.String, _OwnerName, ParameterDirection.Input);
                _parms.Add("@MobileNo", DbType.String, _MobileNo, ParameterDirection.Input);
                _parms.Add("@OtherContactNo", DbType.String, _OtherContactNo, ParameterDirection.Input);
                _parms.Add("@State", DbType.String, _State, ParameterDirection.Input);
                _parms.Add("@City", DbType.String, _City, ParameterDirection.Input);
                _parms.Add("@Address", DbType.String, _Address, ParameterDirection.Input);
                _parms.Add("@GSTNo", DbType.String, _GSTNo, ParameterDirection.Input);
                _parms.Add("@PanNo", DbType.String, _PanNo, ParameterDirection.Input);
                _parms.Add("@RegistrationNo", DbType.String, _RegistrationNo, ParameterDirection.Input);
                _parms.Add("@WebSite", DbType.String, _WebSite, ParameterDirection.Input);
                _parms.Add("@MailId", DbType.String, _MailId, ParameterDirection.Input);
                _parms.Add("@OtherDetails", DbType.String, _OtherDetails, ParameterDirection.Input);

                // Only the exact text "1" counts as active; "true", "Active", an empty string or a
                // null all send false.
                if (_IsActive == "1")
                {
                    _parms.Add("@IsActive", DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                    _parms.Add("@IsActive", DbType.String, false, ParameterDirection.Input);
                }

                _parms.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdManger.ExecuteDataSet(CommandType.StoredProcedure, "Mess." + "AddUpdateGetSaveVendorMaster", _data, _tables, _parms);

                List<VendorsList> _vendorsList = new List<VendorsList>();

                // Convert.ToString yields an empty string when an output value is null or DBNull.
                _responseCode = Convert.ToString(_parms.GetOutputParamValue("@Rcode"));
                _responseResult = Convert.ToString(_parms.GetOutputParamValue("@Rmessage"));

                if (_data != null)
                {
                    // If the procedure returns no result set, this index throws after the call has
                    // already run, and the catch then reports code "0".
                    if (_data.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in _data.Tables[0].Rows)
                        {
                            // State and City are read from the StateName and CityName columns. A
                            // missing column or a DBNull BranchId throws and discards the whole
                            // reply.
                            _vendorsList.Add(new VendorsList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                VendorName = Convert.ToString(dr["VendorName"]),
                                OwnerName = Convert.ToString(dr["OwnerName"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                OtherContactNo = Convert.ToString(dr["OtherContactNo"]),
                                State = Convert.ToString(dr["StateName"]),
                                City = Convert.ToString(dr["CityName"]),
                                Address = Convert.ToString(dr["Address"]),
                                GSTNo = Convert.ToString(dr["GSTNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                                WebSite = Convert.ToString(dr["WebSite"]),
                                MailId = Convert.ToString(dr["MailId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                            });
                        }
                    }
                    // The rows are wrapped in a single SaveVendorMasterBO, and RecordCount is the
                    // row count of the first set, 0 when it is empty.
                    List<SaveVendorMasterBO> _response = new List<SaveVendorMasterBO>();
                    objVendorsList = _vendorsList;
                    _response.Add(new SaveVendorMasterBO() { VendorsList = _vendorsList });
                    objResponseSaveVendorMasterBO.responseCode = _responseCode;
                    objResponseSaveVendorMasterBO.RecordCount = _data.Tables[0].Rows.Count;
                    objResponseSaveVendorMasterBO.responseObject = _response;
                    objResponseSaveVendorMasterBO.responseMessage = _responseResult;
                }
            }
            catch (Exception Ex)
            {
                // When an exception lands here, responseObject keeps whatever the response object
                // was constructed with.
                objResponseSaveVendorMasterBO.responseCode = "0";
                objResponseSaveVendorMasterBO.responseMessage = Ex.Message;
                objResponseSaveVendorMasterBO.RecordCount = 0;
            }
            return objResponseSaveVendorMasterBO;
        }
    }
}
