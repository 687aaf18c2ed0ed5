/*
 * Saves, updates and reads lesson categories, lesson weeks and chapters by calling one SQL Server
 * stored procedure per entity through CommandExecutor. Each method follows the same path: choose
 * parameters from the request's Action, run the procedure, read the @Rcode and @Rmessage outputs,
 * then map the rows of the first result table into business objects. The mapped list goes into the
 * returned response and into a public list property on the shared instance. Every failure becomes
 * a response with code "0" and the exception message, so callers get a response instead of an
 * exception.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Lesson_Planner.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Lesson_Planner.API
{
    public class LessonCategory
    {

        /// <summary>
        /// The one shared instance; because of it, the public list properties below are shared by
        /// every caller that goes through _getInstance.
        /// </summary>
        private static LessonCategory lessonCategory;

        /// <summary>
        /// Creates the instance on the first read and hands back that same object on every later
        /// read.
        /// </summary>
        public static LessonCategory _getInstance
        {
            get
            {
                if (lessonCategory == null)
                {
                    lessonCategory = new LessonCategory();
                }
                return lessonCategory;

            }
        }

        /// <summary>
        /// Each method puts a new list here just after its procedure returns and then fills it. The
        /// property therefore holds the rows from the latest call that got that far, or an empty
        /// list if that call returned no rows.
        /// </summary>
        public List<LessonCategoryBO> objectLessonCategoryList { get; set; }
        public List<LessonWeekBO> objectLessonWeekBOList { get; set; }
        public List<ChapterBO> objectChapterBOList { get; set; }
        /// <summary>
        /// Builds parameters from objectLessonCategory.Action, runs AddUpdateGetLessonWeekCategory
        /// and maps its first table to LessonCategoryBO items. The procedure's own code and message
        /// reach the caller only when at least one row comes back.
        /// </summary>
        public ResponseLessonCategoryBO SaveUpdateLessonCategory(LessonCategoryBO objectLessonCategory)
        {
            ResponseLessonCategoryBO objectResponseLesson = new ResponseLessonCategoryBO();


            try
            {

                Hashtable objHashTable = new Hashtable();
                // The connection string comes from the application-level "Setting" hashtable.
                // Outside a web request HttpContext.Current is null, so this line throws and the
                // catch turns that into an error response.
                CommandExecutor objCmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDs = new DataSet();
                string[] arrTableName = { "Lesson Category" };

                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@Action", DbType.String, objectLessonCategory.Action, ParameterDirection.Input);

                // Action is compared in lower case. "Save" and "SAVE" both take the save path,
                // "Update" takes the update path, and any other value, for example "Get", takes
                // the else branch. A null Action throws here and ends in the catch.
                if (objectLessonCategory.Action.ToLower() == "save" || objectLessonCategory.Action.ToLower() == "update")
                {
                    if (objectLessonCategory.Action.ToLower() == "save")
                    {
                        // On save the id goes as DBNull. On update the caller's CategoryMasterId
                        // is passed instead.
                        objSpParameters.Add("@CategoryMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@CategoryMasterId", DbType.Int32, objectLessonCategory.CategoryMasterId, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryName", DbType.String, objectLessonCategory.CategoryName, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objectLessonCategory.CreatedBy, ParameterDirection.Input);

                }
                else
                {
                    // Any other action sends only BranchId with a value and sends the id, name and
                    // creator as DBNull, so the procedure gets the same parameter names on every
                    // path.
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The client IP is sent with every action. @Rcode is declared Int16 and is later
                // read back as a string.
                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetLessonWeekCategory]", objDs, arrTableName, objSpParameters);

                // The outputs are read only after execution; Convert.ToString turns a null output
                // into an empty string.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<LessonCategoryBO> lessonCategoryList = new List<LessonCategoryBO>();
                // The property is pointed at the list before it is filled, so it ends up holding
                // the same filled list as the response.
                objectLessonCategoryList = lessonCategoryList;

                if (objDs != null)
                {
                    // Rows are read from the first table by index, not by the name given in
                    // arrTableName. With zero rows the procedure's code and message are discarded
                    // and the response says "0" with fixed text. This happens even after a save or
                    // update, and responseObject is left unassigned.
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {

                            // Convert.ToInt32 throws on a DBNull value, so a null in BranchId,
                            // CategoryMasterId or IsActive aborts the whole mapping into the
                            // catch. Null string columns become "".
                            lessonCategoryList.Add(new LessonCategoryBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CategoryMasterId = Convert.ToInt32(dr["CategoryMasterId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }


                        objectResponseLesson.responseObject = lessonCategoryList;
                        objectResponseLesson.responseCode = responseCode;
                        // RecordCount is the row count of the first table, which equals the length
                        // of the mapped list.
                        objectResponseLesson.RecordCount = objDs.Tables[0].Rows.Count;
                        objectResponseLesson.responseMessage = responseMessage;
                    }

                    else
                    {
                        objectResponseLesson.responseMessage = "Record not exist in database";
                        objectResponseLesson.RecordCount = 0;
                        objectResponseLesson.responseCode = "0";
                    }
                }


            }

            catch (Exception ex)
            {
                // Any exception gives code "0", RecordCount 0 and the exception's message, without
                // setting responseObject. The "0" code alone does not tell this case apart from
                // the no-rows case, but the message does.
                objectResponseLesson.responseCode = "0";
                objectResponseLesson.RecordCount = 0;
                objectResponseLesson.responseMessage = ex.Message;
            }

            return objectResponseLesson;

        }


        /// <summary>
        /// Same flow as SaveUpdateLessonCategory, keyed by WeekId, with week name and from and to
        /// dates, against SaveUpdateLessonWeekMaster. The parameter is named objectLessonCategory
        /// but holds a LessonWeekBO.
        /// </summary>
        public ResponseLessonWeekBO SaveUpdateLessonWeekMaster(LessonWeekBO objectLessonCategory)
        {
            ResponseLessonWeekBO objectResponseLesson = new ResponseLessonWeekBO();


            try
            {

                Hashtable objHashTable = new Hashtable();

                CommandExecutor objCmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDs = new DataSet();
                string[] arrTableName = { "Lesson Category" };

                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@Action", DbType.String, objectLessonCategory.Action, ParameterDirection.Input);

                if (objectLessonCategory.Action.ToLower() == "save" || objectLessonCategory.Action.ToLower() == "update")
                {
                    if (objectLessonCategory.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@WeekId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@WeekId", DbType.Int32, objectLessonCategory.WeekId, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    // Dates are passed as strings with DbType.String, exactly as the caller
                    // supplied them.
                    objSpParameters.Add("@FromDate", DbType.String, objectLessonCategory.FromDate, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objectLessonCategory.ToDate, ParameterDirection.Input);
                    objSpParameters.Add("@WeekName", DbType.String, objectLessonCategory.WeekName, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objectLessonCategory.CreatedBy, ParameterDirection.Input);

                }

                else
                {
                    // For any action other than save or update, only BranchId carries a value; the
                    // week fields and creator go as DBNull.
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@WeekId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@WeekName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdateLessonWeekMaster]", objDs, arrTableName, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<LessonWeekBO> lessonWeekBOList = new List<LessonWeekBO>();
                objectLessonWeekBOList = lessonWeekBOList;

                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {

                            // IsSelected is read from the column "Selected", not "IsSelected". A
                            // missing column makes the DataRow indexer throw an ArgumentException,
                            // which ends in the catch.
                            lessonWeekBOList.Add(new LessonWeekBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                WeekId = Convert.ToInt32(dr["WeekId"]),
                                WeekName = Convert.ToString(dr["WeekName"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                IsSelected = Convert.ToInt32(dr["Selected"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }

                        objectResponseLesson.responseObject = lessonWeekBOList;
                        objectResponseLesson.responseCode = responseCode;
                        objectResponseLesson.RecordCount = objDs.Tables[0].Rows.Count;
                        objectResponseLesson.responseMessage = responseMessage;
                    }
                    else
                    {
                        // As with categories, an empty first table overrides the procedure's
                        // outputs with code "0" and fixed text.
                        objectResponseLesson.responseMessage = "Record not exist in database";
                        objectResponseLesson.RecordCount = 0;
                        objectResponseLesson.responseCode = "0";
                    }
                }


            }

            catch (Exception ex)
            {
                // Failures are reported the same way as in SaveUpdateLessonCategory.
                objectResponseLesson.responseCode = "0";
                objectResponseLesson.RecordCount = 0;
                objectResponseLesson.responseMessage = ex.Message;
            }

            return objectResponseLesson;

        }

        /// <summary>
        /// Same flow again for chapters, keyed by ChapterId together with class, section and
        /// subject ids, against AddUpdateGetChapterMaster.
        /// </summary>
        public ResponseChapterBO SaveUpdateChapterMaster(ChapterBO objectLessonCategory)
        {
            ResponseChapterBO objectResponseLesson = new ResponseChapterBO();

            try
            {
                Hashtable objHashTable = new Hashtable();

                CommandExecutor objCmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDs = new DataSet();
                string[] arrTableName = { "Lesson Category" };

                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@Action", DbType.String, objectLessonCategory.Action, ParameterDirection.Input);

                if (objectLessonCategory.Action.ToLower() == "save" || objectLessonCategory.Action.ToLower() == "update")
                {
                    if (objectLessonCategory.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@ChapterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@ChapterId", DbType.Int32, objectLessonCategory.ChapterId, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ChapterName", DbType.String, objectLessonCategory.ChapterName, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objectLessonCategory.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objectLessonCategory.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@SubjectId", DbType.Int32, objectLessonCategory.SubjectId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objectLessonCategory.CreatedBy, ParameterDirection.Input);
                  
                }
                else
                {
                    // Unlike the category and week methods, this branch still sends the caller's
                    // ClassId, SectionId and SubjectId. Only the chapter id, name and creator are
                    // nulled.
                    objSpParameters.Add("@ChapterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.String, objectLessonCategory.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ChapterName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objectLessonCategory.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objectLessonCategory.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@SubjectId", DbType.Int32, objectLessonCategory.SubjectId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetChapterMaster]", objDs, arrTableName, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<ChapterBO> chapterBOList = new List<ChapterBO>();
                objectChapterBOList = chapterBOList;

                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDs.Tables[0].Rows)
                        {

                            // Besides ids, each row must carry ClassName, SectionName and
                            // SubjectName columns for every action, or the indexer throws and the
                            // call ends in the catch.
                            chapterBOList.Add(new ChapterBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ChapterId = Convert.ToInt32(dr["ChapterId"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }


                        objectResponseLesson.responseObject = chapterBOList;
                        objectResponseLesson.responseCode = responseCode;
                        // RecordCount again equals the first table's row count.
                        objectResponseLesson.RecordCount = objDs.Tables[0].Rows.Count;
                        objectResponseLesson.responseMessage = responseMessage;
                    }
                    else
                    {
                        objectResponseLesson.responseMessage = "Record not exist in database";
                        objectResponseLesson.RecordCount = 0;
                        objectResponseLesson.responseCode = "0";
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions, including a null Action or a missing column, all become code "0"
                // with the exception message.
                objectResponseLesson.responseCode = "0";
                objectResponseLesson.RecordCount = 0;
                objectResponseLesson.responseMessage = ex.Message;
            }

            return objectResponseLesson;

        }

    }
}
