/*
 * Each method runs one SQL Server stored procedure for school game data and returns the result in
 * a ResponseGameMaster. Every call gets the connection string from the "Setting" hashtable in
 * HttpContext.Current.Application. It then builds an SpParameters set of inputs plus @Rcode and a
 * message output, and runs the procedure through a new dal.CommandExecutor. The read methods turn
 * rows of the first result table into GameList items and wrap that list in a one-element list of
 * BO.GameMaster. The write methods return only the procedure's code and message. Any exception
 * becomes a response with code "0" and the exception text, so callers never see it thrown.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Configuration;
using Newtonsoft.Json;
using System.Data;
using BusinessLayer.CommonClass;
using System.Net.Mail;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Callers reach this class through _getInstance; each method builds its own executor,
    /// parameters and lists, so calls keep no data from one another.
    /// </summary>
    public class GameMaster
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property.
        /// </summary>
        private static GameMaster gamemaster;

        /// <summary>
        /// The first read creates the instance and later reads return that same object.
        /// </summary>
        public static GameMaster _getInstance
        {
            get
            {
                if (gamemaster == null)
                {
                    gamemaster = new GameMaster();
                }
                return gamemaster;
            }
        }

        public List<GameList> objGameList { get; set; }

        /// <summary>
        /// Lists the games for a school by calling dbo.GetGameNameAndId with SchoolId and Adm, and
        /// returns only GameId and GameName for each row.
        /// </summary>
        public ResponseGameMaster BindGame(BO.GameMaster objGameMaster)
        {
            ResponseGameMaster objResultObject = null;
            try
            {
                Hashtable objhashtable = new Hashtable();
                dal.CommandExecutor cmdEx = null;
                // Application["Setting"] must be a Hashtable holding a "ConnectionString" entry.
                // If it is absent, the cast yields null and indexing it throws. If there is no
                // current request, HttpContext.Current is null. Both cases end in the catch block
                // with code "0".
                String connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                cmdEx = new dal.CommandExecutor(connectionString, true);
                System.Data.DataSet dstData = new System.Data.DataSet();
                // Gives the result table the name "Question", but the rows are read by position
                // from Tables[0], so the name does not affect the mapping.
                String[] tableArray = { "Question" };

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@SchoolId", DbType.Int32, objGameMaster.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Adm", DbType.String, objGameMaster.Adm, ParameterDirection.Input);
                // The two outputs start as 0 and "" and are read back after the call. If the
                // procedure leaves one DBNull, Convert.ToString turns it into an empty string
                // rather than throwing.
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@RMessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.GetGameNameAndId", dstData, tableArray, objSpParameters);



                string strRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@RMessage"));

                // objGameList is a local list for this call, and the response holds that same list
                // object.
                List<GameList> objGameList = new List<GameList>();
                if (dstData != null)
                {
                    // Rows are mapped only when exactly one result set comes back. If the
                    // procedure returns none, or two or more, the list stays empty while the
                    // response still carries the procedure's code and message.
                    if (dstData.Tables.Count == 1)
                    {
                        foreach (DataRow dataRow in dstData.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull or non-numeric GameId. One bad
                            // row therefore turns the whole call into the code "0" error response,
                            // with no partial list.
                            objGameList.Add(new GameList()
                            {
                                GameId = Convert.ToInt32(dataRow["GameId"]),
                                GameName = Convert.ToString(dataRow["GameName"])




                            });
                        }
                    }
                }

                // The client gets a list holding one BO.GameMaster whose GameList carries all the
                // rows, not one entry per game.
                List<BO.GameMaster> objNewGameList = new List<BO.GameMaster>();
                objNewGameList.Add(new BO.GameMaster()
                {

                    GameList = objGameList,
                });
                objResultObject = new ResponseGameMaster();
                objResultObject.responseCode = strRCode;
                objResultObject.responseMessage = strRMessage;
                objResultObject.responseObject = objNewGameList;

            }
            catch (Exception ex)
            {
                ResponseGameMaster objerrorGameMaster = new ResponseGameMaster();

                // The error response has code "0", the exception message, and no responseObject.
                objerrorGameMaster.responseCode = "0";
                objerrorGameMaster.responseMessage = ex.Message;
                objerrorGameMaster.responseObject = null;
                return objerrorGameMaster;
            }
            return objResultObject;
        }




        /// <summary>
        /// Fetches certificate details for the students matching BranchId, ClassId, GameId and
        /// SectionId from dbo.GetStudentGameCertificate. Each row gives one student's identity,
        /// admission and school fields plus the game name.
        /// </summary>
        public ResponseGameMaster GetStudentGameCertificate(BO.GameMaster objGameMaster)
        {
            ResponseGameMaster objResultObject = null;
            try
            {
                Hashtable objhashtable = new Hashtable();
                dal.CommandExecutor cmdEx = null;
                String connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                cmdEx = new dal.CommandExecutor(connectionString, true);
                System.Data.DataSet dstData = new System.Data.DataSet();
                String[] tableArray = { "Question" };

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objGameMaster.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objGameMaster.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@GameId", DbType.Int32, objGameMaster.GameId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objGameMaster.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@RMessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // As in BindGame, only the @Rcode and @RMessage outputs and a single result table
                // are used afterwards.
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.GetStudentGameCertificate", dstData, tableArray, objSpParameters);



                string strRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@RMessage"));

                List<GameList> objGameList = new List<GameList>();
                if (dstData != null)
                {
                    // A result with no table or with several tables gives an empty list, not an
                    // error.
                    if (dstData.Tables.Count == 1)
                    {
                        foreach (DataRow dataRow in dstData.Tables[0].Rows)
                        {
                            // Every field goes through Convert.ToString, so DBNull values become
                            // "" instead of throwing. A datetime column such as DOB or
                            // AdmissionDate is formatted with the server's current culture. A
                            // column missing from the result raises an exception and leads to the
                            // code "0" response. GameId is not filled here and keeps its default.
                            objGameList.Add(new GameList()
                            {
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                SRNNo = Convert.ToString(dataRow["SRNNo"]),
                                AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                                FatherName = Convert.ToString(dataRow["FatherName"]),
                                DOB = Convert.ToString(dataRow["DOB"]),
                                MotherName = Convert.ToString(dataRow["MotherName"]),
                                AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                                AdmissionDate = Convert.ToString(dataRow["AdmissionDate"]),
                                BranchName = Convert.ToString(dataRow["BranchName"]),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                ClassMasterName = Convert.ToString(dataRow["ClassMasterName"]),
                                GameName = Convert.ToString(dataRow["GameName"]),





                            });
                        }
                    }
                }

                List<BO.GameMaster> objNewGameList = new List<BO.GameMaster>();
                objNewGameList.Add(new BO.GameMaster()
                {

                    GameList = objGameList,
                });
                objResultObject = new ResponseGameMaster();
                objResultObject.responseCode = strRCode;
                objResultObject.responseMessage = strRMessage;
                objResultObject.responseObject = objNewGameList;

            }
            catch (Exception ex)
            {
                ResponseGameMaster objerrorGameMaster = new ResponseGameMaster();

                objerrorGameMaster.responseCode = "0";
                objerrorGameMaster.responseMessage = ex.Message;
                objerrorGameMaster.responseObject = null;
                return objerrorGameMaster;
            }
            return objResultObject;
        }




        /// <summary>
        /// Sends a batch of student-to-game assignments to sp_StudentGameAssignment as one
        /// table-valued parameter. It returns only the procedure's code and message.
        /// </summary>
        public ResponseGameMaster AssignGameToStudent(BO.GameMaster objGameMaster)
        {
            ResponseGameMaster objResultObject = null;
            try
            {
                Hashtable objhashtable = new Hashtable();
                dal.CommandExecutor cmdEx = null;
                String connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                cmdEx = new dal.CommandExecutor(connectionString, true);
                System.Data.DataSet dstData = new System.Data.DataSet();
                String[] tableArray = { "Question" };


                // No DataType is given, so each column takes the DataColumn default of string. SQL
                // Server then converts the values to the procedure's table type, matching columns
                // by position. The order IndexNo, StudentId, GameId must therefore follow that
                // type.
                DataTable objNewDataTable = new DataTable();
                objNewDataTable.Columns.Add("IndexNo");
                objNewDataTable.Columns.Add("StudentId");
                objNewDataTable.Columns.Add("GameId");

                // IndexNo numbers the rows from 1 in list order. For three assignments the rows
                // are (1, s1, g1), (2, s2, g2), (3, s3, g3).
                int index = 1;

                // If objGameMaster.GameList is null, this loop throws and the caller gets code
                // "0". An empty list sends an empty table to the procedure.
                foreach (GameList dr in objGameMaster.GameList)
                {
                    objNewDataTable.Rows.Add(index, dr.StudentId, dr.GameId);
                    index++;
                }

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // AddSQL is used here rather than Add because a table-valued parameter needs
                // SqlDbType.Structured, which DbType cannot express.
                objSpParameters.AddSQL("@lstStudentGameList", SqlDbType.Structured, objNewDataTable, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.String, objGameMaster.InsertedUserID, ParameterDirection.Input);
                // The client IP comes from CommonMethods.GetIPAddress() and is sent with the user
                // id to the procedure.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@RMessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // ExecuteDBQuery reads no result set, so the outcome comes only from the output
                // parameters read next.
                cmdEx.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "sp_StudentGameAssignment", objSpParameters);
                string strRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@RMessage"));



                // responseObject is not set on success, so it keeps its default value.
                objResultObject = new ResponseGameMaster();
                objResultObject.responseCode = strRCode;
                objResultObject.responseMessage = strRMessage;
            }
            catch (Exception ex)
            {
                ResponseGameMaster objerrorGameMaster = new ResponseGameMaster();

                objerrorGameMaster.responseCode = "0";
                objerrorGameMaster.responseMessage = ex.Message;
                objerrorGameMaster.responseObject = null;
                return objerrorGameMaster;
            }
            return objResultObject;
        }


        /// <summary>
        /// Calls the same SaveUpdateGame procedure with the same parameters as SaveUpdateGame
        /// below, but through ExecuteDataSet, and maps the rows it returns into GameList items.
        /// Action is passed through for the procedure to act on.
        /// </summary>
        public ResponseGameMaster GetAssignGameDetail(BO.GameMaster objGameMaster)
        {
            ResponseGameMaster objResultObject = null;
            try
            {
                Hashtable objhashtable = new Hashtable();
                dal.CommandExecutor cmdEx = null;
                String connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                cmdEx = new dal.CommandExecutor(connectionString, true);
                System.Data.DataSet dstData = new System.Data.DataSet();
                String[] tableArray = { "StudentMaster" };

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objGameMaster.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objGameMaster.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Game", DbType.String, objGameMaster.GameName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objGameMaster.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@GameId", DbType.String, objGameMaster.GameId, ParameterDirection.Input);


                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The output is named "@Rmessage" with a lowercase m. The read-back below must use
                // the same spelling, or the message will not be found.
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateGame", dstData, tableArray, objSpParameters);
                string strRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));







                List<GameList> objGameList = new List<GameList>();
                if (dstData != null)
                {
                    // Unlike the other read methods, any table count above zero is accepted, and
                    // only the first table is mapped. If a second table comes back, it is ignored.
                    if (dstData.Tables.Count > 0)
                    {
                        foreach (DataRow dataRow in dstData.Tables[0].Rows)
                        {
                            // IsActive goes through Convert.ToInt32, so a bit column becomes 1 or
                            // 0. A DBNull in GameId or IsActive throws and leads to the catch
                            // block.
                            objGameList.Add(new GameList()
                            {
                                GameId = Convert.ToInt32(dataRow["GameId"]),
                                GameName = Convert.ToString(dataRow["GameName"]),
                                IsActive = Convert.ToInt32(dataRow["IsActive"]),





                            });
                        }

                        List<BO.GameMaster> objNewGameList = new List<BO.GameMaster>();
                        objNewGameList.Add(new BO.GameMaster()
                        {

                            GameList = objGameList,
                        });
                        objResultObject = new ResponseGameMaster();
                        objResultObject.responseCode = strRCode;
                        objResultObject.responseMessage = strRMessage;
                        objResultObject.responseObject = objNewGameList;
                        // The success path returns here, so the shared return at the end of the
                        // try block is reached only by the "Record Not Found !" branches.
                        return objResultObject;
                    }
                    else
                    {
                        // When the procedure returns no result set, its own @Rcode and @Rmessage
                        // are dropped. The caller sees code "0" and "Record Not Found !" even if
                        // the procedure reported success.
                        objResultObject = new ResponseGameMaster();
                        objResultObject.responseCode = "0";
                        objResultObject.responseMessage = "Record Not Found !";
                        objResultObject.responseObject = null;
                    }
                }
                else
                {
                    // Same "Record Not Found !" response as above, taken when dstData is null.
                    objResultObject = new ResponseGameMaster();
                    objResultObject.responseCode = "0";
                    objResultObject.responseMessage = "Record Not Found !";
                    objResultObject.responseObject = null;
                }
                return objResultObject;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                ResponseGameMaster objerrorGameMaster = new ResponseGameMaster();
                objerrorGameMaster.responseCode = "0";
                objerrorGameMaster.responseMessage = ex.Message;
                objerrorGameMaster.responseObject = null;
                return objerrorGameMaster;
            }
        }

        /// <summary>
        /// Runs the SaveUpdateGame procedure as a non-query for the given Action, SchoolId, game
        /// name, GameId and user. It reports only the procedure's code and message, with
        /// responseObject null.
        /// </summary>
        public ResponseGameMaster SaveUpdateGame(BO.GameMaster objGameMaster)
        {
            ResponseGameMaster objResultObject = null;
            try
            {
                Hashtable objhashtable = new Hashtable();
                dal.CommandExecutor cmdEx = null;
                String connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                cmdEx = new dal.CommandExecutor(connectionString, true);
                System.Data.DataSet dstData = new System.Data.DataSet();
                String[] tableArray = { "StudentMaster" };

                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objGameMaster.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objGameMaster.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Game", DbType.String, objGameMaster.GameName, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objGameMaster.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@GameId", DbType.String, objGameMaster.GameId, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // No DataSet is passed, so any rows the procedure selects are dropped.
                // GetAssignGameDetail is the method that reads them.
                cmdEx.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SaveUpdateGame", objSpParameters);



                string strRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));



                objResultObject = new ResponseGameMaster();
                objResultObject.responseCode = strRCode;
                objResultObject.responseMessage = strRMessage;
                objResultObject.responseObject = null;
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the catch block fills objResultObject itself and then
                // falls through to the single return below. The result is the same: code "0" and
                // the exception message.
                objResultObject = new ResponseGameMaster();

                objResultObject.responseCode = "0";
                objResultObject.responseMessage = ex.Message;
                objResultObject.responseObject = null;
            }
            return objResultObject;
        }
    }
}
