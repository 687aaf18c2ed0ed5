/*
 * Fetches the staff assigned to one branch by running the GetStaffListByBranchId stored procedure
 * with the branch id, then turns each returned row into a StaffListNew entry. The list comes back
 * inside a ResponseClass together with the procedure's @Rcode and @Rmessage output values. Any
 * exception is caught and returned as code "0", the exception message and a null list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using dal;
using System.Security.Cryptography;
using System.Security;
using BusinessLayer.CommonClass;
using System.Configuration;
using System;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        public ResponseClass<BusinessLayer.VALRIVEX.BO.StaffListNew> GetStaffListByBranchId(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {

            ResponseClass<BusinessLayer.VALRIVEX.BO.StaffListNew> Response = new ResponseClass<BusinessLayer.VALRIVEX.BO.StaffListNew>();
            try
            {
                Hashtable htDS = new Hashtable();
                // The connection string comes from the application-wide "Setting" hashtable, so
                // this needs a current web request; outside one the lookup throws and the catch
                // block answers.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsDS = new DataSet();
                string[] aryTableNames = { "StaffBranchAssignmentList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);

                // Both output parameters are read only after the procedure has run.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // call method of command executor class
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListByBranchId]", dsDS, aryTableNames, spParam);

                // Convert.ToString turns a null output value into an empty string.
                string Rcode = (System.Convert.ToString(spParam.GetOutputParamValue("@Rcode")));
                string Rmessage = (System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage")));

                List<BusinessLayer.VALRIVEX.BO.StaffListNew> objList = new List<BusinessLayer.VALRIVEX.BO.StaffListNew>();

                // With zero rows the loop is skipped and the caller still gets an empty list, not
                // null.
                if (dsDS != null && dsDS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsDS.Tables[0].Rows)
                    {
                        objList.Add(new BusinessLayer.VALRIVEX.BO.StaffListNew
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1=Convert.ToString(dr["MobileNo1"] is DBNull ? "" : dr["MobileNo1"]),
                            AppAccessType=Convert.ToInt32(dr["AppAccessType"]),
                            AppAccessId = Convert.ToInt32(dr["AppAccessId"])

                    });
                    }
                }

                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                Response.responseObject = objList;
                return Response;
            }
            catch (Exception ex)
            {
                StackTrace strck = new StackTrace();
                // "0" marks a failure here, while the success codes are whatever the procedure
                // returns.
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
        }

    }


}
