/*
 * Reads and saves business relation records through SQL Server stored procedures and wraps each
 * outcome in a ResponseBusinessRelation. Each public method follows the same path. It takes the
 * connection string from the application-wide "Setting" hashtable in the current HTTP context,
 * adds input parameters plus @Rcode and @Rmessage outputs, runs the procedure through
 * CommandExecutor, reads the outputs back as strings and maps any returned rows into
 * BO.BusinessRelation objects. Apart from the lazily created instance, calls share no state,
 * because each builds its own executor and parameter set. Exceptions are caught and come back as a
 * response with code "0" and the exception message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// API-side service for business relations, with the same simple name as the
    /// BO.BusinessRelation data class, which is why the data class is always written with its BO
    /// prefix here.
    /// </summary>
    public class BusinessRelation : Common
    {
        /// <summary>
        /// Backing field for the shared instance, filled on the first read of _getInstance.
        /// </summary>
        private static BusinessRelation businessrelation;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access
        /// within the process.
        /// </summary>
        public static BusinessRelation _getInstance
        {
            get
            {
                if (businessrelation == null)
                {
                    businessrelation = new BusinessRelation();
                }
                return businessrelation;
            }
        }
        List<BO.BusinessRelation> objBusinessRelationList { get; set; }

        /// <summary>
        /// Calls SP_GETDelBRList with the caller's Action and BRId and maps every column of each
        /// returned row, so the procedure must return all the columns read below.
        /// </summary>
        public ResponseBusinessRelation GetDeleteBRList(BO.BusinessRelation objBusinessRelation, BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet dsBusinessRelation = new DataSet();
                string[] strTableNames = new string[] { "BusinessRelation" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSpParameters.Add("@BRId", DbType.Int32, objBusinessRelation.BRId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output-only, and the values given here are just
                // placeholders until the procedure sets them.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelBRList", dsBusinessRelation, strTableNames, objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is never null here.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.BusinessRelation> objBusinessRelationList = new List<BO.BusinessRelation>();
                // Rows are mapped only when the procedure returned exactly one table. With zero or
                // two tables, the list stays empty, but the procedure's code and message are still
                // returned.
                if (dsBusinessRelation != null && dsBusinessRelation.Tables.Count == 1)
                {
                    foreach (DataRow drBusinessRelation in dsBusinessRelation.Tables[0].Rows)
                    {
                        // BRType is filled from the BRTypeName column. A DBNull in BRId, BRTypeId
                        // or IsActive makes Convert.ToInt32 throw, which sends the call to the
                        // catch block below, while DBNull in string columns becomes an empty
                        // string.
                        objBusinessRelationList.Add(new BusinessLayer.VALRIVEX.BO.BusinessRelation
                        {
                            BRId = Convert.ToInt32(drBusinessRelation["BRId"]),
                            BRName = Convert.ToString(drBusinessRelation["BRName"]),
                            BRType = Convert.ToString(drBusinessRelation["BRTypeName"]),
                            BRTypeId = Convert.ToInt32(drBusinessRelation["BRTypeId"]),
                            CP1Name = Convert.ToString(drBusinessRelation["CP1Name"]),
                            CP1No = Convert.ToString(drBusinessRelation["CP1No"]),
                            CP1Email = Convert.ToString(drBusinessRelation["CP1Email"]),
                            CP2Name = Convert.ToString(drBusinessRelation["CP2Name"]),
                            CP2No = Convert.ToString(drBusinessRelation["CP2No"]),
                            CP2Email = Convert.ToString(drBusinessRelation["CP2Email"]),
                            PanNo = Convert.ToString(drBusinessRelation["PanNo"]),
                            AccountNo = Convert.ToString(drBusinessRelation["AccountNo"]),
                            IsActive = Convert.ToInt32(drBusinessRelation["IsActive"])
                        });
                    }
                }
                // On success the response carries the procedure's own code as text. For example,
                // @Rcode 1 becomes "1", together with the possibly empty list.
                ResponseBusinessRelation objRes = new ResponseBusinessRelation { responseCode = responseCode, responseMessage = responseMessage, responseObject = objBusinessRelationList };
                return objRes;
            }
            catch (Exception err)
            {
                StackTrace st = new StackTrace();
                // On any failure responseObject is null rather than an empty list, so callers must
                // check it before iterating.
                return new ResponseBusinessRelation { responseCode = "0", responseMessage = err.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Calls SP_GETBRTypeList with only BRTypeId. objCommon is accepted but not sent to the
        /// procedure.
        /// </summary>
        public ResponseBusinessRelation GetBRTypeList(BO.BusinessRelation objBusinessRelation, BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet dsBusinessRelation = new DataSet();
                string[] strTableNames = new string[] { "BusinessRelation" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BRTypeId", DbType.Int32, objBusinessRelation.BRTypeId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETBRTypeList", dsBusinessRelation, strTableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.BusinessRelation> objBusinessRelationList = new List<BO.BusinessRelation>();
                // Same single-table rule as above: any other table count yields an empty list with
                // the procedure's code and message.
                if (dsBusinessRelation != null && dsBusinessRelation.Tables.Count == 1)
                {
                    foreach (DataRow drBusinessRelation in dsBusinessRelation.Tables[0].Rows)
                    {
                        // Only the type id, its name and the active flag are read, so other
                        // properties of each item keep their defaults.
                        objBusinessRelationList.Add(new BusinessLayer.VALRIVEX.BO.BusinessRelation
                        {
                            BRTypeId = Convert.ToInt32(drBusinessRelation["BRTypeId"]),
                            BRType = Convert.ToString(drBusinessRelation["BRTypeName"]),
                            IsActive = Convert.ToInt32(drBusinessRelation["IsActive"])
                        });
                    }
                }
                ResponseBusinessRelation objRes = new ResponseBusinessRelation { responseCode = responseCode, responseMessage = responseMessage, responseObject = objBusinessRelationList };
                return objRes;
            }
            catch (Exception err)
            {
                StackTrace st = new StackTrace();
                return new ResponseBusinessRelation { responseCode = "0", responseMessage = err.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Uses the same procedure and parameters as GetDeleteBRList, so the Action value decides
        /// what the procedure returns. Only BRId and BRName are read, which gives lighter items for
        /// selection lists.
        /// </summary>
        public ResponseBusinessRelation GetBRListDropDown(BO.BusinessRelation objBusinessRelation, BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet dsBusinessRelation = new DataSet();
                string[] strTableNames = new string[] { "BusinessRelation" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSpParameters.Add("@BRId", DbType.Int32, objBusinessRelation.BRId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelBRList", dsBusinessRelation, strTableNames, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.BusinessRelation> objBusinessRelationList = new List<BO.BusinessRelation>();
                if (dsBusinessRelation != null && dsBusinessRelation.Tables.Count == 1)
                {
                    foreach (DataRow drBusinessRelation in dsBusinessRelation.Tables[0].Rows)
                    {
                        // Any extra columns the procedure returns are ignored, and a DBNull BRId
                        // throws and lands in the catch block.
                        objBusinessRelationList.Add(new BusinessLayer.VALRIVEX.BO.BusinessRelation
                        {
                            BRId = Convert.ToInt32(drBusinessRelation["BRId"]),
                            BRName = Convert.ToString(drBusinessRelation["BRName"])
                        });
                    }
                }
                ResponseBusinessRelation objRes = new ResponseBusinessRelation { responseCode = responseCode, responseMessage = responseMessage, responseObject = objBusinessRelationList };
                return objRes;
            }
            catch (Exception err)
            {
                StackTrace st = new StackTrace();
                return new ResponseBusinessRelation { responseCode = "0", responseMessage = err.Message, responseObject = null };
            }
        }

        public ResponseBusinessRelation SaveUpdateStudentBR(BO.BusinessRelation objBusinessRelation, BO.Common objCommon)
        {
            ResponseBusinessRelation objResponseBusinessRelation = null;
            try
            {
                Hashtable htSetting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strTableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @BRId is input-output, so the id passed in goes to the procedure and the value
                // it writes back is read after execution.
                objSpParameters.Add("@BRId", DbType.Int32, objBusinessRelation.BRId, ParameterDirection.InputOutput);
                // The type id is sent under the parameter name @BRType, not @BRTypeId.
                objSpParameters.Add("@BRType", DbType.Int32, objBusinessRelation.BRTypeId, ParameterDirection.Input);
                objSpParameters.Add("@BRName", DbType.String, objBusinessRelation.BRName, ParameterDirection.Input);
                objSpParameters.Add("@CP1Name", DbType.String, objBusinessRelation.CP1Name, ParameterDirection.Input);
                objSpParameters.Add("@CP1No", DbType.String, objBusinessRelation.CP1No, ParameterDirection.Input);
                objSpParameters.Add("@CP1Email", DbType.String, objBusinessRelation.CP1Email, ParameterDirection.Input);
                objSpParameters.Add("@CP2Name", DbType.String, objBusinessRelation.CP2Name, ParameterDirection.Input);
                objSpParameters.Add("@CP2No", DbType.String, objBusinessRelation.CP2No, ParameterDirection.Input);
                objSpParameters.Add("@CP2Email", DbType.String, objBusinessRelation.CP2Email, ParameterDirection.Input);
                objSpParameters.Add("@PanNo", DbType.String, objBusinessRelation.PanNo, ParameterDirection.Input);
                objSpParameters.Add("@AccountNo", DbType.String, objBusinessRelation.AccountNo, ParameterDirection.Input);
                // Auditing values come from the caller's Common object and from the request's IP
                // address, not from the relation itself.
                objSpParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because only output parameters are needed. The local
                // DataSet and table names above are not passed to it.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateBusinessRelation", objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Read after execution so it reflects what the procedure wrote back. A null or
                // DBNull value becomes an empty string here.
                string StrBRId = Convert.ToString(objSpParameters.GetOutputParamValue("@BRId"));

                List<BO.BusinessRelation> objBusinessRelationList = new List<BO.BusinessRelation>();
                // For example, if the procedure writes 42 to @BRId, the list holds one item with
                // BRId 42 and all other fields at their defaults. An empty StrBRId makes
                // Convert.ToInt32 throw a FormatException, which is handled by the catch block
                // below.
                objBusinessRelationList.Add(new BO.BusinessRelation
                {
                    BRId = Convert.ToInt32(StrBRId)
                });
                objResponseBusinessRelation = new ResponseBusinessRelation();
                objResponseBusinessRelation.responseCode = responseCode;
                objResponseBusinessRelation.responseMessage = responseMessage;
                objResponseBusinessRelation.responseObject = objBusinessRelationList;
            }
            catch (Exception err)
            {
                // The failure response uses code "0" and a null responseObject, matching the other
                // methods.
                objResponseBusinessRelation = new ResponseBusinessRelation();
                objResponseBusinessRelation.responseCode = "0";
                objResponseBusinessRelation.responseMessage = err.Message;
                objResponseBusinessRelation.responseObject = null;
                return objResponseBusinessRelation;
            }
            // Reached only on success, after the response has been filled inside the try block.
            return objResponseBusinessRelation;
        }
    }
}
