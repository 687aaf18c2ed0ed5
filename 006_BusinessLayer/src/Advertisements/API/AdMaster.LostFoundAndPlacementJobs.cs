/*
 * Wraps stored procedures for QR attendance codes, lost-and-found items and placement jobs, with
 * each public method turning a request object into one procedure call and a ResponseClass result.
 * Every method reads the connection string from the "Setting" Hashtable in application state. It
 * then builds an SpParameters set with the inputs plus the @Rcode and @Rmessage outputs, runs the
 * procedure, and copies those outputs into responseCode and responseMessage. Every method except
 * SaveQRCodeOfAttendance then maps the rows of the first returned table into business objects;
 * when that table has no rows, the procedure's answer is replaced with code "0" and "Record Not
 * Found". Any exception is caught and returned as code "0" with the exception text, and the
 * methods share no state beyond the application settings, so they can be called in any order.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {  
        /// <summary>
        /// Sends a whole batch of QR content strings, each with an optional attendance date, to
        /// SaveUpdateQRCodeOfAttendance in one call as a table-valued parameter. The result carries
        /// only the procedure's code and message: responseObject is an empty list and recordCount
        /// is 0, whatever the procedure did.
        /// </summary>
        public ResponseClass<QRCodeOfAttendance> SaveQRCodeOfAttendance(QRCodeOfAttendance objQRCodeOfAttendance)
        {
            ResponseClass<QRCodeOfAttendance> objResCls = new ResponseClass<QRCodeOfAttendance>();
            try
            {
                // These two columns make up the table-valued parameter. SQL Server matches a
                // DataTable to a table type by column position, not by name, so the order must
                // stay QRContent then AttendanceDate. Columns added without a type default to
                // string, so both values travel as text.
                DataTable dtbl = new DataTable();
                dtbl.Columns.Add("QRContent");
                dtbl.Columns.Add("AttendanceDate");  
                // A null QRContentList throws here, inside the try, so the caller gets code "0"
                // with the exception message. An empty list still reaches the procedure, as a
                // table with no rows.
                foreach (var item in objQRCodeOfAttendance.QRContentList)
                {
                    // Dates arrive as day-month-year with dashes and are rewritten as
                    // year-month-day text. A null or empty date becomes an empty string, not
                    // DBNull. Any other layout, such as slashes or a two-digit year, makes
                    // ParseExact throw a FormatException; that aborts the whole batch before the
                    // procedure runs.
                    dtbl.Rows.Add(item.QRContent,
                        String.IsNullOrEmpty(item.AttendanceDate) ? "" : DateTime.ParseExact(item.AttendanceDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"));
                }
                Hashtable hashSetting = null;
                // In application state, the "Setting" entry holds a Hashtable keyed by
                // "ConnectionString". Outside an HTTP request HttpContext.Current is null, and the
                // resulting exception lands in the catch below as code "0".
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                SpParameters pmtr = new SpParameters(RdbmsType.SqlServer);
                // BranchId, IsCommonCode and CreatedBy apply to every row of the table; per-row
                // data is limited to content and date.
                pmtr.Add("@BranchId", DbType.Int32, objQRCodeOfAttendance.BranchId, ParameterDirection.Input);
                pmtr.Add("@IsCommonCode", DbType.Boolean, objQRCodeOfAttendance.IsCommonCode, ParameterDirection.Input);
                // AddSQL takes a SqlDbType rather than a DbType, since DbType has no Structured
                // member and only Structured lets a DataTable be sent as a table-valued parameter.
                pmtr.AddSQL("@QRContentList", SqlDbType.Structured, dtbl, ParameterDirection.Input);
                pmtr.Add("@CreatedBy", DbType.Int32, objQRCodeOfAttendance.CreatedBy, ParameterDirection.Input);
                pmtr.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // The initial 0 and empty string are placeholders only; the procedure sets both
                // outputs, and they are read back from pmtr after the call.
                pmtr.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pmtr.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No result set is read from this call; only the output parameters in pmtr are
                // consulted afterwards, so the reads below must follow it.
                cmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveUpdateQRCodeOfAttendance]", pmtr);

                // Rcode is turned into text because responseCode is a string field; the catch
                // block writes the same field as the string "0".
                string Rcode = Convert.ToString(pmtr.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pmtr.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;

                List<QRCodeOfAttendance> QRCodeOfAttendanceList = new List<QRCodeOfAttendance>();

                // Whatever the procedure reports, the response object is a fixed empty list with a
                // count of 0, so only responseCode and responseMessage tell the caller the
                // outcome.
                objResCls.responseCode = Rcode;
                objResCls.recordCount = 0;
                objResCls.responseObject = QRCodeOfAttendanceList;
                objResCls.responseMessage = Rmessage;
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Any failure, from missing settings or a bad date to a database error, yields
                // code "0" with the exception text. The other response fields keep whatever they
                // held when the exception struck.
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Fetches lost-and-found items for a branch, user and app-access id from
        /// GetLostAndFoundDetail and maps each row of the first result table to a LostAndFoundList.
        /// Success requires at least one row: zero rows gives code "0", "Record Not Found" and a
        /// null responseObject, discarding the procedure's own code and message.
        /// </summary>
        public ResponseClass<LostAndFoundList> GetLostAndFoundItems(LostAndFoundBO obj)
        {
            ResponseClass<LostAndFoundList> objResCls = new ResponseClass<LostAndFoundList>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                // TName supplies a name for the returned table, but the code below reaches that
                // table by index 0, not by name.
                string[] TName = { "Items" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);

                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@UserId", DbType.Int32, obj.UserId, ParameterDirection.Input);
                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // ExecuteDataSet fills Ds and the output parameters held in spPmtrCheck, so both
                // must be read only after this call returns.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLostAndFoundDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<LostAndFoundList> lostAndFoundBOs = new List<LostAndFoundList>();
                if (Ds != null)
                {
                    // Only the row count of the first table decides the branch. A result with rows
                    // gets the procedure's code even if that code signals failure, and a result
                    // with no rows gets "0" even if the procedure reported success.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            // Column names differ from property names: ItemSubject feeds Subject,
                            // ItemDescription feeds Description, ItemImages feeds Images and
                            // ItemType feeds Type. A missing column makes the row indexer throw an
                            // ArgumentException, which surfaces as code "0". Convert.ToString
                            // turns DBNull into "", but a DBNull Id makes Convert.ToInt32 throw.
                            // UploadDate is the current-culture text of the column value, not the
                            // dd-MM-yyyy form used for input elsewhere.
                            lostAndFoundBOs.Add(new LostAndFoundList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Subject = Convert.ToString(row["ItemSubject"]),
                                Description = Convert.ToString(row["ItemDescription"]),
                                Images = Convert.ToString(row["ItemImages"]),
                                Type = Convert.ToString(row["ItemType"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                UploadBy = Convert.ToString(row["UploadBy"]),
                                Status = Convert.ToString(row["Status"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        // For example, three returned rows give recordCount 3 and a three-element
                        // list in responseObject, with code and message taken from the procedure.
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    // This branch gives the same answer as an empty first table.
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Saves only the first element of obj.lostAndFoundList; any further elements are not read.
        /// A null or empty list throws before the procedure runs, giving code "0" with the
        /// exception message. Rows returned by SaveLostAndFoundDetail are mapped as in
        /// GetLostAndFoundItems, so a save that returns no rows reports "Record Not Found" with
        /// code "0".
        /// </summary>
        public ResponseClass<LostAndFoundList> SaveLostAndFoundItems(LostAndFoundBO obj)
        {
            ResponseClass<LostAndFoundList> objResCls = new ResponseClass<LostAndFoundList>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Items" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);

                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@UserId", DbType.Int32, obj.UserId, ParameterDirection.Input);
                // Subject, Description, Images and Type all come from that same first element.
                // UploadDate, UploadBy and Status are not sent; they only appear in the rows read
                // back.
                spPmtrCheck.Add("@Subject", DbType.String, obj.lostAndFoundList[0].Subject, ParameterDirection.Input);
                spPmtrCheck.Add("@Description", DbType.String, obj.lostAndFoundList[0].Description, ParameterDirection.Input);
                spPmtrCheck.Add("@Images", DbType.String, obj.lostAndFoundList[0].Images, ParameterDirection.Input);
                spPmtrCheck.Add("@Type", DbType.String, obj.lostAndFoundList[0].Type, ParameterDirection.Input);
                // GetIPAddress is evaluated on each call and sent as @IpAddress; the read method
                // GetLostAndFoundItems sends no address.
                spPmtrCheck.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);


                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveLostAndFoundDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<LostAndFoundList> lostAndFoundBOs = new List<LostAndFoundList>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        // The mapping matches GetLostAndFoundItems column for column, so a column
                        // renamed in one procedure's result must be renamed in all four
                        // lost-and-found procedures to keep these methods consistent.
                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            lostAndFoundBOs.Add(new LostAndFoundList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Subject = Convert.ToString(row["ItemSubject"]),
                                Description = Convert.ToString(row["ItemDescription"]),
                                Images = Convert.ToString(row["ItemImages"]),
                                Type = Convert.ToString(row["ItemType"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                UploadBy = Convert.ToString(row["UploadBy"]),
                                Status = Convert.ToString(row["Status"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Changes the status of one item identified by the top-level obj.Id, not by an element of
        /// lostAndFoundList. The list is never read here, so it may be null. The rows returned by
        /// UpdateStatusLostAndFoundItems go through the same mapping and the same no-rows rule as
        /// the other lost-and-found methods.
        /// </summary>
        public ResponseClass<LostAndFoundList> UpdateStatusLostAndFoundItems(LostAndFoundBO obj)
        {
            ResponseClass<LostAndFoundList> objResCls = new ResponseClass<LostAndFoundList>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Items" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);
                spPmtrCheck.Add("@Id", DbType.Int32, obj.Id, ParameterDirection.Input);
                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@UserId", DbType.Int32, obj.UserId, ParameterDirection.Input);
                // Status is sent as free text with no check made here; which values are accepted
                // is left to the procedure.
                spPmtrCheck.Add("@Status", DbType.String, obj.Status, ParameterDirection.Input);
                spPmtrCheck.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);


                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[UpdateStatusLostAndFoundItems]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<LostAndFoundList> lostAndFoundBOs = new List<LostAndFoundList>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            lostAndFoundBOs.Add(new LostAndFoundList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Subject = Convert.ToString(row["ItemSubject"]),
                                Description = Convert.ToString(row["ItemDescription"]),
                                Images = Convert.ToString(row["ItemImages"]),
                                Type = Convert.ToString(row["ItemType"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                UploadBy = Convert.ToString(row["UploadBy"]),
                                Status = Convert.ToString(row["Status"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Edits an existing item from the first element of obj.lostAndFoundList, taking its Id and
        /// Status from that element as well. UpdateStatusLostAndFoundItems, by contrast, reads Id
        /// and Status from obj itself, so a caller switching between the two must fill different
        /// places.
        /// </summary>
        public ResponseClass<LostAndFoundList> UpdateLostAndFoundItems(LostAndFoundBO obj)
        {
            ResponseClass<LostAndFoundList> objResCls = new ResponseClass<LostAndFoundList>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Items" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);

                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@UserId", DbType.Int32, obj.UserId, ParameterDirection.Input);
                spPmtrCheck.Add("@Id", DbType.String, obj.lostAndFoundList[0].Id, ParameterDirection.Input);
                spPmtrCheck.Add("@Subject", DbType.String, obj.lostAndFoundList[0].Subject, ParameterDirection.Input);
                spPmtrCheck.Add("@Description", DbType.String, obj.lostAndFoundList[0].Description, ParameterDirection.Input);
                spPmtrCheck.Add("@Images", DbType.String, obj.lostAndFoundList[0].Images, ParameterDirection.Input);
                spPmtrCheck.Add("@Type", DbType.String, obj.lostAndFoundList[0].Type, ParameterDirection.Input);
                // Status travels with the full edit, so this one call can change an item's content
                // and its status together.
                spPmtrCheck.Add("@Status", DbType.String, obj.lostAndFoundList[0].Status, ParameterDirection.Input);
                spPmtrCheck.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);


                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[UpdateLostAndFoundDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<LostAndFoundList> lostAndFoundBOs = new List<LostAndFoundList>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            lostAndFoundBOs.Add(new LostAndFoundList
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Subject = Convert.ToString(row["ItemSubject"]),
                                Description = Convert.ToString(row["ItemDescription"]),
                                Images = Convert.ToString(row["ItemImages"]),
                                Type = Convert.ToString(row["ItemType"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                UploadBy = Convert.ToString(row["UploadBy"]),
                                Status = Convert.ToString(row["Status"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Lists placement jobs for a branch and app-access id from Placement.GetJobDetail; no user
        /// id is sent. Rows map to PlacementJobs, held here in the list named lostAndFoundBOs,
        /// under the same rule that zero rows means code "0" and "Record Not Found".
        /// </summary>
        public ResponseClass<PlacementJobs> GetPlacementJobDetails(PlacementJobs obj)
        {
            ResponseClass<PlacementJobs> objResCls = new ResponseClass<PlacementJobs>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Jobs" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);

                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Placement].[GetJobDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<PlacementJobs> lostAndFoundBOs = new List<PlacementJobs>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            // JobDescription feeds Description and FilePath feeds Images. IsActive
                            // goes through Convert.ToBoolean, which throws InvalidCastException on
                            // DBNull, whereas the string fields turn DBNull into "". WalkInDate
                            // comes back as the column's current-culture text, not the dd-MM-yyyy
                            // form SavePlacementJobDetails accepts.
                            lostAndFoundBOs.Add(new PlacementJobs
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Title = Convert.ToString(row["Title"]),
                                Description = Convert.ToString(row["JobDescription"]),
                                Images = Convert.ToString(row["FilePath"]),
                                Qualification = Convert.ToString(row["Qualification"]),
                                WalkInDate = Convert.ToString(row["WalkInDate"]),
                                Location = Convert.ToString(row["Location"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Saves one job built from obj's own fields rather than from a list, then maps the rows
        /// returned by Placement.SaveJobDetail exactly as GetPlacementJobDetails does. No field is
        /// checked here before the call, and no user id is sent.
        /// </summary>
        public ResponseClass<PlacementJobs> SavePlacementJobDetails(PlacementJobs obj)
        {
            ResponseClass<PlacementJobs> objResCls = new ResponseClass<PlacementJobs>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Jobs" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);

                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@Title", DbType.String, obj.Title, ParameterDirection.Input);
                spPmtrCheck.Add("@Description", DbType.String, obj.Description, ParameterDirection.Input);
                spPmtrCheck.Add("@Qualification", DbType.String, obj.Qualification, ParameterDirection.Input);
                spPmtrCheck.Add("@Images", DbType.String, obj.Images, ParameterDirection.Input);
                spPmtrCheck.Add("@Location", DbType.String, obj.Location, ParameterDirection.Input);
                // WalkInDate is converted from day-month-year to year-month-day text, as in
                // SaveQRCodeOfAttendance, and sent as a string, so the procedure receives text,
                // not a date. Null or empty input sends "", while a mismatched layout throws a
                // FormatException before the procedure is called.
                spPmtrCheck.Add("@WalkInDate", DbType.String, String.IsNullOrEmpty(obj.WalkInDate) ? "" : DateTime.ParseExact(obj.WalkInDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spPmtrCheck.Add("@IsActive", DbType.Boolean, obj.IsActive, ParameterDirection.Input);


                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);
                spPmtrCheck.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The returned table is read by index 0 just as in the get method, so the row
                // mapping below depends on this procedure returning the same columns as
                // Placement.GetJobDetail.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Placement].[SaveJobDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<PlacementJobs> lostAndFoundBOs = new List<PlacementJobs>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            lostAndFoundBOs.Add(new PlacementJobs
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Title = Convert.ToString(row["Title"]),
                                Description = Convert.ToString(row["JobDescription"]),
                                Images = Convert.ToString(row["FilePath"]),
                                Qualification = Convert.ToString(row["Qualification"]),
                                WalkInDate = Convert.ToString(row["WalkInDate"]),
                                Location = Convert.ToString(row["Location"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
        /// <summary>
        /// Sets IsActive for the job with obj.Id in obj.BranchId. Unlike the save, no IP address is
        /// sent. The rows returned by Placement.UpdateStatusJobDetail are mapped the same way, and
        /// an empty result still reports "Record Not Found" with code "0".
        /// </summary>
        public ResponseClass<PlacementJobs> UpdateStatusPlacementJobDetails(PlacementJobs obj)
        {
            ResponseClass<PlacementJobs> objResCls = new ResponseClass<PlacementJobs>();
            try
            {
                Hashtable hashSetting = null;
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExe = new CommandExecutor((string)hashSetting["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] TName = { "Jobs" };

                SpParameters spPmtrCheck = new SpParameters(RdbmsType.SqlServer);
                // Only Id, BranchId, IsActive and AppAccessId are read from obj, so Title and the
                // other job fields may be left unset by the caller.
                spPmtrCheck.Add("@Id", DbType.Int32, obj.Id, ParameterDirection.Input);
                spPmtrCheck.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                spPmtrCheck.Add("@IsActive", DbType.Boolean, obj.IsActive, ParameterDirection.Input);
                spPmtrCheck.Add("@AppAccessId", DbType.String, obj.AppAccessId, ParameterDirection.Input);


                spPmtrCheck.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spPmtrCheck.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Placement].[UpdateStatusJobDetail]", Ds, TName, spPmtrCheck);

                string Rcode = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spPmtrCheck.GetOutputParamValue("@Rmessage"));

                objResCls.responseMessage = Rmessage;
                objResCls.responseCode = Rcode;
                List<PlacementJobs> lostAndFoundBOs = new List<PlacementJobs>();
                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow row in Ds.Tables[0].Rows)
                        {
                            lostAndFoundBOs.Add(new PlacementJobs
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Title = Convert.ToString(row["Title"]),
                                Description = Convert.ToString(row["JobDescription"]),
                                Images = Convert.ToString(row["FilePath"]),
                                Qualification = Convert.ToString(row["Qualification"]),
                                WalkInDate = Convert.ToString(row["WalkInDate"]),
                                Location = Convert.ToString(row["Location"]),
                                IsActive = Convert.ToBoolean(row["IsActive"]),
                            });
                        }


                        objResCls.responseCode = Rcode;
                        objResCls.responseMessage = Rmessage;
                        objResCls.recordCount = lostAndFoundBOs.Count;
                        objResCls.responseObject = lostAndFoundBOs;
                    }
                    else
                    {
                        objResCls.responseCode = "0";
                        objResCls.responseMessage = "Record Not Found";
                        objResCls.recordCount = 0;
                        objResCls.responseObject = null;
                    }
                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Record Not Found";
                    objResCls.recordCount = 0;
                    objResCls.responseObject = null;
                }
            }
            catch (System.Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // As in every method here, code "0" marks both an exception and an empty result,
                // so a caller can tell them apart only by responseMessage.
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
    }
}
