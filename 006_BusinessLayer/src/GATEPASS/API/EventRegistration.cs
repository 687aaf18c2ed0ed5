/*
 * Calls [GatePass].[AddUpdateGetEventRegistration] with the caller's Action and UniqueId and
 * returns the registration rows it yields, together with their count. Unlike the attendance path,
 * the same two inputs are sent for every action, so the procedure alone decides what an action
 * means. Rows of the first result table become EventRegistrationBO items carrying visitor, club,
 * contact, travel and medical fields, all read as text. The procedure's @Rcode and @Rmessage pass
 * through to the response, and an exception becomes code "0" with the exception message.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public class EventRegistration
    {
        /// <summary>
        /// Backing field for _getInstance; set on the first read and reused after that.
        /// </summary>
        private static EventRegistration eventRegistration;
        public static EventRegistration _getInstance
        {
            get
            {
                if (eventRegistration == null)
                {
                    eventRegistration = new EventRegistration();
                }
                return eventRegistration;
            }
        }
        /// <summary>
        /// AddUpdateGetEventRegistration does not fill this property; it returns a local list of
        /// the same name.
        /// </summary>
        public List<EventRegistrationBO> objEventRegistrationBOList { get; set; }

        /// <summary>
        /// responseObject is assigned only when rows are found. On an exception, the catch sets
        /// code "0", a RecordCount of 0 and the exception message, and leaves responseObject as it
        /// was.
        /// </summary>
        public ResponseEventRegistrationBO AddUpdateGetEventRegistration(EventRegistrationBO objEventRegistrationBO)
        {
            ResponseEventRegistrationBO objResponseEventRegistrationBO = new ResponseEventRegistrationBO();
            string responseCode;
            string responseMessage;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "Event Registration" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objEventRegistrationBO.Action, ParameterDirection.Input);
                // Action is neither lowercased nor checked here, unlike the attendance path, so
                // its letter case reaches the procedure unchanged.
                objSpParameters.Add("@UniqueId", DbType.String, objEventRegistrationBO.UniqueId, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[AddUpdateGetEventRegistration]", ds, Tables, objSpParameters);

                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EventRegistrationBO> objEventRegistrationBOList = new List<EventRegistrationBO>();
                if (ds != null)
                {
                    // Tables[0] is read without a count check, so a call that returns no result
                    // set throws and lands in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every column goes through Convert.ToString, so DBNull values become
                            // empty strings, but a missing column name still throws. Unlike
                            // attendance rows, no Id is mapped.
                            objEventRegistrationBOList.Add(new EventRegistrationBO() { UniqueId = Convert.ToString(dr["UniqueId"]), EventId = Convert.ToString(dr["EventId"]),VisitorName= Convert.ToString(dr["VisitorName"]),FatherName= Convert.ToString(dr["FatherName"]),IsActive= Convert.ToString(dr["IsActive"]),BranchId= Convert.ToString(dr["BranchId"]),TimeStamp= Convert.ToString(dr["TimeStamp"]), DistrictNumber = Convert.ToString(dr["DistrictNumber"]),InnerWheelName=Convert.ToString(dr["InnerWheelName"]), PostHeldPast = Convert.ToString(dr["PostHeldPast"]), PostHeldPresent = Convert.ToString(dr["PostHeldPresent"]), InnerWheelClubName = Convert.ToString(dr["InnerWheelClubName"]), Email = Convert.ToString(dr["Email"]), Address = Convert.ToString(dr["Address"]), City = Convert.ToString(dr["City"]), State = Convert.ToString(dr["State"]), PostalCode = Convert.ToString(dr["PostalCode"]), Country = Convert.ToString(dr["Country"]), WhtsappNumber = Convert.ToString(dr["WhtsappNumber"]), MobileNo = Convert.ToString(dr["MobileNo"]), ModeofTravel = Convert.ToString(dr["ModeofTravel"]), DateOfArrival = Convert.ToString(dr["DateOfArrival"]), ArrivalTime = Convert.ToString(dr["ArrivalTime"]), DateOfDeparture = Convert.ToString(dr["DateOfDeparture"]), DepartureTime = Convert.ToString(dr["DepartureTime"]), InCaseOfMedicalEmergency = Convert.ToString(dr["InCaseOfMedicalEmergency"]), MedicalInsurance = Convert.ToString(dr["MedicalInsurance"]), Remarks = Convert.ToString(dr["Remarks"]), Status = Convert.ToString(dr["Status"]) });
                        }
                        objResponseEventRegistrationBO.responseObject = objEventRegistrationBOList;
                        objResponseEventRegistrationBO.responseCode = responseCode;
                        // RecordCount is the row count of that table and matches the list length:
                        // 2 rows give 2 items and a RecordCount of 2.
                        objResponseEventRegistrationBO.RecordCount = ds.Tables[0].Rows.Count;

                        objResponseEventRegistrationBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // When no rows come back, the procedure's code and message are still
                        // returned, as on the attendance path.
                        objResponseEventRegistrationBO.responseCode = responseCode;
                        objResponseEventRegistrationBO.responseMessage = responseMessage;
                        objResponseEventRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseEventRegistrationBO.responseCode = "0";
                objResponseEventRegistrationBO.RecordCount = 0;
                objResponseEventRegistrationBO.responseMessage = ex.Message;
            }
            return objResponseEventRegistrationBO;
        }
    }
}
