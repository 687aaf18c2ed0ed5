/*
 * Builds report-card data for a class section, lists the sent report cards for a branch, and lists
 * the re-appear exams for a student, each through one stored procedure run by CommandExecutor with
 * the connection string from the application "Setting" hashtable. GetStudentReportCardList reads
 * three result sets: school rows become SchoolDetails objects, while the scholastic and
 * co-scholastic marks tables are merged and serialized into one JSON string with Json.NET instead
 * of being mapped to types. The other two methods map the first result set row by row into DTO
 * lists. Each method creates its response before the try, so the catch writes code "0" and the
 * exception message onto that same object.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Uses one lazily created shared instance through _getInstance; each call reassigns the list
    /// properties on it, so they reflect the latest call from any caller.
    /// </summary>
    public class GenrateReportCard
    {
        private static GenrateReportCard objectGenrateReportCard;
        public static GenrateReportCard _getInstance
        {
            get
            {
                if (objectGenrateReportCard == null)
                {
                    objectGenrateReportCard = new GenrateReportCard();
                }
                return objectGenrateReportCard;
            }
        }

        /// <summary>
        /// Assigned the school list from each GetStudentReportCardList call.
        /// </summary>
        public List<SchoolDetails> objSchoolDetails { get; set; }
        /// <summary>
        /// Returns school details plus every student's marks for one class section of a branch,
        /// from ReportCard.GetFinalReportCard.
        /// </summary>
        public ResponseGenrateReportCardBO GetStudentReportCardList(GenrateReportCardBO objGenrateReportCardBO)
        {
            ResponseGenrateReportCardBO objResponse = new ResponseGenrateReportCardBO();
            try
            {
                DataSet dsGetSholesticResult = new DataSet();

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);
                // The names are given to the result sets in order: school, scholastic marks,
                // co-scholastic marks. The code below reads them by index, so the procedure must
                // return them in this order.
                string[] strTableNames = { "SchoolMaster", "ScholesticMarks", "CoScholesticMarks" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@ClassId", DbType.Int32, objGenrateReportCardBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objGenrateReportCardBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objGenrateReportCardBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecute.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCard", dsGetSholesticResult, strTableNames, objSpParameters);
                List<SchoolDetails> schoolDetailsList = new List<SchoolDetails>();
                objSchoolDetails = schoolDetailsList;
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if ((dsGetSholesticResult!=null))
                {
                    string salesJSONString = "";
                    // With a third table, Merge appends its rows to Tables[1] and adds any columns
                    // Tables[1] lacks, so the JSON is one array holding both kinds of marks. For
                    // example, 3 scholastic rows and 2 co-scholastic rows give 5 objects. With
                    // only one result set, Tables[1] throws into the catch.
                    if (dsGetSholesticResult.Tables.Count > 2)
                    {
                        dsGetSholesticResult.Tables[1].Merge(dsGetSholesticResult.Tables[2]);
                        salesJSONString = JsonConvert.SerializeObject(dsGetSholesticResult.Tables[1]);

                    }else
                    {
                        salesJSONString = JsonConvert.SerializeObject(dsGetSholesticResult.Tables[1]);
                    }
                    // No school row gives code "0" and the blocked-school message, and the marks
                    // JSON is discarded.
                    if (dsGetSholesticResult.Tables[0].Rows.Count > 0)
                    {
                        
                        // A new response list is built on every school row, so the last row's list
                        // is the one returned. schoolDetailsList keeps accumulating, so that list
                        // carries every school row read.
                        foreach (DataRow rowitem in dsGetSholesticResult.Tables[0].Rows)
                        {

                            schoolDetailsList.Add(new SchoolDetails()
                            {
                                BranchName = Convert.ToString(rowitem["BranchName"]),
                                MobileNo1 = Convert.ToString(rowitem["MobileNo1"]),
                                Pincode = Convert.ToString(rowitem["Pincode"]),
                                AddressLine1 = Convert.ToString(rowitem["AddressLine1"]),
                                AddressLine2 = Convert.ToString(rowitem["AddressLine2"]),
                                SocityName = Convert.ToString(rowitem["SocityName"]),
                                AffilatedBy = Convert.ToString(rowitem["AffilatedBy"]),
                                EmailId = Convert.ToString(rowitem["EmailId"]),
                                WebsiteUrl = Convert.ToString(rowitem["WebsiteUrl"]),
                                WebURL = Convert.ToString(rowitem["WebURL"]),
                                RegistrationNumber = Convert.ToString(rowitem["RegistrationNumber"]),
                                BranchLogo = Convert.ToString(rowitem["BranchLogo"])

                            });

                            // The wrapper carries the JSON string and the school list as it stands
                            // after this row is added.
                            List<GenrateReportCardBO> _objCouponList = new List<GenrateReportCardBO>();
                            _objCouponList.Add(new GenrateReportCardBO()
                            {
                                MarksDetails = salesJSONString,                                
                                schoolDetails = schoolDetailsList

                            });
                            // RecordCount counts rows in Tables[1] after the merge, so it includes
                            // co-scholastic rows: 3 plus 2 gives 5. The procedure's @Rcode and
                            // @Rmessage are used only when that count is above zero.
                            if (dsGetSholesticResult.Tables[1].Rows.Count == 0 || dsGetSholesticResult.Tables[1] == null)
                            {
                                objResponse.responseCode = "0";
                                objResponse.responseMessage = "Scholestic marks record not exist";
                            }
                            else
                            {
                                objResponse.responseCode = responseCode;
                                objResponse.RecordCount = dsGetSholesticResult.Tables[1].Rows.Count; ;
                                objResponse.responseMessage = responseMessage;
                            }
                            objResponse.responseObject = _objCouponList;
                        }
                    }else
                    {
                        objResponse.responseCode = "0";
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = "School detail not exist or school is blocked";
                    }
                    
                    
                }


            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Lists the report cards recorded as sent for one branch, using the [SentReportCard]
        /// procedure, which has no schema prefix.
        /// </summary>
        public ResponseSentReportCardBO SentReportCard(SentReportCardBO objSentReportCardBO)
        {
            ResponseSentReportCardBO objResponse = new ResponseSentReportCardBO();            
            // Set before the try, so responseObject is an empty list and never null, even when the
            // call fails.
            objResponse.responseObject = new List<SentReportCardBO>();
            try
            {
                DataSet dsGetSholesticResult = new DataSet();


                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);
                string[] strTableNames = { "SentReportCardtbl" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objSentReportCardBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecute.ExecuteDataSet(CommandType.StoredProcedure, "[SentReportCard]", dsGetSholesticResult, strTableNames, objSpParameters);
                objResponse.responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                objResponse.responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                    // When the result set is missing or empty, the procedure's code and message
                    // are replaced with "0" and "No record found". When rows exist, the
                    // procedure's own code is kept.
                    if(dsGetSholesticResult != null && dsGetSholesticResult.Tables.Count>0 && dsGetSholesticResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsGetSholesticResult.Tables[0].Rows)
                        {
                            // IsActive is read as an integer here, so a DBNull or non-numeric
                            // value throws and the catch returns code "0".
                            objResponse.responseObject.Add(new SentReportCardBO()
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                Title = Convert.ToString(row["Title"]),
                                URL = Convert.ToString(row["URL"]),
                                IpAddress = Convert.ToString(row["IPAddress"]),
                                IsActive = Convert.ToInt32(row["IsActive"])

                            });
                        }
                        objResponse.RecordCount = dsGetSholesticResult.Tables[0].Rows.Count;
                    }else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record found";
                        objResponse.RecordCount = 0;
                    }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.RecordCount = 0;
            }           

            return objResponse;

        }
        /// <summary>
        /// Assigned the exam list each GetStudentReAppearExamList call builds.
        /// </summary>
        public List<ExamListBo> objExamListBoList { get; set; }
        /// <summary>
        /// Fetches the exams a student can re-appear in, filtered by student, class, section and
        /// the Action string, from dbo.GetStudentReaapearExamList.
        /// </summary>
        public ResponseExamListBo GetStudentReAppearExamList(ExamListBo objSentReportCardBO)
        {
            ResponseExamListBo objResponse = new ResponseExamListBo();
            try
            {
                DataSet dsGetSholesticResult = new DataSet();


                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);
                // This table name is only a label; rows are read through Tables[0].
                string[] strTableNames = { "SentReportCardtbl" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StudentId", DbType.Int32, objSentReportCardBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objSentReportCardBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objSentReportCardBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objSentReportCardBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecute.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentReaapearExamList]", dsGetSholesticResult, strTableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<ExamListBo> examList = new List<ExamListBo>();
                objExamListBoList = examList;
                if (dsGetSholesticResult != null)
                {
                    // With rows, the response takes the procedure's code and message and the row
                    // count. With none, only the message and a zero count are set, and
                    // responseCode and responseObject stay as the constructor left them.
                    if (dsGetSholesticResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGetSholesticResult.Tables[0].Rows)
                        {
                            // AcademicSectionName is filled from the "SectionName" column. The six
                            // integer fields throw on DBNull, which fails the whole list into the
                            // catch.
                            examList.Add(new ExamListBo()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamCode = Convert.ToString(dr["ExamCode"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                ExamMonth = Convert.ToString(dr["ExamMonth"]),
                                ReappearFormStart = Convert.ToString(dr["ReappearFormStart"]),
                                ReappearFormEnd = Convert.ToString(dr["ReappearFormEnd"]),
                                ExamType = Convert.ToString(dr["ExamType"]),
                                AcademicClassId = Convert.ToInt32(dr["AcademicClassId"]),
                                AcademicClassName = Convert.ToString(dr["AcademicClassName"]),
                                AcademicSectionName = Convert.ToString(dr["SectionName"]),
                                AcademicSemesterNo = Convert.ToInt32(dr["AcademicSemesterNo"]),
                                AcademicSessionName = Convert.ToString(dr["AcademicSessionName"])
                            });
                        }
                        objResponse.responseObject = examList;
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = dsGetSholesticResult.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }else
                    {
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }

                    
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;

        }
    }
}
