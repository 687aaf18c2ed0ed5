/*
 * Wraps calls to SQL Server stored procedures about sections, classes and staff assignments, and
 * turns each outcome into a ResponseSectionMaster. Each public method reads the connection string
 * from the application-level "Setting" hashtable and builds a CommandExecutor and parameter set.
 * It runs one procedure and reads the @Rcode and @Rmessage output values when the procedure
 * declares them. Result rows come back either as typed SectionMaster objects or as one JSON string
 * of the first result table, wrapped in a one-element list. Any exception is caught and returned
 * as responseCode "0" with the exception message, so callers check the code rather than catching
 * errors.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Methods are reached through the shared _getInstance property, and each call builds its own
    /// command and parameters, so no call order is required between them.
    /// </summary>
    public class SectionMaster
    {
        /// <summary>
        /// Backing store for the single instance; stays null until _getInstance is first read.
        /// </summary>
        private static SectionMaster sectionmaster;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access
        /// for the life of the application domain.
        /// </summary>
        public static SectionMaster _getInstance
        {
            get
            {
                if (sectionmaster == null)
                {
                    sectionmaster = new SectionMaster();
                }
                return sectionmaster;
            }
        }

        /// <summary>
        /// Shared fields on the singleton, so every request reads and writes the same two lists;
        /// some methods still reset them, but the lists handed back are built per call in local
        /// variables.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.SectionMaster> objSectionMasterAssignList { get; set; }
        private List<BusinessLayer.VALRIVEX.BO.SectionMaster> objSectionMasterUnAssignList { get; set; }

        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetClasswiseSectionList(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            try
            {
                // Needs a live HTTP request: outside one HttpContext.Current is null, and a
                // missing "Setting" entry or "ConnectionString" key makes the indexing throw;
                // either way the catch below returns code "0".
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                // Names given to the result sets in order, so the first table returned is labelled
                // "Assign" and the second "Unassign".
                string[] TableNames = { "Assign", "Unassign" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // "BOTH" is fixed here, unlike GetClasswiseActiveSectionList which passes the
                // caller's Action to the same procedure.
                param.Add("@Action", DbType.String, "BOTH", ParameterDirection.Input);
                param.Add("@classId", DbType.Int32, objSection.ClassId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                // Output parameters are read back only after the procedure has run; their initial
                // values 0 and "" are placeholders for the direction only.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETAssingUssignSectionList", dsResult, TableNames, param);
                // Convert.ToString turns the Int16 code into text, e.g. 1 becomes "1"; a procedure
                // that itself reports 0 looks the same as the catch path below.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                var objSectionMasterUnAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                var objSectionMasterAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();

                // The check only guarantees a first table; if the procedure returns just one,
                // reading Tables[1] below throws and the catch returns code "0" with no lists.
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    foreach (DataRow item in dsResult.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a DBNull in SectionMasterId or IsActive, which
                        // aborts the whole call, while a DBNull code or name becomes an empty
                        // string.
                        objSectionMasterAssignList.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                        {
                            SectionMasterId = Convert.ToInt32(item["SectionMasterId"]),
                            SectionCode = Convert.ToString(item["SectionCode"]),
                            SectionName = Convert.ToString(item["SectionName"]),
                            IsActive = Convert.ToInt32(item["IsActive"])
                        });

                    }
                    // The second result set supplies the unassigned sections, mapped with the same
                    // four columns as the first.
                    foreach (DataRow item in dsResult.Tables[1].Rows)
                    {
                        objSectionMasterUnAssignList.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                        {
                            SectionMasterId = Convert.ToInt32(item["SectionMasterId"]),
                            SectionCode = Convert.ToString(item["SectionCode"]),
                            SectionName = Convert.ToString(item["SectionName"]),
                            IsActive = Convert.ToInt32(item["IsActive"])
                        });

                    }



                }

                // responseObject carries the assigned list and responseObject2 the unassigned one;
                // both are empty rather than null when no tables came back.
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objSectionMasterAssignList,
                    responseObject2 = objSectionMasterUnAssignList
                };
            }
            catch (Exception ex)
            {
                // Only responseObject is set to null here; responseObject2 keeps whatever default
                // the response type gives it.
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends an assign or unassign request for several sections to one class and returns only
        /// the procedure's code and message, with no rows.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster AssignUnAssignSectionToClass(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            // Both the success and the failure path replace this null before returning, so callers
            // always get a response object.
            BusinessLayer.VALRIVEX.BO.ResponseSectionMaster objRepose = null;
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Action and SectionIdList are passed through as given; how the list string is
                // split and which actions are accepted is decided inside the procedure.
                param.Add("@Action", DbType.String, objSection.Action, ParameterDirection.Input);
                param.Add("@SectionIdList", DbType.String, objSection.SectionIdList, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objSection.ClassId, ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.Int32, objSection.InsertedUserID, ParameterDirection.Input);
                // The requesting client's address is recorded alongside the user id, taken from
                // the current request rather than from objSection.
                param.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading result sets, so only the
                // output parameters carry its outcome.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignUnassignSectionToClass", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                objRepose = new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster();
                objRepose.responseCode = responseCode;
                objRepose.responseMessage = responseMessage;
                objRepose.responseObject = null;

            }
            catch (Exception ex)
            {
                objRepose = new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster();
                objRepose.responseCode = "0";
                objRepose.responseMessage = ex.Message;
                objRepose.responseObject = null;
                return objRepose;
            }
            return objRepose;
        }

        /// <summary>
        /// Calls the same procedure as GetClasswiseSectionList but with a caller-chosen Action and
        /// a StaffId, and returns only the first result set.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetClasswiseActiveSectionList(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objSection.Action, ParameterDirection.Input);
                param.Add("@StaffId", DbType.Int32, objSection.StaffId, ParameterDirection.Input);
                param.Add("@classId", DbType.Int32, objSection.ClassId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only one table name is supplied, so any second result set the procedure returns
                // is not mapped.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETAssingUssignSectionList", dsResult, TableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Unlike the assign list on the next line, this writes the shared field, so it
                // replaces the list seen by any other caller of the singleton.
                objSectionMasterUnAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                var objSectionMasterAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();

                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    // Rows map exactly as in GetClasswiseSectionList, with the same DBNull
                    // behaviour for the integer columns.
                    foreach (DataRow item in dsResult.Tables[0].Rows)
                    {
                        objSectionMasterAssignList.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                        {
                            SectionMasterId = Convert.ToInt32(item["SectionMasterId"]),
                            SectionCode = Convert.ToString(item["SectionCode"]),
                            SectionName = Convert.ToString(item["SectionName"]),
                            IsActive = Convert.ToInt32(item["IsActive"])
                        });

                    }
                   




                }

                // No responseObject2 is set, so the result carries a single list; an empty list
                // means the procedure returned no rows or no table.
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objSectionMasterAssignList
                };
            }
            catch (Exception ex)
            {
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Ignores objSection and sends no parameters, so the procedure receives none of the
        /// caller's filters.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetStaffInchargeforAppraisal(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            string assignJsonstring = string.Empty;
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign" };
                var param = new SpParameters(RdbmsType.SqlServer);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStaffInchargeforAppraisal", dsResult, TableNames, param);
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    // Json.NET writes a DataTable as an array of objects keyed by column name,
                    // e.g. two rows with columns Id and Name give [{"Id":..,"Name":..},{..}].
                    assignJsonstring = JsonConvert.SerializeObject(dsResult.Tables[0]);
                }

                // The list always holds exactly one element; its dtasstring stays empty when no
                // table came back.
                List<BusinessLayer.VALRIVEX.BO.SectionMaster> lstObj = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                lstObj.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                {
                    dtasstring = assignJsonstring,

                });

                // responseCode and responseMessage are left unset on success because this
                // procedure has no output parameters to read them from.
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {

                    responseObject = lstObj
                };

            }
            catch (Exception ex)
            {
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns the first result set for a branch as a JSON string instead of typed rows, so
        /// callers parse the columns themselves.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetClassSectionSubjectAssigned(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            string assignJsonstring = string.Empty;
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign" };
                var param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetClassSectionSubjectAssigned", dsResult, TableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Resets both shared lists on the singleton; neither is filled or returned by this
                // method.
                objSectionMasterUnAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                objSectionMasterAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();

                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    // Only the first table is serialized; further result sets are ignored.
                    assignJsonstring = JsonConvert.SerializeObject(dsResult.Tables[0]);


                }

                // Always returns one element, with an empty dtasstring when no table came back,
                // unlike GetClassSectionAssigmentList which then returns an empty list.
                List<BusinessLayer.VALRIVEX.BO.SectionMaster> lstObj = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                lstObj.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                {
                    dtasstring = assignJsonstring,

                });

                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstObj
                };
            }
            catch (Exception ex)
            {
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Same flow as GetClassSectionSubjectAssigned, differing only in the procedure called:
        /// branch id in, first table out as JSON.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetunAssignDetailClassSectionSubjectToStaff(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            string assignJsonstring = string.Empty;
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign" };
                var param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetunAssignDetailClassSectionSubjectToStaff", dsResult, TableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Resets both shared lists on the singleton; neither is filled or returned by this
                // method.
                objSectionMasterUnAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                objSectionMasterAssignList = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();

                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    assignJsonstring = JsonConvert.SerializeObject(dsResult.Tables[0]);


                }

                List<BusinessLayer.VALRIVEX.BO.SectionMaster> lstObj = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                lstObj.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                {
                    dtasstring = assignJsonstring,

                });

                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstObj
                };
            }
            catch (Exception ex)
            {
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Two table names are supplied but only the first result set is serialized and returned.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetClassSectionAssigmentList(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            string assignJsonstring = string.Empty;
            try
            {
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign", "Unassign" };
                var param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetClassSectionAssigmentList", dsResult, TableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.SectionMaster> lstObj = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                // The element is added only when a table exists, so callers see an empty list, not
                // an empty string, when the procedure returned nothing.
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    assignJsonstring = JsonConvert.SerializeObject(dsResult.Tables[0]);
                    lstObj.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                    {
                        dtasstring = assignJsonstring,

                    });
                }

               

                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstObj
                };
            }
            catch (Exception ex)
            {
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends a set of class ids in one call as a table-valued parameter and returns the first
        /// result set as JSON.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseSectionMaster GetBulkSectionClassWise(BusinessLayer.VALRIVEX.BO.SectionMaster objSection)
        {
            string Objmapealloted = string.Empty;
            try
            {
                DataTable dtablecls = new DataTable();
                // The one-column shape must match the table type the procedure declares for
                // @ClassIdList, since SQL Server matches table-valued columns by position.
                dtablecls.Columns.Add("ClassId", typeof(int));
                // Each id becomes one row, e.g. ClassIds {3, 5, 5} gives three rows with the
                // duplicate kept; an empty collection sends a table with no rows, and a null
                // collection throws before any database work and lands in the catch.
                foreach (int item in objSection.ClassIds)
                {
                    dtablecls.Rows.Add(new Object[] { item });
                }
                Hashtable _setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmd = new CommandExecutor(_setting["ConnectionString"].ToString(), true);
                DataSet dsResult = new DataSet();
                string[] TableNames = { "Assign" };
                var param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objSection.Action, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is used because DbType has no table-valued
                // type, so the DataTable goes through as a SQL Server table parameter.
                param.AddSQL("@ClassIdList", SqlDbType.Structured, dtablecls,ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objSection.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Unlike the dbo-prefixed names above, this procedure name is unqualified, so the
                // database resolves it through the login's default schema.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "getBulkSectionClassWise", dsResult, TableNames, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.SectionMaster> lstObj = new List<BusinessLayer.VALRIVEX.BO.SectionMaster>();
                // As in GetClassSectionAssigmentList, an empty list means no table came back,
                // while a table with zero rows gives one element holding "[]".
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    Objmapealloted = JsonConvert.SerializeObject(dsResult.Tables[0]);
                    lstObj.Add(new BusinessLayer.VALRIVEX.BO.SectionMaster
                    {
                        dtasstring = Objmapealloted,

                    });
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstObj
                };
            }
            catch (Exception ex)
            {
                // Failures include the ClassIds loop above, so a null id collection and a database
                // error both surface as code "0" with the exception text.
                return new BusinessLayer.VALRIVEX.BO.ResponseSectionMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
