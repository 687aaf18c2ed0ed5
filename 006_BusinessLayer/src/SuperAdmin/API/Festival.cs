/*
 * Loads, saves and updates festival records through one stored procedure and turns the result into
 * a response object. AddUpdateGetFestival chooses its parameter set from the Action value and runs
 * the procedure. It then reads the status code and message from output parameters and nests each
 * image row under the festival row with the same FestivalId. Each call builds its own parameters,
 * data set and lists, so calls share only the instance returned by _getInstance. Any exception
 * becomes a response with code "0" and the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace BusinessLayer.SuperAdmin.API
{
    public class Festival
    {
        #region Object Handling

        /// <summary>
        /// Holds the shared Festival; null until _getInstance is first read.
        /// </summary>
        static Festival festival;
        /// <summary>
        /// Built on first read and shared after that. AddUpdateGetFestival builds its lists per call
        /// and does not set objFestivalBOList or objFestivalImagesList on this instance.
        /// </summary>
        public static Festival _getInstance
        {
            get
            {
                if (festival == null)
                {
                    festival = new Festival();
                }
                return festival;
            }
        }
        #endregion
        public List<FestivalBO> objFestivalBOList { get; set; }
        public List<FestivalImageBO> objFestivalImagesList { get; set; }

        /// <summary>
        /// Returns a response whose responseObject holds one FestivalBO per row of the first result
        /// table, each carrying its matching images; when that table has no rows, only the code,
        /// message and a zero count are set and responseObject is not assigned here.
        /// </summary>
        public ResponseFestivalBO AddUpdateGetFestival(FestivalBO objFestivalBO)
        {
            ResponseFestivalBO objResponse = new ResponseFestivalBO();
            try
            {
                Hashtable keywords = new Hashtable();
                // The connection string is read from the application-level "Setting" Hashtable on
                // every call, so that entry must be in place before the first request; if it is
                // missing, the lookup throws inside the try and the catch reports it.
                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // The tables are read below by position only: index 0 as festivals and index 1 as
                // images, so the procedure must return them in that order.
                string[] strTableNames = { "Festival Master", "Festival Image" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@Action", DbType.String, objFestivalBO.Action, ParameterDirection.Input);

                // Action is compared in lower case, so "Save" and "save" take the same branch; a
                // null Action throws here and ends in the catch with code "0".
                if (objFestivalBO.Action.ToLower() == "save" || objFestivalBO.Action.ToLower() == "update")
                {
                    if (objFestivalBO.Action.ToLower() == "save")
                    {
                        // A new festival has no id yet, so save sends @FestivalId as DBNull, while
                        // update passes the caller's FestivalId to pick the row to change.
                        objParam.Add("@FestivalId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@FestivalId", DbType.Int32, objFestivalBO.FestivalId, ParameterDirection.Input);
                    }
                    objParam.Add("@FestivalName", DbType.String, objFestivalBO.FestivalName, ParameterDirection.Input);
                    objParam.Add("@FestivalDate", DbType.String, objFestivalBO.FestivalDate, ParameterDirection.Input);
                    // IsActive goes out typed as a string, while the read below converts the
                    // returned column with Convert.ToInt32.
                    objParam.Add("@IsActive", DbType.String, objFestivalBO.IsActive, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, objFestivalBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Every action other than save or update, such as a read, takes this branch:
                    // it filters by MonthName, AppAccessId and FestivalId and sends the write
                    // fields as DBNull; @MonthName and @AppAccessId are added only here.
                    objParam.Add("@MonthName", DbType.String, objFestivalBO.MonthName, ParameterDirection.Input);
                    objParam.Add("@AppAccessId", DbType.String, objFestivalBO.AppAccessId, ParameterDirection.Input);
                    objParam.Add("@FestivalId", DbType.Int32, objFestivalBO.FestivalId, ParameterDirection.Input);
                    objParam.Add("@FestivalName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@FestivalDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                // The status code and message come back through these output parameters, which are
                // read only after ExecuteDataSet has run.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetFestivaMaster]", dsResult, strTableNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string replyMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                List<FestivalBO> objFestivalBOList = new List<FestivalBO>();

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {

                            // A new list for each festival row, so no two festivals share an image
                            // list.
                            List<FestivalImageBO> objFestivalImagesList = new List<FestivalImageBO>();

                            #region Festival Image Result
                            if (dsResult.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow drFestivalImage in dsResult.Tables[1].Rows)
                                {
                                    // Every image row is scanned for every festival row and kept
                                    // only when the FestivalId values match. Example: festivals 3
                                    // and 5 with image rows for 3, 3 and 5 give festival 3 two
                                    // images and festival 5 one, and an image whose FestivalId
                                    // matches no festival row is not attached to any festival.
                                    if (Convert.ToInt32(dr["FestivalId"]) == Convert.ToInt32(drFestivalImage["FestivalId"]))
                                    {
                                        objFestivalImagesList.Add(new FestivalImageBO
                                        {
                                            Id = Convert.ToInt32(drFestivalImage["Id"]),
                                            FestivalId = Convert.ToInt32(drFestivalImage["FestivalId"]),
                                            FestivalImage = Convert.ToString(drFestivalImage["FestivalImage"]),
                                            FileType = Convert.ToString(drFestivalImage["FileType"]),
                                            CreatedBy = Convert.ToInt32(drFestivalImage["CreatedBy"]),
                                            ProfileId = Convert.ToInt32(drFestivalImage["ProfileId"]),
                                            AppAccessId = Convert.ToString(drFestivalImage["AppAccessId"]),
                                            Name = Convert.ToString(drFestivalImage["Name"]),
                                            Designation = Convert.ToString(drFestivalImage["Designation"]),
                                            Institution = Convert.ToString(drFestivalImage["Institution"]),
                                            PhotoPath = Convert.ToString(drFestivalImage["Photo"]),
                                        });
                                    }
                                }
                            }
                            #endregion

                            // MonthName is filled from the "MName" column, and IsActive is
                            // converted to int.
                            objFestivalBOList.Add(new FestivalBO
                            {
                                FestivalId = Convert.ToInt32(dr["FestivalId"]),
                                FestivalName = Convert.ToString(dr["FestivalName"]),
                                FestivalDate = Convert.ToString(dr["FestivalDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MonthName = Convert.ToString(dr["MName"]),
                                FestivalImagesList = objFestivalImagesList
                            });
                        }
                        objResponse.responseObject = objFestivalBOList;
                        objResponse.responseCode = responseCode;
                        // RecordCount counts festival rows only, so the example above gives 2 even
                        // though three images came back.
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseMessage = replyMessage;
                    }
                    else
                    {
                        // With no festival rows, the procedure's code and message are still passed
                        // on and the count is 0.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = replyMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try, whether from the setting lookup, the procedure call or
                // a missing column, ends here with code "0", a zero count and the exception text
                // as message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
    }
}
