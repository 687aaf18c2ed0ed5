/*
 * Lists candidate registrations for a branch, and activates or deactivates a single registration,
 * all through the Fee.GetCandidateRegistration stored procedure; the Action string picks which.
 * SaveUpdateGetCandidateRegistration builds the parameters for that Action and loads the
 * procedure's results into a DataSet. It then maps every row of the first result table into a
 * CandidateRegistrationList object. The mapped list is wrapped in one CandidateRegistrationBO
 * inside the response and is also stored on objCandidateRegistrationList, which lives on the
 * instance shared through _getInstance. An empty result or any exception yields code "0".
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class CandidateRegistration
    {
        #region "Create Object of Class"
        /// <summary>
        /// The single instance returned by _getInstance; it carries state between calls through
        /// objCandidateRegistrationList.
        /// </summary>
        private static CandidateRegistration candidateRegistration = null;
        /// <summary>
        /// Creates the instance on the first read; every later read returns the same object, so its
        /// property values are seen by every caller.
        /// </summary>
        public static CandidateRegistration _getInstance
        {
            get
            {
                if (candidateRegistration == null)
                {
                    candidateRegistration = new CandidateRegistration();
                }
                return candidateRegistration;
            }
        }

        #endregion

        #region Get, Activate or Deactivate Candidate Registrations
        /// <summary>
        /// Holds the rows mapped by the most recent call to SaveUpdateGetCandidateRegistration on
        /// this instance. It is null until the first call reaches the mapping step, and each such
        /// call replaces it with a new list.
        /// </summary>
        public List<CandidateRegistrationList> objCandidateRegistrationList
        {
            get;
            set;
        }

        /// <summary>
        /// Method to Get, Activate or Deactivate Candidate Registrations.
        /// </summary>
        /// <param name="objCandidateRegistrationBO">CandidateRegistrationBO</param>
        /// <returns>ResponseCandidateRegistrationBO</returns>
        public ResponseCandidateRegistrationBO SaveUpdateGetCandidateRegistration(CandidateRegistrationBO objCandidateRegistrationBO)
        {
            ResponseCandidateRegistrationBO objResponse = new ResponseCandidateRegistrationBO();
            try
            {
                DataTable objDataTable = new DataTable();
                Hashtable htClientSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htClientSetting["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dstStCandidateRegistrationList = new DataSet();
                String[] strTableNames = { "Fee Group" };
                SpParameters prmSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is sent to the procedure exactly as given, but the branches below compare
                // it in lower case, so "Get", "GET" and "get" pick the same parameter set. A null
                // Action makes ToLower throw, and the catch returns code "0".
                prmSpParameters.Add("@Action", DbType.String, objCandidateRegistrationBO.Action, ParameterDirection.Input);

                // For "get" the branch comes from the request's candidateRegistrationList rather
                // than from a top-level field. The loop overwrites branchId on each item, so the
                // last item wins: items with BranchId 3 then 7 send 7. An empty list sends 0, and
                // a null list throws inside the loop and ends in the catch.
                if (objCandidateRegistrationBO.Action.ToLower() == "get")
                {
                    int branchId = 0;
                    foreach (CandidateRegistrationList CandidateList in objCandidateRegistrationBO.candidateRegistrationList)
                    {
                        branchId = CandidateList.BranchId;
                    }

                    // A listing names no single registration, so its ID goes as SQL NULL; only the
                    // branch and the Status value from the request are filled in.
                    prmSpParameters.Add("@Candidate_Reg_ID", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prmSpParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
                    prmSpParameters.Add("@Status", DbType.String, objCandidateRegistrationBO.Status, ParameterDirection.Input);
                }
                // Activation and deactivation send identical parameters: the registration ID, with
                // branch and status as SQL NULL. Only the @Action value differs between the two.
                if (objCandidateRegistrationBO.Action.ToLower() == "activated")
                {
                    prmSpParameters.Add("@Candidate_Reg_ID", DbType.Int32, objCandidateRegistrationBO.Candidate_Reg_ID, ParameterDirection.Input);
                    prmSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prmSpParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objCandidateRegistrationBO.Action.ToLower() == "deactivated")
                {
                    prmSpParameters.Add("@Candidate_Reg_ID", DbType.Int32, objCandidateRegistrationBO.Candidate_Reg_ID, ParameterDirection.Input);
                    prmSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    prmSpParameters.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // An Action matching none of the three values reaches here with only @Action set,
                // plus the two outputs.
                prmSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prmSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first result set is loaded into the DataSet under the name in
                // strTableNames, and the code below reads it by index 0. If the procedure returns
                // no result set at all, Tables[0] throws and the call ends in the catch.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetCandidateRegistration", dstStCandidateRegistrationList, strTableNames, prmSpParameters);
                string strResponseCode = Convert.ToString(prmSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(prmSpParameters.GetOutputParamValue("@Rmessage"));
                List<CandidateRegistrationList> candidateList = new List<CandidateRegistrationList>();
                // The new list is assigned to the shared property before any rows are read. A call
                // that finds no rows therefore leaves the property holding an empty list, and a
                // call that throws while mapping leaves it holding the rows mapped so far.
                objCandidateRegistrationList = candidateList;
                if (dstStCandidateRegistrationList != null)
                {
                    if (dstStCandidateRegistrationList.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt32 throws on DBNull, so a null Candidate_Reg_ID, BranchId
                        // or GenderID in any row fails the whole call. The text columns instead
                        // turn DBNull into "". A column name absent from the result also throws.
                        foreach (DataRow dr in dstStCandidateRegistrationList.Tables[0].Rows)
                        {
                            CandidateRegistrationList objCandidate = new CandidateRegistrationList();
                            objCandidate.Candidate_Reg_ID = Convert.ToInt32(dr["Candidate_Reg_ID"]);
                            objCandidate.BranchId = Convert.ToInt32(dr["BranchId"]);
                            objCandidate.Name = Convert.ToString(dr["Name"]);
                            objCandidate.FName = Convert.ToString(dr["FName"]);
                            objCandidate.MName = Convert.ToString(dr["MName"]);
                            objCandidate.GenderID = Convert.ToInt32(dr["GenderID"]);
                            objCandidate.GenderName = Convert.ToString(dr["GenderName"]);
                            // DOB is kept as the text form of the stored value, not parsed into a
                            // date, so its format is whatever that conversion produces.
                            objCandidate.DOB = Convert.ToString(dr["DOB"]);
                            objCandidate.Nationality = Convert.ToString(dr["Nationality"]);
                            objCandidate.MaritalStatus = Convert.ToString(dr["MaritalStatus"]);
                            objCandidate.MobileNo = Convert.ToString(dr["MobileNo"]);
                            objCandidate.Email = Convert.ToString(dr["Email"]);
                            objCandidate.SpouseName = Convert.ToString(dr["SpouseName"]);
                            objCandidate.SpouseAcademicQual = Convert.ToString(dr["SpouseAcademicQual"]);
                            objCandidate.SpouseProfessionalQul = Convert.ToString(dr["SpouseProfessionalQul"]);
                            objCandidate.SpousePresentlyEmployed = Convert.ToString(dr["SpousePresentlyEmployed"]);
                            objCandidate.ChildOneName = Convert.ToString(dr["ChildOneName"]);
                            objCandidate.ChildOneGender = Convert.ToString(dr["ChildOneGender"]);
                            objCandidate.ChildOneAge = Convert.ToString(dr["ChildOneAge"]);
                            objCandidate.ChildOneClass = Convert.ToString(dr["ChildOneClass"]);
                            objCandidate.ChildOneSchoolName = Convert.ToString(dr["ChildOneSchoolName"]);
                            objCandidate.ChildTwoName = Convert.ToString(dr["ChildTwoName"]);
                            objCandidate.ChildTwoGender = Convert.ToString(dr["ChildTwoGender"]);
                            objCandidate.ChildTwoAge = Convert.ToString(dr["ChildTwoAge"]);
                            objCandidate.ChildTwoClass = Convert.ToString(dr["ChildTwoClass"]);
                            objCandidate.ChildTwoSchoolName = Convert.ToString(dr["ChildTwoSchoolName"]);
                            objCandidate.ChildThreeName = Convert.ToString(dr["ChildThreeName"]);
                            objCandidate.ChildThreeGender = Convert.ToString(dr["ChildThreeGender"]);
                            objCandidate.ChildThreeAge = Convert.ToString(dr["ChildThreeAge"]);
                            objCandidate.ChildThreeClass = Convert.ToString(dr["ChildThreeClass"]);
                            objCandidate.ChildThreeSchoolName = Convert.ToString(dr["ChildThreeSchoolName"]);
                            objCandidate.CorrespondenceAddress = Convert.ToString(dr["CorrespondenceAddress"]);
                            objCandidate.PermanentAddress = Convert.ToString(dr["PermanentAddress"]);
                            objCandidate.CandidatePhoto = Convert.ToString(dr["CandidatePhoto"]);
                            objCandidate.CandidateSignature = Convert.ToString(dr["CandidateSignature"]);
                            objCandidate.MatricYear = Convert.ToString(dr["MatricYear"]);
                            objCandidate.MatricBoard = Convert.ToString(dr["MatricBoard"]);
                            objCandidate.MatricSubject = Convert.ToString(dr["MatricSubject"]);
                            objCandidate.MatricPercentMarks = Convert.ToString(dr["MatricPercentMarks"]);
                            objCandidate.AISSCTwelvethYear = Convert.ToString(dr["AISSCTwelvethYear"]);
                            objCandidate.AISSCTwelvethBoard = Convert.ToString(dr["AISSCTwelvethBoard"]);
                            objCandidate.AISSCTwelvethSubject = Convert.ToString(dr["AISSCTwelvethSubject"]);
                            objCandidate.AISSCTwelvethPercentMarks = Convert.ToString(dr["AISSCTwelvethPercentMarks"]);
                            objCandidate.GraduateYear = Convert.ToString(dr["GraduateYear"]);
                            objCandidate.GraduateBoard = Convert.ToString(dr["GraduateBoard"]);
                            objCandidate.GraduateSubject = Convert.ToString(dr["GraduateSubject"]);
                            objCandidate.GraduatePercentMarks = Convert.ToString(dr["GraduatePercentMarks"]);
                            objCandidate.PGYear = Convert.ToString(dr["PGYear"]);
                            objCandidate.PGBoard = Convert.ToString(dr["PGBoard"]);
                            objCandidate.PGSubject = Convert.ToString(dr["PGSubject"]);
                            objCandidate.PGPercentMarks = Convert.ToString(dr["PGPercentMarks"]);
                            objCandidate.BEDYear = Convert.ToString(dr["BEDYear"]);
                            objCandidate.BEDBoard = Convert.ToString(dr["BEDBoard"]);
                            objCandidate.BEDSubject = Convert.ToString(dr["BEDSubject"]);
                            objCandidate.BEDPercentMarks = Convert.ToString(dr["BEDPercentMarks"]);
                            objCandidate.MEDYear = Convert.ToString(dr["MEDYear"]);
                            objCandidate.MEDBoard = Convert.ToString(dr["MEDBoard"]);
                            objCandidate.MEDSubject = Convert.ToString(dr["MEDSubject"]);
                            objCandidate.MEDPercentMarks = Convert.ToString(dr["MEDPercentMarks"]);
                            objCandidate.PHDYear = Convert.ToString(dr["PHDYear"]);
                            objCandidate.PHDBoard = Convert.ToString(dr["PHDBoard"]);
                            objCandidate.PHDSubject = Convert.ToString(dr["PHDSubject"]);
                            objCandidate.PHDPercentMarks = Convert.ToString(dr["PHDPercentMarks"]);
                            objCandidate.OtherQualYear = Convert.ToString(dr["OtherQualYear"]);
                            objCandidate.OtherQualBoard = Convert.ToString(dr["OtherQualBoard"]);
                            objCandidate.OtherQualSubject = Convert.ToString(dr["OtherQualSubject"]);
                            objCandidate.OtherQualPercentMarks = Convert.ToString(dr["OtherQualPercentMarks"]);
                            objCandidate.SchoolCollegeAttended = Convert.ToString(dr["SchoolCollegeAttended"]);
                            objCandidate.SchoolCollegeDuration = Convert.ToString(dr["SchoolCollegeDuration"]);
                            objCandidate.AchievementsSports = Convert.ToString(dr["AchievementsSports"]);
                            objCandidate.AchievementsCoCurricular = Convert.ToString(dr["AchievementsCoCurricular"]);
                            objCandidate.AchievementsOther = Convert.ToString(dr["AchievementsOther"]);
                            objCandidate.NCCNSS = Convert.ToString(dr["NCCNSS"]);
                            objCandidate.JobFirstPost = Convert.ToString(dr["JobFirstPost"]);
                            objCandidate.JobFirstAddress = Convert.ToString(dr["JobFirstAddress"]);
                            objCandidate.JobFirstDuration = Convert.ToString(dr["JobFirstDuration"]);
                            objCandidate.JobFirstChangeReason = Convert.ToString(dr["JobFirstChangeReason"]);
                            objCandidate.JobSecondPost = Convert.ToString(dr["JobSecondPost"]);
                            objCandidate.JobSecondAddress = Convert.ToString(dr["JobSecondAddress"]);
                            objCandidate.JobSecondDuration = Convert.ToString(dr["JobSecondDuration"]);
                            objCandidate.JobSecondChangeReason = Convert.ToString(dr["JobSecondChangeReason"]);
                            objCandidate.JobThirdPost = Convert.ToString(dr["JobThirdPost"]);
                            objCandidate.JobThirdAddress = Convert.ToString(dr["JobThirdAddress"]);
                            objCandidate.JobThirdDuration = Convert.ToString(dr["JobThirdDuration"]);
                            objCandidate.JobThirdChangeReason = Convert.ToString(dr["JobThirdChangeReason"]);
                            objCandidate.JobFourthPost = Convert.ToString(dr["JobFourthPost"]);
                            objCandidate.JobFourthAddress = Convert.ToString(dr["JobFourthAddress"]);
                            objCandidate.JobFourthDuration = Convert.ToString(dr["JobFourthDuration"]);
                            objCandidate.JobFourthChangeReason = Convert.ToString(dr["JobFourthChangeReason"]);
                            objCandidate.Username = Convert.ToString(dr["Username"]);
                            // Password is always set to an empty string and never read from the
                            // row, so no password value from the result set reaches the response.
                            objCandidate.Password = string.Empty;
                            objCandidate.Status = Convert.ToString(dr["Status"]);

                            candidateList.Add(objCandidate);

                        }
                        // All mapped candidates go into a single CandidateRegistrationBO, so
                        // responseObject holds exactly one element, and that element's
                        // candidateRegistrationList carries every row.
                        List<CandidateRegistrationBO>  dataList = new List<CandidateRegistrationBO>();
                        dataList.Add(new CandidateRegistrationBO()
                        {
                            candidateRegistrationList = candidateList
                        });
                        // On success the procedure's @Rcode and @Rmessage are passed through and
                        // RecordCount equals the row count; for example, 12 rows give RecordCount
                        // 12 and twelve list items.
                        objResponse.responseCode = strResponseCode;
                        objResponse.responseMessage = strResponseMessage;
                        objResponse.RecordCount = dstStCandidateRegistrationList.Tables[0].Rows.Count;
                        objResponse.responseObject = dataList;
                    }
                    else
                    {
                        // When the first table is empty, this fixed message and code "0" replace
                        // whatever @Rcode and @Rmessage the procedure returned, and responseObject
                        // stays unset. This applies to activate and deactivate as well, so their
                        // procedure code reaches the caller only when at least one row comes back.
                        objResponse.responseMessage = "Record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // RecordCount is not set here, so it keeps whatever value the new response object
                // started with.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

    }
}
