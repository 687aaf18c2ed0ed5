/*
 * Runs three SQL Server stored procedures through the data-access layer and maps their result
 * tables into business objects for an API response. The two consolidation reports send branch,
 * class and section ids, read three result tables (student rows, fee rows, remark rows), and wrap
 * the three mapped lists in one FeeConsolidateBO inside the response. The reconciliation method
 * packs caller-supplied payment rows into a table-valued parameter and maps two result tables of
 * mismatched and unknown challans. Each call reads the connection string from the application-wide
 * "Setting" hashtable, so it needs a current HTTP request. Every method catches any exception and
 * returns responseCode "0" with the exception message instead of throwing.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Has no explicit constructor, so the implicit public one still allows new instances besides
    /// the shared one from _getInstance; the methods read no instance state, so either way behaves
    /// the same.
    /// </summary>
    public class FeeConsolidate
    {
        #region public Property
        /// <summary>
        /// Null until the first read of _getInstance, then holds the shared instance for the life
        /// of the application domain.
        /// </summary>
        private static FeeConsolidate onjectFeeConsolidate;
        /// <summary>
        /// The first read creates the instance, and later reads return that same object. The
        /// methods below build their lists in locals and do not set the list properties.
        /// </summary>
        public static FeeConsolidate _getInstance
        {
            get { if (onjectFeeConsolidate == null) { onjectFeeConsolidate = new FeeConsolidate(); } return onjectFeeConsolidate; }
        }

        /// <summary>
        /// Not set by the report methods, which build these three lists in locals for each call
        /// and hand them to the response.
        /// </summary>
        public List<FeeDetailsNewList> objFeeDetailsNewList { get; set; }
        public List<FeeConsolidateList> objFeeConsolidateList { get; set; }
        public List<FeeDetailsRemarksList> objFeeDetailsRemarksList { get; set; }

        public ResponseFeeConsolidateBO GetFeeConsolidate(FeeConsolidateBO objFeeConsolidateBO)
        {
            ResponseFeeConsolidateBO responseFeeConsolidateBO = new ResponseFeeConsolidateBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                // Casts the application "Setting" entry to a Hashtable and its "ConnectionString"
                // entry to a string; outside a request HttpContext.Current is null, and the
                // resulting exception ends in the catch below.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Names handed to the executor in result order; the mapping below reads tables by
                // index, not by these names.
                string[] tables = new string[]
                {
                    "StudentDetails",
                    "FeeDetails",
                    "NewTbl"
                };

                // Parameter names must match the procedure's declared parameters; the two output
                // parameters are read back after execution.
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objFeeConsolidateBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objFeeConsolidateBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SecId", DbType.Int32, objFeeConsolidateBO.SecId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                

                // Fills dataSet from the procedure; the indexing below expects at least three
                // result tables, and a missing one makes Tables[n] throw IndexOutOfRangeException,
                // which lands in the catch.
                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Fee.FeeConsolidate", dataSet, tables, spParameters);
                List<FeeConsolidateList> objFeeConsolidateList = new List<FeeConsolidateList>();
                List<FeeDetailsNewList> objFeeDetailsNewList = new List<FeeDetailsNewList>();
                List<FeeDetailsRemarksList> objFeeDetailsRemarksList = new List<FeeDetailsRemarksList>();

                // Read only after execution, when the output values are set; Convert.ToString
                // turns null or DBNull into an empty string rather than throwing.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                if (dataSet != null)
                {
                    List<FeeConsolidateBO> list;

                    // Remark rows keyed by the "Studentid" column, stored as RStudentID alongside
                    // ChallanNo.
                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[2].Rows)
                        {
                            objFeeDetailsRemarksList.Add(new FeeDetailsRemarksList()
                            {

                                RStudentID = Convert.ToString(dr["Studentid"]),
                                ChallanNo = Convert.ToString(dr["ChallanNo"]),
                                Remarks = Convert.ToString(dr["Remarks"])



                            });
                        }
                    }
                    // Each fee head is read by a column name that includes spaces and symbols,
                    // such as "Running & Maintenance Charges" and "Security(Ref.)"; these must
                    // match the procedure's output exactly or the row indexer throws and the whole
                    // call returns code "0". Every value is kept as a string, so DBNull amounts
                    // become empty strings, not zero.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            objFeeConsolidateList.Add(new FeeConsolidateList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                Months = Convert.ToString(dr["Months"]),
                                ChallanType = Convert.ToString(dr["ChallanType"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                QuarterId = Convert.ToString(dr["QuarterId"]),
                                Challan = Convert.ToString(dr["Challan"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ClearDate = Convert.ToString(dr["ClearDate"]),
                                TransactionId = Convert.ToString(dr["TransactionId"]),
                                ChequeNo = Convert.ToString(dr["ChequeNo"]),

                                AdmissionFee = Convert.ToString(dr["Admission Fee"]),
                                Arrear = Convert.ToString(dr["Arrear"]),
                                Bonafide = Convert.ToString(dr["Bonafide"]),
                                DiaryandIDcardCharges = Convert.ToString(dr["Diary and ID card Charges"]),
                                LateFine = Convert.ToString(dr["Late Fine"]),
                                Migration = Convert.ToString(dr["Migration"]),
                                MISC = Convert.ToString(dr["MISC"]),
                                Other = Convert.ToString(dr["Other"]),
                                Preliminary = Convert.ToString(dr["Preliminary"]),
                                ProspectusFee = Convert.ToString(dr["Prospectus Fee"]),
                                RegistrationFee = Convert.ToString(dr["Registration Fee"]),
                                RunningMaintenanceCharges = Convert.ToString(dr["Running & Maintenance Charges"]),
                                Security = Convert.ToString(dr["Security(Ref.)"]),
                                StudentActivityFee = Convert.ToString(dr["Student Activity Fee"]),
                                TransferCertificate = Convert.ToString(dr["Transfer Certificate"]),
                                Transport = Convert.ToString(dr["Transport"]),
                                TransportFee = Convert.ToString(dr["Transport Fee"]),
                                TuitionFee = Convert.ToString(dr["Tuition Fee"]),
                                Total = Convert.ToString(dr["Total"]),
                                TotalDue=Convert.ToString(dr["TotalDue"]),

                            });
                        }
                    }
                    // BranchId goes through Convert.ToInt32, which throws on DBNull, so a null
                    // BranchId fails the whole call; the "StudentId" column lands in
                    // StudentMasterId.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            objFeeDetailsNewList.Add(new FeeDetailsNewList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentMasterId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                IsActive = Convert.ToString(dr["IsActive"]),



                            });
                        }
                    }
                    list = new List<FeeConsolidateBO>();



                    // The response carries a single-element list; empty result tables give empty
                    // lists here, not null.
                    list.Add(new FeeConsolidateBO()
                    {
                        feeDetailsNewList = objFeeDetailsNewList,
                        feeConsolidateList = objFeeConsolidateList,
                        feeDetailsRemarksList = objFeeDetailsRemarksList
                    });

                    responseFeeConsolidateBO.responseCode = responseCode;
                    // Remark rows are not counted; for example 30 student rows and 45 fee rows
                    // give RecordCount 75 whatever table 2 holds.
                    responseFeeConsolidateBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count;
                    responseFeeConsolidateBO.responseObject = list;
                    responseFeeConsolidateBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set on this path, so callers see whatever default the
                // response object has.
                responseFeeConsolidateBO.responseCode = "0";
                responseFeeConsolidateBO.RecordCount = 0;
                responseFeeConsolidateBO.responseMessage = ex.Message;
            }
            return responseFeeConsolidateBO;
        }


        /// <summary>
        /// SaveFeeReconciliation builds these lists in locals and does not set these properties.
        /// FeeReconciliationList2 holds the amount mismatches and FeeReconciliationList holds the
        /// unknown challans.
        /// </summary>
        public List<FeeReconciliationList> objFeeReconciliationList { get; set; }
        public List<FeeReconciliationList2> objFeeReconciliationList2 { get; set; }
        public ResponseFeeConsolidateBO SaveFeeReconciliation(FeeConsolidateBO objFeeConsolidateBO)
        {
            ResponseFeeConsolidateBO responseFeeConsolidateBO = new ResponseFeeConsolidateBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Order matters: the first result table is read as Tables[0] into
                // FeeReconciliationList2, the second as Tables[1] into FeeReconciliationList.
                string[] tables = new string[]
                {
                    "AmountNotMatch",
                    "ChallanNotFound"
                    
                };

                // Columns added without a type default to string, so each value is stored as its
                // string form; the column order must match the SQL table type, since rows are
                // added by position.
                DataTable FeeTVP = new DataTable();
                FeeTVP.Columns.Add("ChallanNo");
                FeeTVP.Columns.Add("PaidAmount");
                FeeTVP.Columns.Add("PaidDate");
                FeeTVP.Columns.Add("ClearDate");


                foreach (var item in objFeeConsolidateBO.FeeTVP)
                {
                    // Values go in by position in the same order as the columns: ChallanNo,
                    // PaidAmount, PaidDate, ClearDate.
                    FeeTVP.Rows.Add(item.ChallanNo, item.PaidAmount, 
                        item.PaidDate, 
                        item.ClearDate
                        );
                }

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFeeConsolidateBO.Action, ParameterDirection.Input);




                // Action is compared lower-cased, so "Check" and "CHECK" both match; a null Action
                // throws here and returns code "0". For "check" and "save" the method adds the
                // same BranchId and table parameter; any other action sends only Action, CreatedBy
                // and the outputs.
                if (objFeeConsolidateBO.Action.ToLower() == "check")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objFeeConsolidateBO.BranchId, ParameterDirection.Input);
                    spParameters.AddSQL("@Feetvp", SqlDbType.Structured, FeeTVP, ParameterDirection.Input);
                }
                else if (objFeeConsolidateBO.Action.ToLower() == "save")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objFeeConsolidateBO.BranchId, ParameterDirection.Input);
                    spParameters.AddSQL("@Feetvp", SqlDbType.Structured, FeeTVP, ParameterDirection.Input);
                }

                // CreatedBy and the output parameters are added for every action, after the
                // action-specific ones.
                spParameters.Add("@CreatedBy", DbType.String, objFeeConsolidateBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                
                // As in the report methods, fewer than two result tables makes the Tables[1]
                // access below throw into the catch.
                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Fee.Feereconciliation", dataSet, tables, spParameters);
                List<FeeReconciliationList> objFeeReconciliationList = new List<FeeReconciliationList>();
                List<FeeReconciliationList2> objFeeReconciliationList2 = new List<FeeReconciliationList2>();




                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                if (dataSet != null)
                {
                    List<FeeConsolidateBO> list;

                    // PaidAmount goes through Convert.ToInt32: DBNull throws, and a decimal value
                    // is rounded to the nearest integer with ties to even, so 10.5 becomes 10 and
                    // 11.5 becomes 12. ChallanPaidAmt stays a string.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            objFeeReconciliationList.Add(new FeeReconciliationList()
                            {
                                Receiptno = Convert.ToString(dr["Receiptno"]),
                                ChallanNo = Convert.ToString(dr["ChallanNo"]),
                                PaidAmount = Convert.ToInt32(dr["PaidAmount"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ClearDate = Convert.ToString(dr["ClearDate"]),
                                ChallanPaidAmt = Convert.ToString(dr["ChallanPaidAmt"])

                            });
                        }
                    }
                    // Same column mapping and integer conversion as above, applied to the first
                    // result table.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            objFeeReconciliationList2.Add(new FeeReconciliationList2()
                            {
                                Receiptno = Convert.ToString(dr["Receiptno"]),
                                ChallanNo = Convert.ToString(dr["ChallanNo"]),
                                PaidAmount = Convert.ToInt32(dr["PaidAmount"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ClearDate = Convert.ToString(dr["ClearDate"]),
                                ChallanPaidAmt = Convert.ToString(dr["ChallanPaidAmt"])

                            });
                        }
                    }
                    list = new List<FeeConsolidateBO>();
                    


                    list.Add(new FeeConsolidateBO()
                    {
                        FeeReconciliationList = objFeeReconciliationList,
                        FeeReconciliationList2 = objFeeReconciliationList2
                    });

                    responseFeeConsolidateBO.responseCode = responseCode;
                    // Counts only table 0 rows; for example 3 rows in table 0 and 2 in table 1
                    // give RecordCount 3.
                    responseFeeConsolidateBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseFeeConsolidateBO.responseObject = list;
                    responseFeeConsolidateBO.responseMessage = responseMessage;
                }
                else
                {
                    commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Fee.Feereconciliation", dataSet, tables, spParameters);
                }
            }
            catch (Exception ex)
            {
                // responseObject stays unset and the exception message replaces any procedure
                // message.
                responseFeeConsolidateBO.responseCode = "0";
                responseFeeConsolidateBO.RecordCount = 0;
                responseFeeConsolidateBO.responseMessage = ex.Message;
            }
            return responseFeeConsolidateBO;
        }



        /// <summary>
        /// Same inputs and output parameters as GetFeeConsolidate but calls
        /// [Fee].[feeconsolidateClassWise]. Table 0 is read as class and section rows instead of
        /// student rows, and fee rows also carry Classid and sectionid as integers; table 2 remarks
        /// are mapped the same way.
        /// </summary>
        public ResponseFeeConsolidateBO GetFeeConsolidateClassWise(FeeConsolidateBO objFeeConsolidateBO)
        {
            ResponseFeeConsolidateBO responseFeeConsolidateBO = new ResponseFeeConsolidateBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tables = new string[]
                {
                    "StudentDetails",
                    "FeeDetails",
                    "NewTbl"
                };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objFeeConsolidateBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objFeeConsolidateBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SecId", DbType.Int32, objFeeConsolidateBO.SecId, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The schema-qualified name is bracketed here; the table names passed are the same
                // three as in GetFeeConsolidate.
                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Fee].[feeconsolidateClassWise]", dataSet, tables, spParameters);

                List<FeeConsolidateList> objFeeConsolidateList = new List<FeeConsolidateList>();
                List<FeeDetailsNewList> objFeeDetailsNewList = new List<FeeDetailsNewList>();
                List<FeeDetailsRemarksList> objFeeDetailsRemarksList = new List<FeeDetailsRemarksList>();

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
               
                if (dataSet != null)
                {
                    List<FeeConsolidateBO> list;

                    if (dataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[2].Rows)
                        {
                            objFeeDetailsRemarksList.Add(new FeeDetailsRemarksList()
                            {

                                RStudentID = Convert.ToString(dr["Studentid"]),
                                ChallanNo = Convert.ToString(dr["ChallanNo"]),
                                Remarks = Convert.ToString(dr["Remarks"])



                            });
                        }
                    }
                    
                    // Differs from the per-student mapping only by the two integer columns at the
                    // end, which throw on DBNull through Convert.ToInt32 and fail the whole call.
                    if (dataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[1].Rows)
                        {
                            objFeeConsolidateList.Add(new FeeConsolidateList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                Months = Convert.ToString(dr["Months"]),
                                ChallanType = Convert.ToString(dr["ChallanType"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                QuarterId = Convert.ToString(dr["QuarterId"]),
                                Challan = Convert.ToString(dr["Challan"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ClearDate = Convert.ToString(dr["ClearDate"]),
                                TransactionId = Convert.ToString(dr["TransactionId"]),
                                ChequeNo = Convert.ToString(dr["ChequeNo"]),

                                AdmissionFee = Convert.ToString(dr["Admission Fee"]),
                                Arrear = Convert.ToString(dr["Arrear"]),
                                Bonafide = Convert.ToString(dr["Bonafide"]),
                                DiaryandIDcardCharges = Convert.ToString(dr["Diary and ID card Charges"]),
                                LateFine = Convert.ToString(dr["Late Fine"]),
                                Migration = Convert.ToString(dr["Migration"]),
                                MISC = Convert.ToString(dr["MISC"]),
                                Other = Convert.ToString(dr["Other"]),
                                Preliminary = Convert.ToString(dr["Preliminary"]),
                                ProspectusFee = Convert.ToString(dr["Prospectus Fee"]),
                                RegistrationFee = Convert.ToString(dr["Registration Fee"]),
                                RunningMaintenanceCharges = Convert.ToString(dr["Running & Maintenance Charges"]),
                                Security = Convert.ToString(dr["Security(Ref.)"]),
                                StudentActivityFee = Convert.ToString(dr["Student Activity Fee"]),
                                TransferCertificate = Convert.ToString(dr["Transfer Certificate"]),
                                Transport = Convert.ToString(dr["Transport"]),
                                TransportFee = Convert.ToString(dr["Transport Fee"]),
                                TuitionFee = Convert.ToString(dr["Tuition Fee"]),
                                Total = Convert.ToString(dr["Total"]),
                                TotalDue = Convert.ToString(dr["TotalDue"]),

                                Classid = Convert.ToInt32(dr["Classid"]),
                                sectionid = Convert.ToInt32(dr["sectionid"])

                            });
                        }
                    }

                    // Only branch, class and section fields are read here, so student fields such
                    // as StudentName keep their defaults on these objects.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            objFeeDetailsNewList.Add(new FeeDetailsNewList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"])

                            });
                        }
                    }
                    list = new List<FeeConsolidateBO>();



                    list.Add(new FeeConsolidateBO()
                    {
                        feeDetailsNewList = objFeeDetailsNewList,
                        feeConsolidateList = objFeeConsolidateList,
                        feeDetailsRemarksList = objFeeDetailsRemarksList
                    });

                    responseFeeConsolidateBO.responseCode = responseCode;
                    // Counts class rows plus fee rows and leaves out remarks, so 4 class rows and
                    // 120 fee rows give 124.
                    responseFeeConsolidateBO.RecordCount = dataSet.Tables[0].Rows.Count + dataSet.Tables[1].Rows.Count;
                    responseFeeConsolidateBO.responseObject = list;
                    responseFeeConsolidateBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods: code "0", RecordCount 0, exception
                // message, no responseObject.
                responseFeeConsolidateBO.responseCode = "0";
                responseFeeConsolidateBO.RecordCount = 0;
                responseFeeConsolidateBO.responseMessage = ex.Message;
            }
            return responseFeeConsolidateBO;
        }

        #endregion
    }
}
