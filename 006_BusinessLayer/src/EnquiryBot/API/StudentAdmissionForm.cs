/*
 * Sends one student admission form to the AddUpdateGetBhatiaclassesAdmissionForm stored procedure,
 * including contact details, guardians, address, date of birth and the chosen batch timing ids.
 * GetStudentAdmissionForm is reached through the shared _getInstance object. It converts the date
 * of birth to year-month-day form, adds the IP value, and reads back only @Rcode and @Rmessage;
 * any result rows in the data set are ignored. On failure it returns the exception's own message,
 * with responseCode "0" and a null responseObject.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.EnquiryBot.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class StudentAdmissionForm
    {
        #region " Class Variable "
        private static StudentAdmissionForm studentAdmissionForm;
        /// <summary>
        /// Builds the instance on the first read and returns that same instance from then on.
        /// </summary>
        public static StudentAdmissionForm _getInstance
        {
            get
            {
                if (studentAdmissionForm == null)
                {
                    studentAdmissionForm = new StudentAdmissionForm();
                }
                return studentAdmissionForm;
            }
        }
        #endregion

        #region " Class Properties "
        public List<StudentAdmissionFormBO> objStudentAdmissionFormBOList
        {
            get;
            set;
        }
        #endregion

        public ResponseStudentAdmissionFormBO GetStudentAdmissionForm(StudentAdmissionFormBO objStudentAdmissionFormBO)
        {
            // Left null until the procedure has run, so each exit path creates its own response
            // object.
            ResponseStudentAdmissionFormBO objResponseStudentAdmissionFormBO = null;

            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutParams = new DataSet();
                string[] outName = new string[] { "Admission from " };

                SpParameters objParamater = new SpParameters(RdbmsType.SqlServer);
                // All batch timing ids travel in this one string parameter.
                objParamater.Add("@BatchTimingIds", DbType.String, objStudentAdmissionFormBO.BatchTimingIds, ParameterDirection.Input);
                objParamater.Add("@StudentId", DbType.Int32, objStudentAdmissionFormBO.StudentId, ParameterDirection.Input);
                objParamater.Add("@BranchId", DbType.Int32, objStudentAdmissionFormBO.BranchId, ParameterDirection.Input);
                objParamater.Add("@StudentName", DbType.String, objStudentAdmissionFormBO.StudentName, ParameterDirection.Input);
                objParamater.Add("@FatherName", DbType.String, objStudentAdmissionFormBO.FatherName, ParameterDirection.Input);
                objParamater.Add("@MotherName", DbType.String, objStudentAdmissionFormBO.MotherName, ParameterDirection.Input);
                objParamater.Add("@CurrentSchool", DbType.String, objStudentAdmissionFormBO.CurrentSchool, ParameterDirection.Input);
                objParamater.Add("@GenderId", DbType.Int32, objStudentAdmissionFormBO.GenderId, ParameterDirection.Input);
                objParamater.Add("@MobileNo1", DbType.String, objStudentAdmissionFormBO.MobileNo1, ParameterDirection.Input);
                objParamater.Add("@MobileNo2", DbType.String, objStudentAdmissionFormBO.MobileNo2, ParameterDirection.Input);
                objParamater.Add("@EducationalBackground", DbType.String, objStudentAdmissionFormBO.EducationalBackground, ParameterDirection.Input);
                objParamater.Add("@LandlineNo", DbType.String, objStudentAdmissionFormBO.LandlineNo, ParameterDirection.Input);
                objParamater.Add("@AddressLine1", DbType.String, objStudentAdmissionFormBO.AddressLine1, ParameterDirection.Input);
                objParamater.Add("@AddressLine2", DbType.String, objStudentAdmissionFormBO.AddressLine2, ParameterDirection.Input);
                // DOB must match dd-MM-yyyy exactly; for example, "05-03-2010" is sent as
                // "2010-03-05". A null DOB or any other format throws before the procedure runs,
                // and the catch block returns the parse error's message.
                objParamater.Add("@DOB", DbType.String, DateTime.ParseExact(objStudentAdmissionFormBO.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objParamater.Add("@Guardian1Name", DbType.String, objStudentAdmissionFormBO.Guardian1Name, ParameterDirection.Input);
                objParamater.Add("@InsertedUserID", DbType.Int32, objStudentAdmissionFormBO.InsertedUserID, ParameterDirection.Input);
                objParamater.Add("@EmailId", DbType.String, objStudentAdmissionFormBO.EmailId, ParameterDirection.Input);
                // IsActive is taken from the BO, while CreatedOn below is always sent as null.
                objParamater.Add("@IsActive", DbType.Int32, objStudentAdmissionFormBO.IsActive, ParameterDirection.Input);
                objParamater.Add("@CreatedBy", DbType.String, objStudentAdmissionFormBO.CreatedBy, ParameterDirection.Input);
                objParamater.Add("@CreatedOn", DbType.String, DBNull.Value , ParameterDirection.Input);
                objParamater.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParamater.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamater.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // dsOutParams is filled but never read afterwards, so RecordCount stays unset on
                // success.
                objCommand.ExecuteDataSet(
                        CommandType.StoredProcedure,
                        "[dbo].[AddUpdateGetBhatiaclassesAdmissionForm]",
                        dsOutParams,
                        outName,
                        objParamater);
                string rCode = Convert.ToString(objParamater.GetOutputParamValue("@Rcode"));
                String rMessage = Convert.ToString(objParamater.GetOutputParamValue("@Rmessage"));
                objResponseStudentAdmissionFormBO = new ResponseStudentAdmissionFormBO();
              
                    objResponseStudentAdmissionFormBO.responseCode = rCode;
                    objResponseStudentAdmissionFormBO.responseMessage = rMessage;
                    // responseObject gets whatever objStudentAdmissionFormBOList holds at that
                    // moment. This method never fills that property, so it is null unless
                    // something else assigned it.
                    objResponseStudentAdmissionFormBO.responseObject = objStudentAdmissionFormBOList;                
                
            }

            catch (Exception ex)
            {
                // Here ex.Message reaches the caller, for example the FormatException text when
                // DOB doesn't match dd-MM-yyyy.
                objResponseStudentAdmissionFormBO = new ResponseStudentAdmissionFormBO();
                objResponseStudentAdmissionFormBO.responseCode = "0";
                objResponseStudentAdmissionFormBO.responseMessage = ex.Message;
                objResponseStudentAdmissionFormBO.responseObject = null;
                return objResponseStudentAdmissionFormBO;
            }
            return objResponseStudentAdmissionFormBO;
        }
    }
}
