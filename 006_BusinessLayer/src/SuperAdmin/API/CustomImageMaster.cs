/*
 * Fetches either custom images or custom frames through one stored procedure and maps the first
 * result table into CustomImageMasterBO rows. For the "customimage" and "customframe" actions, the
 * upload type and active flag are sent as inputs. The Action also picks which columns each row is
 * read from: festival image columns for "customimage", frame columns for anything else. The rows
 * are kept on the shared instance's list property as well as in the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Collections;
using dal;
using BusinessLayer.SuperAdmin.BO;
namespace BusinessLayer.SuperAdmin.API
{
    public class CustomImageMaster
    {
        public List<CustomImageMasterBO> objCustomImageMasterBOList { get; set; }
        private static CustomImageMaster customImageMaster;
        /// <summary>
        /// Lazily created shared instance, so every caller sees the same
        /// objCustomImageMasterBOList.
        /// </summary>
        public static CustomImageMaster _getInstance
        {
            get
            {
                if (customImageMaster == null)
                {
                    customImageMaster = new CustomImageMaster();
                }
                return customImageMaster;
            }
        }
        /// <summary>
        /// Returns the matching images or frames with the procedure's code and message, or a fixed
        /// "Image Not Found" message when there are no rows or a failure occurs.
        /// </summary>
        public BusinessLayer.SuperAdmin.BO.ResponseCustomImageMasterBO GetCustomImage(CustomImageMasterBO objCustomImageMasterBO)
        {
            ResponseCustomImageMasterBO objResponseCustomImageMasterBO = new ResponseCustomImageMasterBO();
            try
            {
                Hashtable ht = new Hashtable();
                var con = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(con, true);
                DataSet ds = new DataSet();
                string[] tableName = { "CustomImageMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objCustomImageMasterBO.Action, ParameterDirection.Input);
                // Both sides compare lowercase text, so "CustomImage" matches "customimage"; any
                // other action sends only Action and the two outputs. This call sends no IP
                // address.
                if (objCustomImageMasterBO.Action.ToLower() == "customimage".ToLower() || objCustomImageMasterBO.Action.ToLower() == "customframe".ToLower())
                {
                    sp.Add("@UploadType", DbType.String, objCustomImageMasterBO.UploadType, ParameterDirection.Input);
                    sp.Add("@IsActive",DbType.Int32,objCustomImageMasterBO.IsActive,ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Greeting].[CustomImage]", ds, tableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // The local list has the same name as the property; the this-qualified assignment
                // stores the list on the property, so both refer to the rows added below.
                List<CustomImageMasterBO> objCustomImageMasterBOList = new List<CustomImageMasterBO>();
                this.objCustomImageMasterBOList = objCustomImageMasterBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The choice is made per row: "customimage" reads festival image
                            // columns, and every other action, "customframe" included, reads frame
                            // columns such as FrameId and ImageSpace.
                            if (objCustomImageMasterBO.Action.ToLower() == "customimage")
                            {
                                objCustomImageMasterBOList.Add(new CustomImageMasterBO()
                                {
                                    Id = Convert.ToInt32(dr["Id"]),
                                    FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                    FestivalImage = Convert.ToString(dr["FestivalImage"]),
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    FileType = Convert.ToString(dr["FileType"]),
                                    CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    UploadType = Convert.ToString(dr["UploadType"]),
                                    
                                });
                            }
                            else
                            {
                                objCustomImageMasterBOList.Add(new CustomImageMasterBO()
                                {
                                    FrameId = Convert.ToInt32(dr["FrameId"]),
                                    FrameImage = Convert.ToString(dr["FrameImage"]),
                                    ImageSpace = Convert.ToString(dr["ImageSpace"]),                                                                     
                                    CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),                                
                                    CreatedBy = Convert.ToString(dr["CreatedBy"]),                                
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    UploadType = Convert.ToString(dr["UploadType"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                });

                            }

                        }
                        objResponseCustomImageMasterBO.responseObject = objCustomImageMasterBOList;
                        objResponseCustomImageMasterBO.responseCode = rCode;
                        // RecordCount equals the table's row count, which matches the list size.
                        objResponseCustomImageMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseCustomImageMasterBO.responseMessage = rMsg;
                    }
                    else
                    {
                        // With no rows, the procedure's message is replaced by fixed text and
                        // responseCode is left unassigned, so rCode is not passed on in this case.
                        objResponseCustomImageMasterBO.responseMessage = "Image Not Found";
                        objResponseCustomImageMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing table or a DBNull in an integer column, returns
                // code "0", zero records and the same fixed message as the empty case.
                objResponseCustomImageMasterBO.responseCode = "0";
                objResponseCustomImageMasterBO.RecordCount = 0;
                objResponseCustomImageMasterBO.responseMessage = "Image Not Found";
            }
            return objResponseCustomImageMasterBO;
        }
    }
}
