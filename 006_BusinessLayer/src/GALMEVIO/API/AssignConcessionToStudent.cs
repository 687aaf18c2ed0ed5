/*
 * Assigns a concession to a student by running the stored procedure Fee.AssignConcessionToStudent
 * with branch, student, concession, creator and caller IP, then hands back the procedure's @Rcode
 * and @Rmessage. The connection string comes from the application-level "Setting" table of the
 * current HTTP request, so the call needs a live HttpContext. Any exception is caught and returned
 * as a response with code "0" and the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class AssignConcessionToStudent
    {

        /// <summary>
        /// Shared instance handed out by _getInstance; it stays null until that property is first
        /// read.
        /// </summary>
        private static AssignConcessionToStudent objectAssignConcessionToStudent;

        public static AssignConcessionToStudent _getInstance
        {
            get
            {
                // The object is created on first access, and every later read returns that same
                // object.
                if (objectAssignConcessionToStudent == null)
                {
                    objectAssignConcessionToStudent = new AssignConcessionToStudent();
                }
                return objectAssignConcessionToStudent;
            }
        }

        public ResponseAssignConcessionToStudentBO UpdateAssignConcession(AssignConcessionToStudentBO objAssignConcessionToStudentBO)
        {
            ResponseAssignConcessionToStudentBO ret_val = new ResponseAssignConcessionToStudentBO();
            try
            {
                // If HttpContext.Current or Application["Setting"] is null, this line throws, and
                // the catch reports the failure with code "0".
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objcmdExecutor = new CommandExecutor(connectionstring, true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAssignConcessionToStudentBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAssignConcessionToStudentBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@ConcessionId", DbType.Int32, objAssignConcessionToStudentBO.ConcessionId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objAssignConcessionToStudentBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both outputs are seeded with "" and 0 so they have a type and value before the
                // call; the procedure's values are read back once it finishes.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objcmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.AssignConcessionToStudent", objSpParameters);
                // Rcode is kept as text, which matches the "0" string that the catch block sets.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                ret_val.responseCode = Rcode;
                ret_val.responseMessage = Message;
                ret_val.responseObject = null;
            }
            catch (Exception e)
            {
                // An exception gives code "0" and puts the exception text in responseMessage;
                // RecordCount is also set to 0.
                ret_val.responseCode = "0";
                ret_val.RecordCount = 0;
                ret_val.responseMessage = e.Message;
            }
            return ret_val;
        }
    }
}
