/*
 * Runs one stored procedure for staff other-fee records and turns its result into a response
 * object. One method does the whole job. It picks the parameter set from the request's Action,
 * calls examptc.StaffOtherFee, and reads the @Rcode and @Rmessage output values. It then maps
 * every row of the first result table into OtherFeeList items. Callers go through the lazily
 * created shared instance, and each call builds its own DataSet, parameters and result list, so
 * calls share no data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
 
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Collections;
using System.Web;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    public class OtherFeeSaveMaster
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static OtherFeeSaveMaster objectOtherFeeSaveMaster;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static OtherFeeSaveMaster _getInstance
        {
            get
            {
                if (objectOtherFeeSaveMaster == null)
                {
                    objectOtherFeeSaveMaster = new OtherFeeSaveMaster();
                }
                return objectOtherFeeSaveMaster;
            }
        }
        public List<OtherFeeList> objOtherFeeList { get; set; }
        /// <summary>
        /// Returns a response whose responseCode and responseMessage come from the procedure's
        /// outputs, unless no rows come back or something throws; in both of those cases the code
        /// is "0". Action must not be null, because ToLower on null throws and the catch turns that
        /// into code "0" with the exception message.
        /// </summary>
        public ResponseOtherFeeSaveBO OtherFeeSave(OtherFeeSaveBO objOtherFeeSaveBO)
        {
            ResponseOtherFeeSaveBO objResponseOtherFeeSaveBO = new ResponseOtherFeeSaveBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                // The connection string is read from the "Setting" Hashtable in ASP.NET
                // application state, so this only works while HttpContext.Current is available.
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tbNames = new string[] { "SaveStaffOtherFee" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // @Action is always sent, so the procedure decides what to do from it; the
                // comparisons below ignore case, so "Save" and "SAVE" both match.
                spParameters.Add("@Action", System.Data.DbType.String, objOtherFeeSaveBO.Action, System.Data.ParameterDirection.Input);
                // All four recognised actions add the same seven inputs from the request in the
                // same order. An unrecognised action sends only @Action and the two outputs.
                if(objOtherFeeSaveBO.Action.ToLower()=="save")
                {
                    spParameters.Add("@Id", System.Data.DbType.Int32, objOtherFeeSaveBO.Id, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objOtherFeeSaveBO.BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.String, objOtherFeeSaveBO.StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Month", System.Data.DbType.String, objOtherFeeSaveBO.Month, System.Data.ParameterDirection.Input);
                    spParameters.Add("@OtherFeeId", System.Data.DbType.String, objOtherFeeSaveBO.OtherFeeId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objOtherFeeSaveBO.Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objOtherFeeSaveBO.Remarks, System.Data.ParameterDirection.Input);
                }
                else if (objOtherFeeSaveBO.Action.ToLower() == "update")
                {
                    spParameters.Add("@Id", System.Data.DbType.Int32, objOtherFeeSaveBO.Id, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objOtherFeeSaveBO.BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.String, objOtherFeeSaveBO.StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Month", System.Data.DbType.String, objOtherFeeSaveBO.Month, System.Data.ParameterDirection.Input);
                    spParameters.Add("@OtherFeeId", System.Data.DbType.String, objOtherFeeSaveBO.OtherFeeId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objOtherFeeSaveBO.Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objOtherFeeSaveBO.Remarks, System.Data.ParameterDirection.Input);
                }
                else if (objOtherFeeSaveBO.Action.ToLower() == "get")
                {
                    spParameters.Add("@Id", System.Data.DbType.Int32, objOtherFeeSaveBO.Id, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objOtherFeeSaveBO.BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.String, objOtherFeeSaveBO.StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Month", System.Data.DbType.String, objOtherFeeSaveBO.Month, System.Data.ParameterDirection.Input);
                    spParameters.Add("@OtherFeeId", System.Data.DbType.String, objOtherFeeSaveBO.OtherFeeId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objOtherFeeSaveBO.Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objOtherFeeSaveBO.Remarks, System.Data.ParameterDirection.Input);

                }
                else if (objOtherFeeSaveBO.Action.ToLower() == "orderstatus")
                {
                    spParameters.Add("@Id", System.Data.DbType.Int32, objOtherFeeSaveBO.Id, System.Data.ParameterDirection.Input);
                    spParameters.Add("@BranchId", System.Data.DbType.Int32, objOtherFeeSaveBO.BranchId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@StudentId", System.Data.DbType.String, objOtherFeeSaveBO.StudentId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Month", System.Data.DbType.String, objOtherFeeSaveBO.Month, System.Data.ParameterDirection.Input);
                    spParameters.Add("@OtherFeeId", System.Data.DbType.String, objOtherFeeSaveBO.OtherFeeId, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Amount", System.Data.DbType.String, objOtherFeeSaveBO.Amount, System.Data.ParameterDirection.Input);
                    spParameters.Add("@Remarks", System.Data.DbType.String, objOtherFeeSaveBO.Remarks, System.Data.ParameterDirection.Input);

                }
                // Output placeholders; their values are read back only after ExecuteDataSet
                // returns.
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.StaffOtherFee", ds, tbNames, spParameters);
                // Convert.ToString turns the Int16 output code into text, because the response
                // carries the code as a string.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponseOtherFeeSaveBO.responseCode = Rcode;
                // Set before the row check; the branches below overwrite it with the same count or
                // with 0.
                objResponseOtherFeeSaveBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseOtherFeeSaveBO.responseMessage = rmessage;
                // A local list built fresh for each call; the objOtherFeeList property is left
                // untouched.
                var objOtherFeeList = new List<OtherFeeList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt32 on a DBNull in Id, BranchId or CreatedBy throws, which
                        // makes the whole call fail with code "0". Convert.ToString turns DBNull
                        // text columns into empty strings.
                        foreach (DataRow classRow in ds.Tables[0].Rows)
                        {
                            objOtherFeeList.Add(new OtherFeeList
                            {
                                Id = Convert.ToInt32(classRow["Id"]),
                                BranchId = Convert.ToInt32(classRow["BranchId"]),
                                StudentId = Convert.ToString(classRow["StudentId"]),
                                StudentName = Convert.ToString(classRow["StudentName"]),
                                Month = Convert.ToString(classRow["Month"]),
                                OtherFeeId = Convert.ToString(classRow["OtherFeeId"]),
                                FeeName = Convert.ToString(classRow["FeeName"]),
                                Amount = Convert.ToString(classRow["Amount"]),
                                Remarks = Convert.ToString(classRow["Remarks"]),
                                CreatedBy = Convert.ToInt32(classRow["CreatedBy"]),
                                CreatedOn = Convert.ToString(classRow["CreatedOn"]),
                                FeeStatus = Convert.ToString(classRow["FeeStatus"])
                            });
                        }

                        // All rows go into one wrapper object. For example, three rows give a
                        // responseObject with one OtherFeeSaveBO whose OtherFeeList holds three
                        // items, and RecordCount is 3.
                        var objOtherFeeSaveBOList = new List<OtherFeeSaveBO>();
                        objOtherFeeSaveBOList.Add(new OtherFeeSaveBO { OtherFeeList = objOtherFeeList });
                        objResponseOtherFeeSaveBO.responseCode = Rcode;
                        objResponseOtherFeeSaveBO.responseMessage = rmessage;
                        objResponseOtherFeeSaveBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseOtherFeeSaveBO.responseObject = objOtherFeeSaveBOList;
                    }
                    else
                    {
                        // An empty first table replaces the procedure's message and code with this
                        // fixed text and "0". A save that returns no rows therefore reports "0"
                        // whatever @Rcode was, and responseObject stays unset.
                        objResponseOtherFeeSaveBO.responseMessage = "Record not exist in database";
                        objResponseOtherFeeSaveBO.RecordCount = 0;
                        objResponseOtherFeeSaveBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure comes back as a normal response rather than an exception: code "0",
                // count 0, and the exception's message as text.
                objResponseOtherFeeSaveBO.responseCode = "0";
                objResponseOtherFeeSaveBO.RecordCount = 0;
                objResponseOtherFeeSaveBO.responseMessage = ex.Message;
            }
            return objResponseOtherFeeSaveBO;
        }
    }
}
