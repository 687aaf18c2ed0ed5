/*
 * Calls SQL Server fee stored procedures that assign, list and report student concessions, and
 * wraps each result in a ResponseAssignConcessionBO. Every method here takes the same path. It
 * reads the connection string from the application-level "Setting" hashtable and builds an
 * SpParameters set, adding table-valued detail parameters for saves. It then runs the procedure
 * through CommandExecutor into a DataSet and reads the @Rcode and @Rmessage outputs. Finally it
 * turns the first result table into AssignConcessionList rows or into one JSON string. Any
 * exception is caught and returned as a response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

using global::dal;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class AssignConcession
    {
        #region Variable declartion
        /// <summary>
        /// The one shared instance handed out by _getInstance; it stays null until that property is
        /// first read.
        /// </summary>
        private static AssignConcession objectAssignConcession;

        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read, so
        /// all callers share its properties.
        /// </summary>
        public static AssignConcession _getInstance
        {
            get
            {
                if (objectAssignConcession == null)
                {
                    objectAssignConcession = new AssignConcession();
                }

                return objectAssignConcession;
            }

        }
        /// <summary>
        /// The methods in this file build their rows in a local list of their own, so they leave this
        /// property unset.
        /// </summary>
        public List<AssignConcessionList> objAssignConcessionList { get; set; }

        #endregion

        public ResponseAssignConcessionBO AddUpdateGetAssignConcession(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                // Filled by ExecuteDataSet below; the variable is never reassigned, so the later
                // null check on it always passes.
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                // Outside a request HttpContext.Current is null, and if the "Setting" entry is
                // absent the cast gives null and the key lookup below throws; both cases end in
                // the catch.
                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];

                // Rows are added by position, so this column order must match the argument order
                // of Rows.Add below. Columns added by name only are string-typed, so the ids are
                // stored as their text.
                DataTable dtAssignConcessionlist = new DataTable();
                dtAssignConcessionlist.Columns.Add("BranchId");
                dtAssignConcessionlist.Columns.Add("Cid");
                dtAssignConcessionlist.Columns.Add("StudentId");
                dtAssignConcessionlist.Columns.Add("IsActive");

                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                // Name passed to ExecuteDataSet for the result; the mapping code below reads the
                // table by index 0, not by this name.
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAssignConcessionBO.Action, ParameterDirection.Input);

                // Nothing in this method changes this value, so the get branch always sends
                // @IsActive as 0.
                string isActive = "";

                // Get mode sends the filter ids from the request, the details table with columns
                // but no rows, and null for @CreatedBy and @IpAddress.
                if (objAssignConcessionBO.Action.ToLower() == "get")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                    objSpParameters.AddSQL("@AssignConcessionDetails", SqlDbType.Structured, dtAssignConcessionlist, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignConcessionBO.Action.ToLower() == "save")
                {
                    // A null assignConcessionList makes this foreach throw, so save requests must
                    // supply it; an empty list sends a details table with no rows. Example: two
                    // items give two rows, each laid out as BranchId, Cid, StudentId, IsActive.
                    foreach (var item in objAssignConcessionBO.assignConcessionList)
                    {
                        dtAssignConcessionlist.Rows.Add(item.BranchId, item.Cid, item.StudentId, item.IsActive);
                    }
                    objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                    // In save mode @Cid is null and each details row carries its own Cid instead.
                    objSpParameters.Add("@Cid", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@AssignConcessionDetails", SqlDbType.Structured, dtAssignConcessionlist, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objAssignConcessionBO.CreatedBy, ParameterDirection.Input);
                    // Save mode always sends @IsActive 1, whatever IsActive values the individual
                    // rows hold.
                    objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    // The caller's IP address is sent only on saves; get mode sends null.
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // The outputs are registered after the mode-specific inputs and read back by name
                // once the procedure has run.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetAssignConcession", dsSQL, tables, objSpParameters);

                List<AssignConcessionList> objAssignConcessionList = new List<AssignConcessionList>();
                // Convert.ToString turns a null or DBNull output into an empty string instead of
                // throwing.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    // Only the first result table is read, and any further result sets are
                    // ignored. If the DataSet holds no table at all, Tables[0] throws and the
                    // catch reports it.
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsSQL.Tables[0].Rows)
                        {
                            // Eight columns are read by name, so a missing column throws
                            // ArgumentException. Convert.ToInt32 throws on a DBNull id, while
                            // Convert.ToString turns a DBNull name into an empty string. One bad
                            // row therefore discards the whole result.
                            objAssignConcessionList.Add(new AssignConcessionList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Caid = Convert.ToInt32(dr["Caid"]),
                            });

                        }
                    }
                    // The rows are wrapped in a single AssignConcessionBO inside a one-item list.
                    // Example: 3 returned rows give one wrapper holding 3 items and a RecordCount
                    // of 3.
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        assignConcessionList = objAssignConcessionList
                    });
                    // The procedure's @Rcode and @Rmessage are passed to the caller unchanged as
                    // text.
                    response.responseCode = Rcode;
                    // Equals the number of mapped items, because every row of the first table is
                    // mapped.
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // Any failure, whether connection, parameter or mapping, gives code "0", zero
                // records and the exception text; responseObject is not set on this path.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

        /// <summary>
        /// Read-only report through Fee.GetAsignConcessionReport. It sends SchoolId with the
        /// branch, class, section and concession filters, and no action or table parameter. Each
        /// row maps to an AssignConcessionList that also fills class, section, concession name,
        /// remarks, fee page, mobile number and gender.
        /// </summary>
        public ResponseAssignConcessionBO GetAssignConcessionReport(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];


                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Filter values go straight from the request object to the procedure with no
                // checks or defaults applied here.
                objSpParameters.Add("@SchoolId", DbType.Int32, objAssignConcessionBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure name is spelled Asign here; it must match the database object
                // exactly.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetAsignConcessionReport", dsSQL, tables, objSpParameters);

                List<AssignConcessionList> objAssignConcessionList = new List<AssignConcessionList>();
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    // Only the first result table is mapped, and an empty table yields an empty
                    // list with RecordCount 0.
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsSQL.Tables[0].Rows)
                        {
                            // Fifteen columns are read by name, and a missing column throws
                            // ArgumentException. A DBNull in BranchId, Cid, StudentId or Caid
                            // makes Convert.ToInt32 throw, which discards the whole report through
                            // the catch.
                            objAssignConcessionList.Add(new AssignConcessionList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Caid = Convert.ToInt32(dr["Caid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                FeeRegPageId = Convert.ToString(dr["FeeRegPageId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                Gender = Convert.ToString(dr["Gender"]),
                            });

                        }
                    }
                    // Same one-wrapper shape as the other list methods, so callers read every
                    // report the same way.
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        assignConcessionList = objAssignConcessionList
                    });
                    response.responseCode = Rcode;
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", zero records and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

        /// <summary>
        /// Runs Fee.GetFeeConcessionReport with the report filters plus Month. It returns the first
        /// result table as one JSON string in dtasstring instead of mapped objects, so callers
        /// receive whatever columns the procedure returns.
        /// </summary>
        public ResponseAssignConcessionBO GetFeeConcessionReport2(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                // Stays empty when the first table has no rows, so an empty result gives an empty
                // string rather than a JSON empty array.
                string JSONString = string.Empty;
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];


                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SchoolId", DbType.Int32, objAssignConcessionBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                objSpParameters.Add("@Month", DbType.Int32, objAssignConcessionBO.Month, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeConcessionReport", dsSQL, tables, objSpParameters);


                List<AssignConcessionList> objAssignConcessionList = new List<AssignConcessionList>();

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    if (dsSQL.Tables[0].Rows.Count > 0 )
                    {
                        if (dsSQL.Tables[0].Rows.Count > 0)
                        {
                            // Newtonsoft serializes a DataTable as a JSON array with one object
                            // per row, keyed by column name.
                            JSONString = JsonConvert.SerializeObject(dsSQL.Tables[0]);
                        }
                    }
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        dtasstring = JSONString
                    });
                    response.responseCode = Rcode;
                    // RecordCount still reports the row count of the table that was serialized.
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", zero records and the exception message,
                // with no JSON.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

        public ResponseAssignConcessionBO GetAsignConcessionCategoryReport(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];


                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SchoolId", DbType.Int32, objAssignConcessionBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);
                // CategoryId is the only filter this report adds over GetAssignConcessionReport.
                objSpParameters.Add("@CategoryId", DbType.Int32, objAssignConcessionBO.CategoryId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetAsignConcessionCategoryReport", dsSQL, tables, objSpParameters);


                List<AssignConcessionList> objAssignConcessionList = new List<AssignConcessionList>();

                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsSQL.Tables[0].Rows)
                        {
                            // A DBNull in any of the four integer columns throws and the catch
                            // reports it; text columns become empty strings.
                            objAssignConcessionList.Add(new AssignConcessionList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Caid = Convert.ToInt32(dr["Caid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),

                            });

                        }
                    }
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        assignConcessionList = objAssignConcessionList
                    });
                    response.responseCode = Rcode;
                    // Matches the mapped item count, since every row is mapped.
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }

        #region  AssignConcessionList Model Response

        public List<AssignConcessionListModel> objAssignConcessionListModel { get; set; }
        public ResponseAssignConcessionBO AddUpdateGetAssignConcessionModel(AssignConcessionBO objAssignConcessionBO)
        {
            ResponseAssignConcessionBO response = new ResponseAssignConcessionBO();
            try
            {
                DataSet dsSQL = new DataSet();

                Hashtable hsCollection = new Hashtable();

                hsCollection = (Hashtable)HttpContext.Current.Application["Setting"];
                string ConnectionStr = (string)hsCollection["ConnectionString"];

                DataTable dtAssignConcessionlist = new DataTable();
                dtAssignConcessionlist.Columns.Add("BranchId");
                dtAssignConcessionlist.Columns.Add("Cid");
                dtAssignConcessionlist.Columns.Add("StudentId");
                dtAssignConcessionlist.Columns.Add("IsActive");

                //------- Table
                DataTable dtAssignConcessionlistModel = new DataTable();
                // Six string-typed columns in the positional order used by Rows.Add below, so each
                // row can carry its own CreatedBy beside the top-level @CreatedBy.
                dtAssignConcessionlistModel.Columns.Add("BranchId");
                dtAssignConcessionlistModel.Columns.Add("Cid");
                dtAssignConcessionlistModel.Columns.Add("StudentId");
                dtAssignConcessionlistModel.Columns.Add("IsActive");
                dtAssignConcessionlistModel.Columns.Add("StaffId");
                dtAssignConcessionlistModel.Columns.Add("CreatedBy");

                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionStr, true);
                string[] tables = { "AssignConcession" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAssignConcessionBO.Action, ParameterDirection.Input);

                // Nothing in this method changes this value, so get mode always sends @IsActive 0.
                string isActive = "";

                if (objAssignConcessionBO.Action.ToLower() == "get")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@Cid", DbType.Int32, objAssignConcessionBO.Cid, ParameterDirection.Input);

                    // In get mode both table parameters are sent with their columns but no rows.
                    objSpParameters.AddSQL("@AssignConcessionDetails", SqlDbType.Structured, dtAssignConcessionlist, ParameterDirection.Input);
                    objSpParameters.AddSQL("@AssignConcessionDetailsModel", SqlDbType.Structured, dtAssignConcessionlistModel, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignConcessionBO.Action.ToLower() == "save")
                {
                    // Save mode needs both assignConcessionList and assignConcessionListModel to
                    // be non-null, because a null list makes its foreach throw. The two lists fill
                    // separate tables and need not be the same length.
                    foreach (var item in objAssignConcessionBO.assignConcessionList)
                    {
                        dtAssignConcessionlist.Rows.Add(item.BranchId, item.Cid, item.StudentId, item.IsActive);
                    }

                    foreach (var item in objAssignConcessionBO.assignConcessionListModel)
                    {
                        // Values follow the six-column order above, with StaffId and CreatedBy
                        // last.
                        dtAssignConcessionlistModel.Rows.Add(item.BranchId, item.Cid, item.StudentId, item.IsActive,item.StaffId,item.CreatedBy);
                    }

                    objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CurrentClassId", DbType.Int32, objAssignConcessionBO.CurrentClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objAssignConcessionBO.SectionId, ParameterDirection.Input);
                    // @Cid is null in save mode, as in AddUpdateGetAssignConcession; each row
                    // carries its own Cid.
                    objSpParameters.Add("@Cid", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.AddSQL("@AssignConcessionDetails", SqlDbType.Structured, dtAssignConcessionlist, ParameterDirection.Input);
                    objSpParameters.AddSQL("@AssignConcessionDetailsModel", SqlDbType.Structured, dtAssignConcessionlistModel, ParameterDirection.Input);




                    objSpParameters.Add("@CreatedBy", DbType.Int32, objAssignConcessionBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The square brackets are SQL Server quoting of the same procedure identifier.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.[AddUpdateGetAssignConcessionModel]", dsSQL, tables, objSpParameters);

                List<AssignConcessionList> objAssignConcessionList = new List<AssignConcessionList>();
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                if (dsSQL != null)
                {
                    if (dsSQL.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsSQL.Tables[0].Rows)
                        {
                            // Same eight-column mapping as AddUpdateGetAssignConcession, with the
                            // same DBNull and missing-column behaviour.
                            objAssignConcessionList.Add(new AssignConcessionList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Caid = Convert.ToInt32(dr["Caid"]),
                            });

                        }
                    }
                    List<AssignConcessionBO> objResponse = new List<AssignConcessionBO>();
                    objResponse.Add(new AssignConcessionBO()
                    {
                        assignConcessionList = objAssignConcessionList
                    });
                    response.responseCode = Rcode;
                    response.RecordCount = dsSQL.Tables[0].Rows.Count;
                    response.responseObject = objResponse;
                    response.responseMessage = Rmessage;
                }

            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", zero records and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;

        }



        #endregion

    }
}
