/*
 * Records a vehicle's position on a route through one stored procedure, returns the rows the
 * procedure sends back, and triggers student notifications based on the result. A lazily created
 * shared instance serves all callers and keeps the last call's mapped rows in a public list
 * property. The method sends the last list item's route id, coordinates and distance, and reads
 * back a code, a message and a reached flag. It then maps the rows and uses the row count and the
 * reached flag to decide which of two notifications to send.
 */
using BusinessLayer.CommonClass;
using System.Collections.Generic;
using System;
using System.Data;
using BusinessLayer.Transport.BO;
using dal;
using System.Web;
using System.Collections;

namespace BusinessLayer.Transport.API
{
    public class TransportLiveLocation
    {

		/// <summary>
		/// Backing field for the shared instance; it stays null until the getter first runs.
		/// </summary>
		private static TransportLiveLocation objectTransportLiveLocation;
		/// <summary>
		/// Lazily creates one shared instance with no locking; each call keeps its position and
		/// route in locals.
		/// </summary>
		public static TransportLiveLocation _getInstance
		{
			get
			{
				if (objectTransportLiveLocation == null)
				{
					objectTransportLiveLocation = new TransportLiveLocation();
				}

				return objectTransportLiveLocation;
			}
		}

		/// <summary>
		/// Overwritten by every call with the list built from that call's rows, so on the shared
		/// instance it holds the most recent call's locations.
		/// </summary>
		public List<TransportLiveLocationList> objTransportLiveLocationList { get; set; }

        /// <summary>
        /// The route id is kept in two locals, one for the procedure parameter and one for the
        /// notification calls. Reached is declared outside the try so that the check after the
        /// catch can read it.
        /// </summary>
        public ResponseTransportLiveLocationBO AddGetTransportLiveLocation(TransportLiveLocationBO objTransportLiveLocationBO)
        {
            DataSet DS = new DataSet();
            string code = "";
            string message = "";
            DataTable dt = new DataTable();
            ResponseTransportLiveLocationBO objResponseTransportLiveLocation = new ResponseTransportLiveLocationBO();
            string Latitude = "";
            string LongLatitude = "";
            int Reached = 0;
            int TrsRoute = 0;
            try
            {
                Hashtable obj = new Hashtable();

                CommandExecutor objCmdExecute = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] targetTables = { "TransportMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                int TRSRoundId = 0;
                string distance = "0";
                // Only the last list item is used; with an empty list the route id is 0, the
                // coordinates are empty, and the distance is "0".
                foreach (TransportLiveLocationList objExpense in objTransportLiveLocationBO.transportLiveLocationList)
                {
                    TRSRoundId = objExpense.TransportShiftRouteRelationId;
					TrsRoute = objExpense.TransportShiftRouteRelationId;
					Latitude = objExpense.Latitude;
					LongLatitude = objExpense.LongLatitude;
                    var UploadDateTime = objExpense.UploadDateTime;
                    distance = objExpense.Distance;
                }
                spParameters.Add("@Action", DbType.String, objTransportLiveLocationBO.Action, ParameterDirection.Input);
                spParameters.Add("@TRSRoundId", DbType.Int32, TRSRoundId, ParameterDirection.Input);
                spParameters.Add("@Latitude", DbType.String, Latitude, ParameterDirection.Input);
                spParameters.Add("@LongLatitude", DbType.String, LongLatitude, ParameterDirection.Input);
                spParameters.Add("@Distance", DbType.String, distance, ParameterDirection.Input);
                // CreatedBy is sent as a string parameter and is also passed to both notification
                // calls.
                spParameters.Add("@CreatedBY", DbType.String, objTransportLiveLocationBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // @Reached is an output flag; any nonzero value later triggers the next-terminal
                // notification.
                spParameters.Add("@Reached", DbType.Int16, 0, ParameterDirection.Output);
                 objCmdExecute.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddGetTransportLiveLocation", DS, targetTables, spParameters);
				List<TransportLiveLocationList> objTransportLiveLocationList = new List<TransportLiveLocationList>();
				this.objTransportLiveLocationList = objTransportLiveLocationList;
				code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
				// If anything before this line throws, Reached stays 0 and no next-terminal
				// notification is sent. If a later step throws, the flag is already set, so that
				// notification still goes out while the response reports an error.
				Reached = Convert.ToInt16(spParameters.GetOutputParamValue("@Reached"));
				if (DS != null)
                {
                    // Rows are mapped only when present, but unlike the expenses lookup, the
                    // response below is filled either way. Zero rows therefore give RecordCount 0,
                    // an empty wrapped list, and the procedure's own code and message.
                    if (DS.Tables[0].Rows.Count > 0)
                    {


                        foreach (DataRow DataRowShift in DS.Tables[0].Rows)
                        {
                            // Every column named below must exist in each row; a NULL TRSRoundId
                            // or Id makes Convert.ToInt32 throw, and the call ends in the catch.
                            objTransportLiveLocationList.Add(new TransportLiveLocationList
                            {
                                TransportShiftRouteRelationId = Convert.ToInt32(DataRowShift["TRSRoundId"]),
                                Id =Convert.ToInt32(DataRowShift["Id"]),
                                Latitude = Convert.ToString(DataRowShift["Latitude"]),
                                LongLatitude = Convert.ToString(DataRowShift["LongLatitude"]),
                                UploadDateTime = Convert.ToString(DataRowShift["UploadDate"]),
                                Distance = Convert.ToString(DataRowShift["Distance"]),
                            });

                        }

                    }
                    List<TransportLiveLocationBO> objTransportLiveLocationBOList = new List<TransportLiveLocationBO>();
                    objTransportLiveLocationBOList.Add(new TransportLiveLocationBO
                    {
                        transportLiveLocationList = objTransportLiveLocationList
                    });
                    objResponseTransportLiveLocation.responseCode = code;
                    objResponseTransportLiveLocation.RecordCount = DS.Tables[0].Rows.Count;
                    objResponseTransportLiveLocation.responseObject = objTransportLiveLocationBOList;
                    objResponseTransportLiveLocation.responseMessage = message;
                }
                // Exactly one returned row triggers the bus-start notification; zero rows, or two
                // or more, do not. The call runs inside the try, so a failure there turns the
                // response into an error even though the procedure has already run.
                if (objResponseTransportLiveLocation.RecordCount == 1)
                {
					SendTransportNotification objTransportNoti = new SendTransportNotification();
					objTransportNoti.SendBusStartNotificationToStudents(TrsRoute, objTransportLiveLocationBO.CreatedBy);
				}
               

            }
            catch (Exception ex)
            {
                // A failure leaves responseObject unset and reports code "0" with the exception
                // message.
                objResponseTransportLiveLocation.responseCode = "0";
                objResponseTransportLiveLocation.responseMessage = ex.Message;
                objResponseTransportLiveLocation.RecordCount = 0;
            }
            // This check sits outside the try, so an exception from the next-terminal notification
            // reaches the caller instead of becoming an error response.
            if(Reached!=0)
            {
				SendTransportNotification objTransportNoti = new SendTransportNotification();
				objTransportNoti.SendNotificationToNextTerminalStudents(TrsRoute, objTransportLiveLocationBO.CreatedBy);
			}

            return objResponseTransportLiveLocation;

        }
    }
}
