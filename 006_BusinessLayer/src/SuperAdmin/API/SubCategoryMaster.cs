/*
 * Sends sub-category and sub-category image requests to SQL Server stored procedures and turns the
 * first result table into a ResponseSubCategoryMasterBO. Each public method builds its parameter
 * set from the request's Action string and runs one procedure through CommandExecutor, using the
 * connection string from the application's "Setting" table. It then reads the @Rcode and @Rmessage
 * outputs and maps every row of the first result table into SubCategoryMasterBO objects. Callers
 * reaching the class through _getInstance share one object, so objSubCategoryMasterBOList is
 * replaced on each call and holds the rows of the latest one. Failures inside each method's try
 * block return responseCode "0", a zero RecordCount and the exception message instead of throwing.
 */
using BusinessLayer.SuperAdmin.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class SubCategoryMaster
    {
        /// <summary>
        /// Holds the instance handed out by _getInstance; it stays null until that property is
        /// first read.
        /// </summary>
        static SubCategoryMaster subCategoryMaster;
        public static SubCategoryMaster _getInstance
        {
            get
            {
                // The instance is created on first access only, and later reads return that same
                // object. Every caller of _getInstance therefore works on one shared
                // objSubCategoryMasterBOList.
                if (subCategoryMaster == null)
                {
                    subCategoryMaster = new SubCategoryMaster();
                }
                return subCategoryMaster;
            }
        }
        /// <summary>
        /// Each method replaces this with a new list and then fills it row by row. After a mapping
        /// failure it still holds the rows mapped before the failing one, while the returned
        /// response carries none.
        /// </summary>
        public List<SubCategoryMasterBO> objSubCategoryMasterBOList { get; set; }

        /// <summary>
        /// Runs [Greeting].[SaveSubCategory] for the given Action. The comparisons use ToLower, so
        /// "Save" and "SAVE" both take the save path. A null Action throws on ToLower and comes
        /// back as responseCode "0" with the exception message.
        /// </summary>
        public ResponseSubCategoryMasterBO AddUpdateGetSubCategoryMaster(SubCategoryMasterBO objSubCategoryMasterBO)
        {
            ResponseSubCategoryMasterBO responseBranch = new ResponseSubCategoryMasterBO();
            try
            {
                Hashtable _ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in HttpContext
                // application state, so a current HTTP context is required. Without one,
                // HttpContext.Current is null and the call drops into the catch block.
                CommandExecutor _ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The name array goes to ExecuteDataSet along with ds, but the results below are
                // read by table index 0, not by this name.
                string[] strtablenames = { "Group Image" };
                SpParameters _pm = new SpParameters(RdbmsType.SqlServer);
                // The raw Action string is passed unchanged, so the procedure sees the caller's
                // casing even though the branches below compare in lower case.
                _pm.Add("@Action", DbType.String, objSubCategoryMasterBO.Action);

                // Save and update both send the full record. They differ only in @SubCategoryId,
                // which is null on save and the caller's id on update.
                if (objSubCategoryMasterBO.Action.ToLower() == "save" || objSubCategoryMasterBO.Action.ToLower() == "update")
                {
                    if (objSubCategoryMasterBO.Action.ToLower() == "save")
                    {
                        _pm.Add("@SubCategoryId", DbType.Int32, System.DBNull.Value);
                    }
                    else
                    {
                        _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    }
                    _pm.Add("@BranchId", DbType.Int32, objSubCategoryMasterBO.BranchId);
                    _pm.Add("@CategoryId", DbType.Int32, objSubCategoryMasterBO.CategoryId);
                    _pm.Add("@SubCategoryName", DbType.String, objSubCategoryMasterBO.SubCategoryName);
                    _pm.Add("@AppAccessId", DbType.Int32, objSubCategoryMasterBO.AppAccessId);
                    // In this method @IsActive, @CreatedOn and @UpdatedOn are sent as null on both
                    // branches.
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, objSubCategoryMasterBO.CreatedBy);
                    _pm.Add("@CreatedOn", DbType.String, System.DBNull.Value);
                    _pm.Add("@UpdatedOn", DbType.String, System.DBNull.Value);
                    _pm.Add("@UpdatedBy", DbType.Int32, objSubCategoryMasterBO.UpdatedBy);
                }
                else
                {
                    // Any other Action, including unrecognised ones, takes this branch. Only
                    // @SubCategoryId and @CategoryId carry the caller's values here; every other
                    // record field goes as null.
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    _pm.Add("@BranchId", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CategoryId", DbType.Int32, objSubCategoryMasterBO.CategoryId);
                    _pm.Add("@SubCategoryName", DbType.String, System.DBNull.Value);
                    _pm.Add("@AppAccessId", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedOn", DbType.String, System.DBNull.Value);
                    _pm.Add("@UpdatedOn", DbType.String, System.DBNull.Value);
                    _pm.Add("@UpdatedBy", DbType.Int32, System.DBNull.Value);
                }
                // @IPAddress, @Rcode and @Rmessage are added on every path. The two output
                // parameters start at 0 and an empty string and are read back after execution.
                _pm.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress());
                _pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _ce.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[SaveSubCategory]", ds, strtablenames, _pm);
                // Convert.ToString turns the Int16 output into text such as "1"; a null or DBNull
                // output becomes an empty string.
                string rCode = Convert.ToString(_pm.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(_pm.GetOutputParamValue("@Rmessage"));
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                // The field gets the same list reference before it is filled, so it sees every row
                // added below.
                this.objSubCategoryMasterBOList = objSubCategoryMasterBOList;
                if (ds != null)
                {
                    // When the first table has no rows, the code, the message and a zero count are
                    // set; responseObject keeps its default.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one SubCategoryMasterBO. Convert.ToInt32 throws on a
                        // DBNull in any int column, and a missing column name also throws. Either
                        // case abandons the loop and sends the whole call to the catch block.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                UpdatedBy = Convert.ToInt32(dr["UpdatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"])
                            });
                        }
                        // RecordCount is the row count of the first table, which on this path
                        // equals the number of objects in responseObject.
                        responseBranch.responseObject = objSubCategoryMasterBOList;
                        responseBranch.responseCode = rCode;
                        responseBranch.RecordCount = ds.Tables[0].Rows.Count;
                        responseBranch.responseMessage = rMessage;
                    }
                    else
                    {
                        responseBranch.responseCode = rCode;
                        responseBranch.responseMessage = rMessage;
                        responseBranch.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure reports "0" as the code whatever @Rcode held, and responseObject is
                // left at its default.
                responseBranch.responseCode = "0";
                responseBranch.RecordCount = 0;
                responseBranch.responseMessage = ex.Message;
            }
            return responseBranch;
        }

        /// <summary>
        /// Runs [dbo].[AddUpdateGetSubCategoryImage]. The file table is built before Action is
        /// checked, so filePathList must be non-null for every action, including get. A null list
        /// throws in the foreach and returns code "0".
        /// </summary>
        public ResponseSubCategoryMasterBO AddUpdateGetSubCategoryImage(SubCategoryMasterBO objSubCategoryMasterBO)
        {
            ResponseSubCategoryMasterBO responseBranch = new ResponseSubCategoryMasterBO();
            try
            {
                // Columns added by name are string columns, so itemNo holds text. For example, two
                // files become rows ("1", first path, first type, "") and ("2", second path,
                // second type, ""), numbered in list order from 1. FileThumbPath is always empty.
                DataTable FileDT = new DataTable()
                {
                    Columns = { "itemNo", "FilePath", "FileType", "FileThumbPath" }
                };
                int Count = 1;
                foreach (FilePathList _itemObj in objSubCategoryMasterBO.filePathList)
                {
                    FileDT.Rows.Add(Count, _itemObj.FilePath, _itemObj.FileType, "");
                    Count++;
                }
                Hashtable _ht = new Hashtable();
                CommandExecutor _ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strtablenames = { "Group Image" };
                SpParameters _pm = new SpParameters(RdbmsType.SqlServer);
                _pm.Add("@Action", DbType.String, objSubCategoryMasterBO.Action);
                // Save sends the caller's category, language, active flag, creator and upload type
                // together with the file list, and leaves @Id and @FestivalImage null.
                if (objSubCategoryMasterBO.Action.ToLower() == "save")
                {
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    // @FileList goes as a structured table-valued parameter built from FileDT; an
                    // empty filePathList sends a table with no rows.
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@CategoryId", DbType.String, objSubCategoryMasterBO.CategoryId);
                    _pm.Add("@ImgLanguage", DbType.String, objSubCategoryMasterBO.ImgLanguage);
                    _pm.Add("@FileType", DbType.String, System.DBNull.Value);
                    _pm.Add("@IsActive", DbType.Int32, objSubCategoryMasterBO.IsActive);
                    _pm.Add("@CreatedBy", DbType.Int32, objSubCategoryMasterBO.CreatedBy);
                    _pm.Add("@UploadType", DbType.String, objSubCategoryMasterBO.UploadType);
                    _pm.Add("@Id", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, System.DBNull.Value);
                }
                else if (objSubCategoryMasterBO.Action.ToLower() == "deactive" || objSubCategoryMasterBO.Action.ToLower() == "get" || objSubCategoryMasterBO.Action.ToLower() == "random")
                {
                    // Deactivate targets one image by Id. Get and random send a null Id, so only
                    // @SubCategoryId and the file list carry values for them.
                    if (objSubCategoryMasterBO.Action.ToLower() == "deactive")
                    {
                        _pm.Add("@Id", DbType.Int32, objSubCategoryMasterBO.Id);
                    }
                    else
                    {
                        _pm.Add("@Id", DbType.Int32, System.DBNull.Value);
                    }
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@FileType", DbType.String, System.DBNull.Value);
                    _pm.Add("@ImgLanguage", DbType.String, System.DBNull.Value);
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@UploadType", DbType.String, System.DBNull.Value);
                    _pm.Add("@CategoryId", DbType.String, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, System.DBNull.Value);
                }
                else if (objSubCategoryMasterBO.Action.ToLower() == "update")
                {
                    // Update sends the image Id, festival image, sub-category, file type and
                    // language. It nulls @CategoryId, @IsActive, @CreatedBy and @UploadType.
                    _pm.Add("@Id", DbType.Int32, objSubCategoryMasterBO.Id);
                    _pm.Add("@CategoryId", DbType.String, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, objSubCategoryMasterBO.FestivalImage);
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    _pm.Add("@FileType", DbType.String, objSubCategoryMasterBO.FileType);
                    _pm.Add("@ImgLanguage", DbType.String, objSubCategoryMasterBO.ImgLanguage);
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@UploadType", DbType.String, System.DBNull.Value);
                }               
                // An Action matching none of the branches above reaches this point with only
                // @Action set. The procedure then gets no @SubCategoryId, @FileList or other input
                // parameters.
                _pm.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress());
                _pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetSubCategoryImage]", ds, strtablenames, _pm);
                string rCode = Convert.ToString(_pm.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(_pm.GetOutputParamValue("@Rmessage"));
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                this.objSubCategoryMasterBOList = objSubCategoryMasterBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // These rows map a different column set from
                        // AddUpdateGetSubCategoryMaster: Id, FestivalImage, FileType, ImgLanguage
                        // and UploadType, with no branch, access or audit fields. Id and
                        // SubCategoryId must be non-null or the conversion throws.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"]),
                            });
                        }
                        responseBranch.responseObject = objSubCategoryMasterBOList;
                        responseBranch.responseCode = rCode;
                        responseBranch.RecordCount = ds.Tables[0].Rows.Count;
                        responseBranch.responseMessage = rMessage;
                    }
                    else
                    {
                        responseBranch.responseCode = rCode;
                        responseBranch.responseMessage = rMessage;
                        responseBranch.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the master method, the caught exception's message replaces whatever
                // @Rmessage the procedure may have set.
                responseBranch.responseCode = "0";
                responseBranch.RecordCount = 0;
                responseBranch.responseMessage = ex.Message;
            }
            return responseBranch;
        }

        public ResponseSubCategoryMasterBO AddUpdateGetSubCategoryImageV1(SubCategoryMasterBO objSubCategoryMasterBO)
        {
            ResponseSubCategoryMasterBO responseBranch = new ResponseSubCategoryMasterBO();
            try
            {
                DataTable FileDT = new DataTable()
                {
                    Columns = { "itemNo", "FilePath", "FileType", "FileThumbPath" }
                };
                int Count = 1;
                // The file table is built exactly as in AddUpdateGetSubCategoryImage, so a null
                // filePathList fails here for every action.
                foreach (FilePathList _itemObj in objSubCategoryMasterBO.filePathList)
                {
                    FileDT.Rows.Add(Count, _itemObj.FilePath, _itemObj.FileType, "");
                    Count++;
                }
                Hashtable _ht = new Hashtable();
                CommandExecutor _ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strtablenames = { "Group Image" };
                SpParameters _pm = new SpParameters(RdbmsType.SqlServer);
                _pm.Add("@Action", DbType.String, objSubCategoryMasterBO.Action);
                if (objSubCategoryMasterBO.Action.ToLower() == "save")
                {
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@CategoryId", DbType.String, objSubCategoryMasterBO.CategoryId);
                    _pm.Add("@ImgLanguage", DbType.String, objSubCategoryMasterBO.ImgLanguage);
                    _pm.Add("@FileType", DbType.String, System.DBNull.Value);
                    _pm.Add("@IsActive", DbType.Int32, objSubCategoryMasterBO.IsActive);
                    _pm.Add("@CreatedBy", DbType.Int32, objSubCategoryMasterBO.CreatedBy);
                    _pm.Add("@UploadType", DbType.String, objSubCategoryMasterBO.UploadType);
                    _pm.Add("@Id", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, System.DBNull.Value);
                }
                else if (objSubCategoryMasterBO.Action.ToLower() == "deactive" || objSubCategoryMasterBO.Action.ToLower() == "get" || objSubCategoryMasterBO.Action.ToLower() == "random")
                {
                    if (objSubCategoryMasterBO.Action.ToLower() == "deactive")
                    {
                        _pm.Add("@Id", DbType.Int32, objSubCategoryMasterBO.Id);
                    }
                    else
                    {
                        _pm.Add("@Id", DbType.Int32, System.DBNull.Value);
                    }
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    // Only this method sends @AppAccessId on an image path, and only for deactive,
                    // get and random; its save and update branches leave it out.
                    _pm.Add("@AppAccessId", DbType.Int32, objSubCategoryMasterBO.AppAccessId);
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@FileType", DbType.String, System.DBNull.Value);
                    _pm.Add("@ImgLanguage", DbType.String, System.DBNull.Value);
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@UploadType", DbType.String, System.DBNull.Value);
                    _pm.Add("@CategoryId", DbType.String, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, System.DBNull.Value);
                }
                else if (objSubCategoryMasterBO.Action.ToLower() == "update")
                {
                    _pm.Add("@Id", DbType.Int32, objSubCategoryMasterBO.Id);
                    _pm.Add("@CategoryId", DbType.String, System.DBNull.Value);
                    _pm.Add("@FestivalImage", DbType.String, objSubCategoryMasterBO.FestivalImage);
                    _pm.Add("@SubCategoryId", DbType.Int32, objSubCategoryMasterBO.SubCategoryId);
                    _pm.Add("@FileType", DbType.String, objSubCategoryMasterBO.FileType);
                    _pm.Add("@ImgLanguage", DbType.String, objSubCategoryMasterBO.ImgLanguage);
                    _pm.AddSQL("@FileList", SqlDbType.Structured, FileDT, ParameterDirection.Input);
                    _pm.Add("@IsActive", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@CreatedBy", DbType.Int32, System.DBNull.Value);
                    _pm.Add("@UploadType", DbType.String, System.DBNull.Value);
                }
                _pm.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress());
                _pm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _pm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result table is read with the same column names as in the non-V1
                // method. This procedure must therefore return Id, FestivalImage, FileType,
                // ImgLanguage and UploadType, and none of those int columns may be null.
                _ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetSubCategoryImageV1]", ds, strtablenames, _pm);
                string rCode = Convert.ToString(_pm.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(_pm.GetOutputParamValue("@Rmessage"));
                List<SubCategoryMasterBO> objSubCategoryMasterBOList = new List<SubCategoryMasterBO>();
                this.objSubCategoryMasterBOList = objSubCategoryMasterBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objSubCategoryMasterBOList.Add(new SubCategoryMasterBO()
                            {
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                UploadType = Convert.ToString(dr["UploadType"]),
                            });
                        }
                        // On this path responseObject, responseCode, RecordCount and
                        // responseMessage are all set, and RecordCount matches the list length.
                        responseBranch.responseObject = objSubCategoryMasterBOList;
                        responseBranch.responseCode = rCode;
                        responseBranch.RecordCount = ds.Tables[0].Rows.Count;
                        responseBranch.responseMessage = rMessage;
                    }
                    else
                    {
                        responseBranch.responseCode = rCode;
                        responseBranch.responseMessage = rMessage;
                        responseBranch.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here also discards the procedure's own code and message, and any rows
                // already added stay only in the shared objSubCategoryMasterBOList.
                responseBranch.responseCode = "0";
                responseBranch.RecordCount = 0;
                responseBranch.responseMessage = ex.Message;
            }
            return responseBranch;
        }
    }
}
