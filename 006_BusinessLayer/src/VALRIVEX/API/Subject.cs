/*
 * Runs SQL Server stored procedures that list, save and assign subjects, and turns each result
 * into a BO.ResponseSubject. Each public method follows the same steps: it reads the connection
 * string from the "Setting" Hashtable in HttpContext.Current.Application, copies fields of the
 * incoming BO.Subject into a dal.SpParameters list, runs one procedure, then reads the @Rcode and
 * @Rmessage outputs. Read methods call ExecuteDataSet and map rows of the first result table into
 * a new list of BO.Subject. Write methods call ExecuteDBQuery and return either the id read back
 * from the procedure or no object. Apart from the lazily created shared instance, the methods
 * share no state, and they can be called in any order. Any exception inside a method is caught and
 * returned as responseCode "0" with the exception message, so callers must check the code rather
 * than expect a throw.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Web;


namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Data-access wrapper for subject procedures, reached through _getInstance. Every method works
    /// only on its own locals, so one instance serves all callers.
    /// </summary>
    public class Subject
    {
        /// <summary>
        /// The single shared instance, created on the first read of _getInstance and kept for the
        /// life of the AppDomain.
        /// </summary>
        private static Subject subject;

        /// <summary>
        /// Lazily creates the shared instance. The first read builds it, and later reads return
        /// that same object.
        /// </summary>
        public static Subject _getInstance
        {
            get
            {
                // Creation happens only while the field is still null, so repeated reads reuse the
                // first instance.
                if (subject == null)
                {
                    subject = new Subject();
                }
                return subject;
            }
        }
        /// <summary>
        /// Not used by the methods; each builds its own list and returns it, so the response holds
        /// the list built by that call.
        /// </summary>
        private List<BO.Subject> objSubjectList { get; set; }

        /// <summary>
        /// Lists subjects through SP_GETDelSubjectList, filtered by SubjectId, BranchId and
        /// SchoolId. The Action string is passed through unchanged, and the procedure decides what
        /// it selects. Returns the procedure's code and message with the mapped rows. RecordCount
        /// is not set.
        /// </summary>
        public BO.ResponseSubject GetDelSubjectList(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                // HttpContext.Current is null outside a web request, so this lookup then throws,
                // and the catch below turns that into code "0". The "Setting" entry must be a
                // Hashtable that holds a string under "ConnectionString".
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // The result is read later by index (Tables[0]), not by this name.
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@SubjectId", DbType.Int32, objSubject.SubjectId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@SchoolId", DbType.Int32, objSubject.SchoolId, ParameterDirection.Input);
                // Output parameters start at 0 and "". Their values are only meaningful after the
                // procedure has run, so they are read after the Execute call.
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelSubjectList", dsResult, sourceTable, parms);
                // Convert.ToString turns null or DBNull into "", so a procedure that leaves @Rcode
                // unset yields an empty code rather than an exception.
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                // Rows are mapped only when the procedure returns exactly one table. Zero or two
                // or more tables give an empty list, while the procedure's code and message are
                // still returned.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Each row must contain every column named here. A missing column throws
                        // an ArgumentException. A NULL in an integer column makes Convert.ToInt32
                        // throw an InvalidCastException, because DBNull cannot become an int.
                        // Either case lands in the catch and discards the whole list.
                        objSubjectList.Add(new BO.Subject
                        {
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            SchoolId = Convert.ToInt32(dr["SchoolId"]),
                            SchoolName = Convert.ToString(dr["SchoolName"]),
                            IsActive = Convert.ToInt32(dr["IsActive"])
                        });
                    }
                }
                // A fresh list is returned on each call. With no matching rows the list is empty,
                // not null.
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure the list is null and the code is "0". The message is the raw
                // exception text.
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Saves one subject through SP_AddUpdateSubject. It sends SubjectId, BranchId, SubjectName
        /// and SubjectCode, and returns the procedure's code and message with a one-element list
        /// holding the id it reports back.
        /// </summary>
        public BO.ResponseSubject SaveUpdateSubject(BO.Subject objSubject)
        {
            BO.ResponseSubject response = null;

            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "SubjectMaster" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // InputOutput sends the caller's SubjectId and lets the procedure overwrite it.
                // For example, if the procedure leaves the value 12, the response list holds one
                // Subject with SubjectId 12 and every other field at its default.
                parms.Add("@SubjectMasterId", DbType.Int32, objSubject.SubjectId, ParameterDirection.InputOutput);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@SubjectName", DbType.String, objSubject.SubjectName, ParameterDirection.Input);
                parms.Add("@SubjectCode", DbType.String, objSubject.SubjectCode, ParameterDirection.Input);                
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery fills no DataSet. Only the output parameters carry results back.
                exe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateSubject", parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                // If the procedure returns NULL for the id, this becomes "". Convert.ToInt32("")
                // then throws a FormatException, so the caller gets code "0" instead of the
                // procedure's own code.
                string SubjectMasterId = Convert.ToString(parms.GetOutputParamValue("@SubjectMasterId"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();
                objSubjectList.Add(new BO.Subject
                {
                    SubjectId = Convert.ToInt32(SubjectMasterId)
                });
                // On success the response carries the procedure's code and message unchanged. This
                // method does not check whether that code signals success.
                response = new BO.ResponseSubject();
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = objSubjectList;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the connection-string lookup or the id
                // conversion, produces code "0" with a null object.
                response = new BO.ResponseSubject();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;

                return response;
            }
            return response;
        }
        /// <summary>
        /// Variant of SaveUpdateSubject that also sends CreditPoint (as decimal), SubjectType and
        /// CreatedBy to the schema-qualified SP_AddUpdateSubjectForInstitute. It returns the
        /// reported id in the same one-element-list form.
        /// </summary>
        public BO.ResponseSubject SaveUpdateSubjectForInstitute(BO.Subject objSubject)
        {
            BO.ResponseSubject response = null;

            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "SubjectMaster" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@SubjectMasterId", DbType.Int32, objSubject.SubjectId, ParameterDirection.InputOutput);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@SubjectName", DbType.String, objSubject.SubjectName, ParameterDirection.Input);
                // CreditPoint is sent as DbType.Decimal. Its precision and rounding are left to
                // the procedure's parameter definition.
                parms.Add("@CreditPoint", DbType.Decimal, objSubject.CreditPoint, ParameterDirection.Input);
                parms.Add("@SubjectCode", DbType.String, objSubject.SubjectCode, ParameterDirection.Input);
                parms.Add("@SubjectType", DbType.String, objSubject.SubjectType, ParameterDirection.Input);
                parms.Add("@CreatedBy", DbType.Int32, objSubject.CreatedBy, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The bracketed dbo-qualified name is passed as the command text unchanged.
                exe.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateSubjectForInstitute]", parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                // Same rule as the plain save: a NULL id comes back as "". The conversion below
                // then throws, and the result is code "0".
                string SubjectMasterId = Convert.ToString(parms.GetOutputParamValue("@SubjectMasterId"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();
                objSubjectList.Add(new BO.Subject
                {
                    SubjectId = Convert.ToInt32(SubjectMasterId)
                });
                response = new BO.ResponseSubject();
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = objSubjectList;
            }
            catch (Exception ex)
            {
                response = new BO.ResponseSubject();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;

                return response;
            }
            return response;
        }
        /// <summary>
        /// Lists subjects through SP_GETDelInstSubjectList with the same filters as
        /// GetDelSubjectList. It also maps CreditPoint and SubjectType and fills RecordCount.
        /// </summary>
        public BO.ResponseSubject GetDelInstituteSubjectList(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@SubjectId", DbType.Int32, objSubject.SubjectId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@SchoolId", DbType.Int32, objSubject.SchoolId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Each returned row must also include CreditPoint and SubjectType, in addition to
                // the columns the plain list needs.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelInstSubjectList]", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // Convert.ToDecimal on a NULL CreditPoint throws, as the integer
                        // conversions do, so one NULL row makes the whole call return code "0".
                        objSubjectList.Add(new BO.Subject
                        {
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            CreditPoint = Convert.ToDecimal(dr["CreditPoint"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            SchoolId = Convert.ToInt32(dr["SchoolId"]),
                            SchoolName = Convert.ToString(dr["SchoolName"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            SubjectType = Convert.ToString(dr["SubjectType"])
                        });
                    }
                }
                // RecordCount is the row count of the first table, and it is read even when the
                // one-table check above skipped mapping. With two tables the list is empty but
                // RecordCount counts the first table's rows. With no tables, Tables[0] throws and
                // the catch returns code "0".
                return new BO.ResponseSubject() { RecordCount = dsResult.Tables[0].Rows.Count, responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Lists subjects assigned to a class through SP_GETClasswiseSubjectList. It filters by
        /// ClassId, BranchId, StaffId, SectionId and InsertedUserID, and maps assignment fields
        /// including ClassSubjectAssignmentId, IsMandatory and IsReportCard.
        /// </summary>
        public BO.ResponseSubject GetClasswiseSubjectList(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objSubject.StaffId, ParameterDirection.Input);
                parms.Add("@SectionId", DbType.Int32, objSubject.SectionId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETClasswiseSubjectList", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // The mapped objects carry no branch, school or section names. Only the
                        // assignment id, subject fields and the three integer flags are filled.
                        objSubjectList.Add(new BO.Subject
                        {
                            ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                            IsReportCard = Convert.ToInt32(dr["IsReportCard"])
                        });
                    }
                }
                // RecordCount comes from Tables[0] outside the count check, with the same rule as
                // in GetDelInstituteSubjectList.
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList, RecordCount = dsResult.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Assigns or unassigns a list of subjects for a class through
        /// SP_AssignUnassignSubjectToClass. It returns only the procedure's code and message.
        /// </summary>
        public BO.ResponseSubject AssignUnAssignSubjectToClass(BO.Subject objSubject)
        {
            BO.ResponseSubject response = null;

            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "ClassSubjectAssignment" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                // The == comparison is ordinal and case-sensitive. With Action "ASSIGNSectionWise"
                // and SectionId 4, the procedure receives 4. With any other Action, including
                // "assignsectionwise", it receives NULL regardless of SectionId.
                if (objSubject.Action == "ASSIGNSectionWise")
                {
                    parms.Add("@SectionId", DbType.Int32, objSubject.SectionId, ParameterDirection.Input);
                }else
                {
                    parms.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Both id lists are sent as single strings exactly as the caller built them.
                // Splitting and parsing them is left to the procedure.
                parms.Add("@SubjectIdList", DbType.String, objSubject.SubjectIdList, ParameterDirection.Input);
                parms.Add("@IsmandatorySubjectIdList", DbType.String, objSubject.IsmandatorySubjectIdList, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                parms.Add("@ClassSubjectAssignmentId", DbType.Int32, objSubject.ClassSubjectAssignmentId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                // The client IP is looked up inside the try, so a failure in
                // CommonMethods.GetIPAddress is also returned as code "0".
                parms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignUnassignSubjectToClass", parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                
                // Success carries no object, so callers must rely on responseCode and
                // responseMessage alone.
                response = new BO.ResponseSubject();
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new BO.ResponseSubject();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Lists the subjects of one class section through SP_GetSectionwiseSubjectList. It uses
        /// the same filters and mapped fields as GetClasswiseSubjectList but leaves RecordCount
        /// unset.
        /// </summary>
        public BO.ResponseSubject GetSectionwiseSubjectList(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@SectionId", DbType.Int32, objSubject.SectionId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objSubject.StaffId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetSectionwiseSubjectList", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        objSubjectList.Add(new BO.Subject
                        {
                            ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                            IsReportCard = Convert.ToInt32(dr["IsReportCard"])
                        });
                    }
                }
                // RecordCount is not set here, unlike GetClasswiseSubjectList, so callers get its
                // default value.
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Section-level counterpart of AssignUnAssignSubjectToClass, calling
        /// SP_AssignUnassignSubjectToClassSection. It always sends SectionId as given, whatever the
        /// Action.
        /// </summary>
        public BO.ResponseSubject AssignUnAssignSubjectToClassSection(BO.Subject objSubject)
        {
            BO.ResponseSubject response = null;

            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "ClassSubjectAssignment" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@SubjectIdList", DbType.String, objSubject.SubjectIdList, ParameterDirection.Input);
                parms.Add("@IsmandatorySubjectIdList", DbType.String, objSubject.IsmandatorySubjectIdList, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                // SectionId is passed for every Action here. There is no switch to NULL as in the
                // class-level method.
                parms.Add("@SectionId", DbType.Int32, objSubject.SectionId, ParameterDirection.Input);
                parms.Add("@ClassSubjectAssignmentId", DbType.Int32, objSubject.ClassSubjectAssignmentId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                parms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignUnassignSubjectToClassSection", parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                // As with the class-level assign, the response has no object even when the
                // procedure succeeds.
                response = new BO.ResponseSubject();
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new BO.ResponseSubject();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;

                return response;
            }
            return response;
        }
        /// <summary>
        /// Class-level subject list through SP_GETClasswiseSubjectListINS. It takes the same
        /// filters as GetClasswiseSubjectList except SectionId, and it does not set RecordCount.
        /// </summary>
        public BO.ResponseSubject GetClasswiseSubjectListINS(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objSubject.StaffId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETClasswiseSubjectListINS", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // The rows must supply the same seven columns as the other class-wise
                        // lists, or the call fails into code "0".
                        objSubjectList.Add(new BO.Subject
                        {
                            ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                            IsReportCard = Convert.ToInt32(dr["IsReportCard"])
                        });
                    }
                }
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Class and section subject list through SP_GETClassSectionwiseSubjectList. It adds
        /// SectionName when the result includes that column.
        /// </summary>
        public BO.ResponseSubject GetSectionwiseSubjectListforClass(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objSubject.Action, ParameterDirection.Input);
                parms.Add("@ClassId", DbType.Int32, objSubject.ClassId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objSubject.BranchId, ParameterDirection.Input);
                // SectionId is sent under the parameter name @Section, not @SectionId as in the
                // other calls, so this name must match the procedure's declaration.
                parms.Add("@Section", DbType.Int32, objSubject.SectionId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objSubject.StaffId, ParameterDirection.Input);
                parms.Add("@InsertedUserID", DbType.Int32, objSubject.InsertedUserID, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETClassSectionwiseSubjectList", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // SectionName is optional in the result. When the table has no such
                        // column, every row gets "-". When the column exists but holds NULL,
                        // Convert.ToString gives "".
                        objSubjectList.Add(new BO.Subject
                        {
                            ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                            IsReportCard = Convert.ToInt32(dr["IsReportCard"]),
                            SectionName = dsResult.Tables[0].Columns.Contains("SectionName") ? Convert.ToString(dr["SectionName"]) : "-"
                        });
                    }
                }
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Lists the subjects of one student through the procedure StudentWiseSubjectLst. Only
        /// StudentId is sent, and each row is mapped into the same assignment fields as the
        /// class-wise lists.
        /// </summary>
        public BO.ResponseSubject StudentWiseSubjectLst(BO.Subject objSubject)
        {
            try
            {
                Hashtable setting = new Hashtable();
                dal.CommandExecutor exe = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] sourceTable = new string[] { "AppAccess" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // No branch, class or user filter is passed, so the StudentId alone decides which
                // rows come back.
                parms.Add("@StudentId", DbType.Int32, objSubject.StudentId, ParameterDirection.Input);                
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "StudentWiseSubjectLst", dsResult, sourceTable, parms);
                string rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BO.Subject> objSubjectList = new List<BO.Subject>();

                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        objSubjectList.Add(new BO.Subject
                        {
                            ClassSubjectAssignmentId = Convert.ToInt32(dr["ClassSubjectAssignmentId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            SubjectCode = Convert.ToString(dr["SubjectCode"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsMandatory = Convert.ToInt32(dr["IsMandatory"]),
                            IsReportCard = Convert.ToInt32(dr["IsReportCard"])
                        });
                    }
                }
                // RecordCount is taken from Tables[0] after mapping. With no returned table this
                // throws, and the caller gets code "0" with a null list.
                return new BO.ResponseSubject() { responseCode = rCode, responseMessage = rMessage, responseObject = objSubjectList, RecordCount = dsResult.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures here follow the same rule as the other list methods: code "0", the
                // exception message, and a null object.
                return new BO.ResponseSubject() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

    }
}
