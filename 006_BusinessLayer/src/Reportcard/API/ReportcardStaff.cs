/*
 * Reads and saves report card staff records through two SQL Server stored procedures. Each result
 * is wrapped in a ResponseReportcardStaff holding a code, a message and a list of staff objects.
 * Callers reach both methods through the lazily created shared instance from _getInstance. Both
 * methods take the connection string from the application-wide "Setting" hashtable of the current
 * HTTP context, so they need a live web request. Joining dates travel as dd-MM-yyyy text in both
 * directions, and any exception becomes a response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
namespace BusinessLayer.Reportcard.API
{
    public class ReportcardStaff : Common
    {
        /// <summary>
        /// Holds the one instance handed out by _getInstance; it stays null until the first read of
        /// that property.
        /// </summary>
        private static ReportcardStaff reportcardStaff;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read,
        /// so all callers share it.
        /// </summary>
        public static ReportcardStaff _getInstance
        {
            get
            {
                if (reportcardStaff == null)
                {
                    reportcardStaff = new ReportcardStaff();
                }

                return reportcardStaff;
            }
        }
        List<BusinessLayer.Reportcard.BO.ReportcardStaff> objReportcardStaffList
        {
            get;
            set;
        }
        /// <summary>
        /// Runs SP_GETDelReportcardStaffList with the caller's action string and staff id, then
        /// maps each returned row into a staff object. The action string is passed through
        /// unchanged, and the mapping below is the same whatever its value.
        /// </summary>
        public ResponseReportcardStaff GetDeleteReportcardStaffList(BusinessLayer.Reportcard.BO.ReportcardStaff objReportcardStaff,BusinessLayer.Reportcard.BO.Common objCommon)
        {
            try

            {
                // If HttpContext.Current is null outside a request, or the "Setting" entry is
                // missing, reading from it throws here, and the catch below turns that into code
                // "0".
                Hashtable htSetting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommand = new CommandExecutor((string)htSetting["ConnectionString"], true);
                System.Data.DataSet dsStaff = new System.Data.DataSet();
                // Names the single table that the procedure's result set is loaded into; the
                // mapping below reads that table by index 0.
                string[] tableNames = new string[] { "StaffMaster" };
                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);


                objPara.Add("@ReportCardStaffMasterId", DbType.Int32, objReportcardStaff.ReportcardStaffId, ParameterDirection.Input);

                // These output parameters carry the procedure's status. They are filled by the
                // call itself, so they are read only after ExecuteDataSet returns.
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelReportcardStaffList", dsStaff, tableNames, objPara);
                // Rcode is an Int16 turned into text, so a value of 1 comes back as "1"; the
                // exception path reports "0" in the same field.
                string responseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                // A new local list is built on every call because the instance is shared through
                // _getInstance; each response keeps its own list, so concurrent calls never share
                // one.
                var staffList = new List<BusinessLayer.Reportcard.BO.ReportcardStaff>();
                // Rows are mapped only when exactly one table came back. Zero or several tables
                // leave the list empty, while the code and message are still returned.
                if (dsStaff != null && dsStaff.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        // Columns that are checked for DBNull fall back to "" or 0; the rest are
                        // converted directly, so a NULL in an Int32 column such as
                        // GenderId throws and the whole call returns code "0".
                        staffList.Add(new BusinessLayer.Reportcard.BO.ReportcardStaff()
                        {
                            ReportcardStaffId = Convert.ToInt32(dr["ReportcardStaffMasterId"]),
                            ReportcardStaffName = Convert.ToString(dr["ReportcardStaffName"]),
                            ReportcardStaffCode= Convert.ToString(dr["ReportcardStaffCode"]),
                            JoiningDate = dr["JoiningDate"] is System.DBNull ? "" : Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString((dr["ImagePath"] is System.DBNull ? "" : dr["ImagePath"])),
                            AadharPath = Convert.ToString((dr["AAdharPath"] is System.DBNull ? "" : dr["AAdharPath"])),
                            OtherDocPath = Convert.ToString((dr["OtherDocPath"] is System.DBNull ? "" : dr["OtherDocPath"])),
                            PanPath = Convert.ToString((dr["PanPath"] is System.DBNull ? "" : dr["PanPath"])),
                            AadharNoId= Convert.ToInt32((dr["AadharId"] is System.DBNull ? 0 : dr["AadharId"])),
                            PanNoId= Convert.ToInt32((dr["PanId"] is System.DBNull ? 0 : dr["PanId"])),
                            OtherDocumentId= Convert.ToInt32((dr["OtherDocId"] is System.DBNull ? 0 : dr["OtherDocId"])),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"] is System.DBNull ? "" : dr["MobileNo2"])),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            AadharNo = Convert.ToString(dr["AadharNo"]),
                            PanNo = Convert.ToString(dr["PanNo"]),
                            OtherDocumentName= Convert.ToString(dr["OtherDocument"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                            StaffCategoryId= Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory= Convert.ToString(dr["StaffCategory"]),
                        });
                    }
                }
                
                // A successful call with no rows still returns an empty list, not null; only the
                // exception path sets responseObject to null.
                var response = new ResponseReportcardStaff()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = staffList
                };
                return response;
            }

            catch (Exception ex)
            {
                StackTrace s = new System.Diagnostics.StackTrace();
                // The catch keeps exceptions from reaching the caller. Its null responseObject
                // lets callers tell a failure apart from a call that found no rows.
                return new Reportcard.BO.ResponseReportcardStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends one staff record to SP_AddUpdateReportcardStaff and returns the id that the
        /// procedure writes back, along with its status code and message.
        /// </summary>
        public ResponseReportcardStaff SaveUpdateReportcardStaff(BusinessLayer.Reportcard.BO.ReportcardStaff objReportcardStaff,BusinessLayer.Reportcard.BO.Common objCommon)
        {
            ResponseReportcardStaff objresponse = null;
            try
            {
                Hashtable htSetting = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommand = new CommandExecutor((string)htSetting["ConnectionString"], true);
                System.Data.DataSet dsStaff=new DataSet();
                string[] tableNames = new string[] { "ReportcardStaffMaster" };
                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);

                // Declared InputOutput, so the caller's id goes in and the procedure may replace
                // it; the value is read back after execution into the returned list.
                objPara.Add("@ReportcardStaffId", DbType.Int32, objReportcardStaff.ReportcardStaffId, ParameterDirection.InputOutput);
                objPara.Add("@ReportcardStaffName", DbType.String, objReportcardStaff.ReportcardStaffName, ParameterDirection.Input);
                objPara.Add("@ReportcardStaffCode", DbType.String, objReportcardStaff.ReportcardStaffCode, ParameterDirection.Input);

                objPara.Add("@GenderId", DbType.Int32, objReportcardStaff.GenderId, ParameterDirection.Input);
                objPara.Add("@CityId", DbType.Int32, objReportcardStaff.CityId, ParameterDirection.Input);
                objPara.Add("@MobileNo1", DbType.String, objReportcardStaff.MobileNo1, ParameterDirection.Input);
                objPara.Add("@MobileNo2", DbType.String, objReportcardStaff.MobileNo2, ParameterDirection.Input);
                objPara.Add("@AddressLine1", DbType.String, objReportcardStaff.AddressLine1, ParameterDirection.Input);
                objPara.Add("@AddressLine2", DbType.String, objReportcardStaff.AddressLine2,ParameterDirection.Input);
                objPara.Add("@ProfilePic", DbType.String, objReportcardStaff.ProfilePic, ParameterDirection.Input);
                objPara.Add("@AadharNo", DbType.String, objReportcardStaff.AadharNo, ParameterDirection.Input);
                objPara.Add("@PanNo", DbType.String, objReportcardStaff.PanNo, ParameterDirection.Input);
                objPara.Add("@AadharId", DbType.String, objReportcardStaff.AadharNoId, ParameterDirection.Input);
                objPara.Add("@PanId", DbType.String, objReportcardStaff.PanNoId, ParameterDirection.Input);
                objPara.Add("@OtherId", DbType.String, objReportcardStaff.OtherDocumentId, ParameterDirection.Input);
                objPara.Add("@AadharPath", DbType.String, objReportcardStaff.AadharPath, ParameterDirection.Input);
                objPara.Add("@PanPath", DbType.String, objReportcardStaff.PanPath, ParameterDirection.Input);
                objPara.Add("@OtherDocPath", DbType.String, objReportcardStaff.OtherDocPath, ParameterDirection.Input);
                objPara.Add("@OtherDocumentName", DbType.String, objReportcardStaff.OtherDocumentName, ParameterDirection.Input);
                // A null or empty joining date is sent as DBNull. Any other text must match
                // dd-MM-yyyy exactly, or ParseExact throws FormatException and the catch reports
                // code "0" before the procedure runs.
                if (!string.IsNullOrEmpty(objReportcardStaff.JoiningDate))
                {
                    DateTime selectedDate = DateTime.ParseExact(objReportcardStaff.JoiningDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date is sent as year-month-day text, and the read method turns
                    // the stored value back into day-month-year, so both methods share one display
                    // form.
                    objPara.Add("@JoiningDate", DbType.String, selectedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objPara.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objPara.Add("@EmergencyMobileNo", DbType.String, objReportcardStaff.EmergencyMobileNo, ParameterDirection.Input);
                objPara.Add("@StaffCategoryId", DbType.Int32, objReportcardStaff.StaffCategoryId, ParameterDirection.Input);
                objPara.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // The IP address is looked up on every save and sent together with the inserting
                // user's id.
                objPara.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without loading a result set; only the output
                // parameters are used after it returns.
                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateReportcardStaff", objPara);
                string responseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));
                string ReportcardStaffId = Convert.ToString(objPara.GetOutputParamValue("@ReportcardStaffId"));

                List<BusinessLayer.Reportcard.BO.ReportcardStaff> objReportcardStaffList = new List<BusinessLayer.Reportcard.BO.ReportcardStaff>();
                // The returned list always holds exactly one object, and that object carries only
                // the id. An output value that cannot be converted to Int32 throws and is reported
                // as code "0".
                objReportcardStaffList.Add(new BusinessLayer.Reportcard.BO.ReportcardStaff { ReportcardStaffId = Convert.ToInt32(ReportcardStaffId) });
                objresponse = new ResponseReportcardStaff();

                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = objReportcardStaffList;
            }
            catch (Exception ex)
            {
                // On failure responseObject is null rather than a list, which matches the error
                // response of the read method.
                objresponse = new ResponseReportcardStaff();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }
    }
}
