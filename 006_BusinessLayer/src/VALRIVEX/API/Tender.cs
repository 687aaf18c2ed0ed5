/*
 * Manages tenders and tender news items through three stored procedures. Each call builds a
 * parameter list from a TenderBO, runs the procedure against the connection string held in the
 * application-wide "Setting" table, and maps the returned rows into business objects inside a
 * ResponseTenderBO. Callers use the shared instance from _getInstance. SaveUpdateGetTender and
 * SaveUpdateGetTender_News choose which fields to send from the lowercased Action text, while
 * gettb_Tender_AppliedCompany reads two result tables for one tender. Every method copies the
 * procedure's @Rcode and @Rmessage outputs into the response and turns any exception into a
 * response with code "0" and the exception message.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Collections;
using System.Web;
using dal;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public class Tender
    {
        public List<BusinessLayer.VALRIVEX.BO.TenderBO> objTenderBOList = new List<BusinessLayer.VALRIVEX.BO.TenderBO>();
        public List<BusinessLayer.VALRIVEX.BO.TenderListanother> objTenderListanother = new List<BusinessLayer.VALRIVEX.BO.TenderListanother>();
        public List<BusinessLayer.VALRIVEX.BO.TenderListWithAppliedandCompanyDetails> objTenderListWithAppliedandCompanyDetails = new List<BusinessLayer.VALRIVEX.BO.TenderListWithAppliedandCompanyDetails>();
        public List<BusinessLayer.VALRIVEX.BO.TenderNews> objTenderNewsList = new List<BusinessLayer.VALRIVEX.BO.TenderNews>();
        private static Tender objectTender;
        /// <summary>
        /// Built on first read and reused afterwards, so all callers share one instance; each
        /// method keeps its working lists in local variables.
        /// </summary>
        public static Tender _getInstance
        {
            get
            {
                if (objectTender == null)
                {
                    objectTender = new Tender();
                }
                return objectTender;
            }
        }
        public ResponseTenderBO SaveUpdateGetTender(TenderBO objTenderBO)
        {
            ResponseTenderBO objResponse = null;
            try
            {
                Hashtable info = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objComm = new CommandExecutor((string)info["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "StudentMaster" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objTenderBO.Action, ParameterDirection.Input);
                // The comparison uses the lowercased Action, so "Save", "SAVE" and "save" all take
                // this branch. A new tender sends a null Tender_Id together with the caller's
                // Status.
                if (objTenderBO.Action.ToLower() == "save")
                {
                    objParam.Add("@TenderName", DbType.String, objTenderBO.TenderName, ParameterDirection.Input);
                    objParam.Add("@Tender_Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@AdvNo", DbType.String, objTenderBO.AdvNo, ParameterDirection.Input);
                    objParam.Add("@TenderDes", DbType.String, objTenderBO.TenderDes, ParameterDirection.Input);
                    objParam.Add("@ItemNo", DbType.String, objTenderBO.ItemNo, ParameterDirection.Input);
                    objParam.Add("@ItemPrice", DbType.String, objTenderBO.ItemPrice, ParameterDirection.Input);
                    objParam.Add("@OtherInfo", DbType.String, objTenderBO.OtherInfo, ParameterDirection.Input);
                    objParam.Add("@Attachment", DbType.String, objTenderBO.Attachment, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, objTenderBO.Status, ParameterDirection.Input);
                    // LastDate must be exact dd-MM-yyyy text and is reordered to yyyy-MM-dd before
                    // sending. Any other shape throws FormatException, which the catch block
                    // reports with code "0".
                    DateTime dateTime = DateTime.ParseExact(objTenderBO.LastDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@LastDate", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objTenderBO.Action.ToLower() == "update")
                {
                    // Update sends the caller's Tender_Id and all editable fields, but Status goes
                    // as null here. Only save and updatestatus pass the caller's Status.
                    objParam.Add("@TenderName", DbType.String, objTenderBO.TenderName, ParameterDirection.Input);
                    objParam.Add("@Tender_Id", DbType.Int32, objTenderBO.Tender_Id, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@AdvNo", DbType.String, objTenderBO.AdvNo, ParameterDirection.Input);
                    objParam.Add("@TenderDes", DbType.String, objTenderBO.TenderDes, ParameterDirection.Input);
                    objParam.Add("@ItemNo", DbType.String, objTenderBO.ItemNo, ParameterDirection.Input);
                    objParam.Add("@ItemPrice", DbType.String, objTenderBO.ItemPrice, ParameterDirection.Input);
                    objParam.Add("@OtherInfo", DbType.String, objTenderBO.OtherInfo, ParameterDirection.Input);
                    objParam.Add("@Attachment", DbType.String, objTenderBO.Attachment, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Same date conversion as the save branch, so update also ends in the catch
                    // block when LastDate is missing or malformed.
                    DateTime dateTime = DateTime.ParseExact(objTenderBO.LastDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@LastDate", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objTenderBO.Action.ToLower() == "delete")
                {
                    // Delete takes only Tender_Id and BranchId from the caller; all content fields
                    // and LastDate go as nulls.
                    objParam.Add("@TenderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Tender_Id", DbType.Int32, objTenderBO.Tender_Id, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@AdvNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@TenderDes", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemPrice", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@OtherInfo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@LastDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTenderBO.Action.ToLower() == "updatestatus")
                {
                    // Example: Action "UpdateStatus" lowercases to "updatestatus" and sends
                    // Tender_Id, BranchId and Status, with every other input null.
                    objParam.Add("@TenderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Tender_Id", DbType.Int32, objTenderBO.Tender_Id, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@AdvNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@TenderDes", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemPrice", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@OtherInfo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, objTenderBO.Status, ParameterDirection.Input);
                    objParam.Add("@LastDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTenderBO.Action.ToLower() == "get")
                {
                    // Get passes only BranchId from the caller. Tender_Id is null here, so this
                    // code does not single out one tender.
                    objParam.Add("@TenderName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Tender_Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@AdvNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@TenderDes", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ItemPrice", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@OtherInfo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@LastDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The outputs are added after the inputs and read back only after ExecuteDataSet
                // returns. @Rcode is declared as a 16-bit integer but is handed to the caller as
                // text.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGettb_Tender", ds, TableName, objParam);
                // Convert.ToString yields an empty string for a null output, so responseCode and
                // responseMessage are never null on the success path.
                String responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<TenderBO> objTenderBOList = new List<TenderBO>();

                if (ds != null)
                {
                    // Rows are mapped only when exactly one table comes back. Convert.ToString
                    // turns database nulls into empty strings, but a null Tender_Id or BranchId
                    // makes Convert.ToInt32 throw, which ends in the catch block.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // CreateOn and LastDate pass through Convert.ToString unchanged, so
                            // their text follows the column's type and the server culture, not the
                            // dd-MM-yyyy input format.
                            objTenderBOList.Add(new BusinessLayer.VALRIVEX.BO.TenderBO
                            {
                                Tender_Id = Convert.ToInt32(dr["Tender_Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                TenderName = Convert.ToString(dr["TenderName"]),
                                TenderDes = Convert.ToString(dr["TenderDes"]),
                                AdvNo = Convert.ToString(dr["AdvNo"]),
                                ItemNo = Convert.ToString(dr["ItemNo"]),
                                ItemPrice = Convert.ToString(dr["ItemPrice"]),
                                OtherInfo = Convert.ToString(dr["OtherInfo"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                Status = Convert.ToString(dr["Status"]),
                                CreateOn = Convert.ToString(dr["CreateOn"]),
                                LastDate = Convert.ToString(dr["LastDate"]),
                            }); ;
                        }
                        // RecordCount equals the number of mapped rows, so a table of three rows
                        // gives RecordCount 3 and three TenderBO items in responseObject.
                        objResponse = new ResponseTenderBO();
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objTenderBOList;
                    }
                    else
                    {
                        // With zero or several tables, the procedure's code and message are still
                        // returned, but with no list and a count of 0.
                        objResponse = new ResponseTenderBO();
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = null;
                    }
                }

                return objResponse;

            }
            catch (Exception e)
            {
                // Errors from the null Action, date parsing, row conversion or the database call
                // all arrive here, and RecordCount is not set.
                objResponse = new ResponseTenderBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = e.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        /// <summary>
        /// Loads one tender's applications from two result sets. The first table goes into
        /// TenderListWithAppliedandCompanyDetails and the second into TenderListanother, and both
        /// lists come back together inside a single TenderBO. The procedure must return at least
        /// two tables, because both are indexed without a count check and a missing one throws into
        /// the catch block.
        /// </summary>
        public ResponseTenderBO gettb_Tender_AppliedCompany(TenderBO objTenderBO)
        {
            ResponseTenderBO objResponse = new ResponseTenderBO();
            try
            {
                Hashtable info = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objComm = new CommandExecutor((string)info["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two names are supplied to match the two tables read below, one per list.
                string[] TableName = { "TableDetail", "TableDetails2" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@BranchId", DbType.Int32, objTenderBO.BranchId, ParameterDirection.Input);
                objParam.Add("@Tender_Id", DbType.Int32, objTenderBO.Tender_Id, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "gettb_Tender_AppliedCompany", ds, TableName, objParam);
                String responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<TenderListWithAppliedandCompanyDetails> objTenderListWithAppliedandCompanyDetails = new List<TenderListWithAppliedandCompanyDetails>();
                List<TenderListanother> objTenderListanother = new List<TenderListanother>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row of the first table carries the tender, the application's
                            // TenderPrice and EstCompleteTime, and the applying company's details.
                            // The password is never read from the row and is always set to an
                            // empty string.
                            objTenderListWithAppliedandCompanyDetails.Add(new BusinessLayer.VALRIVEX.BO.TenderListWithAppliedandCompanyDetails
                            {
                                Tender_Id = Convert.ToInt32(dr["Tender_Id"]),
                                TenderName = Convert.ToString(dr["TenderName"]),
                                TenderDes = Convert.ToString(dr["TenderDes"]),
                                AdvNo = Convert.ToString(dr["AdvNo"]),
                                ItemNo = Convert.ToString(dr["ItemNo"]),
                                ItemPrice = Convert.ToString(dr["ItemPrice"]),
                                OtherInfo = Convert.ToString(dr["OtherInfo"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                tenderStatus = Convert.ToString(dr["tenderStatus"]),
                                CreateOn = Convert.ToString(dr["CreateOn"]),
                                LastDate = Convert.ToString(dr["LastDate"]),
                                Tender_Applied_Id = Convert.ToString(dr["Tender_Applied_Id"]),
                                TenderPrice = Convert.ToString(dr["TenderPrice"]),
                                EstCompleteTime = Convert.ToString(dr["EstCompleteTime"]),
                                AppliedCompanyStatus = Convert.ToString(dr["AppliedCompanyStatus"]),
                                Company_Reg_Id = Convert.ToString(dr["Company_Reg_Id"]),
                                Company_Name = Convert.ToString(dr["Company_Name"]),
                                Company_Type = Convert.ToString(dr["Company_Type"]),
                                Owner_Name = Convert.ToString(dr["Owner_Name"]),
                                GST = Convert.ToString(dr["GST"]),
                                PAN = Convert.ToString(dr["PAN"]),
                                TAN = Convert.ToString(dr["TAN"]),
                                MobilleNo = Convert.ToString(dr["MobilleNo"]),
                                Email = Convert.ToString(dr["Email"]),
                                Address = Convert.ToString(dr["Address"]),
                                HeadOffice = Convert.ToString(dr["HeadOffice"]),
                                username = Convert.ToString(dr["username"]),
                                password = string.Empty,
                                CompanyStatus = Convert.ToString(dr["CompanyStatus"])
                            });
                        }
                    }
                    // The second table has the same columns except TenderPrice and
                    // EstCompleteTime. It is mapped the same way and again blanks the password.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objTenderListanother.Add(new BusinessLayer.VALRIVEX.BO.TenderListanother
                            {
                                Tender_Id = Convert.ToInt32(dr["Tender_Id"]),
                                TenderName = Convert.ToString(dr["TenderName"]),
                                TenderDes = Convert.ToString(dr["TenderDes"]),
                                AdvNo = Convert.ToString(dr["AdvNo"]),
                                ItemNo = Convert.ToString(dr["ItemNo"]),
                                ItemPrice = Convert.ToString(dr["ItemPrice"]),
                                OtherInfo = Convert.ToString(dr["OtherInfo"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                tenderStatus = Convert.ToString(dr["tenderStatus"]),
                                CreateOn = Convert.ToString(dr["CreateOn"]),
                                LastDate = Convert.ToString(dr["LastDate"]),
                                Tender_Applied_Id = Convert.ToString(dr["Tender_Applied_Id"]),
                                AppliedCompanyStatus = Convert.ToString(dr["AppliedCompanyStatus"]),
                                Company_Reg_Id = Convert.ToString(dr["Company_Reg_Id"]),
                                Company_Name = Convert.ToString(dr["Company_Name"]),
                                Company_Type = Convert.ToString(dr["Company_Type"]),
                                Owner_Name = Convert.ToString(dr["Owner_Name"]),
                                GST = Convert.ToString(dr["GST"]),
                                PAN = Convert.ToString(dr["PAN"]),
                                TAN = Convert.ToString(dr["TAN"]),
                                MobilleNo = Convert.ToString(dr["MobilleNo"]),
                                Email = Convert.ToString(dr["Email"]),
                                Address = Convert.ToString(dr["Address"]),
                                HeadOffice = Convert.ToString(dr["HeadOffice"]),
                                username = Convert.ToString(dr["username"]),
                                password = string.Empty,
                                CompanyStatus = Convert.ToString(dr["CompanyStatus"])
                            });
                        }

                    }
                    // Both lists, even when empty, are packed into one TenderBO, so responseObject
                    // holds exactly one element on this path.
                    List<TenderBO> objTenderBOResult = new List<TenderBO>();
                    objTenderBOResult.Add(new TenderBO()
                    {
                        TenderListWithAppliedandCompanyDetails = objTenderListWithAppliedandCompanyDetails,
                        TenderListanother = objTenderListanother,
                    });
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMessage;
                    // RecordCount counts only the first table's rows. For example, 4 rows in the
                    // first table and 2 in the second give RecordCount 4.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objTenderBOResult;
                }
                else
                {
                    objResponse = new ResponseTenderBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception e)
            {
                // Reached when either table is missing, a numeric column holds a null or
                // non-numeric value, or the database call fails.
                objResponse = new ResponseTenderBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = e.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Saves, updates or lists tender news, taking every value from the first element of
        /// objTenderBO.TenderNews. A null or empty TenderNews list throws before the database call
        /// and is reported through the catch block. Results come back as a one-element TenderBO
        /// list whose TenderNews holds the mapped rows.
        /// </summary>
        public ResponseTenderBO SaveUpdateGetTender_News(TenderBO objTenderBO)
        {
            ResponseTenderBO objResponse = null;
            try
            {
                Hashtable info = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objComm = new CommandExecutor((string)info["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "tendernews" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objTenderBO.Action, ParameterDirection.Input);
                // CategoryCode is sent for every action, so even a listing call needs a first
                // TenderNews element carrying a CategoryCode.
                objParam.Add("@CategoryCode", DbType.Int32, objTenderBO.TenderNews[0].CategoryCode, ParameterDirection.Input);
                if (objTenderBO.Action.ToLower() == "save")
                {
                    // A new item sends a null Tender_News_ID. Its Date must be dd-MM-yyyy and is
                    // reordered to yyyy-MM-dd, and any other shape throws into the catch block.
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.TenderNews[0].BranchId, ParameterDirection.Input);
                    objParam.Add("@Tender_News_ID", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Title", DbType.String, objTenderBO.TenderNews[0].Title, ParameterDirection.Input);
                    objParam.Add("@Des", DbType.String, objTenderBO.TenderNews[0].Des, ParameterDirection.Input);
                    DateTime dateTime = DateTime.ParseExact(objTenderBO.TenderNews[0].Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@Date", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, objTenderBO.TenderNews[0].Status, ParameterDirection.Input);
                }
                else if (objTenderBO.Action.ToLower() == "update")
                {
                    // Update differs from save only in passing the caller's Tender_News_ID.
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.TenderNews[0].BranchId, ParameterDirection.Input);
                    objParam.Add("@Tender_News_ID", DbType.Int32, objTenderBO.TenderNews[0].Tender_News_ID, ParameterDirection.Input);
                    objParam.Add("@Title", DbType.String, objTenderBO.TenderNews[0].Title, ParameterDirection.Input);
                    objParam.Add("@Des", DbType.String, objTenderBO.TenderNews[0].Des, ParameterDirection.Input);
                    DateTime dateTime = DateTime.ParseExact(objTenderBO.TenderNews[0].Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParam.Add("@Date", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, objTenderBO.TenderNews[0].Status, ParameterDirection.Input);
                }
                else
                {
                    // Every other Action, whatever its text, lands here and sends only BranchId
                    // and CategoryCode, with null content fields.
                    objParam.Add("@BranchId", DbType.Int32, objTenderBO.TenderNews[0].BranchId, ParameterDirection.Input);
                    objParam.Add("@Tender_News_ID", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Des", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetTender_News", ds, TableName, objParam);
                String responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<TenderNews> objTenderNewsList = new List<TenderNews>();

                if (ds != null)
                {
                    // As in SaveUpdateGetTender, rows are mapped only when exactly one table
                    // returns. A null Tender_News_ID, BranchId or CategoryCode in a row throws on
                    // Convert.ToInt32.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objTenderNewsList.Add(new BusinessLayer.VALRIVEX.BO.TenderNews
                            {
                                Tender_News_ID = Convert.ToInt32(dr["Tender_News_ID"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Title = Convert.ToString(dr["Title"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Des = Convert.ToString(dr["Des"]),
                                Date = Convert.ToString(dr["Date"]),
                                Status = Convert.ToString(dr["Status"]),
                                CategoryCode = Convert.ToInt32(dr["CategoryCode"])
                            }); ;
                        }
                        // Unlike SaveUpdateGetTender, the news list is wrapped in a single
                        // TenderBO rather than returned directly, so callers read the items from
                        // the TenderNews of responseObject's first element.
                        objResponse = new ResponseTenderBO();
                        List<TenderBO> objTenderBOResult = new List<TenderBO>();
                        objTenderBOResult.Add(new TenderBO()
                        {
                            TenderNews = objTenderNewsList,
                        });
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objTenderBOResult;
                    }
                    else
                    {
                        // Any other table count returns the procedure's code and message with no
                        // data and a count of 0.
                        objResponse = new ResponseTenderBO();
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = null;
                    }
                }

                return objResponse;

            }
            catch (Exception e)
            {
                // Catches failures from the TenderNews indexing, date parsing, row conversion and
                // the database call alike; RecordCount is not set.
                objResponse = new ResponseTenderBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = e.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
    }
}
