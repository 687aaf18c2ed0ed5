/*
 * Runs one stored procedure, dbo.AddUpdateGetStudentApplication, for four kinds of
 * student-application request chosen by the Action text: save, get by branch and date range, get
 * by student, and change status. The caller fills a StudentApplicationBO. The single method builds
 * a parameter set for that action, runs the procedure, and turns its first result table into a
 * list of StudentApplicationBO inside a ResponseStudentApplicationBO. Callers reach the method
 * through the shared instance from _getInstance. Any exception raised inside the method comes back
 * as a response with code "0" and the exception message rather than being thrown.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using BusinessLayer.CommonClass;
using System.Collections;
using BusinessLayer.FAQ.BO;
using dal;
using System.Globalization;

namespace BusinessLayer.FAQ.API
{
    public class StudentApplication
    {
        #region Instance of Classes
        /// <summary>
        /// Backing field for the shared instance. It is created on first access with no lock, so
        /// two threads arriving together can each build one. The method keeps all its working data
        /// in locals, so either instance behaves the same.
        /// </summary>
        private static StudentApplication studentapplication;
        public static StudentApplication _getInstance
        {
            get
            {
                if (studentapplication == null)
                {
                    studentapplication = new StudentApplication();
                }
                return studentapplication;
            }
        }
        #endregion

        #region Store Procedure Object Properties
        /// <summary>
        /// The method below declares a local list with the same name, so it never sets this
        /// property. Results travel only in the returned response.
        /// </summary>
        public List<StudentApplicationBO> objStudentApplicationBOList { get; set; }

        #endregion

        public ResponseStudentApplicationBO AddUpdateGetStudentApplication(StudentApplicationBO objStudentApplicationBO)
        {
            ResponseStudentApplicationBO getObj = new ResponseStudentApplicationBO();
            try
            {
                Hashtable htDb = new Hashtable();
                // The connection string is read from the application-wide "Setting" hashtable
                // through HttpContext.Current, which is null outside an ASP.NET request. Without a
                // request the lookup throws and the catch returns code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] dsTableName = { "StudentApplication Table" };
                SpParameters spParam;
                spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@Action", DbType.String, objStudentApplicationBO.Action, ParameterDirection.Input);
                // Save fills the record fields from the caller and sends @ApplicationId and both
                // ends of the date range as database null.
                if (objStudentApplicationBO.Action.ToLower() == "save")
                {
                    spParam.Add("@ApplicationId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentApplicationBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentApplicationBO.StudentId, ParameterDirection.Input);
                    spParam.Add("@FilePath", DbType.String, objStudentApplicationBO.FilePath, ParameterDirection.Input);
                    spParam.Add("@Subject", DbType.String, objStudentApplicationBO.Subject, ParameterDirection.Input);
                    spParam.Add("@Remarks", DbType.String, objStudentApplicationBO.Remarks, ParameterDirection.Input);
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // ApplicationDate must be exactly two-digit day, two-digit month and
                    // four-digit year joined by hyphens. It is rewritten year first as yyyy-MM-dd
                    // text for the procedure. Any other shape, or null, throws FormatException or
                    // ArgumentNullException before the procedure runs, so nothing is saved.
                    DateTime dt = DateTime.ParseExact(objStudentApplicationBO.ApplicationDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParam.Add("@ApplicationDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // Compared lower-cased here, so "Active" or "ACTIVE" give 1 and any other
                    // text, such as "Inactive", gives 0. A null IsActive throws.
                    if (objStudentApplicationBO.IsActive.ToLower() == "active")
                    {
                        spParam.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParam.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    spParam.Add("@CreatedBy", DbType.String, objStudentApplicationBO.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objStudentApplicationBO.Action.ToLower() == "get")
                {
                    // Get filters by branch and by a date range; every record field goes as null.
                    spParam.Add("@ApplicationId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentApplicationBO.BranchId, ParameterDirection.Input);
                    // Both ends of the range are required and use the same dd-MM-yyyy input as the
                    // save date. An empty or null FromDate or ToDate throws, and the response
                    // carries the parse error.
                    DateTime dtFrom = DateTime.ParseExact(objStudentApplicationBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime dtTo = DateTime.ParseExact(objStudentApplicationBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParam.Add("@FromDate", DbType.String, dtFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, dtTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ApplicationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentApplicationBO.Action.ToLower() == "getbystudentid")
                {
                    // Lists one student's applications within a branch. Only branch and student
                    // are sent; every other field goes as null.
                    spParam.Add("@ApplicationId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentApplicationBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentApplicationBO.StudentId, ParameterDirection.Input);
                    spParam.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ApplicationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentApplicationBO.Action.ToLower() == "changestatus")
                {
                    // Change status targets one application by id and sends the new active flag,
                    // creator and IP address; the record fields go as null.
                    spParam.Add("@ApplicationId", DbType.String, objStudentApplicationBO.ApplicationId, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentApplicationBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ApplicationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // @CreatedBy is typed Int16 in this branch while save types it as String,
                    // though both take the same CreatedBy text.
                    spParam.Add("@CreatedBy", DbType.Int16, objStudentApplicationBO.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Unlike save, this test is case-sensitive: only exactly "Active" gives 1, so
                    // "active" or "ACTIVE" gives 0.
                    if (objStudentApplicationBO.IsActive == "Active")
                    {
                        spParam.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParam.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // The output parameters are added after the branch, so every action gets them,
                // including an unknown one. They are read back only once the procedure has run.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AddUpdateGetStudentApplication", ds, dsTableName, spParam);
                // Rcode is an Int16 output turned into text. It reaches responseCode only when
                // rows come back.
                string outcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.FAQ.BO.StudentApplicationBO> objStudentApplicationBOList = new List<BusinessLayer.FAQ.BO.StudentApplicationBO>();
                if (ds != null)
                {
                    // If the data set holds no table, indexing Tables[0] throws and the catch
                    // returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Each column named here must exist in the row, or the lookup throws.
                            // Convert.ToString turns a database null into empty text, but
                            // Convert.ToInt32 throws on a null BranchId or StudentId. The
                            // AdmissionNumber and ClassMasterName columns feed AdmissionNo and
                            // Class.
                            objStudentApplicationBOList.Add(new BusinessLayer.FAQ.BO.StudentApplicationBO
                            {
                                ApplicationId = Convert.ToString(row["ApplicationId"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                AdmissionNo = Convert.ToString(row["AdmissionNumber"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FilePath = Convert.ToString(row["FilePath"]),
                                Class = Convert.ToString(row["ClassMasterName"]),
                                Section = Convert.ToString(row["SectionName"]),
                                Subject = Convert.ToString(row["Subject"]),
                                Remarks = Convert.ToString(row["Remarks"]),
                                ApplicationDate = Convert.ToString(row["ApplicationDate"]),
                                IsActive = Convert.ToString(row["IsActive"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                CreatedBy = Convert.ToString(row["CreatedBy"]),
                            });
                        }
                        // With rows, the procedure's code and message pass through unchanged and
                        // RecordCount is the row count; for example, 3 rows give a three-item list
                        // and RecordCount 3.
                        getObj.responseObject = objStudentApplicationBOList;
                        getObj.responseCode = outcode;
                        getObj.RecordCount = ds.Tables[0].Rows.Count;
                        getObj.responseMessage = msg;
                    }
                    else
                    {
                        // With no rows, the procedure's own code and message are replaced by this
                        // fixed text and code "0", and responseObject stays null. So a save or
                        // status change whose procedure returns no rows also reports code "0".
                        getObj.responseMessage = "Record not exist in database";
                        getObj.RecordCount = 0;
                        getObj.responseCode = "0";

                    }
                }
                else
                {
                    getObj.responseMessage = msg;
                    getObj.RecordCount = 0;
                    getObj.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Parsing, connection, execution and mapping errors all land here. responseObject
                // stays null, and any work the procedure finished before the failure is not undone
                // by this method.
                getObj.responseCode = "0";
                getObj.responseMessage = ex.Message;
                getObj.RecordCount = 0;
            }
            return getObj;
        }
    }
}
