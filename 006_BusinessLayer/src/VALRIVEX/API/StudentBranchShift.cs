/*
 * Moves a student to another branch by passing the target branch, class, section, route, fee group
 * and remarks to the ShiftStudentBranch stored procedure. Nothing is read back except the @Rcode
 * and @Rmessage output parameters, which are copied into the response. An exception yields code
 * "0" with its message. This class does not derive from Common, but it uses the same lazily
 * created shared instance as the other API classes.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Diagnostics;
using System.Web;
using System.Data;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public class StudentBranchShift
    {
        #region _getInstance
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and returned on every later
        /// read.
        /// </summary>
        static StudentBranchShift objStudentBranchShift;
        public static StudentBranchShift _getInstance
        {
            get      
            {
                if (objStudentBranchShift == null)
                {
                    objStudentBranchShift = new StudentBranchShift();
                }
                return objStudentBranchShift;
            }
        }
        #endregion

        #region ShiftStudentBranch
        public BusinessLayer.VALRIVEX.BO.ResponseStudentBranchShiftBO ShiftStudentBranch(BusinessLayer.VALRIVEX.BO.StudentBranchShiftBO objStudentBranchShiftBO)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                // Connection string from the "Setting" hashtable in application state; with no
                // current HttpContext this throws and the catch reports it.
                CommandExecutor objCmdExe = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
                , true);
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // All ids are sent as Int32 inputs taken straight from the business object, with
                // no checks in this method.
                objSpPara.Add("@ToBranchID", DbType.Int32, objStudentBranchShiftBO.ToBranchID, ParameterDirection.Input);
                objSpPara.Add("@StudentID", DbType.Int32, objStudentBranchShiftBO.StudentID, ParameterDirection.Input);
                objSpPara.Add("@ClassID", DbType.Int32, objStudentBranchShiftBO.ClassID, ParameterDirection.Input);
                objSpPara.Add("@SectionID", DbType.Int32, objStudentBranchShiftBO.SectionID, ParameterDirection.Input);
                objSpPara.Add("@RouteId", DbType.Int32, objStudentBranchShiftBO.RouteId, ParameterDirection.Input);
                objSpPara.Add("@FeeGroup", DbType.Int32, objStudentBranchShiftBO.FeeGroup, ParameterDirection.Input);
                objSpPara.Add("@Remarks", DbType.String, objStudentBranchShiftBO.Remarks, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read here; whether the shift went through is known only from
                // the code and message the procedure sets.
                objCmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "ShiftStudentBranch", objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                // The response carries only the code and message.
                BusinessLayer.VALRIVEX.BO.ResponseStudentBranchShiftBO objStudentBranchShiftBOresult = new BusinessLayer.VALRIVEX.BO.ResponseStudentBranchShiftBO();
                objStudentBranchShiftBOresult.responseMessage = strRMessage;
                objStudentBranchShiftBOresult.responseCode = strRCode;
                return objStudentBranchShiftBOresult;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                BusinessLayer.VALRIVEX.BO.ResponseStudentBranchShiftBO objStudentBranchShiftBOresult = new BusinessLayer.VALRIVEX.BO.ResponseStudentBranchShiftBO();
                // Code "0" marks a failure inside this method, with the exception text as the
                // message.
                objStudentBranchShiftBOresult.responseCode = "0";
                objStudentBranchShiftBOresult.responseMessage = ex.Message;
                return objStudentBranchShiftBOresult;
            }
        }
        #endregion
    }
}
