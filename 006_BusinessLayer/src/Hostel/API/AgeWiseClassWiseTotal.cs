/*
 * Runs one stored procedure for a branch and reshapes its result sets into a response envelope of
 * age rows and branch details. A caller gets the shared instance from _getInstance and calls
 * AddUpdateGetAgeWiseClassWiseTotal with a BO carrying BranchId. The method reads the connection
 * string from the ASP.NET application settings and executes the procedure into a DataSet. It maps
 * table 0 to AgeList rows and table 1 to BranchnameList rows, then wraps both lists in a single
 * AgeWiseClassWiseTotalBO. Any exception becomes a response with code "0", a zero count and the
 * exception message rather than being rethrown.
 */
using BusinessLayer.Hostel.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.Hostel.API
{
    public class AgeWiseClassWiseTotal
    {
        private static AgeWiseClassWiseTotal ageWiseClassWiseTotal;
        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read.
        /// </summary>
        public static AgeWiseClassWiseTotal _getInstance
        {
            get
            {
                if (ageWiseClassWiseTotal == null)
                {
                    ageWiseClassWiseTotal = new AgeWiseClassWiseTotal();
                }
                return ageWiseClassWiseTotal;
            }
        }
        /// <summary>
        /// These lists are instance state; the method below builds its results in local lists of
        /// the same names, so concurrent requests through the shared instance stay separate.
        /// </summary>
        public List<AgeWiseClassWiseTotalBO> objAgeWiseClassWiseTotalBOList { get; set; }
        public List<BranchnameList> objBranchnameList { get; set; }
        public List<AgeList> objAgeList { get; set; }
        public ResponseAgeWiseClassWiseTotalBO AddUpdateGetAgeWiseClassWiseTotal(AgeWiseClassWiseTotalBO objAgeWiseClassWiseTotalBO)
        {
            ResponseAgeWiseClassWiseTotalBO Response = new ResponseAgeWiseClassWiseTotalBO();
            try
            {
                Hashtable htblSettings = new Hashtable();
                // If HttpContext.Current or the "Setting" application entry is null, this line or
                // the next throws and the catch path reports the error, so the method only works
                // inside a live request.
                htblSettings = (Hashtable)(HttpContext.Current.Application["Setting"]);
                CommandExecutor dbExecutor = new CommandExecutor(((string)htblSettings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Passed to ExecuteDataSet together with the DataSet; the code below reads the
                // result tables by index 0 and 1, not by these names.
                string[] tablenames = new string[2] { "Student Master", "abc" };
                SpParameters includedSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Rcode and @Rmessage are output parameters; they are read again after execution,
                // and those later values are what the response carries.
                includedSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                includedSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                string Rcode = Convert.ToString(includedSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(includedSpParameters.GetOutputParamValue("@Rmessage"));
                List<AgeWiseClassWiseTotalBO> objAgeWiseClassWiseTotalBOList = new List<AgeWiseClassWiseTotalBO>();
                includedSpParameters.Add("@BranchId", DbType.Int32, objAgeWiseClassWiseTotalBO.BranchId, ParameterDirection.Input);
                dbExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AgeWiseClassWiseTotal", ds, tablenames, includedSpParameters);
                Rcode = Convert.ToString(includedSpParameters.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(includedSpParameters.GetOutputParamValue("@Rmessage"));

                objAgeWiseClassWiseTotalBOList = new List<AgeWiseClassWiseTotalBO>();
                List<BranchnameList> objBranchnameList = new List<BranchnameList>();
                
                List<AgeList> objAgeList = new List<AgeList>();
                // When there are no age rows, the response keeps a null object and a zero count,
                // with the procedure's code and message.
                Response.responseCode = Rcode;
                Response.responseMessage = Rmessage;
                // The response object is built only when table 0 has rows, so branch rows are
                // dropped if there are no age rows. If the procedure returns no tables, Tables[0]
                // throws and the catch path answers instead.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow drw in ds.Tables[0].Rows)
                    {
                        // Convert.ToString turns a DBNull Age into an empty string, but
                        // Convert.ToInt32 throws on DBNull, so a null count in any column fails
                        // the whole call into the catch block instead of becoming zero.
                        objAgeList.Add(new AgeList
                        {
                            Age = Convert.ToString(drw["Age"]),
                            I_Boy = Convert.ToInt32(drw["I_Boy"]),
                            I_Girl = Convert.ToInt32(drw["I_Girl"]),
                            II_Boy = Convert.ToInt32(drw["II_Boy"]),
                            II_Girl = Convert.ToInt32(drw["II_Girl"]),
                            III_Boy = Convert.ToInt32(drw["III_Boy"]),
                            III_Girl = Convert.ToInt32(drw["III_Girl"]),
                            IV_Boy = Convert.ToInt32(drw["IV_Boy"]),
                            IV_Girl = Convert.ToInt32(drw["IV_Girl"]),
                            V_Boy = Convert.ToInt32(drw["V_Boy"]),
                            V_Girl = Convert.ToInt32(drw["V_Girl"]),
                            VI_Boy = Convert.ToInt32(drw["VI_Boy"]),
                            VI_Girl = Convert.ToInt32(drw["VI_Girl"]),
                            VII_Boy = Convert.ToInt32(drw["VII_Boy"]),
                            VII_Girl = Convert.ToInt32(drw["VII_Girl"]),
                            VIII_Boy = Convert.ToInt32(drw["VIII_Boy"]),
                            VIII_Girl = Convert.ToInt32(drw["VIII_Girl"]),
                            IX_Boy = Convert.ToInt32(drw["IX_Boy"]),
                            IX_Girl = Convert.ToInt32(drw["IX_Girl"]),
                            X_Boy = Convert.ToInt32(drw["X_Boy"]),
                            X_Girl = Convert.ToInt32(drw["X_Girl"]),
                            XISci_Boy = Convert.ToInt32(drw["XISci_Boy"]),
                            XISCI_Girl = Convert.ToInt32(drw["XISCI_Girl"]),
                            XIComm_Boy = Convert.ToInt32(drw["XIComm_Boy"]),
                            XIComm_Girl = Convert.ToInt32(drw["XIComm_Girl"]),
                            XIArts_Boy = Convert.ToInt32(drw["XIArts_Boy"]),
                            XIArts_Girl = Convert.ToInt32(drw["XIArts_Girl"]),
                            XIISci_Boy = Convert.ToInt32(drw["XIISci_Boy"]),
                            XIISCI_Girl = Convert.ToInt32(drw["XIISCI_Girl"]),
                            XIIComm_Boy = Convert.ToInt32(drw["XIIComm_Boy"]),
                            XIIComm_Girl = Convert.ToInt32(drw["XIIComm_Girl"]),
                            XIIArts_Boy = Convert.ToInt32(drw["XIIArts_Boy"]),
                            XIIArts_Girl = Convert.ToInt32(drw["XIIArts_Girl"]),
                            TotalBoys = Convert.ToInt32(drw["TotalBoys"]),
                            TotalGirls = Convert.ToInt32(drw["TotalGirls"]),
                        });

                    }
                    // With an empty table 1 the result still carries the age rows and an empty
                    // branch list, but Tables[1] must exist or the indexer throws into the catch
                    // path.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drw1 in ds.Tables[1].Rows)
                        {
                            objBranchnameList.Add(new BranchnameList
                            {

                                DisplayBranchName = Convert.ToString(drw1["DisplayBranchName"]),

                                AffiliationNo = Convert.ToInt32(drw1["AffiliationNo"]),

                                AddressLine1 = Convert.ToString(drw1["AddressLine1"])

                            });
                        }
                    }
                    List<AgeWiseClassWiseTotalBO> objAgeWiseClassWiseTotalBODomain;
                    objAgeWiseClassWiseTotalBODomain = new List<AgeWiseClassWiseTotalBO>();
                    // When age rows exist, the response holds exactly one BO that echoes the
                    // requested BranchId and carries both lists. For example, 4 age rows and 1
                    // branch row give one element whose ageList has 4 entries and whose
                    // branchnameList has 1.
                    objAgeWiseClassWiseTotalBODomain.Add(new AgeWiseClassWiseTotalBO
                    {
                        BranchId = objAgeWiseClassWiseTotalBO.BranchId,
                        branchnameList= objBranchnameList,
                        ageList = objAgeList

                    });
                    Response.responseObject = objAgeWiseClassWiseTotalBODomain;
                    Response.responseCode = Rcode;
                    // RecordCount counts only the age rows of table 0, not the wrapping BO or the
                    // branch rows; in the example above it is 4.
                    Response.RecordCount = ds.Tables[0].Rows.Count;
                    Response.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Failure response: responseObject stays null, and any code or message already set
                // from the procedure is replaced by "0" and the exception text.
                Response.responseCode = "0";
                Response.RecordCount = 0;
                Response.responseMessage = ex.Message;
            }
            return Response;

        }
    }
}
