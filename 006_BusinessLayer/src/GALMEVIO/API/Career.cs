/*
 * Sends a batch of Vacancy_Applied_ID values, together with an Action string, to the
 * SP_AddCandidateforNextRound stored procedure in a single call. SaveCandidateforNextRound turns
 * the request's CareerNextRoundList into a one-column table passed as a table-valued parameter. It
 * then runs the procedure and returns only the procedure's @Rcode and @Rmessage. Callers use the
 * shared instance from _getInstance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class Career
    {
        #region "Create Object of Class"
        private static Career career = null;
        public static Career _getInstance
        {
            get
            {
                if (career == null)
                {
                    career = new Career();
                }
                return career;
            }
        }

        #endregion

        #region Save Candidates For Next Round 
        /// <summary>
        /// Method to Save Candidates For Next Round .
        /// </summary>
        /// <param name="objCareer">CareerBO</param>
        /// <returns>ResponseCareerBO</returns>
        public ResponseCareerBO SaveCandidateforNextRound(CareerBO objCareer)
        {
            ResponseCareerBO objResponse = new ResponseCareerBO();
            try
            {
                // The column is added without a type, so DataTable makes it a string column and
                // each ID is stored as text. The column must line up with the single column of the
                // table type behind @tpSaveCandidateforNextRound.
                DataTable dtVacancy_Applied_ID = new DataTable();
                dtVacancy_Applied_ID.Columns.Add("Vacancy_Applied_ID");
                // An empty CareerNextRoundList sends an empty table, while a null list throws here
                // and the call returns code "0".
                foreach (CareerNextRound obCareerNextRound in objCareer.CareerNextRoundList)
                {
                    dtVacancy_Applied_ID.Rows.Add(obCareerNextRound.Vacancy_Applied_ID);
                }
                Hashtable htClientSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htClientSetting["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dstSaveResponse = new DataSet();
                String[] strTableNames = { "tb_Career_Vacancy_Applied" };
                SpParameters prmSpParameters = new SpParameters(RdbmsType.SqlServer);
                prmSpParameters.Add("@Action", DbType.String, objCareer.Action, ParameterDirection.Input);
                // SqlDbType.Structured passes the whole table as one table-valued parameter, so
                // all IDs reach the procedure together in one round trip.
                prmSpParameters.AddSQL("@tpSaveCandidateforNextRound", SqlDbType.Structured, dtVacancy_Applied_ID, ParameterDirection.Input);
                prmSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prmSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_AddCandidateforNextRound", dstSaveResponse, strTableNames, prmSpParameters);

                string strResponseCode = Convert.ToString(prmSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(prmSpParameters.GetOutputParamValue("@Rmessage"));

                // Only the procedure's code and message are returned; no record count or data
                // object is set.
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Exceptions, including a missing HttpContext or a missing "Setting" entry, return
                // code "0" with the exception message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

    }
}
