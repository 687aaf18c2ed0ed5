/*
 * Creates and lists wallets, assigns them to students or staff, locks, credits and queries them by
 * calling SQL Server stored procedures through the dal CommandExecutor and SpParameters types.
 * Every method follows the same path: it reads the connection string from the application-level
 * "Setting" hashtable, builds a parameter set, runs one procedure, then maps the returned tables
 * or output parameters into a ResponseWalletMasterBO (or ResponseStudentWalletAmountBO). Query
 * methods wrap their lists in a single WalletMasterBO inside responseObject and set RecordCount,
 * while command methods pass the procedure's @Rcode and @Rmessage straight through. Any exception
 * is caught and turned into response code "0" carrying the exception message, so callers never see
 * a throw.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.StockInventory.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.StockInventory.API
{
    /// <summary>
    /// Methods hold no per-call state in fields, so the one shared instance from _getInstance can
    /// serve every caller, and each call opens its own executor.
    /// </summary>
    public class WalletMaster
    {
        #region "::::::::::Create Accesslog Instance::::::::::::"  
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static WalletMaster objectWalletMaster;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static WalletMaster _getInstance
        {
            get
            {
                if (objectWalletMaster == null)
                {
                    objectWalletMaster = new WalletMaster();
                }
                return objectWalletMaster;
            }
        }
        #endregion

        public ResponseWalletMasterBO CreateNewwallet(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                // Both columns are added by name only, so they are string columns; SQL Server
                // matches table-valued parameter columns by position, so IndexNo must stay first
                // and walletNo second.
                DataTable dtWalletNo = new DataTable();
                dtWalletNo.Columns.Add("IndexNo");
                dtWalletNo.Columns.Add("walletNo");
                // One row per WalletNo item in input order; an empty list sends an empty table,
                // and a null WalletNo throws and ends up as response code "0".
                foreach (WalletNo item in objWalletMasterBO.WalletNo)
                {
                    dtWalletNo.Rows.Add(item.IndexNo, item.walletNo);
                }

                // The cast chain needs a current HTTP request and a "Setting" hashtable holding a
                // "ConnectionString" string; outside a request this throws and the catch returns
                // code "0".
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                var sp = new SpParameters(RdbmsType.SqlServer);
                // Structured is the SqlDbType for table-valued parameters, which is why AddSQL is
                // used here instead of the DbType-based Add.
                sp.AddSQL("@WalletNoList", SqlDbType.Structured, dtWalletNo, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objWalletMasterBO.CreatedBy, ParameterDirection.Input);
                // Records the caller's IP address next to the creator id for the procedure.
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The initial values 0 and empty string are placeholders; the real code and
                // message are written by the procedure and read back after execution.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure without reading any result set, because only the output
                // parameters matter here.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "StockInventory.CreateNewwallet", sp);
                // Output values can only be read after the procedure has run; Convert.ToString
                // turns the Int16 code into text such as "1", so callers compare strings.
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = retCode;
                ObjResponseBo.responseMessage = _msg_no;
                ObjResponseBo.responseObject = null;
            }
            catch (Exception ex)
            {
                // Errors from reading settings, building parameters or running the procedure all
                // end here with code "0" and the exception text as the message.
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        public List<WalletUnAssignList> objWalletUnAssignList { get; set; }
        public List<WalletAssignList> objWalletAssignList { get; set; }
        /// <summary>
        /// Returns the branch's wallets split into two lists, unassigned and assigned, from the two
        /// result sets of StockInventory.GetwalletList.
        /// </summary>
        public ResponseWalletMasterBO GetwalletList(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                // Names are given to the result sets in order, so the procedure must return the
                // unassigned wallets first and the assigned wallets second.
                string[] _tablenames = { "WalletUnAssignList", "WalletAssignList" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The @Rcode and @Rmessage outputs are not read by this method; the response code
                // is decided from row counts further down.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetwalletList", ds, _tablenames, sp);

                List<WalletUnAssignList> objWalletUnAssignList = new List<WalletUnAssignList>();
                List<WalletAssignList> objWalletAssignList = new List<WalletAssignList>();
                if (ds != null)
                {
                    // Table 0 feeds the unassigned list; walletId must be non-null because
                    // Convert.ToInt32 throws on DBNull, while null text columns become empty
                    // strings.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objWalletUnAssignList.Add(new WalletUnAssignList()
                            {
                                Id = Convert.ToInt32(dr["walletId"]),
                                walletNo = Convert.ToString(dr["walletNo"]),
                                Password = Convert.ToString(dr["Password"]),
                                IsLocked = Convert.ToString(dr["IsLocked"]),
                            });
                        }
                    }
                    // Table 1 feeds the assigned list with the same column mapping as table 0.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objWalletAssignList.Add(new WalletAssignList()
                            {
                                Id = Convert.ToInt32(dr["walletId"]),
                                walletNo = Convert.ToString(dr["walletNo"]),
                                Password = Convert.ToString(dr["Password"]),
                                IsLocked = Convert.ToString(dr["IsLocked"]),
                            });
                        }
                    }
                }

                List<WalletMasterBO> objWalletMasterBOList = new List<WalletMasterBO>();
                // Both lists travel inside one WalletMasterBO so the caller reads
                // responseObject[0]; empty lists are still sent rather than null.
                objWalletMasterBOList.Add(new WalletMasterBO()
                {
                    WalletAssignList = objWalletAssignList,
                    WalletUnAssignList = objWalletUnAssignList,
                });

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseObject = objWalletMasterBOList;
                // Code "1" means at least one wallet in either list; for example 3 unassigned and
                // 2 assigned rows give RecordCount 5, and 0 plus 0 gives code "0" with "Record not
                // found".
                if (ds.Tables[1].Rows.Count > 0 || ds.Tables[0].Rows.Count > 0)
                {
                    ObjResponseBo.responseCode = "1";
                    ObjResponseBo.responseMessage = "Show Record";
                    ObjResponseBo.RecordCount = ds.Tables[1].Rows.Count + ds.Tables[0].Rows.Count;
                }
                else
                {
                    ObjResponseBo.responseCode = "0";
                    ObjResponseBo.responseMessage = "Record not found";
                    ObjResponseBo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        public List<WalletUserList> objWalletUserList { get; set; }
        /// <summary>
        /// Returns the users attached to one wallet from StockInventory.GetWalletUserDetails,
        /// mapped into WalletUserList rows.
        /// </summary>
        public ResponseWalletMasterBO GetWalletUserDetails(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                string[] _tablenames = { "WalletUserList" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@WalletId", DbType.Int32, objWalletMasterBO.WalletId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetWalletUserDetails", ds, _tablenames, sp);

                List<WalletUserList> objWalletUserList = new List<WalletUserList>();
                // Only the first result set is read; Id and walletId must be non-null since they
                // go through Convert.ToInt32, while StudentId, StaffId and Amount are kept as
                // text.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objWalletUserList.Add(new WalletUserList()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            walletId = Convert.ToInt32(dr["walletId"]),
                            walletNo = Convert.ToString(dr["walletNo"]),
                            Name = Convert.ToString(dr["Name"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentId = Convert.ToString(dr["StudentId"]),
                            StaffId = Convert.ToString(dr["StaffId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            Amount = Convert.ToString(dr["Amount"]),
                            CreateOn = Convert.ToString(dr["CreateOn"]),
                            AccountType = Convert.ToString(dr["AccountType"]),
                            MobileNo = Convert.ToString(dr["MobileNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                        });
                    }
                }

                List<WalletMasterBO> objWalletMasterBOList = new List<WalletMasterBO>();
                // The user list is wrapped in a single WalletMasterBO, so responseObject always
                // has one element on success, even when the list is empty.
                objWalletMasterBOList.Add(new WalletMasterBO()
                {
                    WalletUserList = objWalletUserList,
                });

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseObject = objWalletMasterBOList;
                // Code "1" and RecordCount equal to the number of users when any row came back,
                // otherwise code "0" with "Record not found".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ObjResponseBo.responseCode = "1";
                    ObjResponseBo.responseMessage = "Show Record";
                    ObjResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    ObjResponseBo.responseCode = "0";
                    ObjResponseBo.responseMessage = "Record not found";
                    ObjResponseBo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        public List<StudentAndStaffListNotAssignWallet> objStudentAndStaffListNotAssignWallet { get; set; }
        /// <summary>
        /// Serves two purposes through one procedure, chosen by Action: "get" (any case) fetches
        /// wallet users and people without a wallet, any other action assigns a wallet with an
        /// opening amount to a student or staff member.
        /// </summary>
        public ResponseWalletMasterBO AssignWallettoUser(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                string[] _tablenames = { "WalletUserList", "UserList" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                // Action and AccountType are sent exactly as given; the lowercase forms below only
                // choose which other parameters are filled.
                sp.Add("@Action", DbType.String, objWalletMasterBO.Action, ParameterDirection.Input);
                sp.Add("@AccountType", DbType.String, objWalletMasterBO.AccountType, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objWalletMasterBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // A null Action throws on ToLower and returns code "0" with the exception message;
                // every branch adds the same parameter names so the procedure always receives the
                // full set.
                if (objWalletMasterBO.Action.ToLower() == "get")
                {
                    sp.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Amount", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // "student" and "studentassign" both send ClassId and SectionId so the lists
                    // are filtered by class; for example AccountType "StudentAssign" lowers to
                    // "studentassign" and passes them, while "Staff" sends nulls.
                    string accountType = objWalletMasterBO.AccountType.ToLower();
                    if (accountType == "student" || accountType == "studentassign")
                    {
                        sp.Add("@ClassId", DbType.Int32, objWalletMasterBO.ClassId, ParameterDirection.Input);
                        sp.Add("@SectionId", DbType.Int32, objWalletMasterBO.SectionId, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else
                {
                    // In the assign path the wallet id and amount are sent, with Amount typed as
                    // Decimal.
                    sp.Add("@WalletId", DbType.Int32, objWalletMasterBO.WalletId, ParameterDirection.Input);
                    sp.Add("@Amount", DbType.Decimal, objWalletMasterBO.Amount, ParameterDirection.Input);
                    // Only "student" passes StudentId, ClassId and SectionId; every other account
                    // type is treated as staff, so "StudentAssign" in this path would send StaffId
                    // and null class values.
                    if (objWalletMasterBO.AccountType.ToLower() == "student")
                    {
                        sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                        sp.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        sp.Add("@ClassId", DbType.Int32, objWalletMasterBO.ClassId, ParameterDirection.Input);
                        sp.Add("@SectionId", DbType.Int32, objWalletMasterBO.SectionId, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        sp.Add("@StaffId", DbType.Int32, objWalletMasterBO.StaffId, ParameterDirection.Input);
                        sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                }
                // Output parameters are added last for every action, after the branch-specific
                // inputs.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure is expected to return the current wallet users first and the
                // people without a wallet second, matching the table names.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.AssignWallettoUser", ds, _tablenames, sp);
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Local lists are filled from both result sets and returned inside the response,
                // not stored on the instance.
                List<WalletUserList> objWalletUserList = new List<WalletUserList>();
                List<StudentAndStaffListNotAssignWallet> objStudentAndStaffListNotAssignWallet = new List<StudentAndStaffListNotAssignWallet>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objWalletUserList.Add(new WalletUserList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                walletId = Convert.ToInt32(dr["walletId"]),
                                walletNo = Convert.ToString(dr["walletNo"]),
                                Name = Convert.ToString(dr["Name"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StaffId = Convert.ToString(dr["StaffId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Amount = Convert.ToString(dr["Amount"]),
                                CreateOn = Convert.ToString(dr["CreateOn"]),
                                AccountType = Convert.ToString(dr["AccountType"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                            });
                        }
                    }
                    // Table 1 rows carry both StudentId and StaffId as text, so a row can belong
                    // to either kind of person, with the unused id coming through as an empty
                    // string when it is null.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objStudentAndStaffListNotAssignWallet.Add(new StudentAndStaffListNotAssignWallet()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StaffId = Convert.ToString(dr["StaffId"]),
                                Name = Convert.ToString(dr["Name"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                            });
                        }
                    }
                }

                List<WalletMasterBO> objWalletMasterBOList = new List<WalletMasterBO>();
                objWalletMasterBOList.Add(new WalletMasterBO()
                {
                    WalletUserList = objWalletUserList,
                    StudentAndStaffListNotAssignWallet = objStudentAndStaffListNotAssignWallet,
                });

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseObject = objWalletMasterBOList;
                // When any row returns, the procedure's own code and message are passed on; with
                // no rows the response is forced to "0" and "Record not found", replacing whatever
                // the procedure reported.
                if (ds.Tables[0].Rows.Count > 0 || ds.Tables[1].Rows.Count > 0)
                {
                    ObjResponseBo.responseCode = retCode;
                    ObjResponseBo.responseMessage = _msg_no;
                    ObjResponseBo.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                }
                else
                {
                    ObjResponseBo.responseCode = "0";
                    ObjResponseBo.responseMessage = "Record not found";
                    ObjResponseBo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        /// <summary>
        /// Sets a wallet's lock flag through StockInventory.LockUnlockWallet and returns the
        /// procedure's code and message with no payload.
        /// </summary>
        public ResponseWalletMasterBO LockUnlockWallet(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@WalletId", DbType.Int32, objWalletMasterBO.WalletId, ParameterDirection.Input);
                // IsLocked is sent as Int32, so the procedure interprets the flag's value.
                sp.Add("@IsLocked", DbType.Int32, objWalletMasterBO.IsLocked, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objWalletMasterBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "StockInventory.LockUnlockWallet", sp);
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = retCode;
                ObjResponseBo.responseMessage = _msg_no;
                ObjResponseBo.responseObject = null;
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        /// <summary>
        /// Adds an amount with remarks to one wallet through StockInventory.CreditWallet and
        /// returns only the procedure's code and message.
        /// </summary>
        public ResponseWalletMasterBO CreditWallet(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Remarks", DbType.String, objWalletMasterBO.Remarks, ParameterDirection.Input);
                sp.Add("@WalletId", DbType.Int32, objWalletMasterBO.WalletId, ParameterDirection.Input);
                // Amount is sent as Double here, whereas AssignWallettoUser sends it as Decimal,
                // so the procedure's parameter type governs rounding.
                sp.Add("@Amount", DbType.Double, objWalletMasterBO.Amount, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objWalletMasterBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "StockInventory.CreditWallet", sp);
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = retCode;
                ObjResponseBo.responseMessage = _msg_no;
                ObjResponseBo.responseObject = null;
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        public List<WalletTransactionList> objWalletTransactionList { get; set; }
        public List<WalletBalance> objWalletBalance { get; set; }
        /// <summary>
        /// Returns a wallet's transactions and its balance totals from
        /// StockInventory.GetWalletTransaction, looking the wallet up by wallet id, student id or
        /// staff id according to Action.
        /// </summary>
        public ResponseWalletMasterBO GetWalletTransaction(WalletMasterBO objWalletMasterBO)
        {
            ResponseWalletMasterBO ObjResponseBo = null;
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                string[] _tablenames = { "WalletTransactionList", "WalletBalance" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objWalletMasterBO.Action, ParameterDirection.Input);
                // Matching is case-insensitive, so "ByStudentId" and "bystudentid" behave the
                // same; a null Action throws here and returns code "0".
                string action = objWalletMasterBO.Action.ToLower();
                // Each branch sends exactly one of the three ids and nulls for the other two, e.g.
                // "bystaffid" with StaffId 12 sends WalletId null, StudentId null, StaffId 12; an
                // action matching none adds none of the three.
                if (action == "bywalletid")
                {
                    sp.Add("@WalletId", DbType.Int32, objWalletMasterBO.WalletId, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (action == "bystudentid")
                {
                    sp.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                    sp.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (action == "bystaffid")
                {
                    sp.Add("@WalletId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StaffId", DbType.Int32, objWalletMasterBO.StaffId, ParameterDirection.Input);
                }
                // The outputs are registered but not read back; the response code comes from the
                // row counts.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StockInventory.GetWalletTransaction", ds, _tablenames, sp);

                List<WalletTransactionList> objWalletTransactionList = new List<WalletTransactionList>();
                List<WalletBalance> objWalletBalance = new List<WalletBalance>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Transaction amounts and dates are kept as text, so formatting is
                            // whatever Convert.ToString gives for the database value.
                            objWalletTransactionList.Add(new WalletTransactionList()
                            {
                                TransactionId = Convert.ToInt32(dr["TransactionId"]),
                                walletId = Convert.ToInt32(dr["walletId"]),
                                TransactionType = Convert.ToString(dr["TransactionType"]),
                                CreditType = Convert.ToString(dr["CreditType"]),
                                DebitType = Convert.ToString(dr["DebitType"]),
                                Amount = Convert.ToString(dr["Amount"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                TransactionDate = Convert.ToString(dr["TransactionDate"]),
                            });
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The result column named WalletBalance fills the AccountBalance
                            // property, and the totals are kept as text.
                            objWalletBalance.Add(new WalletBalance()
                            {
                                walletId = Convert.ToInt32(dr["walletId"]),
                                TotalCreditAmount = Convert.ToString(dr["TotalCreditAmount"]),
                                TotalDebitAmount = Convert.ToString(dr["TotalDebitAmount"]),
                                AccountBalance = Convert.ToString(dr["WalletBalance"]),
                            });
                        }
                    }
                }

                List<WalletMasterBO> objWalletMasterBOList = new List<WalletMasterBO>();
                objWalletMasterBOList.Add(new WalletMasterBO()
                {
                    WalletTransactionList = objWalletTransactionList,
                    WalletBalance = objWalletBalance,
                });

                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseObject = objWalletMasterBOList;
                // Transactions and balance rows are counted together; for example 4 transactions
                // plus 1 balance row give RecordCount 5 and code "1".
                if (ds.Tables[1].Rows.Count > 0 || ds.Tables[0].Rows.Count > 0)
                {
                    ObjResponseBo.responseCode = "1";
                    ObjResponseBo.responseMessage = "Show Record";
                    ObjResponseBo.RecordCount = ds.Tables[1].Rows.Count + ds.Tables[0].Rows.Count;
                }
                else
                {
                    ObjResponseBo.responseCode = "0";
                    ObjResponseBo.responseMessage = "Record not found";
                    ObjResponseBo.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        /// <summary>
        /// Looks up wallet ids, numbers and balances for a student or staff member through the
        /// GetWalletIdByStaffIdStudentId procedure and returns them with the procedure's own code
        /// and message.
        /// </summary>
        public ResponseWalletMasterBO GetWalletIdByStaffIdStudentId(WalletMasterBO objWalletMasterBO)
        {
            // The response is created before the try so the row and no-row branches can fill it
            // directly.
            ResponseWalletMasterBO ObjResponseBo = new ResponseWalletMasterBO();
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                string[] _tablenames = { "WalletTransactionList" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objWalletMasterBO.Action, ParameterDirection.Input);
                // Both ids are always sent as given and Action is passed through unchanged, so the
                // procedure decides which id applies.
                sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objWalletMasterBO.StaffId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure is called by name with no schema prefix, unlike the StockInventory
                // procedures above, so it resolves through the connection's default schema.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetWalletIdByStaffIdStudentId", ds, _tablenames, sp);
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<WalletTransactionList> objWalletTransactionList = new List<WalletTransactionList>();
                List<WalletBalance> objWalletBalance = new List<WalletBalance>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Reuses the WalletTransactionList type as a carrier for wallet id,
                            // number and balance only; its transaction fields stay unset. Column
                            // names are matched without regard to case by DataRow.
                            objWalletTransactionList.Add(new WalletTransactionList()
                            {
                                walletId = Convert.ToInt32(dr["walletid"]),
                                walletno = Convert.ToString(dr["walletno"]),
                                WalletBalance = Convert.ToString(dr["WalletBalance"]),
                            });
                        }
                        List<WalletMasterBO> objWalletMasterBOList = new List<WalletMasterBO>();
                        objWalletMasterBOList.Add(new WalletMasterBO()
                        {
                            WalletTransactionList = objWalletTransactionList,
                        });
                        // With rows, the list goes into responseObject alongside the procedure's
                        // code and message; RecordCount is not set by this method.
                        ObjResponseBo.responseCode = retCode;
                        ObjResponseBo.responseObject = objWalletMasterBOList;
                        ObjResponseBo.responseMessage = _msg_no;
                    }
                    else
                    {
                        // With no rows, only the procedure's code and message are copied, and
                        // responseObject stays null.
                        ObjResponseBo.responseCode = retCode;
                        ObjResponseBo.responseMessage = _msg_no;
                    }
                }
            }
            catch (Exception ex)
            {
                ObjResponseBo = new ResponseWalletMasterBO();
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.responseMessage = ex.Message;
                ObjResponseBo.responseObject = null;
                return ObjResponseBo;
            }
            return ObjResponseBo;
        }

        public List<StudentWalletAmountBO> objStudentWalletAmountBOList { get; set; }
        /// <summary>
        /// Runs one of three actions on a student's inventory wallet through
        /// dbo.AddUPdateStudentInventryWalletAmount, adding a balance or reading balance or
        /// transaction rows, and returns the first result set as StudentWalletAmountBO rows.
        /// </summary>
        public ResponseStudentWalletAmountBO SaveStudentWalletAmount(StudentWalletAmountBO objWalletMasterBO)
        {
            ResponseStudentWalletAmountBO ObjResponseBo = new ResponseStudentWalletAmountBO();
            try
            {
                var Connstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                Hashtable parameter = new Hashtable();

                CommandExecutor commandExecutor = new CommandExecutor(Connstring, true);

                DataSet ds = new DataSet();

                string[] _tablenames = { "WalletAmount" };
                var sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objWalletMasterBO.Action, ParameterDirection.Input);
                // Action is compared exactly and case-sensitively here, unlike the ToLower checks
                // in other methods; an action matching none of the three adds only @Action and the
                // outputs.
                if (objWalletMasterBO.Action == "addbalance")//If Add From Admin then we receive this data
                {
                    sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                    // The amount and the creator id are sent as strings in this procedure, not as
                    // numbers.
                    sp.Add("@AddAmount", DbType.String, objWalletMasterBO.Amount, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, objWalletMasterBO.PaymentMode, ParameterDirection.Input);
                    sp.Add("@ReferenceNo", DbType.String, objWalletMasterBO.ReferenceNo, ParameterDirection.Input);
                    sp.Add("@Remarks", DbType.String, objWalletMasterBO.Remarks, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objWalletMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objWalletMasterBO.Action == "studentwalletbalance")//If Get Wallet Amount From Student
                {
                    // Balance and transaction queries send class and section and null the add-only
                    // fields, so the procedure filters by the student's class.
                    sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objWalletMasterBO.ClassId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objWalletMasterBO.SectionId, ParameterDirection.Input);
                    sp.Add("@AddAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ReferenceNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objWalletMasterBO.Action == "wallettransaction")//If Get Wallet Transactions From Student
                {
                    sp.Add("@StudentId", DbType.Int32, objWalletMasterBO.StudentId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objWalletMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objWalletMasterBO.ClassId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objWalletMasterBO.SectionId, ParameterDirection.Input);
                    sp.Add("@AddAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ReferenceNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Outputs come after the action-specific inputs, matching the order used by the
                // other methods.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The bracketed schema-qualified name is passed through as the command text.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUPdateStudentInventryWalletAmount]", ds, _tablenames, sp);
                string retCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _msg_no = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));



                // Id, StudentId, ClassId and SectionId must be non-null in every row because
                // Convert.ToInt32 throws on DBNull, which would send the whole call to the catch.
                List<StudentWalletAmountBO> objStudentWalletAmountBOList = new List<StudentWalletAmountBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentWalletAmountBOList.Add(new StudentWalletAmountBO()
                            {

                                Id = Convert.ToInt32(dr["Id"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Amount = Convert.ToString(dr["Amount"]),
                                ReferalType = Convert.ToString(dr["ReferalType"]),
                                PaymentModeName = Convert.ToString(dr["PaymentModeName"]),
                                ReferenceNo = Convert.ToString(dr["ReferenceNo"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                WalletTransaction = Convert.ToString(dr["WalletTransaction"]),
                                Wallet = Convert.ToString(dr["Wallet"]),

                            });
                        }
                        // With rows, the list, the procedure's code and message, and the row count
                        // are returned together.
                        ObjResponseBo.responseObject = objStudentWalletAmountBOList;
                        ObjResponseBo.responseCode = retCode;
                        ObjResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                        ObjResponseBo.responseMessage = _msg_no;
                    }
                    else
                    {
                        // With no rows, only the message and a zero count are set, so responseCode
                        // keeps whatever default ResponseStudentWalletAmountBO gives it.
                        ObjResponseBo.responseMessage = _msg_no;
                        ObjResponseBo.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The response built before the try is reused, so any field set before the
                // failure, such as responseObject, is kept alongside code "0" and the exception
                // message.
                ObjResponseBo.responseCode = "0";
                ObjResponseBo.RecordCount = 0;
                ObjResponseBo.responseMessage = ex.Message;
            }
            return ObjResponseBo;
        }

    }
}
