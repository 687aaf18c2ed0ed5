/*
 * Turns one instruction request into a call to the SuperAdmin.SaveUpdateGetInstructionsNew stored
 * procedure and maps its result sets back into objects. The request's Action picks which procedure
 * parameters get real values; the rest are sent as DBNull, and each of the four recognised
 * branches sends the same eleven parameters. Videos go to the database as a table-valued parameter
 * and come back as a second result set. Every outcome, including a thrown exception, ends up in a
 * ResponseInstructionsBO whose code and message come from the procedure's output parameters or
 * from the error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class Instructions
    {
        /// <summary>
        /// Single shared instance handed out by _getInstance; it is created on first read and kept
        /// for the life of the application domain.
        /// </summary>
        private static Instructions instructions;

        /// <summary>
        /// This is a lazy singleton with no lock. Two requests arriving at the same time on a cold
        /// start may each build an instance. The method builds its lists in local variables, so
        /// concurrent calls on this shared object do not overwrite each other's lists.
        /// </summary>
        public static Instructions _getInstance
        {
            get
            {
                if (instructions == null)
                {
                    instructions = new Instructions();
                }
                return instructions;
            }
        }

        /// <summary>
        /// SaveUpdateGetInstructions neither reads nor writes these properties; the method works
        /// only with local lists of the same names.
        /// </summary>
        public List<InstructionsBO> objInstructionsBOList { get; set; }
        public List<VideoList> objVideoList { get; set; }
        
        public ResponseInstructionsBO SaveUpdateGetInstructions(InstructionsBO objInstructionsBO)
        {
            DataSet ds = new DataSet();
            // Rows are filled below in this same column order. A structured parameter built from a
            // DataTable is matched to the table type by column position, so the order must stay
            // Id, FilePath, Title, Description.
            DataTable dt = new DataTable();
            dt.Columns.Add("Id");
            dt.Columns.Add("FilePath");
            dt.Columns.Add("Title");
            dt.Columns.Add("Description");

            ResponseInstructionsBO objResponseInstructionsBO = new ResponseInstructionsBO();
            try
            {
                Hashtable objConnVariables = new Hashtable();
                // The connection string is read on every call from the Hashtable stored under
                // Application["Setting"]. Outside a web request HttpContext.Current is null, so
                // this line throws into the catch block.
                CommandExecutor objCmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The two names line up with the two result sets read below, instruction rows
                // first and then video rows.
                string[] objTableName = { "Instruction Master", "Video List" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objInstructionsBO.Action, ParameterDirection.Input);
                
                if (objInstructionsBO.Action.ToLower() == "save" || objInstructionsBO.Action.ToLower() == "update")
                {
                    // Each video becomes one row. An empty VideoList gives an empty table, and
                    // that table is still sent.
                    foreach (var list in objInstructionsBO.VideoList)
                    {
                        dt.Rows.Add(list.Id, list.VideoFilePath, list.Title, list.Description);
                    }
                    // Example: Action "Update" lowers to "update", enters the outer branch, fails
                    // this test and so sends the caller's InstructionsMasterId. Action "save"
                    // sends DBNull, so the procedure receives no existing id.
                    if (objInstructionsBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@InstructionsMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@InstructionsMasterId", DbType.Int32, objInstructionsBO.InstructionsMasterId, ParameterDirection.Input);
                    }
                    objSpParameters.AddSQL("@VideoList", SqlDbType.Structured, dt, ParameterDirection.Input);
                    // Only the changevideostatus branch gives @VideoId a value; the write branches
                    // send it as null.
                    objSpParameters.Add("@VideoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, objInstructionsBO.Instructions, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, objInstructionsBO.FilePath, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, objInstructionsBO.InstructionType, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsBO.MenuId, ParameterDirection.Input);

                    // This test is case-insensitive: "Active" or "ACTIVE" sends 1, and any other
                    // value, such as "Inactive", sends 0.
                    if (objInstructionsBO.IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                    objSpParameters.Add("@CreatedBy", DbType.String, objInstructionsBO.CreatedBy, ParameterDirection.Input);
                    // The client address is taken at call time and sent together with CreatedBy.
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objInstructionsBO.Action.ToLower() == "get")
                {
                    // For get, only CategoryId and MenuId carry values, so they are the only
                    // filters the procedure receives; the video table is sent empty.
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@VideoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@VideoList", SqlDbType.Structured, dt, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsBO.MenuId, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objInstructionsBO.Action.ToLower() == "changestatus")
                {
                    // changestatus targets one instruction by InstructionsMasterId; CreatedBy and
                    // IPAddress are sent as null in this branch.
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, objInstructionsBO.InstructionsMasterId, ParameterDirection.Input);
                    objSpParameters.Add("@VideoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@VideoList", SqlDbType.Structured, dt, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsBO.MenuId, ParameterDirection.Input);
                    // Unlike the save and update branches, this test is case-sensitive: only
                    // exactly "Active" sends 1, so "active" sends 0. A null IsActive sends 0
                    // instead of throwing.
                    if (objInstructionsBO.IsActive == "Active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objInstructionsBO.Action.ToLower() == "changevideostatus")
                {
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // changevideostatus targets one video by VideoId and leaves
                    // InstructionsMasterId null. It is the only status branch that sends CreatedBy
                    // and the client address.
                    objSpParameters.Add("@VideoId", DbType.Int32, objInstructionsBO.VideoId, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@VideoList", SqlDbType.Structured, dt, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsBO.MenuId, ParameterDirection.Input);
                    if (objInstructionsBO.IsActive == "Active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@CreatedBy", DbType.String, objInstructionsBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // The output parameters are added after the action-specific ones, so every branch,
                // even an unrecognised Action, gets a return code and message back.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetInstructionsNew", ds, objTableName, objSpParameters);
                // Convert.ToString turns the Int16 code into text, so 1 becomes "1"; a null or
                // DBNull value becomes an empty string.
                string code = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<InstructionsBO> objInstructionsBOList = new List<InstructionsBO>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in ds.Tables[0].Rows)
                        {
                            // Each instruction row gets a fresh list, but that list is filled from
                            // every row of the second result set without matching on instruction
                            // id. Three instruction rows and five video rows give three
                            // instructions, each holding the same five videos.
                            List<VideoList> objVideoList = new List<VideoList>();
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow drr in ds.Tables[1].Rows)
                                {
                                    // Convert.ToInt32 throws on a DBNull Id or IsActive, which
                                    // sends the whole call to the catch block. DBNull text columns
                                    // become empty strings.
                                    objVideoList.Add(new VideoList()
                                    {
                                        Id = Convert.ToInt32(drr["Id"]),
                                        VideoFilePath = Convert.ToString(drr["FilePath"]),
                                        Title = Convert.ToString(drr["Title"]),
                                        Description = Convert.ToString(drr["Description"]),
                                        IsActive = Convert.ToInt32(drr["IsActive"])

                                    });
                                }
                            }

                            // Here IsActive keeps the database value as text, while the video
                            // entries above store IsActive as an integer.
                            objInstructionsBOList.Add(new InstructionsBO()
                            {
                                InstructionsMasterId = Convert.ToInt32(item["InstructionsMasterId"]),
                                CategoryId = Convert.ToInt32(item["CategoryId"]),
                                MenuId = Convert.ToInt32(item["MenuId"]),
                                MenuName = Convert.ToString(item["MenuName"]),
                                InstructionType = Convert.ToString(item["InstructionType"]),
                                Instructions = Convert.ToString(item["Instructions"]),
                                FilePath = Convert.ToString(item["FilePath"]),
                                IsActive = Convert.ToString(item["IsActive"]),
                                UploadDate = Convert.ToString(item["UploadDate"]),
                                VideoList = objVideoList
                            });
                        }
                        // Code and message come from the procedure, with or without rows.
                        objResponseInstructionsBO.responseObject = objInstructionsBOList;
                        objResponseInstructionsBO.responseCode = code;
                        // RecordCount counts instruction rows only, so videos never add to it.
                        objResponseInstructionsBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseInstructionsBO.responseMessage = message;

                    }
                    else
                    {
                        // With no instruction rows, the response still carries the procedure's
                        // code and message, and responseObject is not assigned.
                        objResponseInstructionsBO.responseMessage = message;
                        objResponseInstructionsBO.RecordCount = 0;
                        objResponseInstructionsBO.responseCode = code;
                    }
                }
                else
                {
                    objResponseInstructionsBO.responseMessage = message;
                    objResponseInstructionsBO.RecordCount = 0;
                    objResponseInstructionsBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Every exception produces code "0" with the exception's Message as the text. Rows
                // already mapped are dropped, because responseObject is only assigned after the
                // loop ends.
                objResponseInstructionsBO.responseCode = "0";
                objResponseInstructionsBO.responseMessage = ex.Message;
                objResponseInstructionsBO.RecordCount = 0;
            }
            return objResponseInstructionsBO;
        }
    }
}
