/*
 * Wraps SQL Server stored procedures for question papers: listing years, listing papers with their
 * attached documents, and saving a paper header together with its documents. Each call reads the
 * connection string from the application-level "Setting" hashtable of the current HTTP context, so
 * it only works while HttpContext.Current is set. Results come back in a ResponseQuestionPaper
 * carrying the procedure's @Rcode and @Rmessage outputs, or code "0" and the exception message
 * when something throws. Saving runs the header procedure and then one document procedure per
 * document on the same CommandExecutor inside one transaction, passing the header id the database
 * returns to each document.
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
   public class QuestionPaper
    {
        /// <summary>
        /// Lazily created and shared across requests without locking. Each method builds its
        /// own local result list, so concurrent requests do not share a list.
        /// </summary>
        private static QuestionPaper questionpaper;
        public static QuestionPaper _getInstance
        {
            get
            {
                if (questionpaper == null)
                {
                    questionpaper = new QuestionPaper();
                }

                return questionpaper;
            }
        }

        private List<BO.QuestionPaper> objQuestionPaperList { get; set; }

        public ResponseQuestionPaper GetQuestionPaperYear(BO.QuestionPaper objQuestionPaper )
        {
            ResponseQuestionPaper lResponse = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] ExecuteTableName = new string[] { "QuestionPaperYearMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objQuestionPaper.Action, ParameterDirection.Input);
                parameters.Add("@QPYearMasterId", DbType.Int32, objQuestionPaper.YearId, ParameterDirection.Input);

                // Output values are read back after execution and passed through Convert.ToString,
                // so an output that comes back as DBNull turns into an empty string rather than
                // throwing.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelQuestionPaperYearMasterList", ds, ExecuteTableName, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BO.QuestionPaper> objQuestionPaperList = new List<BO.QuestionPaper>();
                // Columns are converted with Convert.ToInt32, so a DBNull in YearName,
                // QPYearMasterId or IsActive throws, and the catch returns code "0" with the
                // exception text.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objQuestionPaperList.Add(new BO.QuestionPaper
                        {
                            Year= Convert.ToInt32(dr["YearName"]),
                            YearId = Convert.ToInt32(dr["QPYearMasterId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                        });
                    }
                }
                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = Rcode;
                lResponse.responseMessage = Rmessage;
                lResponse.responseObject = objQuestionPaperList;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing setting or a bad column value, produces code
                // "0", the exception message and a null responseObject instead of an empty list.
                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = "0";
                lResponse.responseMessage = ex.Message;
                lResponse.responseObject = null;
                return lResponse;
            }
            return lResponse;
        }

        public ResponseQuestionPaper SaveUpdateQuestionPaper(BO.QuestionPaper objQuestionPaper)
        {
            Hashtable htSettings = new Hashtable();
            // Declared outside the try because the catch block uses cmd to roll back, so a failure
            // reading the connection-string setting here propagates to the caller instead of
            // becoming a "0" response.
            CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            ResponseQuestionPaper lResponse = null;
            try
            {
                DataSet ds = new DataSet();
                string[] ExecuteTableName = new string[] { "SubjectMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@QuestionPaperHeaderId", DbType.Int32, objQuestionPaper.QuestionPaperId, ParameterDirection.InputOutput);
                parameters.Add("@QuestionPaperHeader", DbType.String, objQuestionPaper.QuestionPaperName, ParameterDirection.Input);
                parameters.Add("@QuestionYear", DbType.String, objQuestionPaper.Year, ParameterDirection.Input);
                parameters.Add("@QuestionType", DbType.Int32, objQuestionPaper.QuestionType, ParameterDirection.Input);
                parameters.Add("@CommonId", DbType.Int32, objQuestionPaper.CommonId, ParameterDirection.Input);
                parameters.Add("@QuestionDescription", DbType.String, objQuestionPaper.QuestionDescription, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.Int32, objQuestionPaper.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The transaction is opened before the header call so the header and every
                // document save share it. SaveQuestionPaperDocument executes on this same cmd
                // rather than opening its own connection or transaction.
                cmd.BeginTransaction();
                cmd.ExecuteDBQueryTransaction(CommandType.StoredProcedure, "SP_AddUpdateQuestionPaper", parameters);    // Save data to database
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Read before the document loop because each document needs the header id. A
                // DBNull or non-numeric output makes Convert.ToInt32 throw, which sends control to
                // the catch and its rollback.
                int QuestionPaperHeaderId = Convert.ToInt32(parameters.GetOutputParamValue("@QuestionPaperHeaderId"));

                List<BO.QuestionPaper> objQuestionPaperList = new List<BO.QuestionPaper>();
                objQuestionPaperList.Add(new BO.QuestionPaper
                {
                    QuestionPaperId = Convert.ToInt32(QuestionPaperHeaderId),
                });

                //save Document in DB
                if (Rcode == "1")
                {
                    // Documents are saved only when the header procedure reported "1"; any other
                    // code skips them and returns that code and message. DocumentList must not be
                    // null, since foreach over null throws and the catch turns that into code "0".
                    foreach (BO.QuestionPaperDocument objQuestionPaperDocument in objQuestionPaper.DocumentList)
                    {
                        objQuestionPaperDocument.QuestionPaperId = QuestionPaperHeaderId;
                        // The helper returns the document procedure's @Rcode as an int, or 0 for
                        // any exception, so a zero from either source stops the loop.
                        int status = SaveQuestionPaperDocument(objQuestionPaperDocument, cmd);
                        if (status == 0)
                        {
                            // The first failing document sets the response code to "0" and ends
                            // the loop, so later documents are not attempted. Rmessage still
                            // carries the header procedure's message.
                            Rcode = "0";
                            cmd.RollBackTransaction();
                            break;
                        }
                    }
                }

                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = Rcode;
                lResponse.responseMessage = Rmessage;
                lResponse.responseObject = objQuestionPaperList;
                cmd.CommitTransaction();

            }

            catch (Exception ex)
            {
                // Covers failures in the header call, in reading its outputs, or in iterating
                // DocumentList. Exceptions inside SaveQuestionPaperDocument are caught there and
                // never reach this block.
                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = "0";
                lResponse.responseMessage = ex.Message;
                lResponse.responseObject = null;
                cmd.RollBackTransaction();
                return lResponse;
            }
            return lResponse;
        }

        public int SaveQuestionPaperDocument(BO.QuestionPaperDocument objQuestionPaperDocument, CommandExecutor objCommandExecutor)
        {
            try
            {
                Hashtable htSettings = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                DataSet ds = new DataSet();
                string[] ExecuteTableName = new string[] { "SubjectMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@QuestionPaperDocumentId", DbType.Int32, objQuestionPaperDocument.DocumentId, ParameterDirection.InputOutput);
                parameters.Add("@QuestionPaperHeaderId", DbType.Int32, objQuestionPaperDocument.QuestionPaperId, ParameterDirection.Input);
                parameters.Add("@DocumentName", DbType.String, objQuestionPaperDocument.DocumentName, ParameterDirection.Input);
                parameters.Add("@FullPath", DbType.String, objQuestionPaperDocument.FullPath, ParameterDirection.Input);
                parameters.Add("@DocumentType", DbType.String, objQuestionPaperDocument.DocumentType, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.Int32, objQuestionPaperDocument.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDBQueryTransaction(CommandType.StoredProcedure, "SP_QuestionPaperDocument", parameters);    // Save data to database
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                string QuestionPaperDocumentId = Convert.ToString(parameters.GetOutputParamValue("@QuestionPaperDocumentId"));

                List<BO.QuestionPaperDocument> objQuestionPaperDocumentList = new List<BO.QuestionPaperDocument>();
                objQuestionPaperDocumentList.Add(new BO.QuestionPaperDocument
                {
                    DocumentId = Convert.ToInt32(QuestionPaperDocumentId),
                });

                return Convert.ToInt32(Rcode);
            }

            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs SP_GETDelQuestionPaperList and joins its two result tables: table 0 holds paper
        /// headers and table 1 holds documents, matched by equal QuestionPaperHeaderId. For each
        /// header the whole document table is scanned, so 3 headers and 10 documents cost 30
        /// comparisons. A header with no matching document gets an empty DocumentList, and a
        /// document matching no header is dropped.
        /// </summary>
        public ResponseQuestionPaper GetQuestionPaperList(BO.QuestionPaper objQuestionPaper)
        {
            ResponseQuestionPaper lResponse = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] ExecuteTableName = new string[] { "QuestionPaperYearMaster", "DocumentList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objQuestionPaper.Action, ParameterDirection.Input);
                parameters.Add("@QuestionPaperId", DbType.Int32, objQuestionPaper.QuestionPaperId, ParameterDirection.Input);
                parameters.Add("@CommonId", DbType.Int32, objQuestionPaper.CommonId, ParameterDirection.Input);
                parameters.Add("@QuestionType", DbType.Int32, objQuestionPaper.QuestionType, ParameterDirection.Input);

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelQuestionPaperList", ds, ExecuteTableName, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                
                
                List<BO.QuestionPaperDocument> objQuestionDocList = new List<BO.QuestionPaperDocument>();
                List<BO.QuestionPaper> objQuestionPaperList = new List<BO.QuestionPaper>();
                // Both tables are indexed directly, so the procedure must return at least two
                // result sets. With only one, ds.Tables[1] throws and the catch returns code "0".
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[1] != null)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A fresh list per header keeps each paper's DocumentList separate;
                        // reusing one list would give every paper the same documents.
                        objQuestionDocList = new List<BO.QuestionPaperDocument>();
                        foreach (DataRow dr1 in ds.Tables[1].Rows)
                        {
                            if(Convert.ToInt32(dr["QuestionPaperHeaderId"]) == Convert.ToInt32(dr1["QuestionPaperHeaderId"]))
                            {
                            objQuestionDocList.Add(new BO.QuestionPaperDocument
                            {
                                DocumentId= Convert.ToInt32(dr1["DocumentId"]),
                                DocumentName = Convert.ToString(dr1["DocumentName"]),
                                DocumentType = Convert.ToString(dr1["DocumentType"]),
                                FullPath = Convert.ToString(dr1["FullPath"]),
                            });
                            }
                        }

                        objQuestionPaperList.Add(new BO.QuestionPaper
                        {
                            QuestionPaperId = Convert.ToInt32(dr["QuestionPaperHeaderId"]),
                            QuestionPaperName = Convert.ToString(dr["QuestionPaperHeader"]),
                            QuestionType = Convert.ToString(dr["QuestionType"]),
                            QuestionDescription = Convert.ToString(dr["QuestionDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            Year = Convert.ToInt32(dr["QuestionYear"]),
                            DocumentList= objQuestionDocList
                        });
                    }
                }
                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = Rcode;
                lResponse.responseMessage = Rmessage;
                lResponse.responseObject = objQuestionPaperList;
            }
            catch (Exception ex)
            {
                lResponse = new ResponseQuestionPaper();
                lResponse.responseCode = "0";
                lResponse.responseMessage = ex.Message;
                lResponse.responseObject = null;
                return lResponse;
            }
            return lResponse;
        }


    }
}
