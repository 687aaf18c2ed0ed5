/*
 * Sends a class section's co-scholastic marks to the ReportCard.SaveGetTermSubbjectMarksDetails
 * procedure and turns the rows it returns into a response object. The single method builds a
 * three-column table from the request. It passes that table with the action, class, section,
 * creator and caller IP, then reads the @Rcode and @Rmessage outputs and the first result set.
 * Every row becomes a StudentCoScholasticMarksList item, and the list is wrapped in one
 * UploadCoScholasticMarksBO inside the response. Exceptions are not thrown to the caller; they
 * come back as code "0" with the exception message.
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
    /// A lazily created singleton. The getter is not locked, so concurrent requests sharing
    /// _getInstance can create two instances. Each call fills and returns its own result list.
    /// </summary>
    public class UploadCoScholasticMarks
    {


        public static UploadCoScholasticMarks _getInstance
        {
            get
            {
                if (objectUploadCoScholasticMarks == null)
                {
                    objectUploadCoScholasticMarks = new UploadCoScholasticMarks();
                }
                return objectUploadCoScholasticMarks;
            }
        }
        private static UploadCoScholasticMarks objectUploadCoScholasticMarks;
        /// <summary>
        /// UploadCoScholasticMarksBO assigns this on each successful read. On the shared
        /// _getInstance object it holds the list from whichever call made that assignment last.
        /// </summary>
        public List<StudentCoScholasticMarksList> objStudentCoScholasticMarksList { get; set; }
        
        /// <summary>
        /// Returns a response built from the procedure's outputs and rows. Failures never
        /// propagate; they come back as responseCode "0" with RecordCount 0.
        /// </summary>
        public ResponseUploadCoScholasticMarksBO UploadGetReportCardCoScholastics(UploadCoScholasticMarksBO objUploadCoScholasticMarksBO)
        {
            DataSet dsLoanRequests = new DataSet();
            string Rcode = "";
            string Rmessage = "";
            var _strTable = new System.Data.DataTable();
            ResponseUploadCoScholasticMarksBO _ResponseUploadCoScholasticMarksBO = new ResponseUploadCoScholasticMarksBO();
            try
            {
                // The connection string comes from the application-wide "Setting" Hashtable. With
                // no current HttpContext or no such entry, a NullReferenceException is raised and
                // handled by the catch below.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Setting["ConnectionString"];


                DataTable dtable = new DataTable();

                // Table-valued parameters bind to the SQL table type by column position. Subject,
                // Marks and StudentId must keep this order, and the Rows.Add arguments below must
                // follow it.
                dtable.Columns.Add("Subject");
                dtable.Columns.Add("Marks");
                dtable.Columns.Add("StudentId");
              

                // The comparison ignores case, so "Save" or "SAVE" also fill the table; any other
                // action sends the table with zero rows. A null Action throws here and ends in the
                // catch.
                if (objUploadCoScholasticMarksBO.Action.ToLower() == "save")
                {
                    // Under "save", a null marksList throws and is reported through the catch; an
                    // empty list sends an empty table.
                    foreach (var inputData in objUploadCoScholasticMarksBO.marksList)
                    {
                        dtable.Rows.Add(inputData.Subject, inputData.Marks, inputData.StudentId);
                    }
                }
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                string[] tablesArray = new string[] { "LoanMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objUploadCoScholasticMarksBO.Action, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.String, objUploadCoScholasticMarksBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.String, objUploadCoScholasticMarksBO.SectionId, ParameterDirection.Input);
                spParameters.AddSQL("@Marks", SqlDbType.Structured, dtable, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objUploadCoScholasticMarksBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetTermSubbjectMarksDetails", dsLoanRequests, tablesArray, spParameters);

                var objStudentCoScholasticMarksList = new List<StudentCoScholasticMarksList>();

                // Convert.ToString turns a null or DBNull output value into an empty string, so
                // Rcode and Rmessage are never null.
                Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsLoanRequests != null)
                {
                    // Tables[0] is indexed without checking Tables.Count. If the procedure returns
                    // no result set, the indexer throws and the caller gets code "0" with that
                    // message.
                    if (dsLoanRequests.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsLoanRequests.Tables[0].Rows)

                        {

                            // StudentId goes through Convert.ToInt32, which throws on DBNull and
                            // fails the whole call. The text columns turn DBNull into "".
                            objStudentCoScholasticMarksList.Add(new StudentCoScholasticMarksList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                Subject = Convert.ToString(row["Subject"]),
                                Marks = Convert.ToString(row["Marks"]),
                            });
                        }
                    }

                    this.objStudentCoScholasticMarksList = objStudentCoScholasticMarksList;
                    List<UploadCoScholasticMarksBO> lstLoanDetailsList = new List<UploadCoScholasticMarksBO>();
                    lstLoanDetailsList.Add(new UploadCoScholasticMarksBO
                    {
                        studentCoScholasticMarksList = objStudentCoScholasticMarksList


                    });

                    _ResponseUploadCoScholasticMarksBO.responseCode = Rcode;
                    // RecordCount counts rows in the first result set, not distinct StudentId
                    // values; 40 rows give 40.
                    _ResponseUploadCoScholasticMarksBO.RecordCount = dsLoanRequests.Tables[0].Rows.Count;
                    _ResponseUploadCoScholasticMarksBO.responseObject = lstLoanDetailsList;
                    _ResponseUploadCoScholasticMarksBO.responseMessage = Rmessage;
                    return _ResponseUploadCoScholasticMarksBO;
                }
            }
            catch (Exception ex)
            {
                _ResponseUploadCoScholasticMarksBO.responseCode = "0";
                _ResponseUploadCoScholasticMarksBO.responseMessage = ex.Message;
                _ResponseUploadCoScholasticMarksBO.RecordCount = 0;
                return _ResponseUploadCoScholasticMarksBO;
            }
            return _ResponseUploadCoScholasticMarksBO;
        }
    }
}
