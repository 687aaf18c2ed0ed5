/*
 * Assigns a route to one student by calling Fee.AssignRouteToStudent through the dal executor,
 * then returns the procedure's @Rcode and @Rmessage. Exceptions become responseCode "0" with the
 * exception text. The class is reached through a lazily created shared instance.
 */
using System;
using System.Data;
using System.Collections;
using BusinessLayer.GALMEVIO.BO;
using System.Web;
using db = dal;
using BusinessLayer.CommonClass;
using Newtonsoft.Json;

namespace BusinessLayer.GALMEVIO.API
{
    public class AssignRouteToStudent
    {
        /// <summary>
        /// Created on the first read of _getInstance and then shared by every caller that uses that
        /// property.
        /// </summary>
        static AssignRouteToStudent objectAssignRouteToStudent = null;
        public static AssignRouteToStudent _getInstance
        {
            get
            {
                if (objectAssignRouteToStudent == null)
                    objectAssignRouteToStudent = new AssignRouteToStudent();
                return objectAssignRouteToStudent;
            }
        }

        /// <summary>
        /// Returns the value boxed as object so it can be passed straight to SpParameters.Add. Null
        /// becomes defaultValue: for example, null gives 0 and 17 gives 17.
        /// </summary>
        object GetIntOrDefault(int? value, int defaultValue=0)
        {
            return value == null ? defaultValue : value;
        }

        /// <summary>
        /// Sends branch, student, route, creator and caller IP as inputs and reads no result set,
        /// so responseObject is always null on success.
        /// </summary>
        public ResponseAssignRouteToStudentBO UpdateAssignRoute(AssignRouteToStudentBO objAssignRouteToStudentBO)
        {
            ResponseAssignRouteToStudentBO objResponseBO = new ResponseAssignRouteToStudentBO();
            try
            {
                DataSet dsUser = new DataSet();
                Hashtable hashtable = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtCompare = new DataTable();

                db.CommandExecutor objCommandExecutor = new db.CommandExecutor(connectionString, true);

                db.SpParameters objSpParameter = new db.SpParameters(db.RdbmsType.SqlServer);

                objSpParameter.Add("@BranchId", DbType.Int32, objAssignRouteToStudentBO.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@StudentId", DbType.Int32, objAssignRouteToStudentBO.StudentId, ParameterDirection.Input);
                objSpParameter.Add("@RouteId", DbType.Int32, objAssignRouteToStudentBO.RouteId, ParameterDirection.Input);
                // CreatedBy is nullable; a missing creator is sent as 0 rather than as DBNull.
                objSpParameter.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objAssignRouteToStudentBO.CreatedBy), ParameterDirection.Input);
                objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.AssignRouteToStudent", objSpParameter);

                // Convert.ToString turns a null or DBNull output into "".
                string r_code = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string r_msg = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseCode = r_code;
                objResponseBO.responseMessage = r_msg;
                objResponseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // The response gets "0" and the exception text instead of the procedure's result.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

    }
}
