/*
 * Runs the [dbo].[AddUpdateGetThoughtImageMaster] stored procedure for a thought-image request and
 * returns a ResponseThoughtImageBO. AddUpdateGetThoughtImage first turns the comma-separated
 * filePathList into a four-column table, then chooses inputs by the lower-cased Action. Save and
 * update also send that table as @FileList, deactive sends the id and creator, and any other
 * action sends mostly nulls. After execution, the first result table is mapped into ThoughtImageBO
 * items in one of two shapes chosen by the action. The list is stored on the shared instance from
 * _getInstance, and failures come back as code "0" with the exception message and a count of 0.
 */
using dal;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class ThoughtImage
    {
        private static ThoughtImage thoughtImage;

        /// <summary>
        /// Creates the instance only on the first read; every later caller shares it and its
        /// objThoughtImageBOList.
        /// </summary>
        public static ThoughtImage _getInstance
        {
            get
            {
                if (thoughtImage == null)
                {
                    thoughtImage = new ThoughtImage();
                }
                return thoughtImage;
            }
        }
        public List<ThoughtImageBO> objThoughtImageBOList { get; set; }

        /// <summary>
        /// Api used to Add, Update and Get Thought Image
        /// </summary>
        /// <param name="objThoughtImageBO"></param>
        /// <returns></returns>
        public ResponseThoughtImageBO AddUpdateGetThoughtImage(ThoughtImageBO objThoughtImageBO)
        {
            ResponseThoughtImageBO objresponseThoughtImageBO = new ResponseThoughtImageBO();
            try
            {
                // Columns added by name alone are string columns, so itemNo is stored as text such
                // as "1".
                DataTable tblFiles = new DataTable();
                tblFiles.Columns.Add("itemNo");
                tblFiles.Columns.Add("FilePath");
                tblFiles.Columns.Add("FileType");
                tblFiles.Columns.Add("FileThumbPath");

                // A null or empty filePathList leaves the table with no rows. The table is built
                // for every action but sent only for save and update.
                if (objThoughtImageBO.filePathList != null && objThoughtImageBO.filePathList != string.Empty)
                {
                    // Split keeps empty pieces, so "a.jpg,,b.png" gives three rows with an empty
                    // middle path. For "a.jpg,b.png" the rows are (1, a.jpg, FileType, "") and (2,
                    // b.png, FileType, ""), numbered from 1 in input order with an empty thumb
                    // path.
                    string[] filePaths = objThoughtImageBO.filePathList.Split(',');
                    int itemNos = 1;
                    for (int i = 0; i < filePaths.Length; i++)
                    {
                        string str = filePaths[i];
                        tblFiles.Rows.Add(itemNos, str, objThoughtImageBO.FileType, "");
                        itemNos = itemNos + 1;
                    }
                }
                Hashtable htCon = new Hashtable();
                CommandExecutor objExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray_tblName = { "TodayThoughts" };

                SpParameters spDetails = new SpParameters(CommandExecutor.RdbmsType);
                spDetails.Add("@Action", DbType.String, objThoughtImageBO.Action, ParameterDirection.Input);
                // Save and update share every input except @ThoughtId, which is null for save and
                // the request's ThoughtId for update. @IsActive is null in both.
                if (objThoughtImageBO.Action.ToLower() == "save" || objThoughtImageBO.Action.ToLower() == "update")
                {
                    if (objThoughtImageBO.Action.ToLower() == "save")
                    {
                        spDetails.Add("@ThoughtId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spDetails.Add("@ThoughtId", DbType.Int32, objThoughtImageBO.ThoughtId, ParameterDirection.Input);
                    }
                    // SqlDbType.Structured passes the DataTable as a table-valued parameter, so
                    // its column order must line up with the table type the procedure declares.
                    spDetails.AddSQL("@FileList", SqlDbType.Structured, tblFiles, ParameterDirection.Input);
                    spDetails.Add("@ThoughtImage", DbType.String, objThoughtImageBO.ThoughtImage, ParameterDirection.Input);
                    spDetails.Add("@ImgLanguage", DbType.String, objThoughtImageBO.ImgLanguage, ParameterDirection.Input);
                    spDetails.Add("@AppAccessId", DbType.String, objThoughtImageBO.AppAccessId, ParameterDirection.Input);
                    spDetails.Add("@FileType", DbType.String, objThoughtImageBO.FileType, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, objThoughtImageBO.CreatedBy, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objThoughtImageBO.Action.ToLower() == "deactive")
                {
                    // Deactive sends ThoughtId as a string parameter, keeps CreatedBy and sends no
                    // @FileList.
                    spDetails.Add("@ThoughtId", DbType.String, objThoughtImageBO.ThoughtId, ParameterDirection.Input);
                    spDetails.Add("@ImgLanguage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@ThoughtImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@AppAccessId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, objThoughtImageBO.CreatedBy, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other action, including getrandom and getthoughtarchieve, sends null
                    // for everything but @Action and @AppAccessId, and sends no @FileList.
                    spDetails.Add("@ThoughtId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@ImgLanguage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@ThoughtImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@AppAccessId", DbType.String, objThoughtImageBO.AppAccessId, ParameterDirection.Input);
                    spDetails.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spDetails.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spDetails.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spDetails.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows are then read from ds.Tables[0]. A call that yields no result set throws at
                // that index and ends in the catch with code "0".
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetThoughtImageMaster]", ds, strArray_tblName, spDetails);
                var strResponseCode = Convert.ToString(spDetails.GetOutputParamValue("@Rcode"));
                var strResponseMessage = Convert.ToString(spDetails.GetOutputParamValue("@Rmessage"));

                List<ThoughtImageBO> objThoughtImageBOList = new List<ThoughtImageBO>();
                // Each call replaces the shared property with its own list, so the property
                // reflects only the latest call.
                this.objThoughtImageBOList = objThoughtImageBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The action is tested for each row. Getrandom and getthoughtarchieve
                            // also read ThoughtDateUser, ProfileId, AppAccessId, Name,
                            // Designation, Institution and Photo, with Photo stored in PhotoPath.
                            // Every other action reads UpdatedOn and UpdatedBy instead. A row that
                            // lacks a column for its shape throws ArgumentException and ends the
                            // call in the catch.
                            if (objThoughtImageBO.Action.ToLower() == "getrandom" || objThoughtImageBO.Action.ToLower() == "getthoughtarchieve")
                            {
                                // Convert.ToInt32 throws on DBNull in ThoughtId, IsActive,
                                // CreatedBy or ProfileId, so one null in those columns fails the
                                // whole call.
                                objThoughtImageBOList.Add(new ThoughtImageBO
                                {
                                    ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                    ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                    ThoughtDateUser = Convert.ToString(dr["ThoughtDateUser"]),
                                    ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                    FileType = Convert.ToString(dr["FileType"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    ProfileId = Convert.ToInt32(dr["ProfileId"]),
                                    AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                    Name = Convert.ToString(dr["Name"]),
                                    Designation = Convert.ToString(dr["Designation"]),
                                    Institution = Convert.ToString(dr["Institution"]),
                                    PhotoPath = Convert.ToString(dr["Photo"])

                                });
                            }
                            else
                            {
                                // Convert.ToString maps DBNull in UpdatedOn or UpdatedBy to an
                                // empty string, so unset update details come back as "".
                                objThoughtImageBOList.Add(new ThoughtImageBO
                                {
                                    ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                    ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                    FileType = Convert.ToString(dr["FileType"]),
                                    ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                    UpdatedBy = Convert.ToString(dr["UpdatedBy"])
                                });
                            }
                        }
                        objresponseThoughtImageBO.responseObject = objThoughtImageBOList;
                        objresponseThoughtImageBO.responseCode = strResponseCode;
                        // RecordCount is the number of rows in the result table, which equals the
                        // number of list items; 2 rows give 2.
                        objresponseThoughtImageBO.RecordCount = ds.Tables[0].Rows.Count;
                        objresponseThoughtImageBO.responseMessage = strResponseMessage;
                    }
                    else
                    {
                        // When no rows come back, the code, the message and a count of 0 are
                        // returned.
                        objresponseThoughtImageBO.responseCode = strResponseCode;
                        objresponseThoughtImageBO.responseMessage = strResponseMessage;
                        objresponseThoughtImageBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // No responseObject is set on failure, and any rows mapped before the error stay
                // only in the shared property.
                objresponseThoughtImageBO.responseCode = "0";
                objresponseThoughtImageBO.RecordCount = 0;
                objresponseThoughtImageBO.responseMessage = ex.Message;
            }
            return objresponseThoughtImageBO;
        }
    }
}
