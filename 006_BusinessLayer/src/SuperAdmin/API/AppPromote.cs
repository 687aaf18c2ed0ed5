/*
 * Reads app-promotion records for a school through a stored procedure and returns them wrapped in
 * a response object. Callers get one lazily created shared instance from _getInstance.
 * GetAppPromoteStatusBySchool copies the request's ids and Action into input parameters and runs
 * the procedure against the connection string held in application settings. It then reads the
 * output code and message and maps each row of the first result table into an AppPromoteList
 * entry. All entries sit inside a single AppPromoteBO. Any exception is caught and turned into a
 * response with code "0", zero records and a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class AppPromote
    {
        /// <summary>
        /// Holds the shared instance once _getInstance has created it, so every later caller gets
        /// the same object.
        /// </summary>
        static AppPromote appPromote;

        /// <summary>
        /// Creates the instance on the first read and returns that same instance on every read
        /// after it.
        /// </summary>
        public static AppPromote _getInstance
        {
            get
            {
                if (appPromote == null)
                {
                    appPromote = new AppPromote();
                }
                return appPromote;
            }
        }

        public List<AppPromoteList> objAppPromoteList { get; set; }
        /// <summary>
        /// The result nests all rows in one wrapper, so callers read
        /// responseObject[0].AppPromoteList. For example, three rows give a one-element
        /// responseObject whose list has three entries, with RecordCount 3.
        /// </summary>
        public ResponseAppPromoteBO GetAppPromoteStatusBySchool(AppPromoteBO objAppPromote)
        {
            ResponseAppPromoteBO objResponseAppPromote = new ResponseAppPromoteBO();

            try
            {
                System.Collections.Hashtable AppConfig = new System.Collections.Hashtable();
                // The connection string comes from a Hashtable stored under "Setting" in the web
                // application state. HttpContext.Current is null outside a request, and the
                // resulting exception ends in the catch block with code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsCondolenceCategoryDetail = new DataSet();
                // This name only labels the result set, because the rows below are read from
                // Tables[0] by index.
                String[] tables = { "Condolence Category" };
                var p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objAppPromote.Action, ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objAppPromote.SchoolId, ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objAppPromote.BranchId, ParameterDirection.Input);
                p.Add("@StaffId", DbType.Int32, objAppPromote.StaffId, ParameterDirection.Input);
                p.Add("@ParentId", DbType.Int32, objAppPromote.ParentId, ParameterDirection.Input);
                p.Add("@AppaccessId", DbType.Int32, objAppPromote.AppAccessId, ParameterDirection.Input);
                // The procedure fills these two output parameters during execution, so they can
                // only be read after ExecuteDataSet returns.
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetAppPromoteStatus", dsCondolenceCategoryDetail, tables, p);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode and responseMessage are never null.
                string responseCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));

                List<AppPromoteList> objAppPromoteList = new List<AppPromoteList>();
                if (dsCondolenceCategoryDetail != null)
                {
                    // If the procedure returns no result set, Tables[0] throws, and the catch
                    // block reports code "0".
                    if (dsCondolenceCategoryDetail.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsCondolenceCategoryDetail.Tables[0].Rows)
                        {
                            // Every listed column must exist in the row. A DBNull in an integer
                            // column such as SchoolId or IsLogout makes Convert.ToInt32 throw,
                            // which discards all rows already mapped and falls into the catch
                            // block.
                            objAppPromoteList.Add(new AppPromoteList
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Message = Convert.ToString(dr["Message"]),
                                AndroidLink= Convert.ToString(dr["AndroidLink"]),
                                AppleLink = Convert.ToString(dr["AppleLink"]),
                                IsForcfully= Convert.ToInt32(dr["IsForcfully"]),
                                IsLogout = Convert.ToInt32(dr["IsLogout"]),
                                IsClosed = Convert.ToInt32(dr["IsClosed"]),
                                FromApp= Convert.ToString(dr["FromApp"]),
                                ToApp = Convert.ToString(dr["ToApp"]),
                                CompanyCode = Convert.ToString(dr["CompanyCode"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = Convert.ToString(dr["Password"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Name = Convert.ToString(dr["Name"]),
                                AppId = Convert.ToString(dr["AppId"])
                            });
                        }
                        // The whole row list is wrapped in a single AppPromoteBO, so the response
                        // list always has exactly one element when rows exist.
                        List<AppPromoteBO> responseobj = new List<AppPromoteBO>();
                        responseobj.Add(new AppPromoteBO
                        {
                            AppPromoteList = objAppPromoteList
                        });
                        objResponseAppPromote.responseObject = responseobj;
                        objResponseAppPromote.responseCode = responseCode;
                        objResponseAppPromote.RecordCount = dsCondolenceCategoryDetail.Tables[0].Rows.Count;
                        objResponseAppPromote.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With zero rows the procedure's code and message are not copied; only the
                        // fixed message and a zero count are set.
                        objResponseAppPromote.responseMessage = "Message Not Available";
                        objResponseAppPromote.RecordCount = 0;
                    }

                }
            }
            catch (Exception Ex)
            {
                // Any failure, including a database error or a missing setting, gives code "0" and
                // the same fixed text, and the exception details are not returned.
                objResponseAppPromote.responseCode = "0";
                objResponseAppPromote.RecordCount = 0;
                objResponseAppPromote.responseMessage = "Message Not Available";
            }
            return objResponseAppPromote;
        }

    }
}
