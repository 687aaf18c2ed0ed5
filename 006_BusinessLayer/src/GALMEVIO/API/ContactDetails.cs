/*
 * Saves, reads or updates a company's contact entries (designation, phone number, email) through
 * one stored procedure. Callers use the lazily created shared instance from _getInstance and call
 * SaveGetContactNo. That method always sends CompanyMasterId and Action, adds the other inputs by
 * action, runs the procedure, and maps each returned row into a ContactDetailsList item. The list
 * is kept on objContactDetailsList and returned in the response; any exception becomes code "0"
 * with its message.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.GALMEVIO.API
{
    public class ContactDetails
    {
        private static ContactDetails objectSaveGetContactDetails;
        public static ContactDetails _getInstance
        {
            get
            {
                // The instance is built on first access and reused after that, so all callers
                // share objContactDetailsList.
                if (objectSaveGetContactDetails == null)
                {
                    objectSaveGetContactDetails = new ContactDetails();
                }
                return objectSaveGetContactDetails;
            }
        }

        /// <summary>
        /// This is replaced by each call that reaches the mapping step, so it reflects only the
        /// latest such call.
        /// </summary>
        public List<BO.ContactDetailsList> objContactDetailsList { get; set; }
        /// <summary>
        /// Action is compared lower-cased, so any casing of save, get or update selects its branch;
        /// a null Action throws on ToLower and ends in the catch.
        /// </summary>
        public BO.ResponseSaveGetContactDetailsBO SaveGetContactNo(BO.SaveGetContactDetailsBO objSaveGetContactDetailsBO)
        {
            BO.ResponseSaveGetContactDetailsBO obResponseSaveGetContactDetailsBO = new BO.ResponseSaveGetContactDetailsBO();
            try
            {
                DataSet ObjDst = new DataSet();
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor ObjCE = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] TableNames = { "ContactNoDetails" };

                dal.SpParameters parmList = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // CompanyMasterId is sent for every action, including an unrecognized one. Id,
                // Designation, PhoneNo and EmailId are added only by the three named branches.
                parmList.Add("@CompanyMasterId", DbType.Int32, objSaveGetContactDetailsBO.CompanyMasterId, ParameterDirection.Input);
                parmList.Add("@Action", DbType.String, objSaveGetContactDetailsBO.Action, ParameterDirection.Input);
                if(objSaveGetContactDetailsBO.Action.ToLower() == "save")
                {
                    // Save sends Id as DBNull; only the update branch passes the request's Id.
                    parmList.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, objSaveGetContactDetailsBO.Designation, ParameterDirection.Input);
                    parmList.Add("@PhoneNo", DbType.String, objSaveGetContactDetailsBO.PhoneNo, ParameterDirection.Input);
                    parmList.Add("@EmailId", DbType.String, objSaveGetContactDetailsBO.EmailId, ParameterDirection.Input);
                }
                else if(objSaveGetContactDetailsBO.Action.ToLower() == "get")
                {
                    // Get sends all four fields as DBNull, so the only inputs that vary are
                    // CompanyMasterId and Action.
                    parmList.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@PhoneNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parmList.Add("@EmailId", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if(objSaveGetContactDetailsBO.Action.ToLower() == "update")
                {
                    parmList.Add("@Id", DbType.String, objSaveGetContactDetailsBO.Id, ParameterDirection.Input);
                    parmList.Add("@Designation", DbType.String, objSaveGetContactDetailsBO.Designation, ParameterDirection.Input);
                    parmList.Add("@PhoneNo", DbType.String, objSaveGetContactDetailsBO.PhoneNo, ParameterDirection.Input);
                    parmList.Add("@EmailId", DbType.String, objSaveGetContactDetailsBO.EmailId, ParameterDirection.Input);
                }

                // Read back after execution as the response code and message text.
                parmList.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parmList.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ObjCE.ExecuteDataSet(CommandType.StoredProcedure, "examptc.SaveGetContactNo", ObjDst, TableNames, parmList);
                string strStatusCode = Convert.ToString(parmList.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parmList.GetOutputParamValue("@Rmessage"));
                obResponseSaveGetContactDetailsBO.responseCode = strStatusCode;
                // An empty result table leads to the else branch, which overwrites this code and
                // message with "0" and "Record not exist in database".
                obResponseSaveGetContactDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                obResponseSaveGetContactDetailsBO.responseMessage = strStatusMessage;
                List<BO.ContactDetailsList> contactDetailsList = new List<BO.ContactDetailsList>();
                objContactDetailsList = contactDetailsList;
                if (ObjDst != null)
                {
                    if (ObjDst.Tables[0].Rows.Count > 0)
                    {
                        // Id and SchoolId must be non-null integers, or Convert.ToInt32 throws and
                        // the catch reports it. The text columns pass through Convert.ToString.
                        foreach (DataRow item in ObjDst.Tables[0].Rows)
                        {
                            contactDetailsList.Add(new BO.ContactDetailsList
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                SchoolId = Convert.ToInt32(item["SchoolId"]),
                                Designation = Convert.ToString(item["Designation"]),
                                PhoneNo = Convert.ToString(item["PhoneNo"]),
                                EmailId = Convert.ToString(item["EmailId"])
                            });
                        }
                        // All rows travel in one wrapper object, so two contacts give
                        // responseObject[0].ContactDetailsList with two items and RecordCount 2.
                        List<BO.SaveGetContactDetailsBO> obResponseObject1 = new List<BO.SaveGetContactDetailsBO>();

                        obResponseObject1.Add(new BO.SaveGetContactDetailsBO
                        {
                            ContactDetailsList = contactDetailsList
                        });
                        obResponseSaveGetContactDetailsBO.responseCode = strStatusCode;
                        obResponseSaveGetContactDetailsBO.responseMessage = strStatusMessage;
                        obResponseSaveGetContactDetailsBO.RecordCount = ObjDst.Tables[0].Rows.Count;
                        obResponseSaveGetContactDetailsBO.responseObject = obResponseObject1;
                    }
                    else
                    {
                        obResponseSaveGetContactDetailsBO.responseMessage = "Record not exist in database";
                        obResponseSaveGetContactDetailsBO.RecordCount = 0;
                        obResponseSaveGetContactDetailsBO.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // Code "0" and count 0 mark the failure, and the exception message replaces any
                // procedure message.
                obResponseSaveGetContactDetailsBO.responseCode = "0";
                obResponseSaveGetContactDetailsBO.RecordCount = 0;
                obResponseSaveGetContactDetailsBO.responseMessage = ex.Message;
            }
            return obResponseSaveGetContactDetailsBO;
        }
	}
}
