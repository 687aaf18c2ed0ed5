/*
 * Runs two chapter stored procedures through one lazily created shared instance. One reads a list
 * of chapters with their class and subject; the other inserts or updates a single chapter. Both
 * take the connection string from the "Setting" Hashtable in ASP.NET application state, fill
 * SpParameters with inputs plus the @Rcode and @Rmessage outputs, and execute through
 * CommandExecutor. The outputs are then copied into a ResponseChapter. Any exception is caught and
 * returned as code "0" with its message and a null list, so callers check the code instead of
 * catching.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public class Chapter
    {
        private static Chapter chapter;
        /// <summary>
        /// Creates the instance on the first read and returns that same object to every later
        /// caller. Each method keeps its data in locals, so sharing the instance carries no results
        /// from one call to the next.
        /// </summary>
        public static Chapter _getInstance
        {
            get
            {
                if (chapter == null)
                {
                    chapter = new Chapter();
                }
                return chapter;
            }
        }
        /// <summary>
        /// A shared instance field. Each method builds its list in a local of the same name instead.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.Chapter> objChapterList { get; set; }
        public BusinessLayer.VALRIVEX.BO.ResponseChapter GetDelChapterList(BusinessLayer.VALRIVEX.BO.Chapter objChapter)
        {
            BusinessLayer.VALRIVEX.BO.ResponseChapter obresponse = new BusinessLayer.VALRIVEX.BO.ResponseChapter();
            try
            {
                Hashtable dtsettings = new Hashtable();
                // Application["Setting"] must hold a Hashtable with a "ConnectionString" entry. If
                // HttpContext.Current or that setting is null, the indexing throws and the catch
                // returns code "0".
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Chapter Master" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                param17.Add("@Action", DbType.String, objChapter.Action, ParameterDirection.Input);
                param17.Add("@ChapterMasterId", DbType.Int32, objChapter.ChapterId, ParameterDirection.Input);
                param17.Add("@ClassSubjectId", DbType.Int32, objChapter.ClassSubjectId, ParameterDirection.Input);
                // The 0 and the empty string are only starting values. The procedure sets these
                // outputs, and they are read back after the call returns.
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelChapterList", ds, tableNames, param17);

                // Convert.ToString gives an empty string for a null or DBNull output, so
                // responseCode is never null on this path.
                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Chapter> objChapterList = new List<BusinessLayer.VALRIVEX.BO.Chapter>();
                // If the data set has no tables, or the first table is empty, the response carries
                // an empty list rather than null.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Columns are read by name, so a missing column throws. Convert.ToInt32 on
                        // DBNull, such as a null ChapterCode, throws InvalidCastException, and the
                        // whole call then returns code "0" with no partial list.
                        objChapterList.Add(new BusinessLayer.VALRIVEX.BO.Chapter
                        {
                            ChapterId = Convert.ToInt32(dr["ChapterMasterId"])
                            ,
                            ChapterName = Convert.ToString(dr["ChapterName"])
                            ,
                            ChapterDescription = Convert.ToString(dr["ChapterDescription"])
                            ,
                            ChapterCode = Convert.ToInt32(dr["ChapterCode"])
                            ,
                            IsActive = Convert.ToInt32(dr["IsActive"])
                            ,
                            ClassName = Convert.ToString(dr["ClassName"])
                            ,
                            SubjectName = Convert.ToString(dr["SubjectName"])
                            ,
                            ClassId = Convert.ToInt32(dr["ClassMasterId"])
                            ,
                            ClassSubjectId = Convert.ToInt32(dr["ClassSubjectAssignmentId"])
                    });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseChapter
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objChapterList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseChapter
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseChapter SaveUpdateChapter(BusinessLayer.VALRIVEX.BO.Chapter objChapter)
        {
            BusinessLayer.VALRIVEX.BO.ResponseChapter objresponse = null;
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "StudentMaster" };

                // Add output parameter
                SpParameters objSpparm = new SpParameters(RdbmsType.SqlServer);
                // InputOutput lets the procedure write the id back. For example, if a chapter sent
                // with ChapterId 0 is stored and the procedure sets the parameter to 57, the
                // response list holds one Chapter with ChapterId 57.
                objSpparm.Add("@ChapterId", DbType.Int32, objChapter.ChapterId, ParameterDirection.InputOutput);
                objSpparm.Add("@ClassSubjectId", DbType.String, objChapter.ClassSubjectId, ParameterDirection.Input);
                objSpparm.Add("@ChapterName", DbType.String, objChapter.ChapterName, ParameterDirection.Input);
                objSpparm.Add("@ChapterCode", DbType.String, objChapter.ChapterCode, ParameterDirection.Input);
                objSpparm.Add("@ChapterDescription", DbType.String, objChapter.ChapterDescription, ParameterDirection.Input);
                objSpparm.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpparm.Add("@InsertedUserID", DbType.String, objChapter.InsertedUserID, ParameterDirection.Input);
                objSpparm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpparm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateChapter", objSpparm);
                string responseCode = Convert.ToString(objSpparm.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpparm.GetOutputParamValue("@Rmessage"));
                // A null or DBNull @ChapterId becomes an empty string here. Convert.ToInt32("")
                // throws FormatException, so that case ends in the catch with code "0".
                string ChapterId = Convert.ToString(objSpparm.GetOutputParamValue("@ChapterId"));
                List<BusinessLayer.VALRIVEX.BO.Chapter> objChapterList = new List<BusinessLayer.VALRIVEX.BO.Chapter>();
                objChapterList.Add(new BusinessLayer.VALRIVEX.BO.Chapter
                {
                    ChapterId = Convert.ToInt32(ChapterId)
                });
                objresponse = new ResponseChapter();
                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = objChapterList;

            }
            catch (Exception ex)
            {
                objresponse = new ResponseChapter();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }
    }

}
