/*
 * Saves or fetches event attendance records through the [GatePass].[AddUpdateGetEventAttendance]
 * procedure and returns them with a row count. The caller's Action picks the inputs sent: "save",
 * in any letter case, passes UniqueId, EventId, OutDateTime, IsActive and CreatedBy, while any
 * other action passes only UniqueId. Rows of the first result table become EventAttendanceBO items
 * that join attendance times with registration details such as address, travel and medical fields.
 * The procedure's @Rcode and @Rmessage are copied into the response, and an exception becomes code
 * "0" with the exception message.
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
    public class EventAttendance
    {
        /// <summary>
        /// Backing field for _getInstance; set on the first read and reused after that.
        /// </summary>
        private static EventAttendance eventAttendance;
        public static EventAttendance _getInstance
        {
            get
            {
                if (eventAttendance == null)
                {
                    eventAttendance = new EventAttendance();
                }
                return eventAttendance;
            }
        }
        /// <summary>
        /// AddUpdateGetEventAttendance does not write this property; it builds and returns a local
        /// list of the same name.
        /// </summary>
        public List<EventAttendanceBO> objEventAttendanceBOList { get; set; }

        /// <summary>
        /// The response object is created before the try, so the catch only overwrites the code,
        /// the count and the message. responseObject is set only when at least one row comes back.
        /// </summary>
        public ResponseEventAttendanceBO AddUpdateGetEventAttendance(EventAttendanceBO objEventAttendanceBO)
        {
            ResponseEventAttendanceBO objResponseEventAttendanceBO = new ResponseEventAttendanceBO();
            string responseCode;
            string responseMessage;
            try
            {
                // Needs an ASP.NET request context; with no HttpContext.Current this line throws
                // and the catch reports code "0".
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "Event Attendance" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objEventAttendanceBO.Action, ParameterDirection.Input);
                // Action.ToLower() throws on a null Action, which ends the call in the catch.
                // "Save" and "SAVE" both select this branch.
                if (objEventAttendanceBO.Action.ToLower() == ("save"))
                {
                    // @Id and @EnterDateTime are DBNull in both branches, so no id or entry time
                    // is ever sent. Both branches add the same seven inputs in the same order.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@UniqueId", DbType.String, objEventAttendanceBO.UniqueId, ParameterDirection.Input);
                    objSpParameters.Add("@EventId", DbType.String, objEventAttendanceBO.EventId, ParameterDirection.Input);
                    objSpParameters.Add("@EnterDateTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutDateTime", DbType.String, objEventAttendanceBO.OutDateTime, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.String, objEventAttendanceBO.IsActive, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objEventAttendanceBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Any other action, such as a fetch, sends only Action and UniqueId with real
                    // values; every other input is DBNull.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@UniqueId", DbType.String, objEventAttendanceBO.UniqueId, ParameterDirection.Input);
                    objSpParameters.Add("@EventId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@EnterDateTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@OutDateTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                    objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[AddUpdateGetEventAttendance]", ds, Tables, objSpParameters);

                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EventAttendanceBO> objEventAttendanceBOList = new List<EventAttendanceBO>();
                if (ds != null)
                {
                    // Tables[0] is read without checking Tables.Count. If the procedure returns no
                    // result set, this index throws and the catch answers with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        { 
                            // Every named column must exist in the row, or the indexer throws. Id
                            // goes through Convert.ToInt32, so a DBNull Id fails the whole call,
                            // while DBNull text columns become empty strings.
                            objEventAttendanceBOList.Add(new EventAttendanceBO() { Id = Convert.ToInt32(dr["Id"]), UniqueId = Convert.ToString(dr["UniqueId"]), EventId = Convert.ToString(dr["EventId"]), EnterDateTime = Convert.ToString(dr["EnterDateTime"]), OutDateTime = Convert.ToString(dr["OutDateTime"]), IsActive = Convert.ToString(dr["IsActive"]), TimeStamp = Convert.ToString(dr["TimeStamp"]), DistrictNumber = Convert.ToString(dr["DistrictNumber"]), InnerWheelName = Convert.ToString(dr["InnerWheelName"]), PostHeldPast = Convert.ToString(dr["PostHeldPast"]), PostHeldPresent = Convert.ToString(dr["PostHeldPresent"]), InnerWheelClubName = Convert.ToString(dr["InnerWheelClubName"]), Email = Convert.ToString(dr["Email"]), Address = Convert.ToString(dr["Address"]), City = Convert.ToString(dr["City"]), State = Convert.ToString(dr["State"]), PostalCode = Convert.ToString(dr["PostalCode"]), Country = Convert.ToString(dr["Country"]), WhtsappNumber = Convert.ToString(dr["WhtsappNumber"]), MobileNo = Convert.ToString(dr["MobileNo"]), ModeofTravel = Convert.ToString(dr["ModeofTravel"]), DateOfArrival = Convert.ToString(dr["DateOfArrival"]), ArrivalTime = Convert.ToString(dr["ArrivalTime"]), DateOfDeparture = Convert.ToString(dr["DateOfDeparture"]), DepartureTime = Convert.ToString(dr["DepartureTime"]), InCaseOfMedicalEmergency = Convert.ToString(dr["InCaseOfMedicalEmergency"]), MedicalInsurance = Convert.ToString(dr["MedicalInsurance"]), Remarks = Convert.ToString(dr["Remarks"]), Status = Convert.ToString(dr["Status"]) });
                        }
                        objResponseEventAttendanceBO.responseObject = objEventAttendanceBOList;
                        objResponseEventAttendanceBO.responseCode = responseCode;
                        // RecordCount equals the number of rows mapped: 3 rows give a list of 3
                        // items and a RecordCount of 3.
                        objResponseEventAttendanceBO.RecordCount = ds.Tables[0].Rows.Count;

                        objResponseEventAttendanceBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message still go out, RecordCount
                        // is 0, and responseObject is not assigned.
                        objResponseEventAttendanceBO.responseMessage = responseMessage;
                        objResponseEventAttendanceBO.responseCode = responseCode;
                        objResponseEventAttendanceBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch does not touch responseObject, since it can only have been set after
                // every row mapped without error.
                objResponseEventAttendanceBO.responseCode = "0";
                objResponseEventAttendanceBO.RecordCount = 0;
                objResponseEventAttendanceBO.responseMessage = ex.Message;
            }
            return objResponseEventAttendanceBO;
        }

    }
}
