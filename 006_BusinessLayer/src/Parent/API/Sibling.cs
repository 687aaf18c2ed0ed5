/*
 * Loads students by parent id from SQL Server and saves parent profile mappings through stored
 * procedures, returning each result in a ResponseSiblingBO. Every method follows one path: it
 * reads the connection string from the application-wide "Setting" Hashtable, binds input values
 * and two output parameters, @Rcode and @Rmessage, runs the procedure into a DataSet, then copies
 * the outputs into responseCode and responseMessage. The three list methods map each row of the
 * first result table to a StudentBO and wrap the list in a single SiblingBO; the save method
 * serializes that table to JSON instead. Any exception is caught and reported as code "0" with the
 * exception's message.
 */
using BusinessLayer.Parent.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.Parent.API
{
    /// <summary>
    /// Holds no fields besides the cached instance and StudentList, so each method's result depends
    /// on its argument, the application settings and the database.
    /// </summary>
    public class Sibling
    {
        private static Sibling sibling;
        /// <summary>
        /// Builds the shared instance on the first read and returns that same object on every later
        /// read.
        /// </summary>
        public static Sibling _getInstance
        {
            get
            {
                if (sibling == null)
                {
                    sibling = new Sibling();
                }
                return sibling;
            }
        }

        /// <summary>
        /// Overwritten by each call on the shared instance; each call fills and returns its own
        /// local list, so a concurrent request does not change it.
        /// </summary>
        public List<StudentBO> StudentList { get; set; }

        //------------------------------------------------------------------------------------

        public ResponseSiblingBO GetSiblingList(SiblingBO objSiblingBO)
        {
            // Created before the try so the catch can still return it; on failure its
            // responseObject stays null.
            ResponseSiblingBO objresponseSiblingBO = new ResponseSiblingBO();
            try
            {

                // Needs a live ASP.NET request: HttpContext.Current is null outside one, and the
                // resulting NullReferenceException lands in the catch as code "0". The "Setting"
                // table must hold a "ConnectionString" entry, or ToString on the missing null
                // value throws the same way.
                Hashtable htSiteSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor(htSiteSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                // Names the first table of the DataSet; the code below reads it by index 0, not by
                // this name.
                string[] tableNames = { "Student Master" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Only the parent id filters the rows; no branch is passed here, unlike
                // GetSiblingList_New.
                parameters.Add("@ParentId", DbType.Int32, objSiblingBO.ParentId, ParameterDirection.Input);

                // Output parameters start at 0 and an empty string and are read back after the
                // procedure runs.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs synchronously and fills ds; a SQL error throws into the catch, so no
                // outputs are read.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetSiblingByParentId", ds, tableNames, parameters);
                // Rcode arrives as a 16-bit value and is kept as its text, so a procedure result
                // of 0 gives "0", the same code the catch uses; only the message tells the two
                // apart.
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Both names point at one new list, so rows added below also show through the
                // property.
                List<StudentBO> StudentList = this.StudentList = new List<StudentBO>();
                // With zero rows the loop is skipped and the response still carries one SiblingBO
                // with an empty StudentList.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns a DBNull column into an empty string, but
                        // Convert.ToInt32 and ToInt64 throw on DBNull, so one null id, class,
                        // section, branch, roll or batch value fails the whole call with code "0".
                        // A column name absent from the result throws ArgumentException the same
                        // way.
                        StudentList.Add(new StudentBO
                        {

                            StudentId = Convert.ToInt32(dataRow["StudentId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            ClassName = Convert.ToString(dataRow["ClassName"]),
                            ClassId = Convert.ToInt32(dataRow["classId"]),
                            SectionName = Convert.ToString(dataRow["SectionName"]),
                            SectionId = Convert.ToInt32(dataRow["sectionId"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            RollNo = Convert.ToInt64(dataRow["RollNo"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            BatchId = Convert.ToInt32(dataRow["BatchId"]),
                            BatchNo = Convert.ToString(dataRow["BatchNo"]),
                            DOB = Convert.ToString(dataRow["DOB"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                            SrnNo = Convert.ToString(dataRow["SrnNo"]),
                            SchoolCode = Convert.ToString(dataRow["SchoolCode"]),
                            WebsiteUrl = Convert.ToString(dataRow["WebsiteUrl"])
                        });
                    }
                }
                // On success, responseObject holds exactly one SiblingBO whatever the row count.
                List<SiblingBO> list = new List<SiblingBO>();
                list.Add(new SiblingBO
                {
                    StudentList = StudentList
                });

                // Outputs are copied even when the row set is empty, so the procedure's own code
                // and message reach the caller unchanged.
                objresponseSiblingBO.responseCode = Rcode;
                objresponseSiblingBO.responseMessage = Rmessage;
                objresponseSiblingBO.responseObject = list;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // responseObject is left null here, so a caller that reads it without checking the
                // code gets null.
                objresponseSiblingBO.responseCode = "0";
                objresponseSiblingBO.responseMessage = ex.Message;
            }
            return objresponseSiblingBO;
        }

        /// <summary>
        /// Same flow as GetSiblingList, but also passes BranchId to a different procedure and maps
        /// fewer columns.
        /// </summary>
        public ResponseSiblingBO GetSiblingList_New(SiblingBO objSiblingBO)
        {
            ResponseSiblingBO objresponseSiblingBO = new ResponseSiblingBO();
            try
            {

                Hashtable htSiteSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor(htSiteSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                string[] tableNames = { "Student Master" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@ParentId", DbType.Int32, objSiblingBO.ParentId, ParameterDirection.Input);
                // Adds the branch as a second filter alongside the parent id.
                parameters.Add("@BranchId", DbType.Int32, objSiblingBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetSiblingByParentId_New", ds, tableNames, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StudentBO> StudentList = this.StudentList = new List<StudentBO>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // AdmissionNumber, SrnNo, SchoolCode and WebsiteUrl are not read here and
                        // keep their defaults, unlike in GetSiblingList.
                        StudentList.Add(new StudentBO
                        {

                            StudentId = Convert.ToInt32(dataRow["StudentId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            ClassName = Convert.ToString(dataRow["ClassName"]),
                            ClassId = Convert.ToInt32(dataRow["classId"]),
                            SectionName = Convert.ToString(dataRow["SectionName"]),
                            SectionId = Convert.ToInt32(dataRow["sectionId"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            RollNo = Convert.ToInt32(dataRow["RollNo"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            BatchId = Convert.ToInt32(dataRow["BatchId"]),
                            BatchNo = Convert.ToString(dataRow["BatchNo"]),
                            DOB = Convert.ToString(dataRow["DOB"]),
                            MotherName = Convert.ToString(dataRow["MotherName"])
                        });
                    }
                }
                List<SiblingBO> list = new List<SiblingBO>();
                list.Add(new SiblingBO
                {
                    StudentList = StudentList
                });

                objresponseSiblingBO.responseCode = Rcode;
                objresponseSiblingBO.responseMessage = Rmessage;
                objresponseSiblingBO.responseObject = list;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objresponseSiblingBO.responseCode = "0";
                objresponseSiblingBO.responseMessage = ex.Message;
            }
            return objresponseSiblingBO;
        }

        /// <summary>
        /// Returns the same shape as GetSiblingList: one SiblingBO whose StudentList holds a
        /// StudentBO per row, including the admission, SRN, school code and website columns.
        /// </summary>
        public ResponseSiblingBO GetSiblingProfileListForApp(SiblingBO objSiblingBO)
        {
            ResponseSiblingBO objresponseSiblingBO = new ResponseSiblingBO();
            try
            {

                Hashtable htSiteSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor(htSiteSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                string[] tableNames = { "Student Master" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@ParentId", DbType.Int32, objSiblingBO.ParentId, ParameterDirection.Input);

                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name has no schema prefix, so SQL Server resolves it through the
                // login's default schema and then dbo.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "GetSiblingProfileListForApp", ds, tableNames, parameters);
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StudentBO> StudentList = this.StudentList = new List<StudentBO>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // Same null rule as GetSiblingList: DBNull in any integer column throws
                        // and yields code "0".
                        StudentList.Add(new StudentBO
                        {

                            StudentId = Convert.ToInt32(dataRow["StudentId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            ClassName = Convert.ToString(dataRow["ClassName"]),
                            ClassId = Convert.ToInt32(dataRow["classId"]),
                            SectionName = Convert.ToString(dataRow["SectionName"]),
                            SectionId = Convert.ToInt32(dataRow["sectionId"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            RollNo = Convert.ToInt64(dataRow["RollNo"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            BatchId = Convert.ToInt32(dataRow["BatchId"]),
                            BatchNo = Convert.ToString(dataRow["BatchNo"]),
                            DOB = Convert.ToString(dataRow["DOB"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                            SrnNo = Convert.ToString(dataRow["SrnNo"]),
                            SchoolCode = Convert.ToString(dataRow["SchoolCode"]),
                            WebsiteUrl = Convert.ToString(dataRow["WebsiteUrl"])
                        });
                    }
                }
                List<SiblingBO> list = new List<SiblingBO>();
                list.Add(new SiblingBO
                {
                    StudentList = StudentList
                });

                objresponseSiblingBO.responseCode = Rcode;
                objresponseSiblingBO.responseMessage = Rmessage;
                objresponseSiblingBO.responseObject = list;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objresponseSiblingBO.responseCode = "0";
                objresponseSiblingBO.responseMessage = ex.Message;
            }
            return objresponseSiblingBO;
        }

        /// <summary>
        /// Sends one mapping action between two parent ids and returns the procedure's first result
        /// table as JSON text instead of StudentBO rows.
        /// </summary>
        public ResponseSiblingBO SaveParentProfileMapping(SiblingBO objSiblingBO)
        {
            ResponseSiblingBO objresponseSiblingBO = new ResponseSiblingBO();
            try
            {
                // Stays empty when the procedure returns no rows, so callers get an empty string
                // rather than "[]".
                String dtasstring = String.Empty;
                Hashtable htSiteSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor(htSiteSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                string[] tableNames = { "Student Master" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // Action is passed through untouched; the procedure, not this method, decides
                // which operation runs.
                parameters.Add("@Action", DbType.String, objSiblingBO.Action, ParameterDirection.Input);
                parameters.Add("@MappingId", DbType.Int32, objSiblingBO.MappingId, ParameterDirection.Input);
                parameters.Add("@ParentId1", DbType.Int32, objSiblingBO.ParentId1, ParameterDirection.Input);
                parameters.Add("@ParentId2", DbType.Int32, objSiblingBO.ParentId2, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objSiblingBO.BranchId, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objSiblingBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveParentProfileMapping", ds, tableNames, parameters);
                // Read only after ExecuteDataSet returns, since the procedure run sets the output
                // values.
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Resets the shared StudentList even though this method does not fill it.
                StudentList = new List<StudentBO>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Newtonsoft's DataTable converter writes a JSON array with one object per
                    // row, keyed by column name.
                    dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                List<SiblingBO> list = new List<SiblingBO>();
                // Only dtasstring is set on the wrapper; its StudentList is left unset.
                list.Add(new SiblingBO
                {
                    dtasstring = dtasstring
                });

                objresponseSiblingBO.responseCode = Rcode;
                objresponseSiblingBO.responseMessage = Rmessage;
                objresponseSiblingBO.responseObject = list;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // As in the read methods, failure leaves responseObject null and puts the
                // exception text in the message.
                objresponseSiblingBO.responseCode = "0";
                objresponseSiblingBO.responseMessage = ex.Message;
            }
            return objresponseSiblingBO;
        }
    }
}
