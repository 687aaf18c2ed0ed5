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
using Calendar.DataAccessLayer;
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
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsDS = new DataSet();
                string[] aryTableNames = { "StaffBranchAssignmentList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // call method of command executor class
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListByBranchId]", dsDS, aryTableNames, spParam);

                string Rcode = (System.Convert.ToString(spParam.GetOutputParamValue("@Rcode")));
                string Rmessage = (System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage")));

                objList = new List<BusinessLayer.VALRIVEX.BO.StaffListNew>();

                if (dsDS != null && dsDS.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsDS.Tables[0].Rows)
                    {
                        objList.Add(new BusinessLayer.VALRIVEX.BO.StaffListNew
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1=Convert.ToString(dr["StaffName"]),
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
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffLoginDetail(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {

                Hashtable htDS = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsDS = new DataSet();
                string[] aryTableNames = { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@isActive", DbType.Int32, objStaff.IsActive1, ParameterDirection.Input);
                spParam.Add("@Category", DbType.Int32, objStaff.Category, ParameterDirection.Input);
                spParam.Add("@SchoolCode", DbType.String, objStaff.SchoolCode, ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // call method of command executor class
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffLogin", dsDS, aryTableNames, spParam);

                string Rcode = (System.Convert.ToString(spParam.GetOutputParamValue("@Rcode")));
                string Rmessage = (System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage")));

                objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                if (dsDS != null && dsDS.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsDS.Tables[0].Rows)
                    {
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"] is DBNull ? "" : dr["MobileNo1"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            UserName = Convert.ToString(dr["UserName"]),
                            Password = Convert.ToString(dr["Password"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            DesignationName = Convert.ToString(dr["DesignationName"])

                        });
                    }
                }

                BusinessLayer.VALRIVEX.BO.ResponseStaff mResponse = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                mResponse.responseCode = Rcode;
                mResponse.responseMessage = Rmessage;
                mResponse.responseObject = objStaffList;
                return mResponse;
            }
            catch (Exception ex)
            {
                StackTrace strck = new StackTrace();
                BusinessLayer.VALRIVEX.BO.ResponseStaff mResponse = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                mResponse.responseCode = "0";
                mResponse.responseMessage = ex.Message;
                mResponse.responseObject = null;
                return mResponse;
            }
        }

        public DataSet GetStaffForStudentdiscountQueueForNotification(Int32 BranchId,int StudentId,object staffid,object InsertedUserID)
        {
            Hashtable htDS = new Hashtable();
            CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet dsDS = new DataSet();
            string[] aryTableNames = { "StaffMaster" };
            SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
            spParam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
            spParam.Add("@StudentId", DbType.Int32, StudentId, ParameterDirection.Input);
            spParam.Add("@StaffId", DbType.Int32, staffid, ParameterDirection.Input);
            spParam.Add("@InsertedUserID", DbType.Int32, InsertedUserID, ParameterDirection.Input);
            spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            // call method of command executor class
            objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetStaffForStudentdiscountQueueForNotification]", dsDS, aryTableNames, spParam);
            string Rcode = (System.Convert.ToString(spParam.GetOutputParamValue("@Rcode")));
            string Rmessage = (System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage")));
            return dsDS;
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStaff SendDiscontNotification(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStaff mResponse = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
            try
            {
                        DataSet dsStudentDiscountMaster = new DataSet();
                        dsStudentDiscountMaster = GetStaffForStudentdiscountQueueForNotification(objStaff.BranchId,objStaff.DiscountStudentid, GetIntOrDefault(objStaff.staffId, 0), GetIntOrDefault(objStaff.InsertedUserID, 1));

                        DataSet dsMaster = new DataSet();
                        Hashtable mSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                        CommandExecutor mCommander = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                        DataSet mDataset = new DataSet();

                        BusinessLayer.RALVINEX.API.CommonSMSFunction objCommonSMSFunction = new BusinessLayer.RALVINEX.API.CommonSMSFunction();
                        objCommonSMSFunction.SendStaffNotificationOnSchoolAppPro(dsStudentDiscountMaster.Tables[0], "discount_request", "app", objStaff.BranchId, "discount_request");
            }
            catch (Exception ex)
            {
                StackTrace strck = new StackTrace();
                mResponse.responseCode = "0";
                mResponse.responseMessage = ex.Message;
            }
            return mResponse;
        }

    }


}
