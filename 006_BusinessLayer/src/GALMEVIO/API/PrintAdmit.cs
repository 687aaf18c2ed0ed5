/*
 * Builds admit-card data for an exam by calling one of two stored procedures and shaping their two
 * result sets into a single response. Both methods follow the same path. They read the connection
 * string from the application-wide Setting table, add the filter ids as inputs and @Rmessage and
 * @Rcode as outputs, and run the procedure. They then map the first result table to student rows
 * and the second to subject dates. Both lists go into one PrintAdmitBO inside the response,
 * together with the procedure's output code and message. Errors raised inside the call are
 * returned as code "0" with the exception text instead of being thrown.
 */
using System;
using System.Collections.Generic;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
using System.Data;
using System.Web;
using System.Collections;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Callers share one instance through _getInstance. Both methods keep their data in locals and
    /// never touch the instance properties, so the one instance can serve every caller.
    /// </summary>
    public class PrintAdmit
    {
        /// <summary>
        /// These lists are not filled by the admit-card methods, which build their own lists on
        /// each call before wrapping them in the response.
        /// </summary>
        public List<StudentDetailsList> objStudentDetailsList { get; set; }
        public List<SubjectDateList> objSubjectDateList { get; set; }
        /// <summary>
        /// Created on the first read of _getInstance and returned on every later read.
        /// </summary>
        private static PrintAdmit objectPrintAdmit;
        public static PrintAdmit _getInstance
        {
            get
            {
                if (objectPrintAdmit == null)
                {
                    objectPrintAdmit = new PrintAdmit();
                }
                return objectPrintAdmit;
            }
        }
        /// <summary>
        /// Filters by branch, class, section, exam and student id, with the student id sent as a
        /// string unlike the int ids. It reads the wider column set: contact details, both parents,
        /// branch logo and signature paths, session, and the day name of each subject date.
        /// </summary>
        public ResponsePrintAdmitBO GetPrintAdmitCardNew(PrintAdmitBO objPrintAdmitBO)
        {
            ResponsePrintAdmitBO responsePrintAdmitBO = new ResponsePrintAdmitBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                // HttpContext.Current is set only while a web request is being handled. Called
                // outside one, this line throws, and the catch returns code "0" with the exception
                // message.
                string stringFromHashtable = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtblError = new DataTable();
                CommandExecutor commandExecutor = new CommandExecutor(stringFromHashtable, true);
                // These are the names for the result sets, but the mapping below reads the tables
                // by position. The procedure must therefore return student details first and
                // subject dates second.
                string[] dtArray = { "StudentDetailsList", "SubjectDateList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objPrintAdmitBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objPrintAdmitBO.ClassId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.String, objPrintAdmitBO.StudentId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objPrintAdmitBO.SectionId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objPrintAdmitBO.ExamId, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Fills dataSet in place. If the procedure returns fewer than two result sets,
                // Tables[1] below throws and the call ends in the catch.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.PrintAdmitCardNew", dataSet, dtArray, sp);
                List<StudentDetailsList> objStudentDetailsList = new List<StudentDetailsList>();
                List<SubjectDateList> objSubjectDateList = new List<SubjectDateList>();
                // Output values are read only after the procedure has run. A null or DBNull value
                // comes out of Convert.ToString as an empty string.
                string outputCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Each row becomes one StudentDetailsList, and BranchName is filled
                            // from the DisplayBranchName column. A DBNull in BranchId or RollNo
                            // makes Convert.ToInt32 throw, and so does a column missing from the
                            // result set. Either case fails the whole call rather than skipping
                            // the row.
                            objStudentDetailsList.Add(new StudentDetailsList()
                            {
                                EmailId = Convert.ToString(dr["EmailId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExaminationName = Convert.ToString(dr["ExaminationName"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"]),
                                ExamTime = Convert.ToString(dr["ExamTime"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                BranchName = Convert.ToString(dr["DisplayBranchName"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                                Session = Convert.ToString(dr["Session"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentAddress = Convert.ToString(dr["StudentAddress"])
                            });
                        }
                    }
                    // An empty second table leaves the subject list empty, and that empty list is
                    // still returned.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            objSubjectDateList.Add(new SubjectDateList()
                            {
                                Subject = Convert.ToString(dr["Subject"]),
                                date = Convert.ToString(dr["date"]),
                                DayName = Convert.ToString(dr["DayName"])
                            });
                        }
                    }
                    // The response holds exactly one PrintAdmitBO even when both tables are empty,
                    // so callers can read responseObject[0].
                    List<PrintAdmitBO> responseObject = new List<PrintAdmitBO>();
                    responseObject.Add(new PrintAdmitBO()
                    {
                        StudentDetailsList = objStudentDetailsList,
                        SubjectDateList = objSubjectDateList
                    });
                    // The response code is the procedure's @Rcode as text. Unlike the other API
                    // classes, this method gives empty tables no special code.
                    responsePrintAdmitBO.responseCode = outputCode;
                    // Counts the rows of both tables together: one student with six subject dates
                    // gives 7.
                    responsePrintAdmitBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count;
                    responsePrintAdmitBO.responseObject = responseObject;
                    responsePrintAdmitBO.responseMessage = outputMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure responseObject is left unset and RecordCount is reset to 0.
                responsePrintAdmitBO.responseCode = "0";
                responsePrintAdmitBO.RecordCount = 0;
                responsePrintAdmitBO.responseMessage = ex.Message;
            }
            return responsePrintAdmitBO;
        }
        public ResponsePrintAdmitBO GetPrintAdmitCard(PrintAdmitBO objPrintAdmitBO)
        {
            ResponsePrintAdmitBO responsePrintAdmitBO = new ResponsePrintAdmitBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                string stringFromHashtable = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtblError = new DataTable();
                CommandExecutor commandExecutor = new CommandExecutor(stringFromHashtable, true);
                string[] dtArray = { "StudentDetailsList", "SubjectDateList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objPrintAdmitBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objPrintAdmitBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objPrintAdmitBO.SectionId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objPrintAdmitBO.ExamId, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.PrintAdmitCard", dataSet, dtArray, sp);
                List<StudentDetailsList> objStudentDetailsList = new List<StudentDetailsList>();
                List<SubjectDateList> objSubjectDateList = new List<SubjectDateList>();
                string outputCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Properties not listed here keep their defaults. A DBNull in BranchId
                            // or RollNo throws and fails the whole call.
                            objStudentDetailsList.Add(new StudentDetailsList()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExaminationName = Convert.ToString(dr["ExaminationName"]),
                                ExaminationCenter = Convert.ToString(dr["ExaminationCenter"]),
                                ExamTime = Convert.ToString(dr["ExamTime"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToInt32(dr["RollNo"])
                            });
                        }
                    }
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            objSubjectDateList.Add(new SubjectDateList()
                            {
                                Subject = Convert.ToString(dr["Subject"]),
                                date = Convert.ToString(dr["date"])
                            });
                        }
                    }
                    List<PrintAdmitBO> responseObject = new List<PrintAdmitBO>();
                    // Every student row shares this one subject-date list, because both lists go
                    // into the same single PrintAdmitBO.
                    responseObject.Add(new PrintAdmitBO()
                    {
                        StudentDetailsList = objStudentDetailsList,
                        SubjectDateList = objSubjectDateList
                    });
                    responsePrintAdmitBO.responseCode = outputCode;
                    // Same combined count as the newer method: student rows plus subject-date
                    // rows.
                    responsePrintAdmitBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count;
                    responsePrintAdmitBO.responseObject = responseObject;
                    responsePrintAdmitBO.responseMessage = outputMessage;
                }
            }
            catch (Exception ex)
            {
                responsePrintAdmitBO.responseCode = "0";
                responsePrintAdmitBO.RecordCount = 0;
                responsePrintAdmitBO.responseMessage = ex.Message;
            }
            return responsePrintAdmitBO;
        }
    }
}
