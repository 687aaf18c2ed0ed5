/*
 * Reads and uploads term test marks for a class section through two ReportCard stored procedures
 * and returns both results in the same shape. GetStudentMarksListForReportCard calls
 * ReportCard.GetStudentListForUploadReportCardMarks with action, class and section.
 * UploadReportCardTestMarks also sends a four-column table built from testMarksList, plus creator
 * and caller IP, to ReportCard.UploadReportCardTestMarksDetails. Both then read @Rcode and
 * @Rmessage and map every row of the first result set to a StudentMarksList with the same column
 * mapping. Each wraps that list in a single UploadStudentMarksBO, and an exception becomes
 * responseCode "0" with the exception message and RecordCount 0.
 */
using System;
using System.Collections.Generic;
using dal;
using System.Data;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.CommonClass;
using System.Net.Http;
using Newtonsoft.Json;
using System.Web;
using System.Collections;
using System.Configuration;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// A lazily created singleton with no lock. Each call builds its own marks list, so
    /// overlapping requests through _getInstance do not overwrite each other's list.
    /// </summary>
    public  class UploadStudentMarks
    {

        public static UploadStudentMarks _getInstance
        {
            get
            {
                if (objectUploadStudentMarks == null)
                {
                    objectUploadStudentMarks = new UploadStudentMarks();
                }
                return objectUploadStudentMarks;
            }
        }
        private static UploadStudentMarks objectUploadStudentMarks;

        /// <summary>
        /// Neither method in this file reads or writes this property; both return their lists only
        /// through the response.
        /// </summary>
        public List<StudentMarksList> objStudentMarksList { get; set; }

        /// <summary>
        /// Sends only action, class and section. The response's list and RecordCount come entirely
        /// from the procedure's first result set.
        /// </summary>
        public ResponseUploadStudentMarksBO GetStudentMarksListForReportCard(UploadStudentMarksBO objUploadStudentMarksBO)
        {
            ResponseUploadStudentMarksBO _ResponseUploadStudentMarksBO = new ResponseUploadStudentMarksBO();
            try
            {
                DataSet dsLoanRequests = new DataSet();
            

                 // A missing HttpContext or "Setting" entry raises a NullReferenceException, which
                 // the catch reports with code "0".
                 Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Setting["ConnectionString"];
                          
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                string[] tablesArray = new string[] { "LoanMaster" };
                SpParameters  spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objUploadStudentMarksBO.Action, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objUploadStudentMarksBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objUploadStudentMarksBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetStudentListForUploadReportCardMarks", dsLoanRequests, tablesArray, spParameters);

                List<StudentMarksList> objStudentMarksList = new List<StudentMarksList>();

                // The output values are read only after ExecuteDataSet returns. A null or DBNull
                // output becomes "" through Convert.ToString.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsLoanRequests != null)
                {
                    // Tables[0] is indexed with no Tables.Count check, so a call that yields no
                    // result set throws and comes back as code "0".
                    if (dsLoanRequests.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsLoanRequests.Tables[0].Rows)

                        {

                            // StudentId and SubjectMasterID use Convert.ToInt32 and throw on
                            // DBNull, failing the whole call. PT1 through NB2 and the other text
                            // columns become "" for DBNull, so a DBNull mark arrives as an empty
                            // string rather than null. A column missing from the result set makes
                            // the row indexer throw an ArgumentException.
                            objStudentMarksList.Add(new StudentMarksList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                SubjectMasterID = Convert.ToInt32(row["SubjectMasterID"]),
                                PT1 = Convert.ToString(row["PT1"]),
                                SE1 = Convert.ToString(row["SE1"]),
                                NB1 = Convert.ToString(row["NB1"]),
                                Half_Yearly = Convert.ToString(row["Half_Yearly"]),
                                Yearly = Convert.ToString(row["Yearly"]),
                                PT2 = Convert.ToString(row["PT2"]),
                                SE2 = Convert.ToString(row["SE2"]),
                                NB2 = Convert.ToString(row["NB2"]),
                            });
                        }
                    }

                    // The response always carries exactly one UploadStudentMarksBO whose
                    // studentMarksList holds all rows. An empty result gives one object with an
                    // empty list, not an empty response list.
                    List<UploadStudentMarksBO> lstLoanDetailsList = new List<UploadStudentMarksBO>();
                    lstLoanDetailsList.Add(new UploadStudentMarksBO
                    {
                        studentMarksList = objStudentMarksList


                    });

                    _ResponseUploadStudentMarksBO.responseCode = Rcode;
                    // RecordCount equals the number of rows in the first result set; 120 rows give
                    // 120 whether or not StudentId repeats.
                    _ResponseUploadStudentMarksBO.RecordCount = dsLoanRequests.Tables[0].Rows.Count;
                    _ResponseUploadStudentMarksBO.responseObject = lstLoanDetailsList;
                    _ResponseUploadStudentMarksBO.responseMessage = Rmessage;
                    return _ResponseUploadStudentMarksBO;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, including a failed cast in the mapping loop. The partly
                // built list is dropped and responseObject is not assigned.
                _ResponseUploadStudentMarksBO.responseCode = "0";
                _ResponseUploadStudentMarksBO.RecordCount = 0;
                _ResponseUploadStudentMarksBO.responseMessage = ex.Message;
                return _ResponseUploadStudentMarksBO;
            }
            return _ResponseUploadStudentMarksBO;
        }


        /// <summary>
        /// Sends every entry of testMarksList as one table parameter, then returns the procedure's
        /// first result set, mapped exactly as in GetStudentMarksListForReportCard. Unlike the
        /// co-scholastic upload, it does not check Action before filling the table.
        /// </summary>
        public ResponseUploadStudentMarksBO UploadReportCardTestMarks(UploadStudentMarksBO objUploadStudentMarksBO)
        {
            ResponseUploadStudentMarksBO _ResponseUploadStudentMarksBO = new ResponseUploadStudentMarksBO();
            try
            {
                DataSet dsLoanRequests = new DataSet();
          

                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Setting["ConnectionString"];
               

                DataTable dtable = new DataTable();

                // The table-valued parameter binds by column position. This StudentId, TestType,
                // Subject, MarksObtain order must match the SQL table type and the Rows.Add call
                // below.
                dtable.Columns.Add("StudentId");
                dtable.Columns.Add("TestType");
                dtable.Columns.Add("Subject");
                dtable.Columns.Add("MarksObtain");

                // A null testMarksList throws here and is reported through the catch; an empty
                // list sends a table with no rows. Duplicate entries are added as they are, with
                // no check.
                foreach (var inputData in objUploadStudentMarksBO.testMarksList)
                {
                    // Each item's SubjectName is stored in the column named "Subject". Values go
                    // in by position, so the column name does not change what is sent.
                    dtable.Rows.Add(inputData.StudentId, inputData.TestType, inputData.SubjectName, inputData.MarksObtain );
                }

                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                string[] tablesArray = new string[] { "LoanMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objUploadStudentMarksBO.Action, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objUploadStudentMarksBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objUploadStudentMarksBO.SectionId, ParameterDirection.Input);
                spParameters.AddSQL("@MarksDetals", SqlDbType.Structured, dtable, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objUploadStudentMarksBO.CreatedBy, ParameterDirection.Input);
                // CreatedBy and the caller's IP from CommonMethods.GetIPAddress are sent with the
                // upload; the read method sends neither.
                spParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.UploadReportCardTestMarksDetails", dsLoanRequests, tablesArray, spParameters);

                // The list is rebuilt from what the procedure returns after the upload, not from
                // the submitted testMarksList. The response therefore reflects the procedure's
                // rows, not the request.
                List<StudentMarksList> objStudentMarksList = new List<StudentMarksList>();

                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsLoanRequests != null)
                {
                    if (dsLoanRequests.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsLoanRequests.Tables[0].Rows)

                        {

                            // Same mapping as the read method, with the same DBNull and
                            // missing-column failures, all caught below.
                            objStudentMarksList.Add(new StudentMarksList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                SubjectMasterID = Convert.ToInt32(row["SubjectMasterID"]),
                                PT1 = Convert.ToString(row["PT1"]),
                                SE1 = Convert.ToString(row["SE1"]),
                                NB1 = Convert.ToString(row["NB1"]),
                                Half_Yearly = Convert.ToString(row["Half_Yearly"]),
                                Yearly = Convert.ToString(row["Yearly"]),
                                PT2 = Convert.ToString(row["PT2"]),
                                SE2 = Convert.ToString(row["SE2"]),
                                NB2 = Convert.ToString(row["NB2"]),
                            });
                        }
                    }

                    List<UploadStudentMarksBO> lstLoanDetailsList = new List<UploadStudentMarksBO>();
                    lstLoanDetailsList.Add(new UploadStudentMarksBO
                    {
                        studentMarksList = objStudentMarksList


                    });

                    _ResponseUploadStudentMarksBO.responseCode = Rcode;
                    _ResponseUploadStudentMarksBO.RecordCount = dsLoanRequests.Tables[0].Rows.Count;
                    _ResponseUploadStudentMarksBO.responseObject = lstLoanDetailsList;
                    _ResponseUploadStudentMarksBO.responseMessage = Rmessage;
                    return _ResponseUploadStudentMarksBO;
                }
            }
            catch (Exception ex)
            {
                // This also catches failures that happen after the procedure ran, such as a DBNull
                // StudentId. Code "0" therefore does not by itself show that nothing was written.
                _ResponseUploadStudentMarksBO.responseCode = "0";
                _ResponseUploadStudentMarksBO.RecordCount = 0;
                _ResponseUploadStudentMarksBO.responseMessage = ex.Message;
                return _ResponseUploadStudentMarksBO;
            }
            return _ResponseUploadStudentMarksBO;
        }
    }
}
