/*
 * Runs examptc.AwardlistBRIRETEC for a branch, class and section and returns a ResponseAwardListBO
 * whose single AwardListBriretecBO holds student rows from the first result table and branch rows
 * from the second. A third table name is registered, but its rows are not read. When the first
 * table has no rows, the response carries code "0" and no object, and any exception is returned
 * the same way with its message. Like TaskProject, it reads the connection string from HttpContext
 * application state and is used through one shared instance from _getInstance.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Reportcard.API
{
    public class AwardListBRIRETEC
    {

        /// <summary>
        /// Created on the first read of _getInstance and reused after that.
        /// </summary>
        private static AwardListBRIRETEC awardlistBRIRETEC;
        public static AwardListBRIRETEC _getInstance
        {
            get
            {
                if (awardlistBRIRETEC == null)
                {
                    awardlistBRIRETEC = new AwardListBRIRETEC();
                }

                return awardlistBRIRETEC;
            }
        }

        /// <summary>
        /// These lists sit on the shared instance, so each call to GetAwardListBRIRETEC replaces them
        /// with that call's results.
        /// </summary>
        public List<StudentList> objStudentList { get; set; }
        public List<BranchList> objBranchList { get; set; }

        public ResponseAwardListBO GetAwardListBRIRETEC(AwardListBriretecBO objAwardListBriretecBO)
        {
            // Starts as null and is assigned on every path before returning: the success branch,
            // the empty-table branch and the catch each create it.
            ResponseAwardListBO responseAwardListBO = null;
            try
            {
                Hashtable hash = new Hashtable();
                // A missing HTTP context or Setting entry throws here and is reported by the
                // catch.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // Names for the three expected result tables; only the first two are mapped below.
                string[] tablesName = { "StudentMaster", "BranchMaster", "CompilesubjectToolcount" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);


                spParameters.Add("@BranchId", DbType.Int32, objAwardListBriretecBO.BranchId, ParameterDirection.Input);
                // ClassId and SectionId go as Int32 inputs beside BranchId, and no check for 0 is
                // made here.
                spParameters.Add("@ClassId", DbType.Int32, objAwardListBriretecBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objAwardListBriretecBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AwardlistBRIRETEC", ds, tablesName, spParameters);

                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // These locals share their names with the properties; the properties are pointed
                // at the same list objects first, so rows added below show up through both.
                List<StudentList> objStudentList = new List<StudentList>();
                List<BranchList> objBranchList = new List<BranchList>();
                this.objStudentList = objStudentList;
                this.objBranchList = objBranchList;
                // Everything after this depends on the first table having rows; a result with no
                // tables throws at Tables[0] and goes to the catch.
                if (ds.Tables[0].Rows.Count > 0)
                    {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Convert.ToInt32 on RollNo throws for DBNull and fails the whole call
                        // through the catch, while DBNull in the string columns becomes "".
                        objStudentList.Add(new StudentList()
                            {
                                StudentName = Convert.ToString(dr["StudentName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),

                            });
                    }
                    // Branch rows are read only when there are student rows; a missing second
                    // table throws here and goes to the catch.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objBranchList.Add(new BranchList()
                            {
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                              
                            });
                        }
                    }
                    // Both lists go into one AwardListBriretecBO, so responseObject has exactly
                    // one entry on this path.
                    List<AwardListBriretecBO> awardListBriretecBOList = new List<AwardListBriretecBO>();
                    awardListBriretecBOList.Add(new AwardListBriretecBO
                    {
                        AllStudentList = objStudentList,
                        BranchDetails = objBranchList
                    }); ;

                    responseAwardListBO = new ResponseAwardListBO();
                    responseAwardListBO.responseObject = awardListBriretecBOList;


                    if (ds.Tables.Count > 0 )
                    {
                        responseAwardListBO.responseCode = "1";
                        responseAwardListBO.responseMessage = "Show Record";
                        // RecordCount adds the rows of both tables; for example, 30 students and 1
                        // branch row give 31.
                        responseAwardListBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count; 

                    }

                    else
                    {
                        responseAwardListBO.responseCode = "0";
                        responseAwardListBO.responseMessage = "Record not found";
                        responseAwardListBO.RecordCount = 0;
                    }


                }
              else
                {

                    // With no student rows there is no response object, even if the branch table
                    // had rows, and the message is fixed text.
                    responseAwardListBO = new ResponseAwardListBO();
                    responseAwardListBO.responseCode = "0";
                    responseAwardListBO.responseMessage = "Returning value is null";
                    responseAwardListBO.responseObject = null;
                    return responseAwardListBO;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the data call or row mapping give code "0" with the exception
                // message and a null responseObject.
                responseAwardListBO = new ResponseAwardListBO();
                responseAwardListBO.responseCode = "0";
                responseAwardListBO.responseMessage = ex.Message;
                responseAwardListBO.responseObject = null;
                return responseAwardListBO;
            }
            return responseAwardListBO;
        }
    }
}
