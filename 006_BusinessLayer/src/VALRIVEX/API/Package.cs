/*
 * Wraps a set of SQL Server stored procedures that list, save, assign and purchase packages, and
 * returns each outcome as a ResponsePackage. Every public method follows the same path. It reads
 * the connection string from the application-level "Setting" table, builds an SpParameters list
 * ending in the @Rcode and @Rmessage outputs, runs the procedure, then copies those outputs into
 * responseCode and responseMessage. Read methods also turn each row of the single returned table
 * into a BO.Package, while the save method returns only the package id read back. Nothing is kept
 * between calls except the shared instance, and any exception becomes a response with code "0" and
 * the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds no per-call data, so one instance reached through _getInstance serves every caller,
    /// and each method builds its own executor and parameter list.
    /// </summary>
    public class Package
    {
        /// <summary>
        /// Backing store for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static Package package;
        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read for
        /// the life of the application domain.
        /// </summary>
        public static Package _getInstance
        {
            get
            {
                if (package == null) { package = new Package(); }
                return package;
            }
        }

        private List<BusinessLayer.VALRIVEX.BO.Package> objPackageList { get; set; }

        public BusinessLayer.VALRIVEX.BO.ResponsePackage GetDelPackageList(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                // The connection string comes from a Hashtable stored in application state under
                // "Setting". HttpContext.Current is null outside an ASP.NET request, so a call
                // made off a request thread throws here and ends in the code "0" response.
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                // Name given to the table the procedure fills inside queryResult; rows are read
                // below by index 0, so the name only labels the table.
                string[] tableNames = { "AppAccess" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs with placeholder start values; the
                // procedure's real values exist only after the execute call, which is why they are
                // read afterwards.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills queryResult and sets the output parameters in the same
                // call, so both the rows and the code are ready once it returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelPackageList", queryResult, tableNames, spParams);

                // Convert.ToString turns the Int16 code into text, so callers compare responseCode
                // as a string, not as a number.
                string strRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BO.Package> objPackageList = new List<BO.Package>();
                // Rows are mapped only when exactly one table came back; with no table or with
                // several tables the list stays empty, but the procedure's code and message are
                // still returned.
                if (queryResult != null && queryResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in queryResult.Tables[0].Rows)
                    {
                        // Each column is converted directly. A NULL in any Int32 or Decimal column
                        // makes Convert throw InvalidCastException, which abandons the whole list
                        // and returns code "0". A NULL in a text column becomes an empty string.
                        objPackageList.Add(new BO.Package()
                        {
                            PackageId = Convert.ToInt32(dr["PackageMasterID"]),
                            PackageName = Convert.ToString(dr["PackageName"]),
                            PackageCode = Convert.ToString(dr["PackageCode"]),
                            ValidityInDays = Convert.ToInt32(dr["ValidityInDays"]),
                            PackageCost = Convert.ToDecimal(dr["Cost"]),
                            NoOfExam = Convert.ToInt32(dr["NoOfExam"]),
                            NoOfClass = Convert.ToInt32(dr["NoOfClass"]),
                            Description = Convert.ToString(dr["Description"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            IsFinalize = Convert.ToInt32(dr["IsFinalize"])
                        });
                    }
                }
                // responseObject is never null on this path, even when no rows came back; a null
                // list appears only on the exception path.
                return new ResponsePackage() { responseCode = strRcode, responseMessage = strRmessage, responseObject = objPackageList };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                // The exception path always reports "0" with the exception message and drops any
                // rows already mapped.
                return new ResponsePackage() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponsePackage SaveUpdatePackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BO.ResponsePackage response = null;
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "PackageMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // InputOutput lets one parameter carry the caller's PackageId in and the
                // procedure's value out; it is read back after execution.
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.InputOutput);
                spParams.Add("@PackageName", DbType.String, objPackage.PackageName, ParameterDirection.Input);
                spParams.Add("@PackageCode", DbType.String, objPackage.PackageCode, ParameterDirection.Input);
                spParams.Add("@ValidityInDays", DbType.Int32, objPackage.ValidityInDays, ParameterDirection.Input);
                spParams.Add("@PackageCost", DbType.Decimal, objPackage.PackageCost, ParameterDirection.Input);
                spParams.Add("@Description", DbType.String, objPackage.Description, ParameterDirection.Input);
                spParams.Add("@NoOfClass", DbType.Decimal, objPackage.NoOfClass, ParameterDirection.Input);
                spParams.Add("@NoOfExam", DbType.Decimal, objPackage.NoOfExam, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // The client address from CommonMethods.GetIPAddress and the inserting user id are
                // sent with every write, alongside the package fields.
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read here; the outcome is known only through the output
                // parameters.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdatePackage", spParams);

                string strQRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strQRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // Read back as text and parsed below. If the value comes back empty or
                // non-numeric, Convert.ToInt32 throws FormatException and the catch returns code
                // "0", even though the procedure has already run by then.
                string strQRPackageId = Convert.ToString(spParams.GetOutputParamValue("@PackageMasterId"));
                List<BO.Package> objPackageList = new List<BO.Package>();
                // The response list always holds exactly one package with only PackageId set. For
                // example, a read-back value of "42" yields a single package whose PackageId is 42
                // and whose other fields keep their defaults.
                objPackageList.Add(new BO.Package() { PackageId = Convert.ToInt32(strQRPackageId) });

                // Built only after every output has been read, so a failure part-way through
                // leaves response to be replaced in the catch block.
                response = new ResponsePackage();
                response.responseCode = strQRcode;
                response.responseMessage = strQRmessage;
                response.responseObject = objPackageList;
            }
            catch (Exception ex)
            {
                // Overwrites anything assigned in the try block and returns at once, so the final
                // return below is reached only on success.
                response = new ResponsePackage();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

        public ResponsePackage AssignUnAssignPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BO.ResponsePackage response = null;
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "ClassPackageAssignment" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParams.Add("@PackageId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                // DetailTypeId on the package object is sent as @DetailType; GetDelPackageDetail
                // maps a column of the same name back out.
                spParams.Add("@DetailType", DbType.Int32, objPackage.DetailTypeId, ParameterDirection.Input);
                // ClassOrExamIdList is passed through as one string. Its format is left entirely
                // to the procedure, and no parsing or checking happens here.
                spParams.Add("@ClassOrExamIdList", DbType.String, objPackage.ClassOrExamIdList, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Same execute-without-result-set pattern as SaveUpdatePackage: the outcome is
                // known only through @Rcode and @Rmessage.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignUnAssignPackageDetail", spParams);

                string strQRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strQRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // Built after both outputs are read; if execution throws, the catch below returns
                // its own code "0" response instead.
                response = new ResponsePackage();
                response.responseCode = strQRcode;
                response.responseMessage = strQRmessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponsePackage();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

        /// <summary>
        /// Runs SP_GetExamForPackage for one package and returns a list in which each package
        /// object carries only ExamId and ExamName, with all other fields left at their defaults.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponsePackage GetExamListForPackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "AppAccess" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's rows land in queryResult, and its outputs are available once
                // this call returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamForPackage", queryResult, tableNames, spParams);

                string strRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BO.Package> objPackageList = new List<BO.Package>();
                // Same single-table rule as GetDelPackageList: any other table count gives an
                // empty list together with the procedure's code and message.
                if (queryResult != null && queryResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in queryResult.Tables[0].Rows)
                    {
                        // BO.Package is reused as the carrier for exam rows, so callers read
                        // ExamId and ExamName from it and the package fields stay empty.
                        objPackageList.Add(new BO.Package()
                        {
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ExamName=Convert.ToString(dr["ExamName"])
                        });
                    }
                }
                // On success the list may be empty, but it is never null.
                return new ResponsePackage() { responseCode = strRcode, responseMessage = strRmessage, responseObject = objPackageList };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                return new ResponsePackage() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponsePackage GetDelPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "PackageDetail" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                // PackageDetailId is sent as a separate input, so the procedure receives both the
                // package and the specific detail row in one call.
                spParams.Add("@PackageDetailId", DbType.Int32, objPackage.PackageDetailId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetDelPackageDetail", queryResult, tableNames, spParams);

                string strRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BO.Package> objPackageList = new List<BO.Package>();
                if (queryResult != null && queryResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in queryResult.Tables[0].Rows)
                    {
                        // Every row fills both the exam pair and the class pair whatever its
                        // DetailTypeId is. A NULL in ExamId or ClassId therefore throws
                        // InvalidCastException, and the whole call returns code "0".
                        objPackageList.Add(new BO.Package()
                        {
                            PackageDetailId = Convert.ToInt32(dr["PackageDetailId"]),
                            DetailTypeId = Convert.ToInt32(dr["DetailTypeId"]),
                            DetailType = Convert.ToString(dr["DetailType"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamId = Convert.ToInt32(dr["ExamId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            PackageId = Convert.ToInt32(dr["PackageId"])
                        });
                    }
                }
                // Returns the procedure's own code and message alongside the mapped rows.
                return new ResponsePackage() { responseCode = strRcode, responseMessage = strRmessage, responseObject = objPackageList };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                return new ResponsePackage() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Takes the action, user id and package id all from the package object, with no Common
        /// argument. It maps each returned row to a package with cost, validity, description and
        /// the ClassListName and ExamListName text exactly as returned.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponsePackage GetAssignDelPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "PackageDetail" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Action here is read from objPackage.Action, unlike the methods above, which take
                // it from objCommon.Action.
                spParams.Add("@Action", DbType.String, objPackage.Action, ParameterDirection.Input);
                spParams.Add("@UserId", DbType.Int32, objPackage.UserId, ParameterDirection.Input);
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETAssignDelPackageListForUser", queryResult, tableNames, spParams);

                string strRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BO.Package> objPackageList = new List<BO.Package>();
                if (queryResult != null && queryResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in queryResult.Tables[0].Rows)
                    {
                        // Counts and flags are not mapped for these rows, so NoOfExam, NoOfClass,
                        // IsActive and IsFinalize keep their defaults in the returned packages.
                        objPackageList.Add(new BO.Package()
                        {
                            PackageId = Convert.ToInt32(dr["PackageMasterId"]),
                            PackageName = Convert.ToString(dr["PackageName"]),
                            PackageCode = Convert.ToString(dr["PackageCode"]),
                            ValidityInDays = Convert.ToInt32(dr["ValidityInDays"]),
                            PackageCost=Convert.ToDecimal(dr["Cost"]),
                            Description=Convert.ToString(dr["Description"]),
                            ClassListName = Convert.ToString(dr["ClassListName"]),
                            ExamListName = Convert.ToString(dr["ExamListName"])
                            
                        });
                    }
                }
                return new ResponsePackage() { responseCode = strRcode, responseMessage = strRmessage, responseObject = objPackageList };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                return new ResponsePackage() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Same inputs and row shape as GetAssignDelPackageListForUser, but it calls
        /// SP_GETAssignedPackageListForUser and also maps StartDate and ExpireDate for each
        /// package.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponsePackage GETAssignedPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "PackageDetail" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objPackage.Action, ParameterDirection.Input);
                spParams.Add("@UserId", DbType.Int32, objPackage.UserId, ParameterDirection.Input);
                spParams.Add("@PackageMasterId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETAssignedPackageListForUser", queryResult, tableNames, spParams);

                string strRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BO.Package> objPackageList = new List<BO.Package>();
                if (queryResult != null && queryResult.Tables.Count == 1)
                {
                    foreach (DataRow dr in queryResult.Tables[0].Rows)
                    {
                        // StartDate and ExpireDate are turned into strings with a two-digit day,
                        // two-digit month and four-digit year joined by hyphens, so callers
                        // receive display text rather than DateTime values. A NULL date in any row
                        // throws InvalidCastException, and the whole call returns code "0".
                        objPackageList.Add(new BO.Package()
                        {
                            PackageId = Convert.ToInt32(dr["PackageMasterId"]),
                            PackageName = Convert.ToString(dr["PackageName"]),
                            PackageCode = Convert.ToString(dr["PackageCode"]),
                            StartDate= Convert.ToDateTime(dr["StartDate"]).ToString("dd-MM-yyyy"),
                            ExpireDate = Convert.ToDateTime(dr["ExpireDate"]).ToString("dd-MM-yyyy"),
                            ValidityInDays = Convert.ToInt32(dr["ValidityInDays"]),
                            PackageCost=Convert.ToDecimal(dr["Cost"]),
                            Description=Convert.ToString(dr["Description"]),
                            ClassListName = Convert.ToString(dr["ClassListName"]),
                            ExamListName=Convert.ToString(dr["ExamListName"])
                        });
                    }
                }
                // The dates are already formatted text by this point; callers that need to compare
                // them must parse them back using the same day-month-year order.
                return new ResponsePackage() { responseCode = strRcode, responseMessage = strRmessage, responseObject = objPackageList };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack
                return new ResponsePackage() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        public ResponsePackage PurchaseDropPackageByUser (BO.Package objPackage)
        {

            BO.ResponsePackage response = null;
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor =
                 new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet queryResult = new DataSet();
                string[] tableNames = { "UserPackageAssignment" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objPackage.Action, ParameterDirection.Input);
                spParams.Add("@PackageId", DbType.Int32, objPackage.PackageId, ParameterDirection.Input);
                spParams.Add("@UserId", DbType.Int32, objPackage.UserId, ParameterDirection.Input);
                // InsertedUserID is taken from the package object, separately from UserId, so the
                // acting user and the target user are sent as two independent values.
                spParams.Add("@InsertedUserID", DbType.Int32, objPackage.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Nothing is read back from this call except the two output parameters below.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_PurchaseDropPackageByUser", spParams);

                string strQRcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string strQRmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // Built after both outputs are read; if the executor throws, the catch below
                // replaces it with the code "0" response.
                response = new ResponsePackage();
                response.responseCode = strQRcode;
                response.responseMessage = strQRmessage;
                response.responseObject = null;
            }
            catch (Exception ex)
            {
                response = new ResponsePackage();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

    }

   
}
