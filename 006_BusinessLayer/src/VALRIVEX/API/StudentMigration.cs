/*
 * Reads and writes records of students moving between branches by calling SQL Server stored
 * procedures, one procedure per public method. Each method reads the connection string from the
 * application-level "Setting" table of the current web request. It builds a parameter set that
 * ends with the @Rcode and @Rmessage outputs, runs the procedure, and copies those outputs into a
 * new ResponseStudentMigrationBO. The three write methods stop there, while the six list methods
 * also map the first result table, row by row, into StudentMigrationBO items. No method lets an
 * exception reach its caller: any failure becomes responseCode "0" with the exception's message.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Each method reads the connection string and builds its own executor and parameter set at
    /// call time. A changed setting therefore takes effect on the next call without recreating the
    /// shared instance.
    /// </summary>
    public class StudentMigration
    {
        /// <summary>
        /// One lazily created instance backs _getInstance, shared by every caller.
        /// </summary>
        private static StudentMigration objStudentMigration;
        /// <summary>
        /// The first read creates the instance and every later read returns that same object. The
        /// methods keep their working data in locals and build a new response object per call, so
        /// sharing the instance passes no data from one call to the next.
        /// </summary>
        public static StudentMigration _getInstance
        {
            get
            {
                if (objStudentMigration == null)
                {
                    objStudentMigration = new StudentMigration();
                }
                return objStudentMigration;
            }
        }

        /// <summary>
        /// Sends one migration request to SaveStudentMigration and reports only the procedure's
        /// outcome; no rows are read back. The input object must not be null, or the first property
        /// read throws and the catch returns code "0" with that message.
        /// </summary>
        public ResponseStudentMigrationBO SaveStudentMigrationRecord(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();

                // Requires a live web request. HttpContext.Current must exist, and its
                // Application["Setting"] entry must be a Hashtable holding a "ConnectionString"
                // string. If the request context or the Setting entry is missing, this chain
                // throws and the catch reports it as code "0".
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                // Parameters are built for SQL Server, and each Add names a procedure parameter.
                // The names here must match the procedure's own, including the @ prefix.
                dal.SpParameters arrInsert = new dal.SpParameters(dal.RdbmsType.SqlServer);


                // Both branch IDs and the source student ID go in as Int32. The destination
                // student ID, the online web ID and the fee go in as strings, like the remaining
                // text fields.
                arrInsert.Add("@FromBranchID", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                arrInsert.Add("@ToBranchID", DbType.Int32, objStudentMigrationBO.ToBranchID, ParameterDirection.Input);
                arrInsert.Add("@FromStudentMasterId", DbType.Int32, objStudentMigrationBO.FromStudentMasterId, ParameterDirection.Input);
                arrInsert.Add("@ToStudentMasterId", DbType.String, objStudentMigrationBO.ToStudentMasterId, ParameterDirection.Input);
                arrInsert.Add("@FromOnlineWebId", DbType.String, objStudentMigrationBO.FromOnlineWebId, ParameterDirection.Input);
                arrInsert.Add("@FromAdmissionNumber", DbType.String, objStudentMigrationBO.FromAdmissionNumber, ParameterDirection.Input);
                arrInsert.Add("@ToAdmissionNumber", DbType.String, objStudentMigrationBO.ToAdmissionNumber, ParameterDirection.Input);
                arrInsert.Add("@StudentName", DbType.String, objStudentMigrationBO.StudentName, ParameterDirection.Input);
                arrInsert.Add("@Class", DbType.String, objStudentMigrationBO.Class, ParameterDirection.Input);
                arrInsert.Add("@Section", DbType.String, objStudentMigrationBO.Section, ParameterDirection.Input);
                arrInsert.Add("@RollNo", DbType.String, objStudentMigrationBO.RollNo, ParameterDirection.Input);
                arrInsert.Add("@FatherName", DbType.String, objStudentMigrationBO.FatherName, ParameterDirection.Input);
                arrInsert.Add("@MotherName", DbType.String, objStudentMigrationBO.MotherName, ParameterDirection.Input);
                arrInsert.Add("@MigrationFee", DbType.String, objStudentMigrationBO.MigrationFee, ParameterDirection.Input);
                arrInsert.Add("@ReasonShift", DbType.String, objStudentMigrationBO.ReasonShift, ParameterDirection.Input);
                arrInsert.Add("@Status", DbType.String, objStudentMigrationBO.Status, ParameterDirection.Input);

                // @Rcode and @Rmessage are output slots; the 0 and empty string seeded here are
                // only initial values. The procedure's own values are read back once it has run.
                arrInsert.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrInsert.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without reading a result set. The output
                // values are then read from this same arrInsert object, so the set passed here is
                // the one to query.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStudentMigration", arrInsert);
                // Whatever number the procedure writes to @Rcode becomes text through
                // Convert.ToString, so an output of 1 reaches the caller as "1". On this path the
                // response code is chosen entirely by the procedure.
                string Rcode = Convert.ToString(arrInsert.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrInsert.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                // Every failure, from a missing request context to a database error, is reported
                // with the same "0" code, and the exception text replaces any message. A caller
                // that must tell a caught exception apart from a procedure-reported 0 has only the
                // message text to go on.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        /// <summary>
        /// Each list method builds its own list and hands it out as responseObject; this property
        /// is not set.
        /// </summary>
        public List<StudentMigrationBO> objStudentMigrationList { get; set; }
        /// <summary>
        /// Lists branches for the branch given in FromBranchID by calling getMigrationBranchList.
        /// Each row comes back as a StudentMigrationBO whose FromBranchID holds the row's BranchId
        /// and whose BranchName holds its name; all other fields keep their defaults.
        /// </summary>
        public ResponseStudentMigrationBO GetMigrationBranchList(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                // This is the name handed to the data layer for the filled table. The rows below
                // are read by position as Tables[0], not by this name.
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                arrselect.Add("@BranchId", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds with the procedure's result set and sets the output
                // parameters, which are read immediately afterwards.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "getMigrationBranchList", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                // The procedure's code and message stand as the answer unless a later branch
                // overwrites them. The empty-table branch, for example, replaces the message with
                // fixed text.
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                // This local list is what the caller receives as responseObject. It is separate
                // from the class property of the same name.
                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    // If the procedure yields no table at all, reading Tables[0] throws. The catch
                    // then reports code "0" with that exception's message instead of the "table
                    // not found" text.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt32 throws on a DBNull BranchId, and the catch then drops
                        // the whole list. Convert.ToString turns a DBNull name into an empty
                        // string instead.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                FromBranchID = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                            });
                        }
                        // On success RecordCount equals the table's row count, which is also the
                        // list length. For example, three rows give RecordCount 3 and a three-item
                        // responseObject.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        // An empty table is reported as code "0" with a fixed message, even if the
                        // procedure's @Rcode signalled something else. responseObject and
                        // RecordCount keep their default values.
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        /// <summary>
        /// Returns the full migration records for the branch in FromBranchID via
        /// GetStudentMigration. Each row is mapped into one StudentMigrationBO carrying both
        /// branches, both student IDs, admission numbers, dates, family details, fee, reason, DOB
        /// and status.
        /// </summary>
        public ResponseStudentMigrationBO GetStudentMigrationList(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Only FromBranchID reaches the procedure. Every other field of the input object
                // is ignored here.
                arrselect.Add("@BranchId", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentMigration", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Six columns go through Convert.ToInt32, so a DBNull or non-numeric
                            // text in any of them throws, and the catch discards the whole list.
                            // This includes FromOnlineWebId, which is sent as a string on save but
                            // parsed as an integer here. Date columns become strings via
                            // Convert.ToString, so a DateTime is formatted in the current culture
                            // and DBNull becomes "".
                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                FromBranchID = Convert.ToInt32(dr["FromBranchID"]),
                                MigrationID = Convert.ToInt32(dr["MigrationID"]),
                                ToBranchID = Convert.ToInt32(dr["ToBranchID"]),
                                FromBranch = Convert.ToString(dr["FromBranch"]),
                                ToBranch = Convert.ToString(dr["ToBranch"]),
                                FromStudentMasterId = Convert.ToInt32(dr["FromStudentMasterId"]),
                                ToStudentMasterId = Convert.ToInt32(dr["ToStudentMasterId"]),
                                FromOnlineWebId = Convert.ToInt32(dr["FromOnlineWebId"]),
                                FromAdmissionNumber = Convert.ToString(dr["FromAdmissionNumber"]),
                                ToAdmissionNumber = Convert.ToString(dr["ToAdmissionNumber"]),
                                MigtrationDate = Convert.ToString(dr["MigtrationDate"]),
                                MigrationVerifiedDate = Convert.ToString(dr["MigrationVerifiedDate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MigrationFee = Convert.ToString(dr["MigrationFee"]),
                                ReasonShift = Convert.ToString(dr["ReasonShift"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                Status = Convert.ToString(dr["Status"])
                            });
                        }
                        // The success response has the same shape as in the branch list: the
                        // procedure's code, the row count and the mapped list.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        // With no rows, the caller gets code "0" and the fixed text. Whatever
                        // message the procedure returned is lost.
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        /// <summary>
        /// Unlike the other branch-keyed lists, this one looks up migrations by the destination
        /// branch. It calls the schema-qualified MigratedStudentFromOtherBranch procedure and maps
        /// each row exactly as GetStudentMigrationList does.
        /// </summary>
        public ResponseStudentMigrationBO GetMIgrateStudentFromOtherBranch(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();

                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // ToBranchID, not FromBranchID, feeds @BranchId here. A caller that fills only
                // FromBranchID sends whatever ToBranchID happens to hold.
                arrselect.Add("@BranchId", DbType.Int32, objStudentMigrationBO.ToBranchID, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Dbo].[MigratedStudentFromOtherBranch]", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // This mapping is column-for-column identical to the one in
                            // GetStudentMigrationList. A column change made in one and not the
                            // other gives callers two different shapes from lists they may treat
                            // alike.
                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                FromBranchID = Convert.ToInt32(dr["FromBranchID"]),
                                MigrationID = Convert.ToInt32(dr["MigrationID"]),
                                ToBranchID = Convert.ToInt32(dr["ToBranchID"]),
                                FromBranch = Convert.ToString(dr["FromBranch"]),
                                ToBranch = Convert.ToString(dr["ToBranch"]),
                                FromStudentMasterId = Convert.ToInt32(dr["FromStudentMasterId"]),
                                ToStudentMasterId = Convert.ToInt32(dr["ToStudentMasterId"]),
                                FromOnlineWebId = Convert.ToInt32(dr["FromOnlineWebId"]),
                                FromAdmissionNumber = Convert.ToString(dr["FromAdmissionNumber"]),
                                ToAdmissionNumber = Convert.ToString(dr["ToAdmissionNumber"]),
                                MigtrationDate = Convert.ToString(dr["MigtrationDate"]),
                                MigrationVerifiedDate = Convert.ToString(dr["MigrationVerifiedDate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MigrationFee = Convert.ToString(dr["MigrationFee"]),
                                ReasonShift = Convert.ToString(dr["ReasonShift"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                Status = Convert.ToString(dr["Status"])
                            });
                        }
                        // RecordCount and responseObject are set only on this path, so a caller
                        // should check responseCode before reading them.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        /// <summary>
        /// Lists classes for the branch in FromBranchID through getMigrationClassList. Each item
        /// carries only ClassId and Class, and every other field keeps its default.
        /// </summary>
        public ResponseStudentMigrationBO GetMigrationClassList(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                arrselect.Add("@BranchId", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "getMigrationClassList", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // ClassId is kept as text via Convert.ToString, so a numeric id 5
                            // arrives as "5" and a DBNull id arrives as "". Unlike the integer
                            // mappings elsewhere, this mapping does not fail on DBNull.
                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                Class = Convert.ToString(dr["Class"]),
                            });
                        }
                        // As in the other lists, a successful call returns the procedure's code,
                        // the row count and the built list together.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        /// <summary>
        /// Filters migrations by source branch and class, sending FromBranchID and the Class text.
        /// Rows carry the full migration record except DOB, and the destination branch name lands
        /// in TobranchName rather than in the ToBranch property the other lists fill.
        /// </summary>
        public ResponseStudentMigrationBO GetStudentMigrationDetailsByFromBranchidandClass(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                arrselect.Add("@BranchId", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                // Class is sent as text, so the filter matches whatever string form the procedure
                // compares against.
                arrselect.Add("@Class", DbType.String, objStudentMigrationBO.Class, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentMigrationDetailsByFromBranchidandClass", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // The same conversion rules as in GetStudentMigrationList apply: the
                            // six integer columns throw on DBNull and text columns turn DBNull
                            // into "". Only the column set differs.
                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                MigrationID = Convert.ToInt32(dr["MigrationID"]),
                                FromBranchID = Convert.ToInt32(dr["FromBranchID"]),
                                ToBranchID = Convert.ToInt32(dr["ToBranchID"]),
                                FromStudentMasterId = Convert.ToInt32(dr["FromStudentMasterId"]),
                                ToStudentMasterId = Convert.ToInt32(dr["ToStudentMasterId"]),
                                FromOnlineWebId = Convert.ToInt32(dr["FromOnlineWebId"]),
                                Class = Convert.ToString(dr["Class"]),
                                FromAdmissionNumber = Convert.ToString(dr["FromAdmissionNumber"]),
                                ToAdmissionNumber = Convert.ToString(dr["ToAdmissionNumber"]),
                                MigtrationDate = Convert.ToString(dr["MigtrationDate"]),
                                MigrationVerifiedDate = Convert.ToString(dr["MigrationVerifiedDate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MigrationFee = Convert.ToString(dr["MigrationFee"]),
                                ReasonShift = Convert.ToString(dr["ReasonShift"]),
                                FromBranch = Convert.ToString(dr["FromBranch"]),
                                TobranchName = Convert.ToString(dr["TobranchName"]),
                                Status = Convert.ToString(dr["Status"])
                            });
                        }
                        // Success again pairs the procedure's code with a RecordCount equal to the
                        // mapped list's length.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }
           

        /// <summary>
        /// Fetches migration details by sending MigrationID as the only input. The rows add
        /// destination-side identity (ToStudentMasterId, ToAdmissionNumber) and profile fields such
        /// as AdmissionQuata, SRNNo, Gender, CategoryName and MobileNo1, which the other lists do
        /// not read.
        /// </summary>
        public ResponseStudentMigrationBO GetStudentMigrationDetailsByMigrationIdAdmissionNo(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();
                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataSet ds = new DataSet();
                string[] tableNames = { "StaffList" };
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrselect = new dal.SpParameters(dal.RdbmsType.SqlServer);
                arrselect.Add("@MigrationID", DbType.Int32, objStudentMigrationBO.MigrationID, ParameterDirection.Input);
                arrselect.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrselect.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentMigrationDetailsByMigrationIdAdmissionNo", ds, tableNames, arrselect);

                string Rcode = Convert.ToString(arrselect.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrselect.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

                List<StudentMigrationBO> objStudentMigrationList = new List<StudentMigrationBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Only MigrationID and ToStudentMasterId are parsed as integers. Every
                            // other column, including DOB and MobileNo1, is kept as text, so a
                            // DBNull there becomes an empty string instead of failing.
                            objStudentMigrationList.Add(new StudentMigrationBO
                            {
                                MigrationID = Convert.ToInt32(dr["MigrationID"]),
                                ToStudentMasterId = Convert.ToInt32(dr["ToStudentMasterId"]),
                                ToAdmissionNumber = Convert.ToString(dr["ToAdmissionNumber"]),
                                MigrationVerifiedDate = Convert.ToString(dr["MigrationVerifiedDate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                FromBranch = Convert.ToString(dr["FromBranch"]),
                                ToBranch = Convert.ToString(dr["ToBranch"]),
                                AdmissionQuata = Convert.ToString(dr["AdmissionQuata"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"])
                            });
                        }
                        // RecordCount reports however many rows the procedure returned; the list
                        // is not cut down to a single item.
                        objResponseBO.responseCode = Rcode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objStudentMigrationList;
                    }
                    else
                    {
                        objResponseBO.responseCode = "0";
                        objResponseBO.responseMessage = "record not exist in database";
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "table not found";
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        public ResponseStudentMigrationBO UpdateMigrationandstudentstatus(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();

                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrInsert = new dal.SpParameters(dal.RdbmsType.SqlServer);


                arrInsert.Add("@MigrationID", DbType.Int32, objStudentMigrationBO.MigrationID, ParameterDirection.Input);
                arrInsert.Add("@FromStudentMasterId", DbType.Int32, objStudentMigrationBO.FromStudentMasterId, ParameterDirection.Input);
                arrInsert.Add("@ToBranchID", DbType.Int32, objStudentMigrationBO.ToBranchID, ParameterDirection.Input);
                arrInsert.Add("@FromBranchID", DbType.Int32, objStudentMigrationBO.FromBranchID, ParameterDirection.Input);
                // Status is passed through as text unchanged. Which values are accepted, and what
                // each one does, is decided by the procedure.
                arrInsert.Add("@Status", DbType.String, objStudentMigrationBO.Status, ParameterDirection.Input);
                arrInsert.Add("@ToClass", DbType.String, objStudentMigrationBO.Class, ParameterDirection.Input);
                arrInsert.Add("@ToSection", DbType.String, objStudentMigrationBO.Section, ParameterDirection.Input);
                arrInsert.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrInsert.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // As in SaveStudentMigrationRecord, the outcome rests on @Rcode and @Rmessage
                // alone and no rows come back. A caller that needs the updated record must call
                // one of the list methods again.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "updateMigrationandstudentstatus", arrInsert);
                string Rcode = Convert.ToString(arrInsert.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrInsert.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

        /// <summary>
        /// Sends only MigrationID and Status to CancelMigrationandstudentstatus. The branch,
        /// student and class fields of the input are not read, so an object with just those two
        /// fields set is enough.
        /// </summary>
        public ResponseStudentMigrationBO CancelMigrationandstudentstatus(StudentMigrationBO objStudentMigrationBO)
        {
            ResponseStudentMigrationBO objResponseBO = new ResponseStudentMigrationBO();
            try
            {
                Hashtable h = new Hashtable();

                string Constr = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor cmd = new dal.CommandExecutor(Constr, true);
                dal.SpParameters arrInsert = new dal.SpParameters(dal.RdbmsType.SqlServer);


                arrInsert.Add("@MigrationID", DbType.Int32, objStudentMigrationBO.MigrationID, ParameterDirection.Input);
                arrInsert.Add("@Status", DbType.String, objStudentMigrationBO.Status, ParameterDirection.Input);
                arrInsert.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                arrInsert.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result reporting matches the other write methods: the procedure's code and
                // message on success, or "0" and the exception text if anything throws.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "CancelMigrationandstudentstatus", arrInsert);
                string Rcode = Convert.ToString(arrInsert.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(arrInsert.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = Rmessage;
                objResponseBO.responseCode = Rcode;

            }
            catch (Exception ex)
            {

                StackTrace st = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;

            }
            return objResponseBO;
        }

    }
}
