/*
 * Looks up a student's siblings through two SQL Server stored procedures and maps each returned
 * row into an AcidWiseSibblingList. Both methods take the same path. They read the connection
 * string from the application's Setting table, send inputs plus the @Rmessage and @Rcode output
 * parameters, and fill a DataSet. They then map its first table and wrap the row list in a single
 * AcidWiseSibblingBO inside the response. Callers reach them through _getInstance, and the only
 * state they share is objAcidWiseSibblingList. Exceptions are not thrown out; they become a
 * response with code "0" and the exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using ws = System.Web.HttpContext;
using System.Data;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.API
{
    public class AcidWiseSibbling
    {
        private static AcidWiseSibbling objectAcidWiseSibbling = null;
        /// <summary>
        /// Unlocked lazy singleton. The list property is overwritten by every call, but each call
        /// builds its reply from a list of its own.
        /// </summary>
        public static AcidWiseSibbling _getInstance
        {
            get
            {
                if (objectAcidWiseSibbling == null)
                {
                    objectAcidWiseSibbling = new AcidWiseSibbling();
                }
                return objectAcidWiseSibbling;
            }
        }
        /// <summary>
        /// The list from the latest call on the singleton; each call replaces it once its own list
        /// is built, so read the result from the returned response.
        /// </summary>
        public List<AcidWiseSibblingList> objAcidWiseSibblingList { get; set; }
        /// <summary>
        /// Sends SchoolId and StudentId to Fee.GetFeeSibblingAcidWise and maps BranchCode and ACID
        /// along with the student columns. For example, three returned rows give RecordCount 3 and
        /// a responseObject with one element whose acidWiseSibblingList holds three entries.
        /// </summary>
        public ResponseAcidWiseSibblingBO GetAcidWiseSibbling(AcidWiseSibblingBO objAcidWiseSibblingBO)
        {
            ResponseAcidWiseSibblingBO response = new ResponseAcidWiseSibblingBO();
            
            try
            {
                DataSet ds = new DataSet();
                // Works only inside an ASP.NET request. Outside one, HttpContext.Current is null,
                // and the resulting exception ends in the catch below like any database error.
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "AcidWiseSibbling" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@SchoolId", DbType.Int32, objAcidWiseSibblingBO.SchoolId, ParameterDirection.Input);
                spParam.Add("@StudentId", DbType.Int32, objAcidWiseSibblingBO.StudentId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeSibblingAcidWise", ds, tablenames, spParam);
                var sibblingList = new List<AcidWiseSibblingList>();
                // Output values are read only after ExecuteDataSet returns. Convert.ToString turns
                // a null or DBNull value into an empty string instead of throwing.
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (@ds != null)
                {

                    // The table is read by index, so the tablenames label only names it. If the
                    // DataSet holds no table, Tables[0] throws and the catch reports the message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull, so a NULL ACID or StudentId sends
                            // the whole call into the catch. NULL text columns become empty
                            // strings.
                            sibblingList.Add(new AcidWiseSibblingList
                            {
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                ACID = Convert.ToInt32(dr["ACID"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Admissionnumber = Convert.ToString(dr["Admissionnumber"]),

                            });
                        }
                    }
                    // On this path the reply carries one wrapper element even for zero rows, and
                    // the rows sit in its acidWiseSibblingList.
                    var objAcidWiseSibblinggList = new List<AcidWiseSibblingBO>();
                    objAcidWiseSibblinggList.Add(new AcidWiseSibblingBO {  acidWiseSibblingList = sibblingList });
                    // Assigned only on the success path, so a call that throws leaves the previous
                    // call's list in place.
                    objAcidWiseSibblingList = sibblingList;

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objAcidWiseSibblinggList;
                    response.responseMessage = @responseMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set on this path, and any rows already mapped are dropped
                // along with the output parameter values.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
               
            }
            return response;
        }


        /// <summary>
        /// Sends only StudentId to Fee.GetSibblingwithConCessionName and maps ParentId,
        /// ConcessionName and Cid in place of BranchCode and ACID. The DataSet handling, wrapping
        /// and error path match GetAcidWiseSibling.
        /// </summary>
        public ResponseAcidWiseSibblingBO GetSibblingWithConcessionName(AcidWiseSibblingBO objAcidWiseSibblingBO)
        {
            ResponseAcidWiseSibblingBO response = new ResponseAcidWiseSibblingBO();

            try
            {
                DataSet ds = new DataSet();
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "AcidWiseSibbling" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@StudentId", DbType.Int32, objAcidWiseSibblingBO.StudentId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetSibblingwithConCessionName", ds, tablenames, spParam);
                var sibblingList = new List<AcidWiseSibblingList>();
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (@ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ParentId and Cid also go through Convert.ToInt32, so a NULL in
                            // either column ends the call in the catch with code "0".
                            sibblingList.Add(new AcidWiseSibblingList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Admissionnumber = Convert.ToString(dr["Admissionnumber"]),
                                ParentId = Convert.ToInt32(dr["ParentId"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                Cid = Convert.ToInt32(dr["Cid"])
                            });
                        }
                    }
                    var objAcidWiseSibblinggList = new List<AcidWiseSibblingBO>();
                    objAcidWiseSibblinggList.Add(new AcidWiseSibblingBO { acidWiseSibblingList = sibblingList });
                    // Entries from this method leave BranchCode and ACID unassigned, so readers of
                    // the shared list cannot rely on those fields.
                    objAcidWiseSibblingList = sibblingList;

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objAcidWiseSibblinggList;
                    response.responseMessage = @responseMessage;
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


    }
}
