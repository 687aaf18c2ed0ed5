/*
 * Fetches what a student view of one subject or chapter needs from SP_GETQuestionPaperDetailList
 * in a single call: a first table of chapters or topics, a second of question paper headers and a
 * third of documents. The two public methods differ only in the @Action value, in which id goes to
 * @CommonId, and in whether table 0 becomes Chapter or Topic entries. Documents are attached to a
 * paper by matching QuestionPaperHeaderId. The lists are wrapped in one StudentQuestionPaper
 * inside a ResponseStudentQuestionPaper that carries the procedure's code and message, or code "0"
 * with the exception message on error.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class StudentQuestionPaper
    {

        private static StudentQuestionPaper studentquestionpaper;
        public static StudentQuestionPaper _getInstance
        {
            get
            {
                if (studentquestionpaper == null)
                {
                    studentquestionpaper = new StudentQuestionPaper();
                }

                return studentquestionpaper;
            }
        }

        private List<BO.StudentQuestionPaper> objStudentQuestionPaperList { get; set; }

        public ResponseStudentQuestionPaper GetChapterAndDocumentOfSubjectStudent(BO.StudentQuestionPaper objStudentQuestionPaper)
        {
            ResponseStudentQuestionPaper lResponse = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names for the three result sets in order. The code below reads them only by
                // index 0, 1 and 2, expecting chapters, paper headers and documents in that order.
                string[] ExecuteTableName = new string[] { "ChapterMaster", "QuestionPaperYearMaster", "DocumentList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, "GETCHAPTERANDDOCUMENTOFSUBECT", ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentQuestionPaper.BRID, ParameterDirection.Input);
                parameters.Add("@CommonId", DbType.Int32, objStudentQuestionPaper.ClassSubjectId, ParameterDirection.Input);
                parameters.Add("@Year", DbType.String, objStudentQuestionPaper.Year, ParameterDirection.Input);
                parameters.Add("@QuestionPaperId", DbType.Int32, objStudentQuestionPaper.QuestionPaperId, ParameterDirection.Input);

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETQuestionPaperDetailList", ds, ExecuteTableName, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BO.QuestionPaper> objQuestionPaperList = new List<BO.QuestionPaper>();

                List<BO.Chapter> objChapterList = new List<BO.Chapter>();
                // Ends up holding exactly one StudentQuestionPaper on the success path, whatever
                // the row counts are.
                List<BO.StudentQuestionPaper> objQuestionDocList = new List<BO.StudentQuestionPaper>();
                objChapterList = new List<BO.Chapter>();
                // All three tables are indexed directly, so fewer than three result sets makes
                // ds.Tables[1] or ds.Tables[2] throw, and the method returns code "0". With no
                // tables at all, the guard short-circuits and empty lists are returned.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[1] != null && ds.Tables[2] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objChapterList.Add(new BO.Chapter
                        {
                            ChapterId = Convert.ToInt32(dr["ChapterMasterId"]),
                            ChapterName = Convert.ToString(dr["ChapterName"]),
                        });
                    }

                    // Each paper header scans every document row and keeps those with the same
                    // QuestionPaperHeaderId, so 4 headers and 12 documents cost 48 comparisons. A
                    // new list per header keeps documents from being shared between papers.
                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        List<QuestionPaperDocument> objQestionPaperDocuments = new List<QuestionPaperDocument>();
                        foreach (DataRow dr2 in ds.Tables[2].Rows)
                        {
                            if (Convert.ToInt32(dr["QuestionPaperHeaderId"]) == Convert.ToInt32(dr2["QuestionPaperHeaderId"]))
                            {
                                objQestionPaperDocuments.Add(new QuestionPaperDocument
                                {
                                    QuestionPaperId = Convert.ToInt32(dr2["DocumentId"]),
                                    DocumentName = Convert.ToString(dr2["DocumentName"]),
                                    DocumentType = Convert.ToString(dr2["DocumentType"]),
                                    FullPath = Convert.ToString(dr2["FullPath"]),
                                });
                            }
                        }

                        // Only id, name, year and documents are filled here. QuestionType,
                        // description and IsActive keep their defaults, unlike in
                        // QuestionPaper.GetQuestionPaperList.
                        objQuestionPaperList.Add(new BO.QuestionPaper
                        {
                            QuestionPaperId = Convert.ToInt32(dr["QuestionPaperHeaderId"]),
                            QuestionPaperName = Convert.ToString(dr["QuestionPaperHeader"]),
                            Year = Convert.ToInt32(dr["QuestionYear"]),
                            DocumentList = objQestionPaperDocuments,
                        });
                    }
                    
                }

                // The chapter and paper lists are wrapped even when empty, so a successful call
                // with no rows still returns one StudentQuestionPaper holding empty lists.
                objQuestionDocList.Add(new BO.StudentQuestionPaper
                {
                    ChapterList = objChapterList,
                    QuestionPaperList = objQuestionPaperList
                });
                
                lResponse = new ResponseStudentQuestionPaper();
                lResponse.responseCode = Rcode;
                lResponse.responseMessage = Rmessage;
                lResponse.responseObject = objQuestionDocList;
            }
            catch (Exception ex)
            {
                lResponse = new ResponseStudentQuestionPaper();
                lResponse.responseCode = "0";
                lResponse.responseMessage = ex.Message;
                lResponse.responseObject = null;
                return lResponse;
            }
            return lResponse;
        }
        public ResponseStudentQuestionPaper GetTopicAndDocumentOfSubjectStudent(BO.StudentQuestionPaper objStudentQuestionPaper)
        {
            ResponseStudentQuestionPaper lResponse = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The first table name is the same as in the chapter method, but its rows are read
                // as topics with TopicMasterId, TopicName and ChapterName columns.
                string[] ExecuteTableName = new string[] { "ChapterMaster", "QuestionPaperYearMaster", "DocumentList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, "GETTOPICANDDOCUMENTOFCHAPTER", ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentQuestionPaper.BRID, ParameterDirection.Input);
                parameters.Add("@CommonId", DbType.Int32, objStudentQuestionPaper.ChapterId, ParameterDirection.Input);
                parameters.Add("@Year", DbType.String, objStudentQuestionPaper.Year, ParameterDirection.Input);
                parameters.Add("@QuestionPaperId", DbType.Int32, objStudentQuestionPaper.QuestionPaperId, ParameterDirection.Input);

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETQuestionPaperDetailList", ds, ExecuteTableName, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BO.QuestionPaper> objQuestionPaperList = new List<BO.QuestionPaper>();

                List<BO.Topic> objTopicList = new List<BO.Topic>();
                List<BO.StudentQuestionPaper> objQuestionDocList = new List<BO.StudentQuestionPaper>();
                objTopicList = new List<BO.Topic>();
                // The same three-result-set precondition applies. A missing column such as
                // TopicMasterId makes the DataRow indexer throw, and that becomes code "0".
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[1] != null && ds.Tables[2] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objTopicList.Add(new BO.Topic
                        {
                            TopicId = Convert.ToInt32(dr["TopicMasterId"]),
                            TopicName = Convert.ToString(dr["TopicName"]),
                            ChapterName = Convert.ToString(dr["ChapterName"]),
                        });
                    }

                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        List<QuestionPaperDocument> objQestionPaperDocuments = new List<QuestionPaperDocument>();
                        foreach (DataRow dr2 in ds.Tables[2].Rows)
                        {
                            if (Convert.ToInt32(dr["QuestionPaperHeaderId"]) == Convert.ToInt32(dr2["QuestionPaperHeaderId"]))
                            {
                                objQestionPaperDocuments.Add(new QuestionPaperDocument
                                {
                                    QuestionPaperId = Convert.ToInt32(dr2["DocumentId"]),
                                    DocumentName = Convert.ToString(dr2["DocumentName"]),
                                    DocumentType = Convert.ToString(dr2["DocumentType"]),
                                    FullPath = Convert.ToString(dr2["FullPath"]),
                                });
                            }
                        }

                        objQuestionPaperList.Add(new BO.QuestionPaper
                        {
                            QuestionPaperId = Convert.ToInt32(dr["QuestionPaperHeaderId"]),
                            QuestionPaperName = Convert.ToString(dr["QuestionPaperHeader"]),
                            Year = Convert.ToInt32(dr["QuestionYear"]),
                            DocumentList = objQestionPaperDocuments,
                        });
                    }

                }

                // Only TopicList and QuestionPaperList are assigned on the wrapper; ChapterList is
                // not set here.
                objQuestionDocList.Add(new BO.StudentQuestionPaper
                {
                    TopicList = objTopicList,
                    QuestionPaperList = objQuestionPaperList
                });

                lResponse = new ResponseStudentQuestionPaper();
                lResponse.responseCode = Rcode;
                lResponse.responseMessage = Rmessage;
                lResponse.responseObject = objQuestionDocList;
            }
            catch (Exception ex)
            {
                lResponse = new ResponseStudentQuestionPaper();
                lResponse.responseCode = "0";
                lResponse.responseMessage = ex.Message;
                lResponse.responseObject = null;
                return lResponse;
            }
            return lResponse;
        }

    }
}
