/*
 * Runs the treatment-report stored procedures and turns each returned row into a
 * TreatmentReportList, for a whole branch over a date window or for one student. Each method reads
 * the connection string from application state, fills an SpParameters collection, runs the
 * procedure through CommandExecutor, and reads the @Rcode and @Rmessage output values once it has
 * finished. Results go into a fresh local list on every call. Any exception, from a bad date
 * string to a missing column, is caught and comes back as a response with code "0" and the
 * exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.API
{
    public class GetTreatmentReport
    {
        /// <summary>
        /// Shared instance, with the same unlocked lazy creation as TotalSummary.
        /// Each call to either method builds its own local result list, so concurrent calls do
        /// not share rows through objTreatmentReportList.
        /// </summary>
        private static GetTreatmentReport objectTreatmentReport;
        public static GetTreatmentReport _getInstance
        {
            get
            {
                if (objectTreatmentReport == null)
                {
                    objectTreatmentReport = new GetTreatmentReport();
                }

                return objectTreatmentReport;
            }
        }
        /// <summary>
        /// The methods below declare locals with this same name, which hide this property, so
        /// neither method ever reads or assigns it.
        /// </summary>
        public List<TreatmentReportList> objTreatmentReportList { get; set; }

        /// <summary>
        /// Builds a ResponseTreatmentReportBO for one branch between two dates; with both dates
        /// left empty the window is the current day.
        /// </summary>
        public ResponseTreatmentReportBO GetTreatmentReportAPI(TreatmentReportListBO objTreatmentReportBO)
        {
            ResponseTreatmentReportBO objResponseTreatmentReportBO = new ResponseTreatmentReportBO();
            try
            {

                DataSet Ds = new DataSet();
                Hashtable htcon = new Hashtable();
                // Needs a live HttpContext whose "Setting" application entry is a Hashtable
                // holding "ConnectionString"; if either is missing, the resulting exception lands
                // in the catch below.
                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable objCommDate = new DataTable();
                CommandExecutor commandExecuter = new CommandExecutor(_connectionString, true);

                string[] tableNames = {"StudentMedicalHistory"};
                SpParameters prmCollection = new SpParameters(RdbmsType.SqlServer);
                prmCollection.Add("@BranchId", System.Data.DbType.Int32, objTreatmentReportBO.BranchId, System.Data.ParameterDirection.Input);

             
                // ParseExact accepts only the exact dd-MM-yyyy shape, so a day or month without
                // its leading zero throws FormatException and the catch turns it into a failed
                // response. A date that parses is re-sent as a yyyy-MM-dd string.
                if (!string.IsNullOrEmpty(objTreatmentReportBO.Fromdate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTreatmentReportBO.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@Fromdate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // An empty or null Fromdate falls back to today's date on the server clock
                    // rather than to an open bound.
                    prmCollection.Add("@Fromdate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTreatmentReportBO.Todate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTreatmentReportBO.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@Todate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    prmCollection.Add("@Todate", System.Data.DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                // Both output parameters are declared before execution so the procedure can fill
                // them in; their starting values 0 and "" are only placeholders.
                prmCollection.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                prmCollection.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                commandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.spTreatmentReport", Ds, tableNames, prmCollection);
                List<TreatmentReportList> objTreatmentReportList = new List<TreatmentReportList>();

                // Read only after ExecuteDataSet has run, because output values are filled in when
                // the command completes.
                string rCode = Convert.ToString(prmCollection.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(prmCollection.GetOutputParamValue("@Rmessage"));

                if (Ds != null)
                {

                    // Tables[0] is the first result set, named StudentMedicalHistory through
                    // tableNames. Convert.ToString turns a DBNull column into "", but
                    // Convert.ToInt32 on a DBNull Id throws and fails the whole call.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in Ds.Tables[0].Rows)
                        {
                            objTreatmentReportList.Add(new TreatmentReportList
                            {
                                Id = Convert.ToInt32(data["Id"]),
                                TodayDisease = Convert.ToString(data["TodayDisease"]),
                                Medician = Convert.ToString(data["Medician"]),
                                UploadDate = Convert.ToString(data["UploadDate"]),
                                StudentName = Convert.ToString(data["StudentName"]),
                                ClassName = Convert.ToString(data["ClassName"]),
                                Section = Convert.ToString(data["Section"]),
                                RollNo = Convert.ToString(data["RollNo"]),
                                BloodGroup = Convert.ToString(data["BloodGroup"]),
                            });

                        }

                    }

                    // Exactly one wrapper is added even when no rows came back, so callers get a
                    // single item whose TreatmentReportList is empty.
                    List<TreatmentReportListBO> ReportListBO_list = new List<TreatmentReportListBO>();
                    ReportListBO_list.Add(new TreatmentReportListBO
                    {
                        TreatmentReportList = objTreatmentReportList,                       
                    });

                    objResponseTreatmentReportBO.responseCode = rCode;
                    objResponseTreatmentReportBO.responseObject = ReportListBO_list;
                    // Counts the raw table rows, which equals the number of mapped items because
                    // every row is mapped or the call throws.
                    objResponseTreatmentReportBO.RecordCount = Ds.Tables[0].Rows.Count;
                    objResponseTreatmentReportBO.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set on this path, so callers must check responseCode
                // before using it.
                objResponseTreatmentReportBO.responseCode = "0";
                objResponseTreatmentReportBO.RecordCount = 0;
                objResponseTreatmentReportBO.responseMessage = ex.Message;
            }
            return objResponseTreatmentReportBO;
        }

        /// <summary>
        /// Returns one student's treatment rows within a branch, with no date filter; the result
        /// travels in the generic ResponseClass instead of a dedicated response BO.
        /// </summary>
        public ResponseClass<TreatmentReportList> GetTreatmentReportByStudentId(TreatmentReportListBO objTreatmentReportBO)
        {
            try
            {

                DataSet Ds = new DataSet();
                Hashtable htcon = new Hashtable();
                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable objCommDate = new DataTable();
                CommandExecutor commandExecuter = new CommandExecutor(_connectionString, true);

                string[] tableNames = { "StudentMedicalHistory" };
                SpParameters prmCollection = new SpParameters(RdbmsType.SqlServer);
                prmCollection.Add("@BranchId", System.Data.DbType.Int32, objTreatmentReportBO.BranchId, System.Data.ParameterDirection.Input);
                prmCollection.Add("@StudentId", System.Data.DbType.Int32, objTreatmentReportBO.StudentId, System.Data.ParameterDirection.Input);
                prmCollection.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                prmCollection.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                commandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[spTreatmentReportByStudentId]", Ds, tableNames, prmCollection);
                List<TreatmentReportList> objTreatmentReportList = new List<TreatmentReportList>();

                string rCode = Convert.ToString(prmCollection.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(prmCollection.GetOutputParamValue("@Rmessage"));

                // An empty result set goes to the else branch instead of an empty list.
                if (Ds.Tables[0].Rows.Count > 0 && Ds != null)
                {

                    foreach (DataRow data in Ds.Tables[0].Rows)
                    {
                        objTreatmentReportList.Add(new TreatmentReportList
                        {
                            Id = Convert.ToInt32(data["Id"]),
                            StudentId = Convert.ToInt32(data["studentid"]),
                            TodayDisease = Convert.ToString(data["TodayDisease"]),
                            Medician = Convert.ToString(data["Medician"]),
                            UploadDate = Convert.ToString(data["UploadDate"]),
                            StudentName = Convert.ToString(data["StudentName"]),
                            ClassName = Convert.ToString(data["ClassName"]),
                            Section = Convert.ToString(data["Section"]),
                            RollNo = Convert.ToString(data["RollNo"]),
                            BloodGroup = Convert.ToString(data["BloodGroup"]),
                        });

                    }

                    // Arguments are passed as message, code, count and list, so Count here is the
                    // number of mapped rows.
                    return new ResponseClass<TreatmentReportList>(rMessage, rCode, objTreatmentReportList.Count, objTreatmentReportList);

                }
                else
                {
                    // Keeps the procedure's rCode but replaces its message with a fixed text and
                    // sends a null list, so an empty result is told apart from a failure only by
                    // the code.
                    return new ResponseClass<TreatmentReportList>("Record not exist in database", rCode, 0, null);
                }
            }

            catch (Exception ex)
            {
                // "0" marks failure here just as in GetTreatmentReportAPI.
                return new ResponseClass<TreatmentReportList>(ex.Message, "0", 0, null);
            }
        }

    }
}
