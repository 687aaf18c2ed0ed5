/*
 * Runs the class-master stored procedures through one lazily created shared instance: one listing
 * call, two save calls and a bulk import. Every method takes the connection string from the
 * "Setting" hashtable in ASP.NET application state, fills an SpParameters set and runs a single
 * procedure. Each reports the @Rcode and @Rmessage outputs in a ResponseClassMaster. The save
 * methods read the InputOutput @ClassId back and return it as the only list item, and the import
 * ships its rows as a table-valued parameter. Exceptions never escape: each method returns code
 * "0", the exception message and a null responseObject.
 */
#region Namespace
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
#endregion
namespace BusinessLayer.VALRIVEX.API
{
    public class ClassMaster
    {
        #region Instance
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static ClassMaster classmaster;
        /// <summary>
        /// Creates the instance on first access and hands back the same object afterwards, so every
        /// caller shares it.
        /// </summary>
        public static ClassMaster _getInstance
        {
            get
            {
                if (classmaster == null)
                {
                    classmaster = new ClassMaster();
                }
                return classmaster;
            }
        }
        #endregion
        #region Property
        /// <summary>
        /// Not read or written by the methods below; each keeps its results in a local list of the
        /// same type.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.ClassMaster> objClassList { get; set; }
        #endregion 

        #region Class Master
        /// <summary>
        /// This Method will call SP_GETDelClassList to get List of Class.
        /// <returns>This method return List of Class</returns>
        /// </summary>
        public ResponseClassMaster GetDeleteClassMasterList(BusinessLayer.VALRIVEX.BO.ClassMaster objClassMaster)
        {
            // Builds the class list from the rows SP_GETDelClassList returns and adds the raw row
            // count as RecordCount.
            try
            {
                Hashtable htSetting = new Hashtable();
                // Needs a live HTTP request and a Hashtable stored under "Setting"; otherwise the
                // dereference or cast throws, and the catch returns code "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "AppAccess" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed through as text, with ClassId, BranchId, SchoolId and the user
                // id beside it; what each value selects is decided inside the procedure.
                param.Add("@Action", DbType.String, objClassMaster.Action, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objClassMaster.ClassId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, (objClassMaster.BranchId == 0 ? 0 : objClassMaster.BranchId), ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, (objClassMaster.SchoolId == 0 ? 0 : objClassMaster.SchoolId), ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.Int32, (objClassMaster.InsertedUserID == 0 ? 0 : objClassMaster.InsertedUserID), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelClassList", AssTopic, strtablesName, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                var objClassList = new List<BusinessLayer.VALRIVEX.BO.ClassMaster>();
                // Rows are mapped only when exactly one table comes back. For example, two tables
                // with 5 rows in the first give an empty list, while RecordCount below still
                // reports 5.
                if (AssTopic != null && AssTopic.Tables.Count == 1)
                {
                    foreach (DataRow dr in AssTopic.Tables[0].Rows)
                    {
                        // The first eight columns must exist and be non-null, or the indexer or
                        // Convert throws and the call ends in the catch. ClassIntake,
                        // ClassDuration, ClassInception and Pattern are optional and fall back to
                        // 0, 0, 0 and "0" when the column is absent or DBNull.
                        objClassList.Add(new BusinessLayer.VALRIVEX.BO.ClassMaster
                        {
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassCode = Convert.ToString(dr["ClassMasterCode"]),
                            BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            SchoolId = Convert.ToInt32(dr["SchoolId"]),
                            SchoolName = Convert.ToString(dr["SchoolName"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            ClassIntake = (dr.Table.Columns.Contains("ClassIntake") && dr["ClassIntake"] != DBNull.Value ? Convert.ToInt32(dr["ClassIntake"]) : 0),
                            ClassDuration = (dr.Table.Columns.Contains("ClassDuration") && dr["ClassDuration"] != DBNull.Value ? Convert.ToDecimal(dr["ClassDuration"]) : 0),
                            ClassInception = (dr.Table.Columns.Contains("ClassInception") && dr["ClassInception"] != DBNull.Value ? Convert.ToInt32(dr["ClassInception"]) : 0),
                            Pattern = (dr.Table.Columns.Contains("Pattern") && dr["Pattern"] != DBNull.Value ? Convert.ToString(dr["Pattern"]) : "0"),
                        });
                    }
                }
                return new ResponseClassMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    RecordCount = (AssTopic?.Tables?.Count > 0) ? AssTopic.Tables[0].Rows.Count : 0,
                    responseObject = objClassList
                };
            }
            catch (Exception exc)
            {
                StackTrace st = new StackTrace(exc, true);
                // The error response has no RecordCount set, so it keeps the property's default.
                return new ResponseClassMaster { responseCode = "0", responseMessage = exc.Message, responseObject = null };
            }
        }

        /// <summary>
        /// This Method will call SP_AddUpdateClass to Save or Update Detail.
        /// </summary>
        /// <param name="objClassMaster">Pass Detail of Class</param>
        /// <returns>This method return List of Class</returns>
        public ResponseClassMaster SaveUpdateClass(BusinessLayer.VALRIVEX.BO.ClassMaster objClassMaster)
        {
            ResponseClassMaster obResponse = null;

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "ClassMasterMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // @ClassId is InputOutput: the caller's id goes in, and whatever the procedure
                // leaves there is read back after execution, so an id assigned by the procedure
                // reaches the caller.
                param.Add("@ClassId", DbType.Int32, objClassMaster.ClassId, ParameterDirection.InputOutput);
                param.Add("@ClassName", DbType.String, objClassMaster.ClassName, ParameterDirection.Input);
                param.Add("@ClassCode", DbType.String, objClassMaster.ClassCode, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objClassMaster.BranchId, ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.String, objClassMaster.InsertedUserID, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery reads no result set, so only the output parameters carry the
                // outcome back.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateClass", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Convert.ToString gives "" for a null or DBNull output, and Convert.ToInt32("")
                // then throws FormatException, so a missing id surfaces as code "0" with that
                // exception's message.
                string ClassId = Convert.ToString(param.GetOutputParamValue("@ClassId"));
                var objClassList = new List<BusinessLayer.VALRIVEX.BO.ClassMaster>();
                // The returned list holds one object with only ClassId set; its other fields keep
                // their defaults.
                objClassList.Add(new BusinessLayer.VALRIVEX.BO.ClassMaster { ClassId = Convert.ToInt32(ClassId) });
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = responseCode;
                obResponse.responseMessage = responseMessage;
                obResponse.responseObject = objClassList;
            }
            catch (Exception exc)
            {
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = "0";
                obResponse.responseMessage = exc.Message;
                obResponse.responseObject = null;
                return obResponse;

            }
            return obResponse;
        }

        /// <summary>
        /// Sends every entry of objClass.lstExcel to sp_ImportClass in a single call as a
        /// table-valued parameter, rather than one call per row.
        /// </summary>
        public ResponseClassMaster ImportClass(BusinessLayer.VALRIVEX.BO.ClassMaster objClass)
        {
            ResponseClassMaster obResponse = null;

            try
            {

                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();

                string[] strtablesName = new string[] { "Question" };
                // Column order matters: a structured parameter is matched to the procedure's table
                // type by position, so these three columns must line up with that type's columns.
                var lstExcel = new DataTable();
                lstExcel.Columns.Add("ClassMasterCode");
                lstExcel.Columns.Add("ClassMasterName");
                lstExcel.Columns.Add("Branch");


                // A null lstExcel throws here and ends in the catch; an empty one sends a table
                // with no rows.
                foreach (var obj in objClass.lstExcel)
                {



                    // Rows.Add fills columns by position, so the code and name go to the first two
                    // columns and Branch is left DBNull in every row.
                    lstExcel.Rows.Add(obj.ClassMasterCode, obj.ClassMasterName);
                }
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // AddSQL takes a SqlDbType, which is needed here because Structured has no DbType
                // equivalent.
                param.AddSQL("@lstExcel", SqlDbType.Structured, lstExcel, ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.String, objClass.InsertedUserID, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportClass", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                var objClassList = new List<BusinessLayer.VALRIVEX.BO.ClassMaster>();
                objClassList.Add(new BusinessLayer.VALRIVEX.BO.ClassMaster { ClassId = Convert.ToInt32(responseCode) });
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = responseCode;
                obResponse.responseMessage = responseMessage;
                obResponse.responseObject = objClassList;
            }
            catch (Exception exc)
            {
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = "0";
                obResponse.responseMessage = exc.Message;
                obResponse.responseObject = null;

                return obResponse;
            }
            return obResponse;
        }

        /// <summary>
        /// Follows the same flow as SaveUpdateClass, but sends intake, duration, inception and
        /// pattern as well and calls sp_AddUpdateClassINS.
        /// </summary>
        public ResponseClassMaster SaveUpdateClassINS(BusinessLayer.VALRIVEX.BO.ClassMaster objClassMaster)
        {
            ResponseClassMaster obResponse = null;

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet AssTopic = new DataSet();
                string[] strtablesName = new string[] { "ClassMasterMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // InputOutput, so the id the procedure leaves in @ClassId is read back below and
                // returned.
                param.Add("@ClassId", DbType.Int32, objClassMaster.ClassId, ParameterDirection.InputOutput);
                param.Add("@ClassName", DbType.String, objClassMaster.ClassName, ParameterDirection.Input);
                param.Add("@ClassCode", DbType.String, objClassMaster.ClassCode, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objClassMaster.BranchId, ParameterDirection.Input);
                param.Add("@ClassIntake", DbType.Int32, objClassMaster.ClassIntake, ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.String, objClassMaster.InsertedUserID, ParameterDirection.Input);
                // Duration is sent as Decimal, so fractional values such as 1.5 keep their
                // fraction; intake and inception go as whole numbers.
                param.Add("@ClassDuration", DbType.Decimal, objClassMaster.ClassDuration, ParameterDirection.Input);
                param.Add("@ClassInception", DbType.Int32, objClassMaster.ClassInception, ParameterDirection.Input);
                // Pattern is sent as given; the listing method reads "0" back when this column is
                // absent or DBNull.
                param.Add("@Pattern", DbType.String, objClassMaster.Pattern, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_AddUpdateClassINS", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // As in SaveUpdateClass, an empty or null id here makes Convert.ToInt32 throw, and
                // the catch reports code "0".
                string ClassId = Convert.ToString(param.GetOutputParamValue("@ClassId"));
                var objClassList = new List<BusinessLayer.VALRIVEX.BO.ClassMaster>();
                objClassList.Add(new BusinessLayer.VALRIVEX.BO.ClassMaster { ClassId = Convert.ToInt32(ClassId) });
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = responseCode;
                obResponse.responseMessage = responseMessage;
                obResponse.responseObject = objClassList;
            }
            catch (Exception exc)
            {
                obResponse = new ResponseClassMaster();
                obResponse.responseCode = "0";
                obResponse.responseMessage = exc.Message;
                obResponse.responseObject = null;
                return obResponse;

            }
            return obResponse;
        }
        #endregion 
    }
}
