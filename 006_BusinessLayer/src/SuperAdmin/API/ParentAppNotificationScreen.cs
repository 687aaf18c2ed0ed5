/*
 * Fetches the birthday and anniversary notification screen data for a parent app request and
 * merges both into a single wish list. It runs one stored procedure that returns two result sets.
 * Rows from the first table are added before rows from the second, each carrying the WishType read
 * from its row. The combined list is wrapped inside one request-type object placed in a one-item
 * response list. An @Rcode of "0" gives a fixed not-found reply, and any exception gives code "0"
 * with the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class ParentAppNotificationScreen
    {
        static ParentAppNotificationScreen parentAppNotificationScreen;
        /// <summary>
        /// Lazily created shared instance without locking; each call builds its own local wish
        /// list, so concurrent callers do not share it.
        /// </summary>
        public static ParentAppNotificationScreen _getInstance
        {
            get{
                if (parentAppNotificationScreen == null)
                {
                    parentAppNotificationScreen = new ParentAppNotificationScreen();
                }
                return parentAppNotificationScreen;
            }
        }

        /// <summary>
        /// The method never assigns this property; it fills a local list of the same name, so a
        /// call leaves the property unchanged.
        /// </summary>
        public List<WishScreenList> objWishScreenList { get; set; }
        public ResponseParentAppNotificationScreenBO GetParentAppNotificationScreenImage(ParentAppNotificationScreenBO objParentAppNotificationScreenBO)
        {
            ResponseParentAppNotificationScreenBO objResponseParentAppNotificationScreenBO = new ResponseParentAppNotificationScreenBO();
            try
            {
                Hashtable HTBO = new Hashtable();

                // The connection string is read from the application-wide "Setting" table; a
                // missing request context or table throws and is caught below.
                Hashtable hdn = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(hdn["ConnectionString"]), true);

                DataSet ds = new System.Data.DataSet();
                // The two names follow the order of the procedure's result sets. The code below
                // reads Tables[0] and Tables[1] by position, so a DataSet with fewer than two
                // tables makes the indexing throw into the catch.
                string[] strMasterTables = { "Birthday Screen", "Anniversary Screen" };
                SpParameters _objSPParams = new SpParameters(RdbmsType.SqlServer);

                _objSPParams.Add("@Action", DbType.String, objParentAppNotificationScreenBO.Action, ParameterDirection.Input);
                _objSPParams.Add("@NotificationDate", DbType.String, objParentAppNotificationScreenBO.NotificationDate, ParameterDirection.Input);
                _objSPParams.Add("@BranchId", DbType.String, objParentAppNotificationScreenBO.BranchId, ParameterDirection.Input);
                _objSPParams.Add("@ParentId", DbType.String, objParentAppNotificationScreenBO.ParentId, ParameterDirection.Input);
                _objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[OpenBirthdayOrAnniversaryNotificationScreen]", ds, strMasterTables, _objSPParams);

                string strRecResult = Convert.ToString(_objSPParams.GetOutputParamValue("@Rcode"));
                string strRecResultMessage = Convert.ToString(_objSPParams.GetOutputParamValue("@Rmessage"));

                // Built per call and filled by both loops, so birthday and anniversary entries end
                // up in one flat list in result-set order.
                List<WishScreenList> objWishScreenList = new List<WishScreenList>();
                // The output code is compared as text: "0" means nothing found, and any other
                // code, such as "1", lets both tables be read.
                if (strRecResult != "0")
                {
                    if (ds != null)
                    {
                        // Each table is checked on its own, so one may be empty while the other
                        // still contributes entries.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // DBNull columns come back as empty strings through
                                // Convert.ToString; MergedImage and WishType are taken from the
                                // row as stored.
                                objWishScreenList.Add(new WishScreenList()
                                {
                                    StudentId = Convert.ToString(dr["StudentMasterId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    StudentImage = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    FatherImage = Convert.ToString(dr["FatherImage"]),
                                    MotherImage = Convert.ToString(dr["MotherImage"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"]),
                                    MergedImage = Convert.ToString(dr["MergedImage"]),
                                    WishType = Convert.ToString(dr["WishType"]),
                                });
                            }
                        }
                        if(ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objWishScreenList.Add(new WishScreenList()
                                {
                                    StudentId = Convert.ToString(dr["StudentMasterId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    StudentImage = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    FatherImage = Convert.ToString(dr["FatherImage"]),
                                    MotherImage = Convert.ToString(dr["MotherImage"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"]),
                                    MergedImage = Convert.ToString(dr["MergedImage"]),
                                    WishType = Convert.ToString(dr["WishType"]),
                                });
                            }
                        }
                        // The list is nested one level: the response holds a single request-type
                        // object whose wishScreenList carries every entry. Example: two birthday
                        // rows and one anniversary row give one outer item holding three entries.
                        List<ParentAppNotificationScreenBO> lstget = new List<ParentAppNotificationScreenBO>();
                        lstget.Add(new ParentAppNotificationScreenBO() { wishScreenList = objWishScreenList });
                        objResponseParentAppNotificationScreenBO.responseCode = strRecResult;
                        // RecordCount is taken from the first table alone, so the example above
                        // reports 2 although three entries are returned.
                        objResponseParentAppNotificationScreenBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseParentAppNotificationScreenBO.responseObject = lstget;
                        objResponseParentAppNotificationScreenBO.responseMessage = strRecResultMessage;
                    }

                }
                else
                {
                    // Fixed message, count 0 and code "0"; responseObject is left unset on this
                    // path.
                    objResponseParentAppNotificationScreenBO.responseMessage= "Record not exist in database";
                    objResponseParentAppNotificationScreenBO.RecordCount = 0;
                    objResponseParentAppNotificationScreenBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // The code is forced to "0" and the count to 0, with the exception text as the
                // message; responseObject is not set here.
                objResponseParentAppNotificationScreenBO.responseCode = "0";
                objResponseParentAppNotificationScreenBO.RecordCount = 0;
                objResponseParentAppNotificationScreenBO.responseMessage = ex.Message;
            }

            return objResponseParentAppNotificationScreenBO;
        }
    }
}
