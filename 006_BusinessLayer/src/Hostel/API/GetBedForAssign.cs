/*
 * Fetches bed rows for a branch through dbo.GetBedForAssign2 and maps each one into a
 * GetBedForAssignBO with its block, building, floor, room and category. Only Action and BranchId
 * are taken from the caller's object. AddUpdateGetBedForAssign on the _getInstance object returns
 * the procedure's code and message with the list. It also stores the list in
 * objGetBedForAssignBOList, and any exception becomes code "0".
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.Hostel.API
{
    public class GetBedForAssign
    {
        /// <summary>
        /// Built on the first _getInstance read and shared by every later caller.
        /// </summary>
        private static GetBedForAssign getBedForAssign;

        public static GetBedForAssign _getInstance
        {
            get
            {
                if (getBedForAssign == null)
                {
                    getBedForAssign = new GetBedForAssign();
                }
                return getBedForAssign;
            }
        }

        /// <summary>
        /// Holds the list from the latest call that reached the mapping step.
        /// </summary>
        public List<GetBedForAssignBO> objGetBedForAssignBOList { get; set; }

        public ResponseGetBedForAssignBO AddUpdateGetBedForAssign(GetBedForAssignBO objGetBedForAssignBO)
        {
            ResponseGetBedForAssignBO response = new ResponseGetBedForAssignBO();
            try
            {
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsEmployeeDetails = new DataSet();
                string[] tableNames = { "GetBedForAssign" };
                dal.SpParameters spParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is passed as given, with no case handling or branching in this method.
                spParam.Add("@Action", System.Data.DbType.String, objGetBedForAssignBO.Action, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, objGetBedForAssignBO.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.GetBedForAssign2", dsEmployeeDetails, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<GetBedForAssignBO> bedList = new List<GetBedForAssignBO>();
                objGetBedForAssignBOList = bedList;
                if (dsEmployeeDetails != null)
                {
                    // Tables[0] throws if no table came back, and the catch reports it.
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
                        {
                            // BedNo is converted with Convert.ToInt32 while RoomNo stays text; a
                            // DBNull in any Int32 column throws, and a DBNull in a text column
                            // becomes an empty string.
                            bedList.Add(new GetBedForAssignBO
                            {
                                BedId = Convert.ToInt32(dr["BedId"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                BedNo = Convert.ToInt32(dr["BedNo"])
                            });
                        }
                        response.responseObject = bedList;
                        response.responseCode = responseCode;
                        // RecordCount matches the number of beds just mapped.
                        response.RecordCount = dsEmployeeDetails.Tables[0].Rows.Count;
                        response.responseMessage = responseMessage;
                    }
                    else
                    {
                        // No rows still passes on the procedure's code.
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" together with the exception text marks a failed call, and
                // responseObject stays unset.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
