/*
 * Looks up job vacancy applications joined with candidate details by calling one stored procedure
 * with selection, candidate, vacancy and branch filters. The query method reads the connection
 * string from the application's "Setting" hashtable and runs the procedure through
 * CommandExecutor. It copies @Rcode and @Rmessage into a ResponseCareerVacancyBO and maps the
 * first result table into CareerVacancyBO items. A lazily created shared instance is reached
 * through _getInstance, and exceptions come back as code "0" with the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;



namespace BusinessLayer.VALRIVEX.API
{

    public class CareerVacancy
    {
        #region Singelton
        private static CareerVacancy objectCareerVacancy = null;
        /// <summary>
        /// Returns the same instance after the first access; the class declares no constructor, so
        /// callers can still create their own instances.
        /// </summary>
        public static CareerVacancy _getInstance
        {
            get
            {
                if (objectCareerVacancy == null)
                {
                    objectCareerVacancy = new CareerVacancy();
                }
                return objectCareerVacancy;
            }
        }
        #endregion

        /// <summary>
        /// Public instance state on the shared singleton; the query method builds its own list
        /// and does not set it.
        /// </summary>
        public List<CareerVacancyBO> objCareerVacancyBOList
        {
            get;
            set;
        }




        /// <summary>
        /// The four filters are bound with DbType.Int32, while the mapping below assigns strings to
        /// BranchID, Vacancy_ID and Candidate_Reg_ID, so any of these sent as filters has to hold
        /// numeric text to match that parameter type.
        /// </summary>
        public ResponseCareerVacancyBO GetCareer_Vacancy_AppliedwithCandidate(CareerVacancyBO objCareerVacancyBO)
        {

            ResponseCareerVacancyBO objResponseCareerVacancyBO = new ResponseCareerVacancyBO();

            try
            {
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "Table1" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);


                spParameters.Add("@SelectedForNextRound", DbType.Int32, objCareerVacancyBO.SelectedForNextRound, ParameterDirection.Input);
                spParameters.Add("@Candidate_Reg_ID", DbType.Int32, objCareerVacancyBO.Candidate_Reg_ID, ParameterDirection.Input);
                spParameters.Add("@Vacancy_ID", DbType.Int32, objCareerVacancyBO.Vacancy_ID, ParameterDirection.Input);
                spParameters.Add("@BranchID", DbType.Int32, objCareerVacancyBO.BranchID, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "GetCareer_Vacancy_AppliedwithCandidate", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                objResponseCareerVacancyBO.responseMessage = responseMessage;
                objResponseCareerVacancyBO.responseCode = responseCode;

                #endregion

                List<CareerVacancyBO> objCareerVacancyBOList = new List<CareerVacancyBO>();
                #region  Appending at List

                if (dsResultList != null)
                {
                    // Tables[0] is read without checking Tables.Count, so a procedure that returns
                    // no result set throws here and the catch reports it.
                    if (dsResultList.Tables[0].Rows.Count > 0)
                    {
                        // Every column, including the numeric ids, is copied as a string, and
                        // DBNull values become empty strings.
                        foreach (DataRow row in dsResultList.Tables[0].Rows)
                        {
                            objCareerVacancyBOList.Add(new CareerVacancyBO
                            {

                                Vacancy_Applied_ID = Convert.ToString(row["Vacancy_Applied_ID"]),
                                BranchID = Convert.ToString(row["BranchID"]),
                                Vacancy_ID = Convert.ToString(row["Vacancy_ID"]),
                                BranchPreference1 = Convert.ToString(row["BranchPreference1"]),
                                BranchPreference2 = Convert.ToString(row["BranchPreference2"]),
                                BranchPreference3 = Convert.ToString(row["BranchPreference3"]),
                                BranchPreference4 = Convert.ToString(row["BranchPreference4"]),
                                BranchPreference5 = Convert.ToString(row["BranchPreference5"]),
                                Status = Convert.ToString(row["Status"]),
                                Candidate_Reg_ID = Convert.ToString(row["Candidate_Reg_ID"]),
                                Name = Convert.ToString(row["Name"]),
                                MobileNo = Convert.ToString(row["MobileNo"]),
                                GenderName = Convert.ToString(row["GenderName"]),
                                VacancyTitle = Convert.ToString(row["VacancyTitle"]),
                                VacancyDes = Convert.ToString(row["VacancyDes"]),
                                Post = Convert.ToString(row["Post"]),
                                Subject = Convert.ToString(row["Subject"]),
                                LastDate = Convert.ToString(row["LastDate"])


                            });
                        }
                    }
                    else
                    {
                        objResponseCareerVacancyBO.responseCode = "0";
                        objResponseCareerVacancyBO.responseMessage = "Record not exist in database";
                        objResponseCareerVacancyBO.RecordCount = 0;
                        objResponseCareerVacancyBO.responseObject = null;
                    }

                    objResponseCareerVacancyBO.responseMessage = responseMessage;
                    objResponseCareerVacancyBO.responseCode = responseCode;
                    // RecordCount is taken from the first table, so it equals the number of items
                    // mapped into objCareerVacancyBOList.
                    objResponseCareerVacancyBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                    objResponseCareerVacancyBO.responseObject = objCareerVacancyBOList;
                }
                #endregion

            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Only code and message are set here; responseObject and RecordCount keep whatever
                // they held when the exception was thrown.
                objResponseCareerVacancyBO.responseCode = "0";
                objResponseCareerVacancyBO.responseMessage = ex.Message;
            }

            // This single return serves both the success path and the error path.
            return objResponseCareerVacancyBO;

        }





    }
}
