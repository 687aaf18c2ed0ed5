/*
 * Sends enquiry id, branch, class, admission type and a date range to the
 * SaveUpdateGetWhatsappMessageStudent procedure and maps the returned student enquiry rows into a
 * response. Callers get the shared instance from _getInstance. The method takes every value from
 * the first item of ObjectWhatsappStudentList, runs the procedure, and wraps all rows in one
 * WhatsappMessageStudentBO together with the @Rcode and @Rmessage outputs. Any exception becomes
 * responseCode "0" with the exception text.
 */
using dal;
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Globalization;
using BusinessLayer.VALRIVEX.BO;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.API
{
    public class WhatsappMessageStudent
    {
        /// <summary>
        /// Backs _getInstance and stays shared for the life of the application domain once created.
        /// </summary>
        private static WhatsappMessageStudent objectWhatsappMessageStudent;

        public static WhatsappMessageStudent _getInstance
        {
            get
            {
                // Made on first access and reused afterwards; per-call data lives in locals only.
                if (objectWhatsappMessageStudent == null) { objectWhatsappMessageStudent = new WhatsappMessageStudent(); }
                return objectWhatsappMessageStudent;
            }
        }

        /// <summary>
        /// Not used by the method below: each call fills a local list of its own.
        /// </summary>
        public List<WhatsappStudent> objWhatsappStudentList = new List<WhatsappStudent>();

        /// <summary>
        /// Save/Update/GET WhatsappMessageStudent
        /// </summary>
        /// <returns>ResponseWhatsappMessageStudentBO</returns>
        public ResponseWhatsappMessageStudentBO SaveUpdateGetWhatsappMessageStudent(WhatsappMessageStudentBO objWhatsappMessageStudentBO)
        {
            ResponseWhatsappMessageStudentBO objResponseWhatsappMessageStudentBO = null;

            try
            {
                Hashtable htbIdName = new Hashtable();
                // Reads the connection string from Application["Setting"], which needs a current
                // HTTP request; a failure here is caught and returned as code "0".
                CommandExecutor ceObject = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The table name given to ExecuteDataSet differs from the procedure name, but only
                // ds.Tables[0] is read, so the mapping does not depend on it.
                String[] strArrTablesName = new String[] { "StudentEnquiryMaster" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                // Unlike the other WhatsApp calls, there is no branching on Action: the same
                // parameters are sent for every action value.
                oSpParameters.Add("@Action", DbType.String, objWhatsappMessageStudentBO.Action, ParameterDirection.Input);
                // Every value comes from element 0 of ObjectWhatsappStudentList; an empty list
                // throws ArgumentOutOfRangeException and the call returns code "0".
                oSpParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].StudentEnquiryMasterId, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].BranchId, ParameterDirection.Input);
                // The procedure's @ClassId is fed from the item's ClassIdEnquiryFor.
                oSpParameters.Add("@ClassId", DbType.Int32, objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].ClassIdEnquiryFor, ParameterDirection.Input);
                oSpParameters.Add("@AdmissionType", DbType.String, objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].AdmissionType, ParameterDirection.Input);

                // Because there is no per-action path, FromDate and ToDate must be exact
                // dd-MM-yyyy strings on every call; a null or differently shaped value throws and
                // the call returns code "0".
                DateTime FromDate = DateTime.ParseExact(objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objWhatsappMessageStudentBO.ObjectWhatsappStudentList[0].ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                // Sent as yyyy-MM-dd text with the same day, month and year, only reordered.
                oSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                oSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ceObject.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateGetWhatsappMessageStudent", ds, strArrTablesName, oSpParameters);

                string strResponseCode = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<WhatsappStudent> objWhatsappStudentList = new List<WhatsappStudent>();
                if (ds != null)
                {
                    // Only a one-table result is mapped; otherwise the response keeps code and
                    // message with RecordCount 0 and a null responseObject.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ClassIdEnquiryFor and ClassEnquiryFor are the only columns guarded
                            // against DBNull, falling back to 0 and an empty string. A DBNull
                            // BranchId or StudentEnquiryMasterId still makes Convert.ToInt32 throw
                            // and returns code "0".
                            objWhatsappStudentList.Add(new WhatsappStudent()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),

                                StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] == DBNull.Value ? 0 : dr["ClassIdEnquiryFor"]),
                                ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] == DBNull.Value ? "" : dr["ClassEnquiryFor"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                RegistrationStatus = Convert.ToString(dr["RegistrationStatus"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"])
                            });
                        }

                        // All rows go into one WhatsappMessageStudentBO; for example, four rows
                        // give one wrapped list of four items and RecordCount 4.
                        objResponseWhatsappMessageStudentBO = new ResponseWhatsappMessageStudentBO();
                        List<WhatsappMessageStudentBO> lstWhatsappMessageStudentBO = new List<WhatsappMessageStudentBO>();
                        lstWhatsappMessageStudentBO.Add(new WhatsappMessageStudentBO()
                        {
                            ObjectWhatsappStudentList = objWhatsappStudentList
                        });

                        objResponseWhatsappMessageStudentBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageStudentBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageStudentBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseWhatsappMessageStudentBO.responseObject = lstWhatsappMessageStudentBO;
                    }
                    else
                    {
                        objResponseWhatsappMessageStudentBO = new ResponseWhatsappMessageStudentBO();
                        objResponseWhatsappMessageStudentBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageStudentBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageStudentBO.RecordCount = 0;
                        objResponseWhatsappMessageStudentBO.responseObject = null;
                    }
                }
                return objResponseWhatsappMessageStudentBO;
            }
            catch (Exception ex)
            {
                // Errors are returned, not thrown, with code "0" and the exception text;
                // RecordCount is left unset.
                objResponseWhatsappMessageStudentBO = new ResponseWhatsappMessageStudentBO();
                objResponseWhatsappMessageStudentBO.responseCode = "0";
                objResponseWhatsappMessageStudentBO.responseMessage = ex.Message;
                objResponseWhatsappMessageStudentBO.responseObject = null;
                return objResponseWhatsappMessageStudentBO;
            }
        }
    }
}
