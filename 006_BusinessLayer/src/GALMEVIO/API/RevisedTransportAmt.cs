/*
 * Calls three SQL Server stored procedures in the Fee schema for one student in a branch, for one
 * month or a month list, and returns only the status they report. Each method follows the same
 * path. It reads the connection string from the application-wide "Setting" hashtable, binds the
 * inputs plus the @Rmessage and @Rcode output parameters, and runs the procedure as a non-query.
 * It then copies those two outputs into a new response object. An exception is caught and turned
 * into a response with code "0" and the exception message.
 */
using System;
using System.Data;
using BusinessLayer.GALMEVIO.BO;
using System.Collections;
using System.Web;
using dal;
using System.Configuration;


namespace BusinessLayer.GALMEVIO.API
{
    public class RevisedTransportAmt
    {
        /// <summary>
        /// Shared instance handed out by _getInstance; the class keeps no other fields, so every
        /// caller works through the same stateless object.
        /// </summary>
        static RevisedTransportAmt objectRevisedTransportAmt = null;

        public static RevisedTransportAmt _getInstance
        {
            get
            {
                // The instance is created on first access and reused for every later access;
                // nothing sets it back to null.
                if (objectRevisedTransportAmt == null)
                {
                    objectRevisedTransportAmt = new RevisedTransportAmt();
                }
                return objectRevisedTransportAmt;
            }
        }
        /// <summary>
        /// Single-month variant: BranchId, StudentId and MonthId are sent to
        /// Fee.RevisedTransportAmt. On success the response carries only the procedure's code and
        /// message, responseObject is set to null and RecordCount is not assigned.
        /// </summary>
        public ResponseRevisedTransportAmtBO RevisedTransportAmts(RevisedTransportAmtBO objRevisedTransportAmtBO)
        {
            ResponseRevisedTransportAmtBO objresponse = new ResponseRevisedTransportAmtBO();

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                // Throws if there is no current HTTP context or no "Setting" entry; the catch
                // below reports that as code "0".
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtSchool = new DataTable();
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objRevisedTransportAmtBO.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objRevisedTransportAmtBO.StudentId, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.Int32, objRevisedTransportAmtBO.MonthId, ParameterDirection.Input);
                // Output parameters are registered before execution so the procedure can fill
                // them; "" and 0 are only their initial values.
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Executed as a non-query; the returned count is not copied into the response, so
                // the outcome reaches the caller only through @Rcode and @Rmessage.
                int exeesp = cexe.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.RevisedTransportAmt", sp);
                // Outputs are read after the call; Convert.ToString turns a null or DBNull value
                // into "", so an @Rcode left unset yields responseCode "".
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = null;

            }
            catch (Exception objex)
            {
                // Code "0" marks a failure raised in this layer, such as a connection or parameter
                // error. Callers cannot tell it apart from a procedure that itself returns 0 in
                // @Rcode. responseObject is not assigned on this path.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Same flow as RevisedTransportAmts, but the months arrive as the single string
        /// MonthIdList and are passed unchanged to Fee.RevisedTransportAmtMulti, which parses that
        /// string itself.
        /// </summary>
        public ResponseRevisedTransportAmtBO RevisedTransportAmtsMulti(RevisedTransportAmtBO objRevisedTransportAmtBO)
        {
            ResponseRevisedTransportAmtBO objresponse = new ResponseRevisedTransportAmtBO();

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtSchool = new DataTable();
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objRevisedTransportAmtBO.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objRevisedTransportAmtBO.StudentId, ParameterDirection.Input);
                sp.Add("@MonthIdList", DbType.String, objRevisedTransportAmtBO.MonthIdList, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                int exeesp = cexe.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.RevisedTransportAmtMulti", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = null;

            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }

        /// <summary>
        /// Hostel counterpart of RevisedTransportAmtsMulti: identical parameters and response
        /// handling, but it calls Fee.RevisedHostelAmtsMulti.
        /// </summary>
        public ResponseRevisedTransportAmtBO RevisedHostelAmtsMulti(RevisedTransportAmtBO objRevisedTransportAmtBO)
        {
            ResponseRevisedTransportAmtBO objresponse = new ResponseRevisedTransportAmtBO();

            try
            {
                DataSet dsSchool = new DataSet();
                Hashtable htSchool = new Hashtable();
                String ConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtSchool = new DataTable();
                CommandExecutor cexe = new CommandExecutor(ConnectionString, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objRevisedTransportAmtBO.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objRevisedTransportAmtBO.StudentId, ParameterDirection.Input);
                sp.Add("@MonthIdList", DbType.String, objRevisedTransportAmtBO.MonthIdList, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                int exeesp = cexe.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.RevisedHostelAmtsMulti", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = null;

            }
            catch (Exception objex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = objex.Message;
            }

            return objresponse;
        }
    }
}
