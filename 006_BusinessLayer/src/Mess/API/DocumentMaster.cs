/*
 * Runs the stored procedure Mess.AddUpdateGetDocument for every document master request and turns
 * its first result table into DocumentMasterBO rows inside a ResponseDocumentMasterBO. The one
 * public method picks its input parameters from the Action text, adds two output parameters,
 * executes, reads the outputs, then maps the rows. Callers reach the class through a lazily
 * created static instance. Each call replaces objDocumentMasterBOList, so that property reflects
 * only the latest call. Exceptions raised inside the try block come back as response code "0" with
 * the exception message instead of being thrown.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using dal;
using System.Web;
using BusinessLayer.Mess.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Mess.API
{
    public class DocumentMaster
    {
        private static DocumentMaster roleMaster;
        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards, so every
        /// caller using this accessor shares the list property below.
        /// </summary>
        public static DocumentMaster _getInstance
        {
            get
            {
                if (roleMaster == null)
                {
                    roleMaster = new DocumentMaster();
                }
                return roleMaster;
            }
        }

        /// <summary>
        /// Assigned the new list before any rows are added, so it is empty when nothing maps, and
        /// holds only the rows mapped so far if a later row throws.
        /// </summary>
        public List<DocumentMasterBO> objDocumentMasterBOList { get; set; }

        public ResponseDocumentMasterBO AddUpdateGetDocumentMaster(DocumentMasterBO objDocumentMasterBO)
        {
            ResponseDocumentMasterBO objResponse = new ResponseDocumentMasterBO();
            string spName = "";
            try
            {
                Hashtable HTable = new Hashtable();
                // The connection string is read from the Setting hashtable in ASP.NET application
                // state, so this needs HttpContext.Current; outside a request the lookup throws
                // and the catch returns code "0".
                CommandExecutor objDatabase = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tablenames = {
                    "Doc Master"
                };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objDocumentMasterBO.Action, ParameterDirection.Input);
                // Save sends DocId as DBNull, along with the name, branch, status, creator and the
                // caller's IP address.
                if (objDocumentMasterBO.Action.ToLower() == "save")
                {
                    parameters.Add("@DocId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@DocName", DbType.String, objDocumentMasterBO.DocName, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objDocumentMasterBO.BranchId, ParameterDirection.Input);
                    // Any IsActive other than "active" in some letter case, including an empty
                    // string, becomes 0; a null IsActive throws here.
                    if (objDocumentMasterBO.IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    parameters.Add("@CreatedBy", DbType.Int16, objDocumentMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objDocumentMasterBO.Action.ToLower() == "get")
                {
                    parameters.Add("@DocId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@DocName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objDocumentMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objDocumentMasterBO.Action.ToLower() == "update")
                {
                    parameters.Add("@DocId", DbType.String, objDocumentMasterBO.DocId, ParameterDirection.Input);
                    parameters.Add("@DocName", DbType.String, objDocumentMasterBO.DocName, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objDocumentMasterBO.BranchId, ParameterDirection.Input);
                    if (objDocumentMasterBO.IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    parameters.Add("@CreatedBy", DbType.Int16, objDocumentMasterBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objDocumentMasterBO.Action.ToLower() == "changestatus")
                {
                    parameters.Add("@DocId", DbType.Int32, objDocumentMasterBO.DocId, ParameterDirection.Input);
                    parameters.Add("@DocName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objDocumentMasterBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (objDocumentMasterBO.IsActive == "Active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                spName = "Mess.AddUpdateGetDocument";
                objDatabase.ExecuteDataSet(CommandType.StoredProcedure, spName, ds, Tablenames, parameters);

                // Convert.ToString turns a returned code of 1 into "1" and a DBNull into an empty
                // string.
                string isSucess = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string isErrorMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<DocumentMasterBO> documentList = new List<DocumentMasterBO>();
                objDocumentMasterBOList = documentList;
                if (ds != null)
                {
                    // An empty first table gives the fixed message "Record not exist in database"
                    // and code "0", dropping @Rmessage. With rows, the procedure's code and
                    // message pass through: three rows and @Rcode 1 give RecordCount 3 and
                    // responseCode "1".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each listed column must exist in the result. A DBNull in DocId or
                            // BranchId makes Convert.ToInt32 throw, which ends the loop and
                            // returns code "0", while null text columns become empty strings.
                            documentList.Add(new DocumentMasterBO
                            {
                                DocId = Convert.ToInt32(dr["DocId"]),
                                DocName = Convert.ToString(dr["DocName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                               
                            });
                        }
                        objResponse.responseObject = documentList;
                        objResponse.responseCode = isSucess;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = isErrorMessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                    
                }
                else
                {
                    objResponse.responseMessage = isErrorMessage;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = "0";
                }
            }
            catch (Exception Ex)
            {
                // Every failure, whether connection, missing column or conversion, ends here, so
                // callers must check responseCode rather than expect an exception.
                objResponse.responseCode = "0";
                objResponse.responseMessage = Ex.Message;
                objResponse.RecordCount = 0;
            }
            return objResponse;
        }
    }
}
