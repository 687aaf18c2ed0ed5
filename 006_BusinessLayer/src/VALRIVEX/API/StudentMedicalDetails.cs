/*
 * Reads and writes medical records for students and staff by calling SQL Server stored procedures
 * and wrapping the rows they return in a ResponseStudentMedicalDetailsBO. Every public method
 * follows the same path. It takes the connection string from the application-wide "Setting" table,
 * fills an SpParameters set from the incoming StudentMedicalDetailsBO according to its Action,
 * runs one procedure through CommandExecutor.ExecuteDataSet, and copies the rows of the first
 * result table into a typed list. The procedure's @Rcode and @Rmessage outputs become the response
 * code and message, and the list is placed inside a one-element responseObject. Calls share no
 * state beyond the lazily created instance, and any exception or empty result turns into a
 * response with code "0".
 */
using System;
using System.Collections;
using BusinessLayer.CommonClass;
using dal;
using System.Collections.Generic;
using BusinessLayer.VALRIVEX.BO;
using System.Web;
using System.Data;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Apart from the singleton field, the methods shown keep nothing between calls: each one
    /// builds its own executor, parameters, DataSet and list, so they can be called in any order.
    /// </summary>
    public class StudentMedicalDetails
    {
        #region Singleton Instance
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read, and
        /// from then on it holds the one instance handed to every caller.
        /// </summary>
        private static StudentMedicalDetails studentMedicalDetails;

        /// <summary>
        /// Lazily creates the single shared instance on first access. Callers reach the service
        /// through this property. Each call builds its own lists rather than the list properties
        /// below.
        /// </summary>
        public static StudentMedicalDetails _getInstance
        {
            get
            {
                if (studentMedicalDetails == null)
                {
                    studentMedicalDetails = new StudentMedicalDetails();
                }
                return studentMedicalDetails;
            }
        }
        #endregion

        /// <summary>
        /// SaveUpdateGetStudentMedicalDetail builds its own list and does not set this.
        /// </summary>
        public List<StudentMedicalDetailList> objstudentMedicalDetailList { get; set; }

        public ResponseStudentMedicalDetailsBO SaveUpdateGetStudentMedicalDetail(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            // Stays null until a branch below builds a response; every return path assigns it
            // first, so the method never returns null.
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                Hashtable hshInput = new Hashtable();
                Hashtable htSessionProperty = new Hashtable();
                // The connection string is kept in an application-level Hashtable under "Setting",
                // key "ConnectionString". Outside an HTTP request HttpContext.Current is null, and
                // the resulting exception ends in the catch block as code "0".
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htSessionProperty["ConnectionString"], true);
                DataSet _dsStudentMedicalDetailsDetails = new DataSet();

                // Only the first result table is used later, and it is read by index as Tables[0]
                // rather than by this name.
                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                // A null Action throws here and is reported through the catch block. The
                // comparison lowers the case first, so "GET" and "Get" also take the read branch.
                if (objStudentMedicalDetailsBO.Action.ToLower() == "get")
                {
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    // The read branch still adds every parameter name, filled with DBNull, so both
                    // branches send the same parameter set and only the values differ.
                    parameter.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BloodGroup", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Weight", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@SufferingAnyDisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@eyedisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyTypeAllergy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Height", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyDisability", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyRemarks", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Save, update and any action word other than "get" come here; the input's
                    // properties are passed as they stand, including Id and BranchId.
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    parameter.Add("@Id", System.Data.DbType.Int32, objStudentMedicalDetailsBO.Id, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@BloodGroup", System.Data.DbType.String, objStudentMedicalDetailsBO.BloodGroup, ParameterDirection.Input);
                    parameter.Add("@Weight", System.Data.DbType.String, objStudentMedicalDetailsBO.Weight, ParameterDirection.Input);
                    parameter.Add("@SufferingAnyDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.SufferingAnyDisease, ParameterDirection.Input);
                    parameter.Add("@eyedisease", System.Data.DbType.String, objStudentMedicalDetailsBO.eyedisease, ParameterDirection.Input);
                    parameter.Add("@AnyTypeAllergy", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyTypeAllergy, ParameterDirection.Input);
                    parameter.Add("@Height", System.Data.DbType.String, objStudentMedicalDetailsBO.Height, ParameterDirection.Input);
                    parameter.Add("@AnyDisability", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyDisability, ParameterDirection.Input);
                    parameter.Add("@AnyRemarks", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyRemarks, ParameterDirection.Input);
                }
                // Added after the branch so that every action sends the address returned by
                // CommonMethods.GetIPAddress.
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters with starting values 0 and an empty
                // string; they are read back only after ExecuteDataSet returns.
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);


                // Runs the procedure and fills the DataSet created above; a database error throws
                // here and ends in the catch block.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetStudentMedicalDetails", _dsStudentMedicalDetailsDetails, _tableNames, parameter);
                // Despite the variable names, _message holds the @Rcode output and _rCode holds
                // @Rmessage. The assignments further down put each into the matching response
                // field, so an @Rcode of 1 becomes responseCode "1".
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                // This local list hides the property of the same name, and each call starts with a
                // fresh, empty one.
                List<StudentMedicalDetailList> objstudentMedicalDetailList = new List<StudentMedicalDetailList>();
                // With no rows, the procedure's own code and message are dropped: the caller gets
                // code "0" with a fixed message and responseObject stays unset. A save that
                // returns no rows is reported the same way. If the DataSet holds no table at all,
                // Tables[0] throws and the catch block answers instead.
                if (_dsStudentMedicalDetailsDetails is null || _dsStudentMedicalDetailsDetails.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    // Each row becomes one list item in result order. A DBNull in Id, StudentId or
                    // BranchId makes Convert.ToInt32 throw, which discards the whole result
                    // through the catch block. A DBNull in any text column becomes an empty
                    // string.
                    foreach (DataRow dr in _dsStudentMedicalDetailsDetails.Tables[0].Rows)
                    {
                        // Column names must match the procedure's result set exactly. A missing
                        // column makes the DataRow indexer throw ArgumentException, and the call
                        // then returns code "0" with that message.
                        objstudentMedicalDetailList.Add(new StudentMedicalDetailList
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            Weight = Convert.ToString(dr["Weight"]),
                            SufferingAnyDisease = Convert.ToString(dr["SufferingAnyDisease"]),
                            eyedisease = Convert.ToString(dr["eyedisease"]),
                            AnyTypeAllergy = Convert.ToString(dr["AnyTypeAllergy"]),
                            Height = Convert.ToString(dr["Height"]),
                            AnyDisability = Convert.ToString(dr["AnyDisability"]),
                            AnyRemarks = Convert.ToString(dr["AnyRemarks"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                }
                // Reached only when at least one row was read.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // On this path the response carries exactly one wrapper whose
                // studentMedicalDetailList holds all rows. For example, three rows give a
                // responseObject with one entry whose studentMedicalDetailList has three items.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    studentMedicalDetailList = objstudentMedicalDetailList
                });

                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // Any exception, including a null Action, a missing column or a database error,
                // becomes code "0" with the exception's message and a null responseObject. Nothing
                // is rethrown.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            // Returns the success response built above; the earlier returns cover the empty and
            // failing cases.
            return _ResponseStudentMedicalDetailsBO;
        }







        /// <summary>
        /// SaveGetStudentHistory and SaveGetStudentHistoryNew build their own lists and do not set
        /// this.
        /// </summary>
        public List<StudentMedicalHistoryList> objStudentMedicalHistoryList { get; set; }


        public ResponseStudentMedicalDetailsBO SaveGetStudentHistory(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                Hashtable hshInput = new Hashtable();
                Hashtable htSessionProperty = new Hashtable();
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htSessionProperty["ConnectionString"], true);
                DataSet _StudentMedicalDetailsBO = new DataSet();

                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                // A null Action throws here and is answered by the catch block; the lowered
                // comparison makes the read branch case-insensitive.
                if (objStudentMedicalDetailsBO.Action.ToLower() == "get")
                {

                    // On read, only @StudentId carries a value; branch, creator and the two text
                    // fields go as DBNull.
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any action other than "get" sends the input's values. No @Id is added in
                    // either branch, so the procedure receives no row id from this method.
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.TodayDisease, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, objStudentMedicalDetailsBO.Medician, ParameterDirection.Input);
                }
                // These three trailing parameters are shared by both branches.
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);


                // Fills the DataSet from SaveGetStudentMedicalHistory; its first table is the one
                // read below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetStudentMedicalHistory", _StudentMedicalDetailsBO, _tableNames, parameter);
                // As in the detail method, the names are crossed: _message holds @Rcode and ends
                // up in responseCode, and _rCode holds @Rmessage.
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<StudentMedicalHistoryList> objStudentMedicalHistoryList = new List<StudentMedicalHistoryList>();
                // An empty first table returns code "0" and the fixed message and discards the
                // procedure's outputs, even after a save.
                if (_StudentMedicalDetailsBO is null || _StudentMedicalDetailsBO.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    // Only Id goes through Convert.ToInt32, so only a DBNull Id throws; DBNull in
                    // TodayDisease, Medician or UploadDate becomes an empty string.
                    foreach (DataRow dr in _StudentMedicalDetailsBO.Tables[0].Rows)
                    {


                        objStudentMedicalHistoryList.Add(new StudentMedicalHistoryList
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            TodayDisease = Convert.ToString(dr["TodayDisease"]),
                            Medician = Convert.ToString(dr["Medician"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                }
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // The rows go into studentMedicalHistoryList of a single wrapper; the wrapper's
                // other lists are left unset.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    studentMedicalHistoryList = objStudentMedicalHistoryList
                });

                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // Every failure, from a null Action to a database error, is reported as code "0"
                // with the exception message and no responseObject.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            return _ResponseStudentMedicalDetailsBO;
        }


        public ResponseStudentMedicalDetailsBO SaveGetStudentHistoryNew(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                DataSet _StudentMedicalDetailsBO = new DataSet();

                Hashtable htSessionProperty = new Hashtable();
                // The same "Setting" lookup as the other methods; it happens before the item table
                // is built, so a missing HTTP context fails before any rows are copied.
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string CS = (string)htSessionProperty["ConnectionString"];
                // The three columns are added without a type, so DataTable makes them string
                // columns. SQL Server matches structured-parameter columns by position, so the
                // order Studentid, ItemId, Qty must match the column order of the table type the
                // procedure declares.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("Studentid");
                dataTable.Columns.Add("ItemId");
                dataTable.Columns.Add("Qty");

                // A null StudentMedicalHistoryNew list throws here and returns code "0". An empty
                // list sends an empty table, and each item adds one row, so two items give a
                // two-row table.
                foreach (StudentMedicalHistoryNew tblStudentMedicalHistoryProbmObj in objStudentMedicalDetailsBO.StudentMedicalHistoryNew)
                {
                    // Values are given in the column order above and stored in the string columns.
                    dataTable.Rows.Add(
                        tblStudentMedicalHistoryProbmObj.Studentid,
                        tblStudentMedicalHistoryProbmObj.ItemId,
                        tblStudentMedicalHistoryProbmObj.Qty
                    );
                }

                CommandExecutor cmd = new CommandExecutor(CS, true);
                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used instead of Add because a table parameter needs
                // SqlDbType.Structured, which has no DbType equivalent.
                parameter.AddSQL("@StudentMedicalHistoryNew", System.Data.SqlDbType.Structured, dataTable, ParameterDirection.Input);

                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                // @Id is sent for every action, including reads, and comes straight from the input
                // object.
                parameter.Add("@Id", System.Data.DbType.Int32, objStudentMedicalDetailsBO.Id, ParameterDirection.Input);

                // The "save" and "update" branches add the same five values. Any other action adds
                // neither set, so the procedure receives no @StudentId, @BranchId, @CreatedBy,
                // @TodayDisease or @Medician from this method. A null Action throws on this line.
                if (objStudentMedicalDetailsBO.Action.ToLower() == "save")
                {
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.TodayDisease, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, objStudentMedicalDetailsBO.Medician, ParameterDirection.Input);
                }
                else if (objStudentMedicalDetailsBO.Action.ToLower() == "update")
                {
                    parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.TodayDisease, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, objStudentMedicalDetailsBO.Medician, ParameterDirection.Input);
                }

                // Added after the action branches so every call sends the address, the return code
                // and the message slots.
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                // Runs SaveGetStudentMedicalHistoryNew with the item table and scalar parameters;
                // failures throw into the catch block below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetStudentMedicalHistoryNew", _StudentMedicalDetailsBO, _tableNames, parameter);
                // _message receives @Rcode and _rCode receives @Rmessage, matching the crossed
                // naming of the other methods.
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<StudentMedicalHistoryList> objStudentMedicalHistoryList = new List<StudentMedicalHistoryList>();
                // No rows means code "0" with the fixed message, whether or not the save or update
                // itself took effect.
                if (_StudentMedicalDetailsBO is null || _StudentMedicalDetailsBO.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    // The returned rows are read with the same four columns as
                    // SaveGetStudentHistory, not with the item columns that were sent in.
                    foreach (DataRow dr in _StudentMedicalDetailsBO.Tables[0].Rows)
                    {


                        objStudentMedicalHistoryList.Add(new StudentMedicalHistoryList
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            TodayDisease = Convert.ToString(dr["TodayDisease"]),
                            Medician = Convert.ToString(dr["Medician"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                }
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // The rows go into one wrapper's studentMedicalHistoryList, the same shape
                // SaveGetStudentHistory returns.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    studentMedicalHistoryList = objStudentMedicalHistoryList
                });

                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // Any exception, including a null item list or Action, yields code "0", the
                // exception message and a null responseObject.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            return _ResponseStudentMedicalDetailsBO;
        }




        /// <summary>
        /// GetStudentHistoryNew2 builds its own list and does not set this.
        /// </summary>
        public List<StudentMedicalHistoryListNew2> objStudentMedicalHistoryListNew { get; set; }

        /// <summary>
        /// Reads history rows through dbo.GetStudentMedicalHistoryNew2. Each row is turned into a
        /// StudentMedicalHistoryListNew2 that carries history fields, item fields (Id2, MedHisId,
        /// Studentid2, ItemId2, Qty2) and the StudentName, BranchName and AssetName texts.
        /// </summary>
        public ResponseStudentMedicalDetailsBO GetStudentHistoryNew2(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                Hashtable hshInput = new Hashtable();
                Hashtable htSessionProperty = new Hashtable();
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htSessionProperty["ConnectionString"], true);
                DataSet _StudentMedicalDetailsBO = new DataSet();

                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // Action is never compared in this method, so there is no read or save branch: all
                // five inputs are always taken from the object.
                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                parameter.Add("@Id", System.Data.DbType.Int32, objStudentMedicalDetailsBO.Id, ParameterDirection.Input);
                parameter.Add("@StudentId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StudentId, ParameterDirection.Input);
                parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);


                // Unlike the other procedure names in this class, this one is given with its dbo
                // schema prefix.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentMedicalHistoryNew2", _StudentMedicalDetailsBO, _tableNames, parameter);
                // _message gets @Rcode and _rCode gets @Rmessage, which are copied into
                // responseCode and responseMessage in that pairing.
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<StudentMedicalHistoryListNew2> objStudentMedicalHistoryListNew = new List<StudentMedicalHistoryListNew2>();
                // An empty first table returns code "0" and the fixed message, with the
                // procedure's outputs ignored.
                if (_StudentMedicalDetailsBO is null || _StudentMedicalDetailsBO.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    foreach (DataRow dr in _StudentMedicalDetailsBO.Tables[0].Rows)
                    {
                        objStudentMedicalHistoryListNew.Add(new StudentMedicalHistoryListNew2
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            Studentid = Convert.ToInt32(dr["Studentid"]),
                            TodayDisease = Convert.ToString(dr["TodayDisease"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            CreateOn = Convert.ToString(dr["CreateOn"]),
                            Medician = Convert.ToString(dr["Medician"]),
                            Id2 = Convert.ToInt32(dr["Id2"]),
                            MedHisId = Convert.ToInt32(dr["MedHisId"]),
                            Studentid2 = Convert.ToInt32(dr["Studentid2"]),
                            ItemId2 = Convert.ToInt32(dr["ItemId2"]),
                            Qty2 = Convert.ToDouble(dr["Qty2"]),
                            AssetName = Convert.ToString(dr["AssetName"])
                        });
                    }
                }
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // The rows go into StudentMedicalHistoryListNew2 of a single wrapper, a property
                // only this method fills.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    StudentMedicalHistoryListNew2 = objStudentMedicalHistoryListNew
                });
                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // A failure in any step, including a conversion in the row loop, yields code "0"
                // with the exception message and no responseObject.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            return _ResponseStudentMedicalDetailsBO;
        }




        /// <summary>
        /// SaveUpdateGetStaffMedicalDetail builds its own list and does not set this.
        /// </summary>
        public List<StaffMedicalDetailList> objstaffMedicalDetailList { get; set; }
        public ResponseStudentMedicalDetailsBO SaveUpdateGetStaffMedicalDetail(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                Hashtable hshInput = new Hashtable();
                Hashtable htSessionProperty = new Hashtable();
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htSessionProperty["ConnectionString"], true);
                DataSet _StaffMedicalDetailsBO = new DataSet();

                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                // A case-insensitive "get" sends only @StaffId with a value and DBNull for the
                // other inputs; a null Action throws here into the catch block.
                if (objStudentMedicalDetailsBO.Action.ToLower() == "get")
                {
                    parameter.Add("@StaffId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StaffId, ParameterDirection.Input);
                    parameter.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@BloodGroup", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Weight", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@SufferingAnyDisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@eyedisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyTypeAllergy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Height", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyDisability", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@AnyRemarks", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every other action word passes the input's values, including Id and
                    // BranchId.
                    parameter.Add("@StaffId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StaffId, ParameterDirection.Input);
                    parameter.Add("@Id", System.Data.DbType.Int32, objStudentMedicalDetailsBO.Id, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@BloodGroup", System.Data.DbType.String, objStudentMedicalDetailsBO.BloodGroup, ParameterDirection.Input);
                    parameter.Add("@Weight", System.Data.DbType.String, objStudentMedicalDetailsBO.Weight, ParameterDirection.Input);
                    parameter.Add("@SufferingAnyDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.SufferingAnyDisease, ParameterDirection.Input);
                    parameter.Add("@eyedisease", System.Data.DbType.String, objStudentMedicalDetailsBO.eyedisease, ParameterDirection.Input);
                    parameter.Add("@AnyTypeAllergy", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyTypeAllergy, ParameterDirection.Input);
                    parameter.Add("@Height", System.Data.DbType.String, objStudentMedicalDetailsBO.Height, ParameterDirection.Input);
                    parameter.Add("@AnyDisability", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyDisability, ParameterDirection.Input);
                    parameter.Add("@AnyRemarks", System.Data.DbType.String, objStudentMedicalDetailsBO.AnyRemarks, ParameterDirection.Input);
                }
                // Shared trailing parameters: the caller's address plus the two output slots read
                // after execution.
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);


                // Runs SaveGetStaffMedicalDetails and fills the DataSet; only its first table is
                // read.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetStaffMedicalDetails", _StaffMedicalDetailsBO, _tableNames, parameter);
                // _message receives @Rcode and _rCode receives @Rmessage; they land in
                // responseCode and responseMessage respectively.
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<StaffMedicalDetailList> objstaffMedicalDetailList = new List<StaffMedicalDetailList>();
                // No rows returns code "0" with the fixed message, and the procedure's outputs are
                // not passed on.
                if (_StaffMedicalDetailsBO is null || _StaffMedicalDetailsBO.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    // Id, StaffId and BranchId must not be DBNull, or Convert.ToInt32 throws and
                    // the call fails as a whole; text columns with DBNull become empty strings.
                    foreach (DataRow dr in _StaffMedicalDetailsBO.Tables[0].Rows)
                    {
                        objstaffMedicalDetailList.Add(new StaffMedicalDetailList
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            Weight = Convert.ToString(dr["Weight"]),
                            SufferingAnyDisease = Convert.ToString(dr["SufferingAnyDisease"]),
                            eyedisease = Convert.ToString(dr["eyedisease"]),
                            AnyTypeAllergy = Convert.ToString(dr["AnyTypeAllergy"]),
                            Height = Convert.ToString(dr["Height"]),
                            AnyDisability = Convert.ToString(dr["AnyDisability"]),
                            AnyRemarks = Convert.ToString(dr["AnyRemarks"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                }
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // The rows go into staffMedicalDetailList of a single wrapper, leaving its student
                // lists unset.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    staffMedicalDetailList = objstaffMedicalDetailList
                });

                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // All exceptions end here as code "0" with the exception message and a null
                // responseObject.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            return _ResponseStudentMedicalDetailsBO;
        }


        /// <summary>
        /// SaveGetStaffHistory builds its own list and does not set this.
        /// </summary>
        public List<StaffMedicalHistoryList> objStaffMedicalHistoryList { get; set; }


        public ResponseStudentMedicalDetailsBO SaveGetStaffHistory(StudentMedicalDetailsBO objStudentMedicalDetailsBO)
        {
            ResponseStudentMedicalDetailsBO _ResponseStudentMedicalDetailsBO = null;
            try
            {
                Hashtable hshInput = new Hashtable();
                Hashtable htSessionProperty = new Hashtable();
                htSessionProperty = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor((string)htSessionProperty["ConnectionString"], true);
                DataSet _StaffMedicalDetailsBO = new DataSet();

                string[] _tableNames = { "MedicalMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", System.Data.DbType.String, objStudentMedicalDetailsBO.Action, ParameterDirection.Input);
                // Case-insensitive read check; a null Action throws here and is answered by the
                // catch block.
                if (objStudentMedicalDetailsBO.Action.ToLower() == "get")
                {

                    // On read, only @StaffId has a value; the other inputs go as DBNull.
                    parameter.Add("@StaffId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StaffId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other action sends the input's values for all five fields.
                    parameter.Add("@StaffId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.StaffId, ParameterDirection.Input);
                    parameter.Add("@BranchId", System.Data.DbType.Int32, objStudentMedicalDetailsBO.BranchId, ParameterDirection.Input);
                    parameter.Add("@CreatedBy", System.Data.DbType.String, objStudentMedicalDetailsBO.CreatedBy, ParameterDirection.Input);
                    parameter.Add("@TodayDisease", System.Data.DbType.String, objStudentMedicalDetailsBO.TodayDisease, ParameterDirection.Input);
                    parameter.Add("@Medician", System.Data.DbType.String, objStudentMedicalDetailsBO.Medician, ParameterDirection.Input);
                }
                parameter.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameter.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);


                // Runs SaveGetStaffMedicalHistory; a database error throws into the catch block.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetStaffMedicalHistory", _StaffMedicalDetailsBO, _tableNames, parameter);
                // _message holds @Rcode and _rCode holds @Rmessage, copied below into responseCode
                // and responseMessage.
                string _message = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string _rCode = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<StaffMedicalHistoryList> objStaffMedicalHistoryList = new List<StaffMedicalHistoryList>();
                // An empty first table gives code "0" and the fixed message, so a save that
                // returns no rows looks the same to the caller as a read that found nothing.
                if (_StaffMedicalDetailsBO is null || _StaffMedicalDetailsBO.Tables[0].Rows.Count <= 0)
                {
                    _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                    _ResponseStudentMedicalDetailsBO.responseCode = "0";
                    _ResponseStudentMedicalDetailsBO.responseMessage = "Record not exist in database";
                    return _ResponseStudentMedicalDetailsBO;
                }
                else
                {
                    // Only Id is converted to an integer, so only a DBNull Id throws; the three
                    // text columns turn DBNull into an empty string.
                    foreach (DataRow dr in _StaffMedicalDetailsBO.Tables[0].Rows)
                    {


                        objStaffMedicalHistoryList.Add(new StaffMedicalHistoryList
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            TodayDisease = Convert.ToString(dr["TodayDisease"]),
                            Medician = Convert.ToString(dr["Medician"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                }
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                List<StudentMedicalDetailsBO> detailList = new List<StudentMedicalDetailsBO>();
                // The rows go into staffMedicalHistoryList of a single wrapper, so the caller
                // reads responseObject[0].staffMedicalHistoryList.
                detailList.Add(new StudentMedicalDetailsBO
                {
                    staffMedicalHistoryList = objStaffMedicalHistoryList
                });

                _ResponseStudentMedicalDetailsBO.responseCode = _message;
                _ResponseStudentMedicalDetailsBO.responseMessage = _rCode;
                _ResponseStudentMedicalDetailsBO.responseObject = detailList;
            }
            catch (Exception ex)
            {
                // Any exception is turned into code "0" with its message and a null
                // responseObject; nothing is rethrown.
                _ResponseStudentMedicalDetailsBO = new ResponseStudentMedicalDetailsBO();
                _ResponseStudentMedicalDetailsBO.responseCode = "0";
                _ResponseStudentMedicalDetailsBO.responseMessage = ex.Message;
                _ResponseStudentMedicalDetailsBO.responseObject = null;
                return _ResponseStudentMedicalDetailsBO;
            }
            // Returns the success response; the empty and failing cases have already returned
            // above.
            return _ResponseStudentMedicalDetailsBO;
        }
    }
}
