/*
 * Loads the data for a parent app's anniversary notification screen by running
 * dbo.OpenAnniversaryNotificationScreen with an action, notification date, branch and parent id.
 * The procedure's @Rcode picks the path. "0" gives a fixed not-found response, and any other value
 * maps each returned row into a ParentAppAnniversaryNotificationScreenBO holding the student, the
 * parents' names and images, and the frame image. Like the other API classes, it exposes a lazily
 * created shared instance through _getInstance and reads its connection string from the
 * application's "Setting" hashtable.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using dal;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class ParentAppAnniversaryNotificationScreen
    {
        static ParentAppAnniversaryNotificationScreen parentAppAnniversaryNotificationScreen;
        public static ParentAppAnniversaryNotificationScreen _getInstance
        {
            get
            {
                if (parentAppAnniversaryNotificationScreen == null)
                {
                    parentAppAnniversaryNotificationScreen = new ParentAppAnniversaryNotificationScreen();
                }
                return parentAppAnniversaryNotificationScreen;
            }
        }

        public List<ParentAppAnniversaryNotificationScreenBO> objParentAppAnniversaryNotificationList { get; set; }
        /// <summary>
        /// Always returns a response: exceptions become code "0", RecordCount 0 and the exception
        /// message.
        /// </summary>
        public ResponseParentAppAnniversaryNotificationScreenBO GetParentAppAnniversaryNotificationScreenImage(ParentAppAnniversaryNotificationScreenBO objParentAppAnniversaryNotificationScreenBO)
        {
            ResponseParentAppAnniversaryNotificationScreenBO responseUpdateIncomeVoucher = new ResponseParentAppAnniversaryNotificationScreenBO();
            try
            {
                Hashtable mySettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)mySettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Anniversary Screen" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objParentAppAnniversaryNotificationScreenBO.Action, ParameterDirection.Input);
                parameters.Add("@NotificationDate", DbType.String, objParentAppAnniversaryNotificationScreenBO.NotificationDate, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.String, objParentAppAnniversaryNotificationScreenBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ParentId", DbType.String, objParentAppAnniversaryNotificationScreenBO.ParentId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[OpenAnniversaryNotificationScreen]", ds, tableNames, parameters);
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // This local list has the same name as the instance property and hides it inside
                // the method, so results reach the caller only through responseObject.
                List<ParentAppAnniversaryNotificationScreenBO> objParentAppAnniversaryNotificationList = new List<ParentAppAnniversaryNotificationScreenBO>();
                // The output's text form is compared with "0". A null or DBNull @Rcode becomes ""
                // and so takes the mapping path, as does any other code such as "1".
                if (respCode != "0")
                {
                    if (ds != null)
                    {
                        // Tables[0] throws if no result set came back, which is handled by the
                        // catch block.
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // StudentId is read from the StudentMasterId column and
                                // AnniversaryFrame from FrameImage, so the procedure's column
                                // names must match these strings. MergedImage is always an empty
                                // string at this point.
                                objParentAppAnniversaryNotificationList.Add(new ParentAppAnniversaryNotificationScreenBO()
                                {
                                    StudentId = Convert.ToString(dr["StudentMasterId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    FatherImage = Convert.ToString(dr["FatherImage"]),
                                    MotherImage = Convert.ToString(dr["MotherImage"]),
                                    AnniversaryFrame = Convert.ToString(dr["FrameImage"]),
                                    MergedImage = ""

                                });
                            }
                            responseUpdateIncomeVoucher.responseCode = respCode;
                            responseUpdateIncomeVoucher.RecordCount = ds.Tables[0].Rows.Count;
                            responseUpdateIncomeVoucher.responseObject = objParentAppAnniversaryNotificationList;
                            responseUpdateIncomeVoucher.responseMessage = respMessage;
                        }
                        else
                        {
                            // A nonzero code with no rows keeps the procedure's code and message
                            // and sets neither RecordCount nor responseObject.
                            responseUpdateIncomeVoucher.responseCode = respCode;
                            responseUpdateIncomeVoucher.responseMessage = respMessage;
                        }
                    }
                }
                else
                {
                    // Code "0" replaces the procedure's message with this fixed text, and the
                    // DataSet is not looked at on this path even if rows were returned.
                    responseUpdateIncomeVoucher.responseMessage = "Record not exist in database";
                    responseUpdateIncomeVoucher.RecordCount = 0;
                    responseUpdateIncomeVoucher.responseCode = "0";
                }


            }
            catch (Exception ex)
            {

                responseUpdateIncomeVoucher.responseCode = "0";
                responseUpdateIncomeVoucher.RecordCount = 0;
                responseUpdateIncomeVoucher.responseMessage = ex.Message;
            }
            return responseUpdateIncomeVoucher;
        }

    }
}
