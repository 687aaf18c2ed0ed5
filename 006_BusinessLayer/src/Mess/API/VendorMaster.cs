/*
 * Runs the mess module's vendor operations through SQL Server stored procedures and maps their
 * results back into business objects. AddSaveGetVendorMaster turns the request's Action and vendor
 * fields into parameters for Mess.AddUpdateGetVendorMaster, then maps the vendor table and
 * document table it returns into one VendorMasterBO. SaveVendorMaster does the same for save and
 * update only, also sending document rows as a table-valued parameter to Mess.AddVendor, and
 * reports just a status code and message. Both read the connection string from the application's
 * "Setting" hashtable and overwrite the instance's list properties on every call. Any exception is
 * turned into responseCode "0" carrying the exception text.
 */
using BusinessLayer.Mess.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.Mess.API
{
    /// <summary>
    /// Reached through _getInstance, so callers normally share one instance and therefore share the
    /// objVendorList and objMessDocumentList properties.
    /// </summary>
    public class VendorMaster
    {
        private static VendorMaster objectVendorMaster;
        /// <summary>
        /// Creates the instance on first access and hands back that same object on every later
        /// access.
        /// </summary>
        public static VendorMaster _getInstance
        {
            get
            {
                if (objectVendorMaster == null)
                {
                    objectVendorMaster = new VendorMaster();
                }

                return objectVendorMaster;
            }

        }

        /// <summary>
        /// Overwritten by every call: AddSaveGetVendorMaster points these at the very lists it
        /// fills and returns, while SaveVendorMaster resets them to empty lists.
        /// </summary>
        public List<VendorList> objVendorList { get; set; }
        public List<MessDocumentList> objMessDocumentList { get; set; }

        /// <summary>
        /// Handles the save, update, changestatus and get actions in one procedure call and returns
        /// vendors plus their documents; responseObject holds a single VendorMasterBO when the call
        /// completes without an exception.
        /// </summary>
        public ResponseVendorMasterBO AddSaveGetVendorMaster(VendorMasterBO objVendorMasterBO)
        {
            DataSet ds = new DataSet();
            string Rcode = string.Empty;
            string Remarks = string.Empty;
            ResponseVendorMasterBO objResponseVendorMasterBOQRY = new ResponseVendorMasterBO();
            try
            {
                System.Collections.Hashtable htStudentNotificationList = new System.Collections.Hashtable();
                // Reads the connection string through HttpContext, so this needs a live request;
                // if the context or setting is missing, the exception is caught and returned as
                // code "0".
                String strConString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // Defaults sent for any field the chosen action does not fill; for example "get"
                // sets only BranchId, so Id 0 and empty strings go to the procedure for everything
                // else.
                int BranchId = 0;
                int Id =0;
                
                string VendorName="";
                string OwnerName="";
                string MobileNo="";
                string ProfilePic="";
                string OtherContactNo="";
                string State="";
                string City="";
                string Address="";
                string GSTNo="";
                string PanNo="";
                string RegistrationNo="";
                string WebSite="";
                string MailId="";
                string OtherDetails="";
                string IsActive="";
                
                // Action is lower-cased before comparison, so "Save" and "SAVE" both match; a null
                // Action throws here and ends up in the catch block.
                if(objVendorMasterBO.Action.ToLower()== "save")
                {
                  // Each item overwrites the same locals, so only the last vendor in the list is
                  // sent; an empty list leaves the defaults. Id is forced to 0 so the procedure
                  // treats it as new.
                  foreach(VendorList objVendorList in objVendorMasterBO.VendorList)
                  {
                      Id = 0;
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                      VendorName = Convert.ToString(objVendorList.VendorName);
                      OwnerName = Convert.ToString(objVendorList.OwnerName);
                      MobileNo = Convert.ToString(objVendorList.MobileNo);
                      ProfilePic = Convert.ToString(objVendorList.ProfilePic);
                      OtherContactNo = Convert.ToString(objVendorList.OtherContactNo);
                      State = Convert.ToString(objVendorList.State);
                      City = Convert.ToString(objVendorList.City);
                      Address = Convert.ToString(objVendorList.Address);
                      GSTNo = Convert.ToString(objVendorList.GSTNo);
                      PanNo = Convert.ToString(objVendorList.PanNo);
                      RegistrationNo = Convert.ToString(objVendorList.RegistrationNo);
                      WebSite = Convert.ToString(objVendorList.WebSite);
                      MailId = Convert.ToString(objVendorList.MailId);
                      OtherDetails = Convert.ToString(objVendorList.OtherDetails);
                      IsActive = Convert.ToString(objVendorList.IsActive);
                  }
                
                }
                else if(objVendorMasterBO.Action.ToLower()== "update")
                {
                    // Same mapping as save, but the caller's Id is kept so the procedure knows
                    // which vendor to change.
                    foreach(VendorList objVendorList in objVendorMasterBO.VendorList)
                    {
                      Id = Convert.ToInt32(objVendorList.Id);
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                      VendorName = Convert.ToString(objVendorList.VendorName);
                      OwnerName = Convert.ToString(objVendorList.OwnerName);
                      MobileNo = Convert.ToString(objVendorList.MobileNo);
                      ProfilePic = Convert.ToString(objVendorList.ProfilePic);
                      OtherContactNo = Convert.ToString(objVendorList.OtherContactNo);
                      State = Convert.ToString(objVendorList.State);
                      City = Convert.ToString(objVendorList.City);
                      Address = Convert.ToString(objVendorList.Address);
                      GSTNo = Convert.ToString(objVendorList.GSTNo);
                      PanNo = Convert.ToString(objVendorList.PanNo);
                      RegistrationNo = Convert.ToString(objVendorList.RegistrationNo);
                      WebSite = Convert.ToString(objVendorList.WebSite);
                      MailId = Convert.ToString(objVendorList.MailId);
                      OtherDetails = Convert.ToString(objVendorList.OtherDetails);
                      IsActive = Convert.ToString(objVendorList.IsActive);
                    }
                }
                else if(objVendorMasterBO.Action.ToLower()== "changestatus")
                {
                  // Only Id, BranchId and IsActive are taken; the descriptive fields stay empty
                  // strings.
                  foreach(VendorList objVendorList in objVendorMasterBO.VendorList)
                  {
                      Id = Convert.ToInt32(objVendorList.Id);
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                      IsActive = Convert.ToString(objVendorList.IsActive);
                  }
                }
                else if(objVendorMasterBO.Action.ToLower()== "get")
                {
                  // Only the branch is taken, so a get request is filtered by BranchId alone; an
                  // unrecognised action falls through with all defaults and is still executed.
                  foreach(VendorList objVendorList in objVendorMasterBO.VendorList)
                  {
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                  }
                }
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(strConString, true);
                // The result tables are read by position below: index 0 as vendors, index 1 as
                // documents.
                string[] TableName = { "VendorMaster","VendorDocuments" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is passed with its original casing, not the lower-cased form used for
                // branching.
                objSpParam.Add("@Action", System.Data.DbType.String, objVendorMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@CreatedBy", System.Data.DbType.Int32, objVendorMasterBO.CreatedBy, ParameterDirection.Input);
                objSpParam.Add("@Id", System.Data.DbType.Int32, Id, ParameterDirection.Input);

                objSpParam.Add("@BranchId", System.Data.DbType.Int32, BranchId, ParameterDirection.Input);
                objSpParam.Add("@VendorName", System.Data.DbType.String, VendorName, ParameterDirection.Input);
                objSpParam.Add("@OwnerName", System.Data.DbType.String, OwnerName, ParameterDirection.Input);
                objSpParam.Add("@MobileNo", System.Data.DbType.String, MobileNo, ParameterDirection.Input);
                objSpParam.Add("@ProfilePic", System.Data.DbType.String, ProfilePic, ParameterDirection.Input);
                objSpParam.Add("@OtherContactNo", System.Data.DbType.String, OtherContactNo, ParameterDirection.Input);
                objSpParam.Add("@State", System.Data.DbType.String, State, ParameterDirection.Input);
                objSpParam.Add("@City", System.Data.DbType.String, City, ParameterDirection.Input);
                objSpParam.Add("@Address", System.Data.DbType.String, Address, ParameterDirection.Input);
                objSpParam.Add("@GSTNo", System.Data.DbType.String, GSTNo, ParameterDirection.Input);
                objSpParam.Add("@PanNo", System.Data.DbType.String, PanNo, ParameterDirection.Input);
                objSpParam.Add("@RegistrationNo", System.Data.DbType.String, RegistrationNo, ParameterDirection.Input);
                objSpParam.Add("@WebSite", System.Data.DbType.String, WebSite, ParameterDirection.Input);
                objSpParam.Add("@MailId", System.Data.DbType.String, MailId, ParameterDirection.Input);
                objSpParam.Add("@OtherDetails", System.Data.DbType.String, OtherDetails, ParameterDirection.Input);

                // Only the exact string "1" counts as active; "true", "True", an empty string or
                // anything else sends false.
                if(IsActive == "1")
                {
                  objSpParam.Add("@IsActive", System.Data.DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                  objSpParam.Add("@IsActive", System.Data.DbType.String, false, ParameterDirection.Input); 
                }

                objSpParam.Add("@IpAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters the procedure fills; they are read back only after
                // ExecuteDataSet returns.
                objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetVendorMaster", ds, TableName, objSpParam);
                // The properties are pointed at the same list objects that are filled below and
                // placed in the response, so they end up holding this call's results.
                List<VendorList> vendorRows = new List<VendorList>();
                List<MessDocumentList> documentRows = new List<MessDocumentList>();
                objVendorList = vendorRows;
                objMessDocumentList = documentRows;
  
                // The Int16 output becomes text, e.g. 1 becomes "1", and is passed to the caller
                // unchanged.
                Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));//It will give code from SP  
                Remarks = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));//It will give code from SP 

                // ds is created at the start, so this block runs whenever execution returned
                // without an exception, even when no rows came back.
                if (ds != null)
                {
                    // Documents are read only when the vendor table has rows; with no vendors,
                    // documentRows stays empty even if the second table has rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns a database NULL into an empty string, while
                            // Convert.ToInt32 on a NULL Id or BranchId throws and sends the whole
                            // call to the catch block.
                            vendorRows.Add(new VendorList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                VendorName = Convert.ToString(dr["VendorName"]),
                                OwnerName = Convert.ToString(dr["OwnerName"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                ProfilePic = Convert.ToString(dr["ProfilePic"]),
                                OtherContactNo = Convert.ToString(dr["OtherContactNo"]),
                                State = Convert.ToString(dr["State"]),
                                StateName = Convert.ToString(dr["StateName"]),
                                City = Convert.ToString(dr["City"]),
                                CityName = Convert.ToString(dr["CityName"]),
                                Address = Convert.ToString(dr["Address"]),
                                GSTNo = Convert.ToString(dr["GSTNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                                WebSite = Convert.ToString(dr["WebSite"]),
                                MailId = Convert.ToString(dr["MailId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });
                        }
                        // All documents land in one flat list; VendorId is what links each
                        // document to a vendor in vendorRows.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            documentRows.Add(new MessDocumentList
                            {
                                VendorId = Convert.ToInt32(dr["VendorId"]),
                                DocId = Convert.ToInt32(dr["DocId"]),
                                DocName = Convert.ToString(dr["DocName"]),
                                DocPath = Convert.ToString(dr["DocPath"])
                            });
                        }
                    }
                    // Both lists go inside one VendorMasterBO, so responseObject carries a single
                    // element rather than one per vendor.
                    var MessDocumentVendor = new List<VendorMasterBO>();
                    MessDocumentVendor.Add(new VendorMasterBO
                    {
                        VendorList = vendorRows,
                        MessDocumentList = documentRows,
                    });

                    objResponseVendorMasterBOQRY.responseCode = Rcode;
                    // RecordCount counts vendor rows only; documents are not included.
                    objResponseVendorMasterBOQRY.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseVendorMasterBOQRY.responseObject = MessDocumentVendor;
                    objResponseVendorMasterBOQRY.responseMessage = Remarks;
                }
            }
            catch (Exception ex)
            {
                // On any failure responseObject stays unset and the message is the raw exception
                // text.
                objResponseVendorMasterBOQRY.responseCode = "0";
                objResponseVendorMasterBOQRY.responseMessage = ex.Message;
                objResponseVendorMasterBOQRY.RecordCount = 0;
            }
            return objResponseVendorMasterBOQRY;
        }

        /// <summary>
        /// Saves or updates one vendor along with its document list through Mess.AddVendor and
        /// returns only the outcome; responseObject is never set here.
        /// </summary>
        public ResponseVendorMasterBO SaveVendorMaster(VendorMasterBO objSaveVendorMasterBO)
        {
            DataSet ds = new DataSet();
            // Untyped table whose column order matters: SQL Server maps a table-valued parameter
            // by column position, so DocId, DocName and DocPath must match the server-side table
            // type.
            DataTable dtMessDocumentList = new DataTable(); 
            dtMessDocumentList.Columns.Add("DocId");
            dtMessDocumentList.Columns.Add("DocName");
            dtMessDocumentList.Columns.Add("DocPath");
            string Rcode = string.Empty;
            string Remarks = string.Empty;
            ResponseVendorMasterBO objResponseVendorMasterBOQRY = new ResponseVendorMasterBO();
            try
            {
                System.Collections.Hashtable htStudentNotificationList = new System.Collections.Hashtable();
                String strConString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                int BranchId = 0;
                int Id =0;
                
                string VendorName="";
                string OwnerName="";
                string MobileNo="";
                string ProfilePic="";
                string OtherContactNo="";
                string State="";
                string City="";
                string Address="";
                string GSTNo="";
                string PanNo="";
                string RegistrationNo="";
                string WebSite="";
                string MailId="";
                string OtherDetails="";
                string IsActive="";
                
                // Same last-item-wins mapping as in AddSaveGetVendorMaster, with Id forced to 0 on
                // save; any action other than save or update sends all defaults and an empty
                // document table.
                if(objSaveVendorMasterBO.Action.ToLower()== "save")
                {
                  foreach(VendorList objVendorList in objSaveVendorMasterBO.VendorList)
                  {
                      Id = 0;
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                      VendorName = Convert.ToString(objVendorList.VendorName);
                      OwnerName = Convert.ToString(objVendorList.OwnerName);
                      MobileNo = Convert.ToString(objVendorList.MobileNo);
                      ProfilePic = Convert.ToString(objVendorList.ProfilePic);
                      OtherContactNo = Convert.ToString(objVendorList.OtherContactNo);
                      State = Convert.ToString(objVendorList.State);
                      City = Convert.ToString(objVendorList.City);
                      Address = Convert.ToString(objVendorList.Address);
                      GSTNo = Convert.ToString(objVendorList.GSTNo);
                      PanNo = Convert.ToString(objVendorList.PanNo);
                      RegistrationNo = Convert.ToString(objVendorList.RegistrationNo);
                      WebSite = Convert.ToString(objVendorList.WebSite);
                      MailId = Convert.ToString(objVendorList.MailId);
                      OtherDetails = Convert.ToString(objVendorList.OtherDetails);
                      IsActive = Convert.ToString(objVendorList.IsActive);
                  }
                  // Each document becomes one row in column order; these rows travel together in
                  // the single @List parameter.
                  foreach (MessDocumentList objMessDocumentList in objSaveVendorMasterBO.MessDocumentList)
                    {
                        dtMessDocumentList.Rows.Add(objMessDocumentList.DocId, objMessDocumentList.DocName, objMessDocumentList.DocPath);
                    }
                }
                else if(objSaveVendorMasterBO.Action.ToLower()== "update")
                {
                    foreach(VendorList objVendorList in objSaveVendorMasterBO.VendorList)
                    {
                      Id = Convert.ToInt32(objVendorList.Id);
                      BranchId = Convert.ToInt32(objVendorList.BranchId);
                      VendorName = Convert.ToString(objVendorList.VendorName);
                      OwnerName = Convert.ToString(objVendorList.OwnerName);
                      MobileNo = Convert.ToString(objVendorList.MobileNo);
                      ProfilePic = Convert.ToString(objVendorList.ProfilePic);
                      OtherContactNo = Convert.ToString(objVendorList.OtherContactNo);
                      State = Convert.ToString(objVendorList.State);
                      City = Convert.ToString(objVendorList.City);
                      Address = Convert.ToString(objVendorList.Address);
                      GSTNo = Convert.ToString(objVendorList.GSTNo);
                      PanNo = Convert.ToString(objVendorList.PanNo);
                      RegistrationNo = Convert.ToString(objVendorList.RegistrationNo);
                      WebSite = Convert.ToString(objVendorList.WebSite);
                      MailId = Convert.ToString(objVendorList.MailId);
                      OtherDetails = Convert.ToString(objVendorList.OtherDetails);
                      IsActive = Convert.ToString(objVendorList.IsActive);
                    }
                    // Update sends the full document list as well, so the procedure receives the
                    // complete set for the vendor.
                    foreach (MessDocumentList objMessDocumentList in objSaveVendorMasterBO.MessDocumentList)
                    {
                        dtMessDocumentList.Rows.Add(objMessDocumentList.DocId, objMessDocumentList.DocName, objMessDocumentList.DocPath); 
                    }
                }
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(strConString, true);
                // These names label the returned tables, but the dataset is not read after
                // execution in this method.
                string[] TableName = { "VendorsMaster","VendorsDocuments" };
                dal.SpParameters objSpParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParam.Add("@Action", System.Data.DbType.String, objSaveVendorMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@CreatedBy", System.Data.DbType.Int32, objSaveVendorMasterBO.CreatedBy, ParameterDirection.Input);
                // AddSQL with Structured passes the DataTable as a table-valued parameter, which
                // the plain Add calls with DbType do not do.
                objSpParam.AddSQL("@List", System.Data.SqlDbType.Structured, dtMessDocumentList, ParameterDirection.Input);
                objSpParam.Add("@Id", System.Data.DbType.Int32, Id, ParameterDirection.Input);

                objSpParam.Add("@BranchId", System.Data.DbType.Int32, BranchId, ParameterDirection.Input);
                objSpParam.Add("@VendorName", System.Data.DbType.String, VendorName, ParameterDirection.Input);
                objSpParam.Add("@OwnerName", System.Data.DbType.String, OwnerName, ParameterDirection.Input);
                objSpParam.Add("@MobileNo", System.Data.DbType.String, MobileNo, ParameterDirection.Input);
                objSpParam.Add("@ProfilePic", System.Data.DbType.String, ProfilePic, ParameterDirection.Input);
                objSpParam.Add("@OtherContactNo", System.Data.DbType.String, OtherContactNo, ParameterDirection.Input);
                objSpParam.Add("@State", System.Data.DbType.String, State, ParameterDirection.Input);
                objSpParam.Add("@City", System.Data.DbType.String, City, ParameterDirection.Input);
                objSpParam.Add("@Address", System.Data.DbType.String, Address, ParameterDirection.Input);
                objSpParam.Add("@GSTNo", System.Data.DbType.String, GSTNo, ParameterDirection.Input);
                objSpParam.Add("@PanNo", System.Data.DbType.String, PanNo, ParameterDirection.Input);
                objSpParam.Add("@RegistrationNo", System.Data.DbType.String, RegistrationNo, ParameterDirection.Input);
                objSpParam.Add("@WebSite", System.Data.DbType.String, WebSite, ParameterDirection.Input);
                objSpParam.Add("@MailId", System.Data.DbType.String, MailId, ParameterDirection.Input);
                objSpParam.Add("@OtherDetails", System.Data.DbType.String, OtherDetails, ParameterDirection.Input);

                if(IsActive == "1")
                {
                  objSpParam.Add("@IsActive", System.Data.DbType.String, true, ParameterDirection.Input);
                }
                else
                {
                  objSpParam.Add("@IsActive", System.Data.DbType.String, false, ParameterDirection.Input); 
                }

                objSpParam.Add("@IpAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParam.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                objSpParam.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddVendor", ds, TableName, objSpParam);
                // Resets the shared properties to empty lists; nothing from this call is stored in
                // them.
                objVendorList = new List<VendorList>();
                objMessDocumentList = new List<MessDocumentList>();
  
                Rcode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));//It will give code from SP  
                Remarks = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));//It will give code from SP 

                // Only "1" is treated as success and carries the procedure's own message; "2627"
                // is reported as a duplicate record, and every other code gets a generic not-saved
                // message with code "0".
                if(Rcode == "1")
                {
                  objResponseVendorMasterBOQRY.responseCode = Rcode;
                  objResponseVendorMasterBOQRY.responseMessage = Remarks;
                } 
                else if(Rcode == "2627")
                {
                  objResponseVendorMasterBOQRY.responseMessage = "Record already exist in the database";
                  objResponseVendorMasterBOQRY.responseCode = "0";
                }
                else
                {
                   // RecordCount is also 0 on success, since it is never set to anything else in
                   // this method.
                   objResponseVendorMasterBOQRY.responseMessage = "Record not save in database";
                   objResponseVendorMasterBOQRY.RecordCount = 0;
                    objResponseVendorMasterBOQRY.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from reading settings, a null Action or VendorList, or executing the
                // procedure all end here with code "0" and the exception text.
                objResponseVendorMasterBOQRY.responseCode = "0";
                objResponseVendorMasterBOQRY.responseMessage = ex.Message;
                objResponseVendorMasterBOQRY.RecordCount = 0;
            }
            return objResponseVendorMasterBOQRY;
        }
    }
}
