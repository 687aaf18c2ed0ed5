/*
 * Runs fee-report stored procedures on SQL Server and wraps each result in a
 * ResponseHeadWisePendingBO. Every public method follows the same path. It copies filter values
 * from a HeadWisePendingBO into SpParameters, executes one procedure into a fresh DataSet, and
 * reads the @Rcode and @Rmessage outputs. It then serializes the first result table to a JSON
 * string inside a one-element list. The only shared state is the lazily created instance behind
 * _getInstance; each call builds its own DataSet, parameters and CommandExecutor, so calls do not
 * depend on one another or on call order.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using dal.TransactionManager;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no per-request data, so one instance can serve every caller. The methods differ only
    /// in the procedure they call, the parameters they send, and, for GetHeadWisePendingHoly, a
    /// second result table.
    /// </summary>
    public class HeadWisePending
    {
        /// <summary>
        /// Backing store for _getInstance. It stays null until the first read of that property.
        /// </summary>
        static HeadWisePending objectHeadWisePending;
        /// <summary>
        /// Creates the single instance on first access and returns that same object on later reads.
        /// Callers use this rather than constructing the class, although the implicit public
        /// constructor still allows direct construction.
        /// </summary>
        public static HeadWisePending _getInstance
        {
            get
            {
                // The null check makes creation lazy. No instance exists until some caller first
                // asks for one.
                if (objectHeadWisePending == null)
                {
                    objectHeadWisePending = new HeadWisePending();
                }
                return objectHeadWisePending;
            }
        }



        /// <summary>
        /// Returns the head-wise balance filtered by branch, class, section and month limit, taken
        /// from the fee schema. On success the response carries the procedure's return code and
        /// message, the row count, and a list holding one HeadWisePendingBO whose dtasstring is the
        /// first table as JSON. On any exception it returns code "0", a count of 0 and the
        /// exception text.
        /// </summary>
        public ResponseHeadWisePendingBO GetHeadWisePending(HeadWisePendingBO objHeadWisePendingBO)
        {
            // Created before the try so the catch block can fill in the same object. A response is
            // returned whether the call succeeds or fails.
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            // Stays empty when the procedure returns no rows. The caller then receives dtasstring
            // as an empty string rather than an empty JSON array.
            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                // The connection string comes from a Hashtable stored under "Setting" in the
                // ASP.NET application state. Outside an HTTP request HttpContext.Current is null,
                // so the resulting exception lands in the catch block and its message becomes
                // responseMessage.
                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Names the table that receives the procedure's result set, so the rows end up in
                // ds.Tables[0].
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // The four filters are sent as 32-bit integers straight from the request object,
                // with no range or zero check here. Any interpretation of zero or negative values
                // is left to the procedure.
                spParameters.Add("@BranchId", DbType.Int32, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@TillMonth", DbType.Int32, objHeadWisePendingBO.TillMonth, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                // Declared as outputs with placeholder values. The procedure writes the real
                // message and status code into them during execution.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills ds synchronously. The output parameters can only be read once this call
                // has finished.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseBalance", ds, arrayOfTableNames, spParameters);

                // Both outputs are turned into strings so they fit the string fields on the
                // response. For example, an @Rcode of 1 becomes "1".
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    // JSON is produced only when there is at least one row. With three rows,
                    // Json.NET writes an array of three objects keyed by column name, and
                    // RecordCount below is 3.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    // The payload is always a one-element list. The whole table travels as a
                    // single JSON string inside that element, not as one list item per row.
                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList

                    });


                    // The procedure's own code is passed through unchanged. This method does not
                    // treat any particular value as success or failure.
                    objResponseHeadWisePendingBO.responseCode = rcode;
                    // Reads the row count directly from the table, so it matches the number of
                    // objects in the JSON array, or 0 when dtasstring is empty.
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                // Failures are reported through the response instead of being rethrown.
                // responseObject is left unassigned here, so callers must check responseCode or
                // responseMessage before reading it.
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }

        /// <summary>
        /// Same flow as GetHeadWisePending, but it also sends StatusId and QuarterId. It runs
        /// Fee.HeadwisePendingModel, and its result table is still named "HeadwiseBalance".
        /// </summary>
        public ResponseHeadWisePendingBO GetHeadWiseModel(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TillMonth", DbType.Int32, objHeadWisePendingBO.TillMonth, ParameterDirection.Input);
                // StatusId and QuarterId are sent as integers in addition to the four filters used
                // by GetHeadWisePending.
                spParameters.Add("@StatusId", DbType.Int32, objHeadWisePendingBO.StatusId, ParameterDirection.Input);
                spParameters.Add("@QuarterId", DbType.Int32, objHeadWisePendingBO.QuarterId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only the procedure name separates this method from GetHeadWiseAmerican, which
                // sends exactly the same six inputs.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwisePendingModel", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList

                    });


                    // Populated only when execution succeeds. On an exception the catch block
                    // below sets code "0" and count 0 instead.
                    objResponseHeadWisePendingBO.responseCode = rcode;
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }
        /// <summary>
        /// Sends the same six integer filters as GetHeadWiseModel but runs
        /// Fee.HeadwisePendingAmerican. It packages the first table the same way: JSON in
        /// dtasstring, with the row count in RecordCount.
        /// </summary>
        public ResponseHeadWisePendingBO GetHeadWiseAmerican(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TillMonth", DbType.Int32, objHeadWisePendingBO.TillMonth, ParameterDirection.Input);
                spParameters.Add("@StatusId", DbType.Int32, objHeadWisePendingBO.StatusId, ParameterDirection.Input);
                spParameters.Add("@QuarterId", DbType.Int32, objHeadWisePendingBO.QuarterId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The table-name array is reused from the balance query, so this procedure's rows
                // are also read from ds.Tables[0].
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwisePendingAmerican", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    // With no rows, dtasstring stays empty and RecordCount is 0, yet responseCode
                    // still carries whatever the procedure returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList

                    });


                    objResponseHeadWisePendingBO.responseCode = rcode;
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }
        /// <summary>
        /// Runs Fee.HeadwiseConcession using only branch, class and section. No month, status or
        /// quarter limit is sent, and the response is shaped like that of GetHeadWisePending.
        /// </summary>
        public ResponseHeadWisePendingBO GetHeadWiseConcession(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // TillMonth is not part of this parameter set, so any value on the request object
                // is ignored.
                spParameters.Add("@BranchId", DbType.Int32, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseConcession", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    // The same empty-result rule applies: zero rows leave dtasstring as an empty
                    // string.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList

                    });


                    objResponseHeadWisePendingBO.responseCode = rcode;
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                // The error path matches every other method here: code "0", count 0, and the
                // exception message.
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }
        /// <summary>
        /// Variant that sends its filters as strings taken from the *String properties, together
        /// with FeeStructureselectedValues. It reads two result tables, placing the first in
        /// dtasstring and the second in dtasstring1 of the single returned element.
        /// </summary>
        public ResponseHeadWisePendingBO GetHeadWisePendingHoly(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;
            // Receives the JSON of the second result table. It stays empty under the same
            // condition that governs DtList.
            string DtList1 = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Two names are given because the procedure returns two result sets. The first
                // becomes Tables[0] ("HeadwiseBalance") and the second Tables[1] ("Ids").
                string[] arrayOfTableNames = { "HeadwiseBalance", "Ids" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Every filter, including branch and month, is sent as a string. The procedure
                // therefore receives the text exactly as the caller supplied it.
                spParameters.Add("@BranchId", DbType.String, objHeadWisePendingBO.BranchIdString, ParameterDirection.Input);
                spParameters.Add("@TillMonth", DbType.String, objHeadWisePendingBO.TillMonthString, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.String, objHeadWisePendingBO.ClassIdString, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.String, objHeadWisePendingBO.SectionIdString, ParameterDirection.Input);
                spParameters.Add("@FeeStructureselectedValues", DbType.String, objHeadWisePendingBO.FeeStructureselectedValues, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure name is used exactly as written. Renaming it on the database side
                // means changing this literal.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.HeadwiseBalanceJalriTor-28-may-2024", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    // This test counts rows in the first table, not the second. Tables[1] is
                    // serialized only when Tables[0] has rows, and dtasstring1 stays empty
                    // otherwise.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList1 = JsonConvert.SerializeObject(ds.Tables[1]);

                    }

                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    // Both JSON strings go into the one element, so callers read the balance table
                    // and the ids table from the same object.
                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList,
                        dtasstring1 = DtList1,


                    });


                    objResponseHeadWisePendingBO.responseCode = rcode;
                    // RecordCount reflects only the first table's rows. The second table's size
                    // can be found only by parsing dtasstring1.
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }
        /// <summary>
        /// Runs dbo.GetStudentDataForConfermationLetter with branch, class and section. It returns
        /// the resulting rows as JSON in the usual one-element list, together with the procedure's
        /// code and message.
        /// </summary>
        public ResponseHeadWisePendingBO GetStudentDataForConfermationLetter(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // These parameters take the integer properties BranchId, ClassId and SectionId but
                // declare them with DbType.String. GetHeadWisePendingHoly, by contrast, reads the
                // *String properties.
                spParameters.Add("@BranchId", DbType.String, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.String, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.String, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Unlike most calls in this class, this procedure sits in the dbo schema, and its
                // result is still mapped to a table named "HeadwiseBalance".
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDataForConfermationLetter", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Zero rows leave dtasstring empty and RecordCount at 0. That lets a
                        // caller tell "no students" apart from a failed call, which returns code
                        // "0" with an exception message.
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);

                    }


                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList


                    });


                    objResponseHeadWisePendingBO.responseCode = rcode;
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }

        /// <summary>
        /// Sends the same four integer filters, in the same order, as GetHeadWisePending but calls
        /// HeadWisePendingFeeOnly. The result is packaged identically.
        /// </summary>
        public ResponseHeadWisePendingBO HeadWisePendingFeeOnly(HeadWisePendingBO objHeadWisePendingBO)
        {
            ResponseHeadWisePendingBO objResponseHeadWisePendingBO = new ResponseHeadWisePendingBO();

            string DtList = string.Empty;



            try
            {
                DataSet ds = new DataSet();
                Hashtable pvarhashtable = new Hashtable();

                IDataHelper objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrayOfTableNames = { "HeadwiseBalance" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objHeadWisePendingBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@TillMonth", DbType.Int32, objHeadWisePendingBO.TillMonth, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objHeadWisePendingBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objHeadWisePendingBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure name carries no schema prefix, so SQL Server resolves it against
                // the connecting user's default schema and then dbo.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "HeadWisePendingFeeOnly", ds, arrayOfTableNames, spParameters);

                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));



                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DtList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<HeadWisePendingBO> lstHeadWisePendingBO = new List<HeadWisePendingBO>();

                    lstHeadWisePendingBO.Add(new HeadWisePendingBO
                    {
                        dtasstring = DtList

                    });


                    objResponseHeadWisePendingBO.responseCode = rcode;
                    // As in the other methods, the count is taken from Tables[0] after the JSON
                    // step. Both therefore describe the same rows.
                    objResponseHeadWisePendingBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseHeadWisePendingBO.responseObject = lstHeadWisePendingBO;
                    objResponseHeadWisePendingBO.responseMessage = rMessage;
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the connection settings or indexing
                // Tables[0], is turned into code "0" with the exception text. No partial data is
                // returned.
                objResponseHeadWisePendingBO.responseCode = "0";
                objResponseHeadWisePendingBO.RecordCount = 0;
                objResponseHeadWisePendingBO.responseMessage = ex.Message;
            }
            return objResponseHeadWisePendingBO;
        }
    }
}
