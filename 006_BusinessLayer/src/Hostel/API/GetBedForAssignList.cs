/*
 * Calls dbo.GetBedForAssign2 with an Action and a BranchId. Each row of its first table is mapped
 * into a GetBedForAssignListBO that joins the bed's block, building, floor and room with the
 * student, class, parent, guardian and image fields. AddUpdateGetBedForAssignList on the
 * _getInstance object returns the procedure's code and message with the list, and stores that list
 * in objGetBedForAssignListBOList. Any exception, including a missing column, becomes code "0"
 * with its message.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace BusinessLayer.Hostel.API
{
    public class GetBedForAssignList
    {
        /// <summary>
        /// Static field created on the first _getInstance read and reused after that.
        /// </summary>
        private static GetBedForAssignList getBedForAssignList;

        public static GetBedForAssignList _getInstance
        {
            get
            {
                if (getBedForAssignList == null)
                {
                    getBedForAssignList = new GetBedForAssignList();
                }
                return getBedForAssignList;
            }
        }

        /// <summary>
        /// Replaced by each call's list before rows are added, so a failure partway through leaves
        /// only the rows mapped so far.
        /// </summary>
        public List<GetBedForAssignListBO> objGetBedForAssignListBOList { get; set; }

        public ResponseGetBedForAssignListBO AddUpdateGetBedForAssignList(GetBedForAssignListBO objGetBedForAssignListBO)
        {
            ResponseGetBedForAssignListBO response = new ResponseGetBedForAssignListBO();
            try
            {
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsEmployeeDetails = new DataSet();
                string[] tableNames = { "GetBedForAssign" };
                dal.SpParameters spParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Only Action and BranchId are sent; no other field of the caller's object is read
                // here.
                spParam.Add("@Action", System.Data.DbType.String, objGetBedForAssignListBO.Action, System.Data.ParameterDirection.Input);
                spParam.Add("@BranchId", System.Data.DbType.Int32, objGetBedForAssignListBO.BranchId, System.Data.ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The columns read below, such as StudentId and MobileNo2, must be present in the
                // first result table the procedure returns for this Action.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "dbo.GetBedForAssign2", dsEmployeeDetails, tableNames, spParam);

                string responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<GetBedForAssignListBO> resultList = new List<GetBedForAssignListBO>();
                objGetBedForAssignListBOList = resultList;
                if (dsEmployeeDetails != null)
                {
                    // Tables[0] throws when no table came back, and the catch reports it.
                    if (dsEmployeeDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEmployeeDetails.Tables[0].Rows)
                        {
                            // MobileNo is filled from the MobileNo2 column. BedId, StudentId,
                            // GenderId, BlockId, BuildingId, FloorId, RoomId and BedNo go through
                            // Convert.ToInt32, so a DBNull in any of them throws and ends the
                            // whole call in the catch, while DBNull in a text column becomes an
                            // empty string.
                            resultList.Add(new GetBedForAssignListBO
                            {
                                BedId = Convert.ToInt32(dr["BedId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                BlockName = Convert.ToString(dr["BlockName"]),
                                BlockId = Convert.ToInt32(dr["BlockId"]),
                                BuildingName = Convert.ToString(dr["BuildingName"]),
                                BuildingId = Convert.ToInt32(dr["BuildingId"]),
                                FloorName = Convert.ToString(dr["FloorName"]),
                                FloorId = Convert.ToInt32(dr["FloorId"]),
                                RoomNo = Convert.ToString(dr["RoomNo"]),
                                RoomId = Convert.ToInt32(dr["RoomId"]),
                                BedNo = Convert.ToInt32(dr["BedNo"]),
                                MobileNo = Convert.ToString(dr["MobileNo2"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"])
                            });
                        }
                        response.responseObject = resultList;
                        response.responseCode = responseCode;
                        // RecordCount is the number of rows mapped into resultList.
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
                // A failure gives code "0", a count of 0 and the exception text as the message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
