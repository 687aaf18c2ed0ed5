/*
 * Runs two student report procedures through one shared instance and maps their first result table
 * into typed lists: a student roster with document-check columns for a branch, class and section,
 * and a confirmed-admission listing. Each method reads the connection string from the
 * application's "Setting" hashtable, sends its filters plus the @Rcode/@Rmessage outputs, and
 * copies those outputs into its response object. Rows are attached to responseObject only when the
 * table has at least one row; on an empty table only the message and a zero RecordCount are set.
 * Any exception is reported as responseCode "0" with the exception message and RecordCount 0.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.RALVINEX.API
{
   /// <summary>
   /// Callers reach the class through _getInstance; each method takes its filters in a BO and
   /// returns a separate response object.
   /// </summary>
   public class StudentInfo
    {
        /// <summary>
        /// Null until _getInstance is first read; that getter creates the instance once and returns
        /// the same object after that, with no locking.
        /// </summary>
        private static StudentInfo objStudentInfo;
        public static StudentInfo _getInstance
        {
            get
            {
                if (objStudentInfo == null)
                {
                    objStudentInfo = new StudentInfo();
                }

                return objStudentInfo;
            }
        }
        /// <summary>
        /// These lists live on the shared singleton. Each call builds its own local list, so
        /// overlapping requests do not share rows.
        /// </summary>
        private List<StudentInfoBO> objStudentInfoList { get; set; }
        private List<AdmissionCountBO> objAdmissionCountBOList { get; set; }

        /// <summary>
        /// Sends BranchId, ClassId and SectionId to the document-upload report procedure and
        /// returns one StudentInfoBO per student row.
        /// </summary>
        public ResponseStudentInfoBO GetStudentInfo(StudentInfoBO objStudentInfoBO)
        {
            ResponseStudentInfoBO objResponseStudentInfoBO = new ResponseStudentInfoBO();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentInfoBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudentInfoBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudentInfoBO.SectionId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StudentInfoDocumentUploadreport]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseStudentInfoBO.responseCode = responseCode;
                objResponseStudentInfoBO.responseMessage = responseMessage;
                // This local list shadows the private property of the same name, so rows are built
                // per call and the property on the shared instance is not assigned.
                List<StudentInfoBO> objStudentInfoList = new List<StudentInfoBO>();
                if (ds != null)
                {
                    // Reads only the first table; if the DataSet holds no table, Tables[0] throws
                    // and the catch returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every integer column, including RollNo and the Check* columns, must
                            // be non-null or Convert.ToInt32 throws and the whole call fails;
                            // DBNull in a text column becomes an empty string.
                            objStudentInfoList.Add(new StudentInfoBO
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                CheckBirthCertificate = Convert.ToInt32(dr["CheckBirthCertificate"]),
                                CheckFamilyId = Convert.ToInt32(dr["CheckFamilyId"]),
                                CheckTC = Convert.ToInt32(dr["CheckTC"]),
                                CheckStudentImage = Convert.ToInt32(dr["CheckStudentImage"]),
                                CheckResult = Convert.ToInt32(dr["CheckResult"]),
                                CheckAadharCard = Convert.ToInt32(dr["CheckAadharCard"]),
                                CheckSRNNo = Convert.ToInt32(dr["CheckSRNNo"]),
                                CheckPENNo = Convert.ToInt32(dr["CheckPENNo"]),
                            });
                        }
                        // responseObject is assigned only on this branch, so with no rows it is
                        // left at whatever the response object held when constructed.
                        objResponseStudentInfoBO.responseObject = objStudentInfoList;
                        objResponseStudentInfoBO.responseCode = responseCode;
                        objResponseStudentInfoBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStudentInfoBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Unlike StaffComplaints, the empty case keeps the procedure's own code
                        // and message rather than substituting "0".
                        objResponseStudentInfoBO.responseMessage = responseMessage;
                        objResponseStudentInfoBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // RecordCount is reset to 0 on failure, so a non-zero count only comes from a
                // fully mapped table.
                objResponseStudentInfoBO.responseCode = "0";
                objResponseStudentInfoBO.responseMessage = ex.Message;
                objResponseStudentInfoBO.RecordCount = 0;
            }
            return objResponseStudentInfoBO;
        }
        /// <summary>
        /// Passes Action with BranchId, ClassId, SectionId and SchoolId to the confirmed-admission
        /// procedure and maps each returned row, including its Count column, into an
        /// AdmissionCountBO.
        /// </summary>
        public ResponseAdmissionCountBO BranchWiseConfirmAdmissionCount(AdmissionCountBO objAdmissionCountBO)
        {
            ResponseAdmissionCountBO objResponseAdmissionCountBO = new ResponseAdmissionCountBO();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableNames = { "Student Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through as text; the procedure decides what each value selects.
                objSpParameters.Add("@Action", DbType.String, objAdmissionCountBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAdmissionCountBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objAdmissionCountBO.ClassId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAdmissionCountBO.SectionId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objAdmissionCountBO.SchoolId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Dbo].[BranchWiseConfirmAdmissionCount]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseAdmissionCountBO.responseCode = responseCode;
                objResponseAdmissionCountBO.responseMessage = responseMessage;
                // Also a local that shadows the private property, so each call gets its own list
                // and the property stays unassigned.
                List<AdmissionCountBO> objAdmissionCountBOList = new List<AdmissionCountBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId, Count, ClassId and SectionId must be non-null integers or
                            // the conversion throws; the text columns turn DBNull into an empty
                            // string.
                            objAdmissionCountBOList.Add(new AdmissionCountBO
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Count = Convert.ToInt32(dr["Count"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            });
                        }
                        // The mapped list and a RecordCount equal to the table's row count are set
                        // only when at least one row came back.
                        objResponseAdmissionCountBO.responseObject = objAdmissionCountBOList;
                        objResponseAdmissionCountBO.responseCode = responseCode;
                        objResponseAdmissionCountBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseAdmissionCountBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With an empty table the procedure's code and message pass through
                        // unchanged and RecordCount is 0.
                        objResponseAdmissionCountBO.responseMessage = responseMessage;
                        objResponseAdmissionCountBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing table or a null integer column, returns code
                // "0", the exception text and RecordCount 0.
                objResponseAdmissionCountBO.responseCode = "0";
                objResponseAdmissionCountBO.responseMessage = ex.Message;
                objResponseAdmissionCountBO.RecordCount = 0;
            }
            return objResponseAdmissionCountBO;
        }

    }
}
