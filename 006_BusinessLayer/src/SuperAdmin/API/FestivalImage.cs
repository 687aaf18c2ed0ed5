/*
 * Saves, updates, deactivates and reads festival images through one stored procedure.
 * AddUpdateGetFestivalImage first turns the comma-separated filePathList into a numbered table,
 * then picks the other parameters from the Action value. It runs the procedure, reads the status
 * code and message from output parameters, and maps each returned row to a FestivalImageBO. The
 * result list is also stored in objFestivalImageBOList on the shared _getInstance object, so each
 * call that gets that far replaces what an earlier call left there. Exceptions become a response
 * with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace BusinessLayer.SuperAdmin.API
{
    public class FestivalImage
    {
        #region Object Handling

        /// <summary>
        /// Holds the shared FestivalImage; null until _getInstance is first read.
        /// </summary>
        static FestivalImage festivalImage;
        public static FestivalImage _getInstance
        {
            get
            {
                if (festivalImage == null)
                {
                    festivalImage = new FestivalImage();
                }
                return festivalImage;
            }
        }
        #endregion

        /// <summary>
        /// Points at the same list that is returned in responseObject; a later call overwrites it,
        /// and an exception before the procedure runs leaves the earlier value in place.
        /// </summary>
        public List<FestivalImageBO> objFestivalImageBOList { get; set; }

        /// <summary>
        /// Returns a response whose responseObject lists one FestivalImageBO per row of the first
        /// result table; an empty table leaves responseObject unassigned, with only code, message
        /// and a zero count set.
        /// </summary>
        public ResponseFestivalImageBO AddUpdateGetFestivalImage(FestivalImageBO objFestivalImageBO)
        {
            ResponseFestivalImageBO objResponse = new ResponseFestivalImageBO();

            try
            {
                // Rows for the table-valued @FileList parameter. Each row fills only the first
                // three columns, so FileThumbPath stays DBNull. The table is built for every
                // action but is sent only on save and update.
                DataTable FileList = new DataTable();
                FileList.Columns.Add("itemNo");
                FileList.Columns.Add("FilePath");
                FileList.Columns.Add("FileType");
                FileList.Columns.Add("FileThumbPath");
                // A null or empty filePathList leaves the table with no rows.
                if (objFestivalImageBO.filePathList != null && objFestivalImageBO.filePathList != string.Empty)
                {
                    // Example: "a.jpg,b.jpg" gives rows (1, "a.jpg", FileType) and (2, "b.jpg",
                    // FileType). The pieces are not trimmed, and a trailing comma adds a row whose
                    // path is empty.
                    string[] fileList = objFestivalImageBO.filePathList.Split(',');
                    int s = 1;
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        string filePath = fileList[i];
                        FileList.Rows.Add(s, filePath, objFestivalImageBO.FileType);
                        s++;
                    }
                }

                Hashtable keywords = new Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] strTableNames = { "FestivalImage Master" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Action, AppAccessId, FestivalId and CategoryId are sent for every action; the
                // branches below add the rest.
                objParam.Add("@Action", DbType.String, objFestivalImageBO.Action, ParameterDirection.Input);
                objParam.Add("@AppAccessId", DbType.String, objFestivalImageBO.AppAccessId, ParameterDirection.Input);
                objParam.Add("@FestivalId", DbType.Int32, objFestivalImageBO.FestivalId, ParameterDirection.Input);
                objParam.Add("@CategoryId", DbType.String, objFestivalImageBO.CategoryId, ParameterDirection.Input);

                // Action is compared in lower case; a null Action throws here and the catch
                // reports it with code "0".
                if (objFestivalImageBO.Action.ToLower() == "save" || objFestivalImageBO.Action.ToLower() == "update")
                {
                    if (objFestivalImageBO.Action.ToLower() == "save")
                    {
                        // Save sends @Id as DBNull because the image has no id yet; update sends
                        // the id of the image to change.
                        objParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@Id", DbType.Int32, objFestivalImageBO.Id, ParameterDirection.Input);
                    }
                    // SQL Server matches table-valued parameter columns by position, so the column
                    // order built above must stay in line with the table type the procedure
                    // expects.
                    objParam.AddSQL("@FileList", SqlDbType.Structured, FileList, ParameterDirection.Input);
                    objParam.Add("@FestivalImage", DbType.String, objFestivalImageBO.FestivalImage, ParameterDirection.Input);
                    objParam.Add("@ImgLanguage", DbType.String, objFestivalImageBO.ImgLanguage, ParameterDirection.Input);
                    objParam.Add("@FileType", DbType.String, objFestivalImageBO.FileType, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, objFestivalImageBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.String, objFestivalImageBO.IsActive, ParameterDirection.Input);
                    objParam.Add("@UploadType", DbType.String, objFestivalImageBO.UploadType, ParameterDirection.Input);
                }
                else if (objFestivalImageBO.Action.ToLower() == "deactive")
                {
                    // "deactive" sends @Id as DBNull together with the IdList string, and adds
                    // none of the image fields or @FileList.
                    objParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IdList", DbType.String, objFestivalImageBO.IdList, ParameterDirection.Input);
                }
                else
                {
                    // Any other action, such as a read, sends the image fields as DBNull and adds
                    // neither @FileList nor @IdList.
                    objParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@FestivalImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ImgLanguage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@UploadType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The caller's IP address from CommonMethods.GetIPAddress is sent for every
                // action.
                objParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetFestivaImageMaster]", dsResult, strTableNames, objParam);

                // The output parameters are read only after the procedure has run.
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string replyMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                List<FestivalImageBO> festivalImageList = new List<FestivalImageBO>();
                // The property is pointed at the list before it is filled, so it ends up holding
                // every row added below.
                objFestivalImageBOList = festivalImageList;

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Column Photo fills PhotoPath; IsActive, CreatedBy and ProfileId are
                            // converted to int, and the dates are kept as strings.
                            festivalImageList.Add(new FestivalImageBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                Name = Convert.ToString(dr["Name"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                Institution = Convert.ToString(dr["Institution"]),
                                PhotoPath = Convert.ToString(dr["Photo"]),
                                ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                UploadType = Convert.ToString(dr["UploadType"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                        objResponse.responseObject = festivalImageList;
                        objResponse.responseCode = responseCode;
                        // RecordCount is the number of rows in the first result table, which
                        // equals the number of items in the list.
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseMessage = replyMessage;
                    }
                    else
                    {
                        // No rows: the procedure's code and message are passed on with a count of
                        // 0.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = replyMessage;
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = replyMessage;
                    objResponse.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try ends here with code "0", a zero count and the exception
                // text as message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
