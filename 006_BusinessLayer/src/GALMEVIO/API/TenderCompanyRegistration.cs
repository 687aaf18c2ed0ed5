/*
 * Lists tender company registrations, or acts on one company's status, through the stored
 * procedure Fee.GetTender_Company_Registration, and maps the rows it returns into a response
 * object. The connection string comes from the application-level "Setting" hashtable, so the
 * method needs a live HttpContext. A single shared instance is created on first use of
 * _getInstance. The method also writes its mapped list into objTenderCompanyRegistrationList, so
 * every caller of that instance sees the latest call's list. Any exception is caught and returned
 * as responseCode "0" with the exception's message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using dal;


namespace BusinessLayer.GALMEVIO.API
{
    public class TenderCompanyRegistration
    {
        private static TenderCompanyRegistration tenderCompanyRegistration = null;
        public static TenderCompanyRegistration _getInstance
        {
            get
            {
                if (tenderCompanyRegistration == null)
                {
                    tenderCompanyRegistration = new TenderCompanyRegistration();
                }
                return tenderCompanyRegistration;
            }
        }
        /// <summary>
        /// Set to a new empty list on each call before any rows are read, and rows are then added
        /// to that same list, so after a call it holds only that call's rows.
        /// </summary>
        public List<TenderCompanyRegistrationList> objTenderCompanyRegistrationList { get; set; }

        public ResponseTenderCompanyRegistrationBO SaveUpdateGetTenderCompanyRegistration(TenderCompanyRegistrationBO objTenderCompanyRegistrationBO)
        {
            ResponseTenderCompanyRegistrationBO objResponseTenderCompanyRegistration = new ResponseTenderCompanyRegistrationBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connection = (string)setting["ConnectionString"];
                CommandExecutor _cdc = new CommandExecutor(connection, true);
                // Gives the name "Fee Group" to the first table loaded into ds; the mapping below
                // reads it as Tables[0].
                String[] arrytbl = { "Fee Group" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objTenderCompanyRegistrationBO.Action, ParameterDirection.Input);
                // Action is compared case-insensitively. "get" and "status" each send @Status,
                // @BranchId and @CompanyId, while any other action sends only @Action and the two
                // outputs. A null Action throws here and ends in the catch block.
                if(objTenderCompanyRegistrationBO.Action.ToLower() == "get")
                {
                    int branchId=0;
                    // Only the last entry's BranchId is kept: entries with 3 then 7 send 7, and an
                    // empty list sends 0.
                    foreach (TenderCompanyRegistrationList objTenderCompanyRegistrationList in objTenderCompanyRegistrationBO.tenderCompanyRegistrationList)
                    {
                        branchId = Convert.ToInt32(objTenderCompanyRegistrationList.BranchId);
                    }
                    spParameters.Add("@Status", DbType.String, objTenderCompanyRegistrationBO.Status, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    // With CompanyId sent as NULL, a "get" call is filtered by branch and status
                    // only.
                    spParameters.Add("@CompanyId", DbType.Int32,DBNull.Value, ParameterDirection.Input);
                }
                else if(objTenderCompanyRegistrationBO.Action.ToLower() == "status")
                {
                    // A "status" call targets one company by CompanyId, with BranchId sent as
                    // NULL.
                    spParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Status", DbType.String, objTenderCompanyRegistrationBO.Status, ParameterDirection.Input);
                    spParameters.Add("@CompanyId", DbType.Int32, objTenderCompanyRegistrationBO.CompanyId, ParameterDirection.Input);
                }
                // Both output values are read from spParameters after the procedure has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                int DBStatus = _cdc.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetTender_Company_Registration", ds, arrytbl, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<TenderCompanyRegistrationList> companyList = new List<TenderCompanyRegistrationList>();
                objTenderCompanyRegistrationList = companyList;
                if (ds != null)
                {                  
                    // If the procedure returns no table, Tables[0] throws and the catch reports
                    // the message. With no rows, the procedure's own Rcode and Rmessage are
                    // replaced by a fixed message and code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull column into an empty string.
                            // Convert.ToInt32 throws on DBNull, so a null Company_Reg_ID or
                            // BranchId sends the whole call to the catch block. Password is always
                            // returned blank.
                            companyList.Add(new TenderCompanyRegistrationList()
                            {
                                Company_Reg_ID = Convert.ToInt32(dr["Company_Reg_ID"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Company_Name = Convert.ToString(dr["Company_Name"]),
                                Company_Type = Convert.ToString(dr["Company_Type"]),
                                Owner_Name = Convert.ToString(dr["Owner_Name"]),
                                GST=Convert.ToString(dr["GST"]),
                                PAN=Convert.ToString(dr["PAN"]),
                                TAN=Convert.ToString(dr["TAN"]),
                                MobilleNo=Convert.ToString(dr["MobilleNo"]),
                                Email=Convert.ToString(dr["Email"]),
                                Address=Convert.ToString(dr["Address"]),
                                HeadOffice=Convert.ToString(dr["HeadOffice"]),
                                Username=Convert.ToString(dr["Username"]),
                                Password=string.Empty,
                                Status=Convert.ToString(dr["Status"])
                            });
                        }

                        // Wraps all mapped rows in a single BO, so responseObject always holds one
                        // element whose list carries the companies.
                        List<TenderCompanyRegistrationBO> objlist = new List<TenderCompanyRegistrationBO>();

                        objlist.Add(new TenderCompanyRegistrationBO()
                        {
                            tenderCompanyRegistrationList = companyList
                        });

                        objResponseTenderCompanyRegistration.responseCode = Rcode;
                        objResponseTenderCompanyRegistration.responseMessage = Rmessage;
                        // RecordCount matches the number of entries in companyList, for example 5
                        // rows give 5.
                        objResponseTenderCompanyRegistration.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseTenderCompanyRegistration.responseObject = objlist;
                    }
                    else
                    {
                        objResponseTenderCompanyRegistration.responseMessage = "Record not exist in database";
                        objResponseTenderCompanyRegistration.RecordCount = 0;
                        objResponseTenderCompanyRegistration.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace exTrace = new StackTrace();
                // This uses the same code "0" as the no-record case, so callers can only tell a
                // failure apart by responseMessage, which here is the exception text.
                objResponseTenderCompanyRegistration.responseCode = "0";
                objResponseTenderCompanyRegistration.responseMessage = ex.Message.ToString();
            }
            return objResponseTenderCompanyRegistration;
        }
    }
}
