/*
 * Thin data-access wrappers around stored procedures. Each method reads the ConnectionString app
 * setting, decodes it with EncodeDecode.Decode and hands parameters to a DBConnection helper that
 * returns a DataSet. GetEmployeeRole turns rows into TableData with encoded codes and falls back
 * to an empty or partial list on error. GetConnectionInfo returns the raw DataSet and lets
 * exceptions reach the caller. BindCompanyDetail packs company logos and the procedure's output
 * code and message into a ResponseAppAccessSession.
 */
using DAL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace BAL
{
    public class Login
    {
        public static List<TableData> GetEmployeeRole(string Key, string AppAccessID)
        {
            List<TableData> EmployeeRole = new List<TableData>();
            // Runs outside the try block, so a missing setting or a failed decode throws to the
            // caller instead of yielding an empty list.
            string connectionstring = EncodeDecode.Decode(ConfigurationSettings.AppSettings["ConnectionString"].ToString()).ToString();
            try
            {
                int iRes = 0;
                string strResult = string.Empty;
                DataSet ds = new DataSet();
                string[] strTableName = { "Project" };
                SqlParameter[] Params ={new SqlParameter("SPAppAccessID",AppAccessID)
                                        ,new SqlParameter("rCode", SqlDbType.BigInt){ Direction =   ParameterDirection.Output }
                                        ,new SqlParameter("rmessage", string.Empty)};
                ds = DBConnection.ExecuteSelectCommandDataSetWithValue("tm_GetEmployeeRole", CommandType.StoredProcedure, strTableName, Params, out iRes, out strResult, connectionstring);
                // Rows are read only when the result holds exactly one table with at least one
                // row; anything else returns the empty list.
                if ((ds != null) && (ds.Tables.Count == 1) && (ds.Tables[0].Rows.Count > 0))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string Value = Convert.ToString(dr["TeamRoleCode"]);
                        string Display = Convert.ToString(dr["TeamRole"]);
                        // The code is encoded before it leaves this method, so callers need
                        // EncodeDecode.Decode to get the stored TeamRoleCode back. The display
                        // text stays plain.
                        EmployeeRole.Add(new TableData
                        {
                            ValueField = EncodeDecode.Encode(Value),
                            DisplayField = Display
                        });
                    }
                }
                return EmployeeRole;
            }
            catch (Exception ex)
            {
                // Returns whatever rows were added before the failure, so the list may be partly
                // filled.
                return EmployeeRole;
            }
        }

        /// <summary>
        /// There is no try block here, so configuration, connection or procedure errors propagate.
        /// The DataSet's first table is named CompanyConfig.
        /// </summary>
        public static DataSet GetConnectionInfo()
        {
            string connectionstring = EncodeDecode.Decode(ConfigurationSettings.AppSettings["ConnectionString"].ToString()).ToString();
            int iResultCode = 0;
            string strResult = string.Empty;
            DataSet dsResult = new DataSet();
            string[] strarrTablenames = { "CompanyConfig" };
            SqlParameter[] objSParams =
        {
          
                new SqlParameter("rCode", SqlDbType.BigInt){ Direction =   ParameterDirection.Output },
                new SqlParameter("rmessage", string.Empty)
            };
            dsResult = DAL.DBConnection.ExecuteSelectCommandDataSetWithValue("pmc_GetConnectionInfo", CommandType.StoredProcedure, strarrTablenames, objSParams, out iResultCode, out strResult, connectionstring);
            return dsResult;
        }

        public static ResponseAppAccessSession BindCompanyDetail(AppAccessSession PrmAppAccessSession)
        {
            var st = new StackTrace();
            Hashtable output = new Hashtable();
            string connectionString = EncodeDecode.Decode(ConfigurationSettings.AppSettings["ConnectionString"].ToString()).ToString();
            SqlConnection sqlConn = new SqlConnection(connectionString);
            SqlParameter RCodeOutput = new SqlParameter();
            RCodeOutput.ParameterName = "@rcode";
            RCodeOutput.Direction = ParameterDirection.Output;
            RCodeOutput.Value = 0;
            SqlParameter RMessageOutput = new SqlParameter();
            RMessageOutput.ParameterName = "@rmessage";
            // Caps the returned message at 20 characters.
            RMessageOutput.Size = 20;
            RMessageOutput.Direction = ParameterDirection.Output;
            RMessageOutput.Value = "";

            DataSet dsResult = new DataSet();
            ResponseAppAccessSession objResponseAppAccessSession = new ResponseAppAccessSession();
            try
            {

                List<AppAccessSession> responseObject = new List<AppAccessSession>();
                string[] result = { "CompanyMaster" };
                SqlParameter[] sqlParams = { RCodeOutput, RMessageOutput };
                // The helper fills the output Hashtable. Its values are read back below under
                // "@rcode" and "@rmessage", the same strings as the ParameterName values set
                // above.
                dsResult = DAL.DBConnection.ExecuteSelectCommandDataSetWithOutParameter("SP_CompanyDetail", CommandType.StoredProcedure,
                        result, sqlParams, out output, EncodeDecode.Decode(ConfigurationSettings.AppSettings["ConnectionString"].ToString()).ToString());
                responseObject = new List<AppAccessSession>();
                if ((dsResult != null) && (dsResult.Tables.Count == 1) && (dsResult.Tables[0].Rows.Count > 0))
                {
                    responseObject = new List<AppAccessSession>();
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Each row contributes one session object with only Logo set.
                        responseObject.Add(new AppAccessSession { Logo = dr["CompanyLogo"].ToString() });
                    }
                }
                // A missing key gives null from the Hashtable, which Convert.ToString turns into
                // an empty string.
                string responseCode = Convert.ToString(output[Convert.ToString("@rcode")]);
                string responseMessage = Convert.ToString(output[Convert.ToString("@rmessage")]);
                objResponseAppAccessSession.responseCode = Convert.ToString(responseCode);
                objResponseAppAccessSession.responseMessage = responseMessage;
                objResponseAppAccessSession.responseObject = responseObject;
                return objResponseAppAccessSession;
            }
            catch (Exception ex)
            {
                // Callers must check responseObject for null before iterating, because this path
                // returns responseCode "0" with the exception message.
                objResponseAppAccessSession = new ResponseAppAccessSession();
                objResponseAppAccessSession.responseCode = "0";
                objResponseAppAccessSession.responseMessage = ex.Message;
                objResponseAppAccessSession.responseObject = null;
                return objResponseAppAccessSession;
            }
        }
    }
}
