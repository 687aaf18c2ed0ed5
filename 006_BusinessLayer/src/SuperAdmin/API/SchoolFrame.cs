/*
 * Reads and writes school frame records through two stored procedures, picking the inputs to send
 * from the requested action and turning the returned rows into SchoolFrameBO objects. Callers get
 * the single shared instance from _getInstance and call either AddUpdateGetSchoolFrame or
 * AddUpdateGetSchoolFrames. Both methods follow the same path: build the parameters, run the
 * procedure, read @Rcode and @Rmessage, then map the first result table. The second method differs
 * only in its procedure name, an extra @CountLimit input taken from MaxView, and reading the
 * CountLimit column back into MaxView. Each method replaces objSchoolFrameBOList on the shared
 * instance with the list it builds.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.SuperAdmin.API
{
    public class SchoolFrame
    {
        /// <summary>
        /// Static holder for the one instance; it stays null until _getInstance is first read.
        /// </summary>
        private static SchoolFrame schoolFrame;

        /// <summary>
        /// Creates the instance lazily and returns the same object afterwards, so
        /// objSchoolFrameBOList is shared by every caller of either method.
        /// </summary>
        public static SchoolFrame _getInstance
        {
            get
            {
                if (schoolFrame == null)
                {
                    schoolFrame = new SchoolFrame();
                }

                return schoolFrame;
            }
        }
        /// <summary>
        /// Each call of either method puts a new list here once the procedure has run, and that
        /// same list object is returned as responseObject.
        /// </summary>
        public List<SchoolFrameBO> objSchoolFrameBOList { get; set; }
        public ResponseSchoolFrameBO AddUpdateGetSchoolFrame(SchoolFrameBO objSchoolFrameBO)
        {
            ResponseSchoolFrameBO response = new ResponseSchoolFrameBO();
            try
            {

                dal.CommandExecutor objCommandExecutor;
                // The connection string comes from the "Setting" table in application state, so
                // this works only inside a web request; outside one the lookup throws and the
                // catch turns it into code "0".
                objCommandExecutor = new dal.CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // Name for the result table; mapping still reads the table at index 0.
                String[] tableNames = new String[] { "Frame List" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // @Action is sent exactly as given; only the branch choice below uses the
                // lowercased form.
                spParameters.Add("@Action", DbType.String, objSchoolFrameBO.Action, ParameterDirection.Input);
                if (objSchoolFrameBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    // A new frame has no id yet, so @FrameId is null while the rest, including the
                    // active flag and the creator, comes from the input.
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, objSchoolFrameBO.FrameImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSchoolFrameBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSchoolFrameBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "get")
                {
                    // Get filters by branch, school, group and category; the frame id, image, flag
                    // and creator go as nulls.
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "update")
                {
                    // Update sends the frame id and image but no active flag; that value is sent
                    // only by save and changestatus.
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, objSchoolFrameBO.FrameId, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, objSchoolFrameBO.FrameImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSchoolFrameBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "changestatus")
                {
                    // Changestatus sends the frame id and the new flag; the image and creator go
                    // as nulls.
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, objSchoolFrameBO.FrameId, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSchoolFrameBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Output values set by the procedure and read back right after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, @"[examptc].[AddUpdateGetSchoolFrame]", dataSet, tableNames, spParameters);

                // A null output becomes an empty string here instead of an error.
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<SchoolFrameBO> frameList = new List<SchoolFrameBO>();
                // Assigned before mapping, so the property ends up empty rather than holding an
                // older list when no rows come back.
                objSchoolFrameBOList = frameList;
                if (dataSet != null)
                {
                    // If the data set holds no table, indexing Tables[0] throws and the catch
                    // returns code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Builds one SchoolFrameBO per row, carrying the group and category
                            // names from the procedure as well as the ids. A database null in any
                            // integer column makes Convert.ToInt32 throw and fails the call, while
                            // null text becomes an empty string.
                            frameList.Add(new SchoolFrameBO()
                            {
                                FrameId = Convert.ToInt32(dr["FrameId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }
                        // Frames are returned as a flat list, the same object that
                        // objSchoolFrameBOList now holds.
                        response.responseObject = frameList;
                        response.responseCode = rcode;
                        // Matches the list length; for example, five rows give RecordCount 5 and
                        // five frames.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, the code, the message and a zero count are set.
                        response.responseCode = rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned as code "0", a zero count and the exception message;
                // responseObject stays unset.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }


        public ResponseSchoolFrameBO AddUpdateGetSchoolFrames(SchoolFrameBO objSchoolFrameBO)
        {
            ResponseSchoolFrameBO response = new ResponseSchoolFrameBO();
            try
            {

                dal.CommandExecutor objCommandExecutor;
                objCommandExecutor = new dal.CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                String[] tableNames = new String[] { "Frame List" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objSchoolFrameBO.Action, ParameterDirection.Input);
                if (objSchoolFrameBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    // The count limit is sent from MaxView for save and update only.
                    spParameters.Add("@CountLimit", DbType.Int32, objSchoolFrameBO.MaxView, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, objSchoolFrameBO.FrameImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSchoolFrameBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSchoolFrameBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "get")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    // Get sends no count limit, since it only filters by branch, school, group and
                    // category.
                    spParameters.Add("@CountLimit", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "update")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    // Update sends a new count limit along with the frame id and image, while
                    // @IsActive stays null.
                    spParameters.Add("@CountLimit", DbType.Int32, objSchoolFrameBO.MaxView, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, objSchoolFrameBO.FrameId, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, objSchoolFrameBO.FrameImage, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objSchoolFrameBO.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objSchoolFrameBO.Action.ToLower() == "changestatus")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objSchoolFrameBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objSchoolFrameBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@GroupId", DbType.Int32, objSchoolFrameBO.GroupId, ParameterDirection.Input);
                    spParameters.Add("@CategoryId", DbType.Int32, objSchoolFrameBO.CategoryId, ParameterDirection.Input);
                    // Changestatus sends only the frame id and the flag that matter to it, so the
                    // count limit goes as null here.
                    spParameters.Add("@CountLimit", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FrameId", DbType.Int32, objSchoolFrameBO.FrameId, ParameterDirection.Input);
                    spParameters.Add("@FrameImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objSchoolFrameBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills the data set from the procedure; the outputs are read from spParameters
                // after this returns.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, @"[examptc].[AddUpdateGetSchoolFrames]", dataSet, tableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<SchoolFrameBO> frameList = new List<SchoolFrameBO>();
                // Set before mapping, so an empty result leaves an empty list on the shared
                // instance.
                objSchoolFrameBOList = frameList;
                if (dataSet != null)
                {
                    // A missing result table makes Tables[0] throw, which the catch reports as
                    // code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // The CountLimit column is read into MaxView, the same property that
                            // supplies @CountLimit on save and update. A null there, as in any
                            // integer column, makes the conversion throw and fails the call.
                            frameList.Add(new SchoolFrameBO()
                            {
                                FrameId = Convert.ToInt32(dr["FrameId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                MaxView = Convert.ToInt32(dr["CountLimit"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }
                        // The flat list goes back as responseObject and is also the list held in
                        // objSchoolFrameBOList.
                        response.responseObject = frameList;
                        response.responseCode = rcode;
                        // Equals the mapped list length; for example, two rows give RecordCount 2.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // No rows means the code, the message and a zero count are set.
                        response.responseCode = rcode;
                        response.responseMessage = Rmessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the try becomes code "0" with the exception message and a
                // zero count.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

    }
}
