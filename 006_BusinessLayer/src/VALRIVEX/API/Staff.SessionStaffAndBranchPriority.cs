/*
 * Each staff operation reads the connection string from the application-wide "Setting" hashtable
 * and runs a SQL Server stored procedure through CommandExecutor with SpParameters. It then reads
 * back the @Rcode and @Rmessage output values. The first result table is serialized to JSON and
 * placed in the dtasstring of a single BO.Staff inside a ResponseStaff; when no rows come back,
 * the string is empty. Exceptions are caught and returned as responseCode "0" with the exception
 * message. A private helper turns database date values into dd-MM-yyyy text.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Configuration;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {

        /// <summary>
        /// Passes the session text and school id to SP_GetSchoolSessionWiseStaff and returns its
        /// rows as JSON together with the procedure's own result code and message.
        /// </summary>
        public ResponseStaff SP_GetSchoolSessionWiseStaff(BO.Staff objStaff)
        {
            // Stays empty when the procedure returns no rows, so callers then receive dtasstring
            // "".
            String strStaffListJSon = String.Empty;
            try
            {

                Hashtable HshTbl = new Hashtable();
                CommandExecutor cmdExcCFMS = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { " Staff List" };
                SpParameters objSp = new SpParameters(RdbmsType.SqlServer);

                objSp.Add("@Session", DbType.String, objStaff.Session, System.Data.ParameterDirection.Input);
                objSp.Add("@SchoolId ", DbType.Int32, objStaff.SchoolId, System.Data.ParameterDirection.Input);

                objSp.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSp.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                cmdExcCFMS.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GetSchoolSessionWiseStaff]", ds, tablenames, objSp);

                // Output parameters are read only after ExecuteDataSet has returned.
                // Convert.ToString turns a null value into an empty string.
                String _resCode = Convert.ToString(objSp.GetOutputParamValue("@Rcode"));
                String _resMessage = Convert.ToString(objSp.GetOutputParamValue("@Rmessage"));



                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes a DataTable as an array of row objects keyed by column name.
                    // Only the first table is used.
                    strStaffListJSon = JsonConvert.SerializeObject(ds.Tables[0]);
                }
               
                // The list holds exactly one BO.Staff on success, whether or not any rows were
                // found.
                objStaffList.Add(new BO.Staff { dtasstring = strStaffListJSon });
                return new ResponseStaff { responseCode = _resCode, responseMessage = _resMessage, responseObject = objStaffList };


            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();

                // On failure responseObject is null, unlike the success path, so callers must
                // check it before use.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        public BO.ResponseStaff UpdateStaffBranchPriority(BO.Staff UpdateBranchPriority)
        {
            BO.ResponseStaff response = new BO.ResponseStaff();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                Hashtable HshTbl = new Hashtable();
                CommandExecutor cmdExcCFMS = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds1 = new DataSet();
                string[] tablenames = { "Get Branch" };
                SpParameters objSp = new SpParameters(RdbmsType.SqlServer);

                objSp.Add("@OldBranchId", DbType.Int32, UpdateBranchPriority.OldBranchId, System.Data.ParameterDirection.Input);
                objSp.Add("@NewBranchId", DbType.Int32, UpdateBranchPriority.NewBranchId, System.Data.ParameterDirection.Input);
                objSp.Add("@StaffBranchAssigmentOldId", DbType.Int32, UpdateBranchPriority.StaffBranchAssigmentOldId, System.Data.ParameterDirection.Input);
                objSp.Add("@StaffBranchAssigmentOldNew", DbType.Int32, UpdateBranchPriority.StaffBranchAssigmenNewId, System.Data.ParameterDirection.Input);
                objSp.Add("@StaffId", DbType.Int32, UpdateBranchPriority.StaffId, System.Data.ParameterDirection.Input);
                objSp.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSp.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                cmdExcCFMS.ExecuteDataSet(CommandType.StoredProcedure, "UpdateBranchPriority", ds1, tablenames, objSp);

                String _resCode = Convert.ToString(objSp.GetOutputParamValue("@Rcode"));
                String _resMessage = Convert.ToString(objSp.GetOutputParamValue("@Rmessage"));

                // The table-count check means a procedure that returns no result set yields ""
                // instead of throwing. For example, three returned rows give a three-element JSON
                // array and a RecordCount of 3.
                string lJson = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;

                response.responseCode = _resCode;
                response.responseMessage = _resMessage;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;

                response.responseObject = new List<BO.Staff>
                {
                    new BO.Staff
                    {
                        dtasstring = lJson
                    }
                };

               
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // On failure, responseObject and RecordCount keep the default values from the
                // object created above.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
        /// <summary>
        /// Returns "" for null, DBNull, or text that DateTime.TryParse rejects under the current
        /// culture. DateTime values are used directly, and the result is two-digit day, two-digit
        /// month and four-digit year joined by hyphens.
        /// </summary>
        private string GetDateString(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";

            DateTime dt;

            if (value is DateTime)
                dt = (DateTime)value;
            else if (!DateTime.TryParse(Convert.ToString(value), out dt))
                return "";

            return dt.ToString("dd-MM-yyyy");
        }
         
    }
}
