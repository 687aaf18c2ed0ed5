/*
 * Fetches floor records through the usp_BindFloor stored procedure and returns them as a list of
 * BO.FloorMaster objects inside a ResponseFloorMaster, following the same connect, bind, execute
 * and map steps as FineTypeStore. The class is reached through a lazily created shared instance.
 * Errors come back as code "0" with the exception message rather than being thrown.
 */
using BusinessLayer.LMSAPP.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using dal;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public class FloorMaster
    {
        /// <summary>
        /// Shared instance field; it stays null until _getInstance is first read.
        /// </summary>
        private static FloorMaster floormaster;

        /// <summary>
        /// Creates the instance on first access and returns the same object on every later access.
        /// </summary>
        public static FloorMaster _getInstance
        {
            get
            {
                if (floormaster == null)
                {
                    floormaster = new FloorMaster();
                }
                return floormaster;
            }
        }

        /// <summary>
        /// The fully qualified BO name is needed because, inside this class, the bare name
        /// FloorMaster refers to the class itself and not to the business object.
        /// </summary>
        private List<BusinessLayer.LMSAPP.BO.FloorMaster> objfloorList { get; set; }

        /// <summary>
        /// Looks up floors for the given FloorID; the response carries the procedure's code and
        /// message plus the mapped floors.
        /// </summary>
        public ResponseFloorMaster GetFloorList(BusinessLayer.LMSAPP.BO.FloorMaster objFloorMaster)
        {
            try
            {
                // Needs a live web request: without HttpContext.Current, reading application state
                // throws and the catch returns code "0".
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(connectionstring, true);
                DataSet dataSet = new DataSet();

                string[] tableNames = new string[] { "FloorMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // The floor ID is bound as a string parameter, while the rows read back convert
                // FloorID to Int32.
                objSpPara.Add("@floorId", DbType.String, objFloorMaster.FloorID, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindFloor", dataSet, tableNames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.LMSAPP.BO.FloorMaster> objfloorList = new List<BusinessLayer.LMSAPP.BO.FloorMaster>();

                if (dataSet != null)
                {
                    // Floors are mapped only when the DataSet holds exactly one table; otherwise
                    // the list is empty, but the code and message are still returned.
                    if (dataSet.Tables.Count == 1)
                    {
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {
                            // A DBNull FloorID or IsActive makes Convert throw, and the whole call
                            // then returns code "0" with no floors.
                            objfloorList.Add(new BusinessLayer.LMSAPP.BO.FloorMaster
                            {
                                FloorID = Convert.ToInt32(row["FloorID"]),
                                FloorName = Convert.ToString(row["FloorName"]),
                                FloorDesc = Convert.ToString(row["FloorDesc"]),
                                IsActive = Convert.ToBoolean(row["IsActive"])
                            });
                        }
                    }
                }

                return new ResponseFloorMaster
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objfloorList
                };
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failure response with a null responseObject, so callers must check for null
                // before using the list.
                return new ResponseFloorMaster
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
