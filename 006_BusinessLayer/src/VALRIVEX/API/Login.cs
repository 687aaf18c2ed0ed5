/*
 * Runs the account and login stored procedures of the VALRIVEX API and turns their results into
 * response objects for the caller. Every public method takes the same path: it reads the
 * connection string from the "Setting" Hashtable in HttpContext.Current.Application, builds an
 * SpParameters list of inputs plus the @Rcode/@Rmessage output pair, and calls ExecuteDataSet on a
 * new CommandExecutor. It then maps result rows into BO objects and copies the two output values
 * into the response. Exceptions raised inside each try become a response with code "0", the
 * exception text and a null payload. The methods keep no state between calls, so they can be
 * called in any order through the shared _getInstance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds one method per stored procedure; each method is self-contained and shares nothing with
    /// the others except the static instance below.
    /// </summary>
    public class Login : Common
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the getter is first read and then
        /// holds the one instance handed out to every later caller.
        /// </summary>
        private static Login login ;
        /// <summary>
        /// Lazily creates the instance on first access and returns that same object afterwards.
        /// Since Login has no instance fields of its own in this class, every caller sharing it
        /// sees the same behaviour.
        /// </summary>
        public static Login _getInstance
        {
            get
            {
                // The null check decides between creating and reusing: the first read finds null
                // and constructs, and every later read skips straight to the return.
                if(login == null)
                {
                    login = new Login();
                }
                return login;
            }
        }
        /// <summary>
        /// Checks a company code, user name and password against the "UserValidate" procedure and
        /// builds the session list. Result table 1 gives branches, table 2 gives access types, and
        /// table 0 gives the session rows that carry both lists. The outcome code and message
        /// always come from the procedure's output parameters unless an exception occurs.
        /// </summary>
        public ResponseAppAccessSession ValidateUser(AppAccessSession PrmAppAccessSession)
        {
            // Created before the try so the success path can fill it; the catch replaces it with a
            // fresh object rather than reusing a half-filled one.
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // The settings lookup runs inside the try, so a missing HTTP context or a settings
                // entry of the wrong type throws here and is returned as a code "0" response
                // instead of escaping to the caller.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();
                var objUserBranch = new List<UserBranch>();
                var objStaffAppAccessList = new List<StaffAppAccessList>();

                DataSet dataSetAppAccessSession = new DataSet();
                // Three names are passed for the three result sets, while the mapping code below
                // reads tables only by index: 0 for sessions, 1 for branches, 2 for access types.
                string[] tableNameAppAccessSession = new string[] { "ExamMaster", "BranchList", "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The three credential inputs come straight from the request object; their values
                // are sent as strings whatever they contain, including null.
                objSpParameters.Add("@CompanyCode", DbType.String, PrmAppAccessSession.CompanyCode, ParameterDirection.Input);
                objSpParameters.Add("@UserName", DbType.String, PrmAppAccessSession.AppAccessUID, ParameterDirection.Input);
                objSpParameters.Add("@Password", DbType.String, PrmAppAccessSession.AppAccessPWD, ParameterDirection.Input);

                // @Rcode is an Int16 output and @Rmessage a string output; both start as 0 and ""
                // and are read back only after the procedure has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure fills dataSetAppAccessSession in place and writes the output
                // parameters back into objSpParameters, which is why the same objSpParameters
                // object is queried for @Rcode and @Rmessage afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "UserValidate", dataSetAppAccessSession, tableNameAppAccessSession, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();
                objUserBranch = new List<UserBranch>();
                objStaffAppAccessList = new List<StaffAppAccessList>();
                if (null != dataSetAppAccessSession)
                {
                
                    // Each table index is guarded by Tables.Count, so a procedure that returns
                    // fewer result sets leaves the matching list empty instead of throwing. For
                    // example, with only one table returned, branches and access types both stay
                    // empty.
                    if ( dataSetAppAccessSession.Tables.Count>1 && dataSetAppAccessSession.Tables[1].Rows.Count > 0 )
                    {
                        foreach ( DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[1].Rows )
                        {
                            // Convert.ToInt32 on a DBNull BranchId throws, which sends the whole
                            // call to the catch; Convert.ToString on a DBNull BranchName gives an
                            // empty string instead.
                            objUserBranch.Add( new UserBranch
                            {
                                BranchId = Convert.ToInt32( AppAccessSessiondata1[ "BranchId" ] ),
                                BranchName = Convert.ToString( AppAccessSessiondata1[ "BranchName" ] ),
                               
                            } );

                        }

                    }
                    // Table 2 supplies only the AppAccessType column; each row becomes one
                    // StaffAppAccessList entry, so three rows give a list of three types.
                    if ( dataSetAppAccessSession.Tables.Count > 2 && dataSetAppAccessSession.Tables[2].Rows.Count > 0 )
                    {
                        foreach ( DataRow ObjStaffAppAccessList1 in dataSetAppAccessSession.Tables[2].Rows )
                        {
                            objStaffAppAccessList.Add( new StaffAppAccessList
                            {
                                AppAccessType = Convert.ToInt32( ObjStaffAppAccessList1[ "AppAccessType" ] ),

                            } );
                        }

                    }
                    // Table 0 is read last because each session object it builds takes the
                    // already-filled objUserBranch and objStaffAppAccessList; reading it first
                    // would attach empty lists. Every session row shares those same two list
                    // instances rather than getting its own copy.
                    if (dataSetAppAccessSession.Tables.Count>0 && dataSetAppAccessSession.Tables[0].Rows.Count > 0)
                    {
                        foreach(DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[0].Rows)
                        {
                            // Key is built from the request's user name, password and company
                            // code, not from the row, and their .ToString() calls throw on null
                            // inputs, which lands in the catch. The integer columns AppAccessType,
                            // BRID, SchoolId, BranchId and StudentId must be non-null, while the
                            // string columns turn DBNull into an empty string.
                            AppAccessSessiondata.Add(new AppAccessSession
                            {
                                Key = BusinessLayer.CommonClass.Token.GenerateToken(PrmAppAccessSession.AppAccessUID.ToString(), PrmAppAccessSession.AppAccessPWD.ToString(), PrmAppAccessSession.CompanyCode.ToString()),
                                AppAccessId = Convert.ToString(AppAccessSessiondata1["AppAccessId"]),
                                AppAccessDisplayName = Convert.ToString(AppAccessSessiondata1["AppAccessDisplayName"]),
                                AppAccessTypeID = Convert.ToInt32(AppAccessSessiondata1["AppAccessType"]),
                                BRID = Convert.ToInt32(AppAccessSessiondata1["BRID"]),
                                LoginImage =AppAccessSessiondata1["LoginImage"].ToString(),
                                HaveStudy = AppAccessSessiondata1["HaveStudy"].ToString(),
                                DashboardURL =AppAccessSessiondata1["DashboardURL"].ToString(),
                                CompanyCode=  PrmAppAccessSession.CompanyCode,
                                BranchIdList=  objUserBranch,
                                AppAccessList=objStaffAppAccessList,
                                SchoolId= Convert.ToInt32(AppAccessSessiondata1["SchoolId"]),
                                BranchId= Convert.ToInt32(AppAccessSessiondata1["BranchId"]),
                                SchoolName= Convert.ToString(AppAccessSessiondata1["SchoolName"]),
                                StudentId=Convert.ToInt32(AppAccessSessiondata1["StudentId"])

                            });
                        }

                    }



                }


                // Convert.ToString turns a null output value into an empty string, so responseCode
                // is "" rather than null if the procedure leaves @Rcode unset; an Int16 value of 1
                // becomes "1".
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                // On success the payload is always a list, empty when table 0 has no rows, so
                // callers can tell a rejected login by the code and message rather than by a null
                // payload.
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Any failure in the try, from the settings lookup through row conversion, yields
                // code "0", the exception's Message and a null payload; callers must allow for
                // null here, unlike the success path.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        /// <summary>
        /// Same flow and row mapping as ValidateUser, but calls the "UserValidateForGreetingApp"
        /// procedure. The inputs, the three result tables and the fields set on each session object
        /// are identical, so a change to one mapping usually needs the same change in the other.
        /// </summary>
        public ResponseAppAccessSession ValidateUserForGreetingApp(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Reads the connection string the same way as the other methods; without a current
                // HTTP context this throws and is returned as code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();
                var objUserBranch = new List<UserBranch>();
                var objStaffAppAccessList = new List<StaffAppAccessList>();

                DataSet dataSetAppAccessSession = new DataSet();
                // Table names are passed in the same order as ValidateUser; the mapping below
                // again relies only on the indexes 0, 1 and 2.
                string[] tableNameAppAccessSession = new string[] { "ExamMaster", "BranchList", "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@CompanyCode", DbType.String, PrmAppAccessSession.CompanyCode, ParameterDirection.Input);
                objSpParameters.Add("@UserName", DbType.String, PrmAppAccessSession.AppAccessUID, ParameterDirection.Input);
                objSpParameters.Add("@Password", DbType.String, PrmAppAccessSession.AppAccessPWD, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name differs from ValidateUser; the parameter list above is
                // the same five entries.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "UserValidateForGreetingApp", dataSetAppAccessSession, tableNameAppAccessSession, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();
                objUserBranch = new List<UserBranch>();
                objStaffAppAccessList = new List<StaffAppAccessList>();
                if (null != dataSetAppAccessSession)
                {
                
                    // Table 1 becomes the branch list shared by every session row built from table
                    // 0.
                    if ( dataSetAppAccessSession.Tables.Count>1 && dataSetAppAccessSession.Tables[1].Rows.Count > 0 )
                    {
                        foreach ( DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[1].Rows )
                        {
                            objUserBranch.Add( new UserBranch
                            {
                                BranchId = Convert.ToInt32( AppAccessSessiondata1[ "BranchId" ] ),
                                BranchName = Convert.ToString( AppAccessSessiondata1[ "BranchName" ] ),
                               
                            } );

                        }

                    }
                    // Table 2 becomes the access-type list, also shared by every session row.
                    if ( dataSetAppAccessSession.Tables.Count > 2 && dataSetAppAccessSession.Tables[2].Rows.Count > 0 )
                    {
                        foreach ( DataRow ObjStaffAppAccessList1 in dataSetAppAccessSession.Tables[2].Rows )
                        {
                            objStaffAppAccessList.Add( new StaffAppAccessList
                            {
                                AppAccessType = Convert.ToInt32( ObjStaffAppAccessList1[ "AppAccessType" ] ),

                            } );
                        }

                    }
                    // As in ValidateUser, table 0 is processed after the two lists so each session
                    // object receives them already filled.
                    if (dataSetAppAccessSession.Tables.Count>0 && dataSetAppAccessSession.Tables[0].Rows.Count > 0)
                    {
                        foreach(DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[0].Rows)
                        {
                            // Key again comes from the request's credentials, so null inputs throw
                            // here; DBNull in any integer column also throws and ends in the
                            // catch.
                            AppAccessSessiondata.Add(new AppAccessSession
                            {
                                Key = BusinessLayer.CommonClass.Token.GenerateToken(PrmAppAccessSession.AppAccessUID.ToString(), PrmAppAccessSession.AppAccessPWD.ToString(), PrmAppAccessSession.CompanyCode.ToString()),
                                AppAccessId = Convert.ToString(AppAccessSessiondata1["AppAccessId"]),
                                AppAccessDisplayName = Convert.ToString(AppAccessSessiondata1["AppAccessDisplayName"]),
                                AppAccessTypeID = Convert.ToInt32(AppAccessSessiondata1["AppAccessType"]),
                                BRID = Convert.ToInt32(AppAccessSessiondata1["BRID"]),
                                LoginImage =AppAccessSessiondata1["LoginImage"].ToString(),
                                HaveStudy = AppAccessSessiondata1["HaveStudy"].ToString(),
                                DashboardURL =AppAccessSessiondata1["DashboardURL"].ToString(),
                                CompanyCode=  PrmAppAccessSession.CompanyCode,
                                BranchIdList=  objUserBranch,
                                AppAccessList=objStaffAppAccessList,
                                SchoolId= Convert.ToInt32(AppAccessSessiondata1["SchoolId"]),
                                BranchId= Convert.ToInt32(AppAccessSessiondata1["BranchId"]),
                                SchoolName= Convert.ToString(AppAccessSessiondata1["SchoolName"]),
                                StudentId=Convert.ToInt32(AppAccessSessiondata1["StudentId"])

                            });
                        }

                    }



                }


                // Output values are read only after ExecuteDataSet has returned, since the
                // procedure sets them during the call.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                // The catch mirrors ValidateUser: code "0", exception message, null payload.
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession ChangePassword(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Every call builds its own CommandExecutor from the application settings; nothing
                // is reused between calls.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                // One table name is passed although the method never reads any table from dataSet.
                string[] tableName = new string[] { "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // AppAccessID, OldPassword and NewPassword are all sent as strings; the procedure
                // decides whether the old password matches.
                objSpParameters.Add("@AppAccessId", DbType.String, PrmAppAccessSession.AppAccessID, ParameterDirection.Input);
                objSpParameters.Add("@OldPassword", DbType.String, PrmAppAccessSession.OldPassword, ParameterDirection.Input);
                objSpParameters.Add("@NewPassword", DbType.String, PrmAppAccessSession.NewPassword, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's verdict comes back only through the output parameters registered
                // above.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_ChangePassword", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                // Rcode and Rmessage are the only results; a null output becomes an empty string
                // through Convert.ToString.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                // The payload is an empty list, not null, whenever the procedure call itself
                // completes.
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Exceptions, including database errors raised by the procedure, become code "0"
                // with the exception text.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession ChangePasswordByOTP(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Connection string comes from the same application-wide settings as every other
                // method here.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                string[] tableName = new string[] { "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only two inputs: AppAccessID and NewPassword.
                objSpParameters.Add("@AppAccessId", DbType.String, PrmAppAccessSession.AppAccessID, ParameterDirection.Input);
                objSpParameters.Add("@NewPassword", DbType.String, PrmAppAccessSession.NewPassword, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No rows are mapped afterwards; only the output parameters are read.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_ChangePasswordByOTP", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                // Output values are converted to strings exactly as in the other methods.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Failure path matches the rest of the class: code "0", message, null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession IsValidEmail(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Settings are read inside the try, so a lookup failure becomes a code "0"
                // response.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                string[] tableName = new string[] { "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Email is the only input parameter; it is sent as a string as given.
                objSpParameters.Add("@Email", DbType.String, PrmAppAccessSession.Email, ParameterDirection.Input);
      
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The filled dataSet is not inspected afterwards; only the output parameters carry
                // the answer.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_IsValidEmail", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                // An unset output reads back as an empty string here.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Exceptions become code "0" with the exception message and a null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession IsValidUserName(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Connection string read follows the same path as every other method.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                string[] tableName = new string[] { "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@UserName", DbType.String, PrmAppAccessSession.AppAccessUID, ParameterDirection.Input);
                // @MobileNo is registered with Output direction, so the value taken from the
                // request only seeds the parameter and the procedure's value is read back after
                // the call.
                objSpParameters.Add("@MobileNo", DbType.String, PrmAppAccessSession.MobileNo, ParameterDirection.Output);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure fills dataSet and sets @MobileNo, @Rcode and @Rmessage in
                // objSpParameters.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_CheckUserName", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                if (dataSet != null)
                {
                    // Exactly one result table is required; zero tables or two or more both leave
                    // the payload empty.
                    if (dataSet.Tables.Count == 1)
                    {
                        if (dataSet.Tables[0].Rows.Count > 0)
                        {
                            // The mobile number is read once before the loop, so every entry
                            // carries the same value; for example, a table with two rows yields
                            // two entries with identical MobileNo and no other fields set.
                            string Mobileno = Convert.ToString(objSpParameters.GetOutputParamValue("@MobileNo"));
                            foreach (DataRow dataRow in dataSet.Tables[0].Rows)
                            {
                                AppAccessSessiondata.Add(new AppAccessSession
                                {
                                    MobileNo = Mobileno.ToString()
                                });
                            }
                        }
                    }
                }

                // Rcode and Rmessage are read after the mapping; they are set whether or not any
                // entry was added.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                // The payload is empty unless the single-table, non-empty case above was met.
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Failure path returns code "0", the exception text and a null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        /// <summary>
        /// Registers a student through "SP_StudentSignUp" from a machine id, an enrollment number
        /// and a password. The password value is taken from NewPassword, not from AppAccessPWD. No
        /// rows are mapped, so only the code and message tell the caller the result.
        /// </summary>
        public ResponseAppAccessSession SignUpStudent(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Each call opens its own executor from the application settings.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                string[] tableName = new string[] { "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@MachineId", DbType.String, PrmAppAccessSession.MachineId, ParameterDirection.Input);
                objSpParameters.Add("@EnrollmentNo", DbType.String, PrmAppAccessSession.EnrollmentNo, ParameterDirection.Input);
                // @Password receives PrmAppAccessSession.NewPassword; callers must fill that
                // property, not AppAccessPWD, for the sign-up to receive a password.
                objSpParameters.Add("@Password", DbType.String, PrmAppAccessSession.NewPassword, ParameterDirection.Input);


                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Output parameters are the only result read from this call.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_StudentSignUp", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                // An unset @Rcode becomes an empty string rather than null.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Any exception ends up as code "0" with the message and a null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession SignUpUser(User objUser)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Settings lookup inside the try, as in every method here.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();

                DataSet dataSet = new DataSet();
                // A single table name is passed; the mapping below reads only Tables[0].
                string[] tableName = new string[] { "User" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@MachineId", DbType.String, objUser.MachineId, ParameterDirection.Input);
                // @UserId is InputOutput: the request's UserId is sent in and the procedure's
                // value replaces it, which is then read when building Key below.
                objSpParameters.Add("@UserId", DbType.Int32, objUser.UserId, ParameterDirection.InputOutput);
                objSpParameters.Add("@Name", DbType.String, objUser.Name, ParameterDirection.Input);
                objSpParameters.Add("@Password", DbType.String, objUser.Password, ParameterDirection.Input);
                // GenderId, CityId and DOB are sent with DbType.String whatever their property
                // types are, so the procedure receives their string forms.
                objSpParameters.Add("@GenderId", DbType.String, objUser.GenderId, ParameterDirection.Input);
                objSpParameters.Add("@CityId", DbType.String, objUser.CityId, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo1", DbType.String, objUser.MobileNo1, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine1", DbType.String, objUser.AddressLine1, ParameterDirection.Input);
                objSpParameters.Add("@AddressLine2", DbType.String, objUser.AddressLine2, ParameterDirection.Input);
                objSpParameters.Add("@DOB", DbType.String, objUser.DOB, ParameterDirection.Input);
                objSpParameters.Add("@Pincode", DbType.String, objUser.Pincode, ParameterDirection.Input);
                objSpParameters.Add("@EmailId", DbType.String, objUser.Email, ParameterDirection.Input);
                objSpParameters.Add("@InsertedUserID", DbType.String, objUser.InsertedUserID, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress at call time, not from the
                // User object.
                objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_UserSignUp", dataSet, tableName, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();

                if (null != dataSet)
                {

                    // Exactly one table with at least one row is required; otherwise the payload
                    // stays an empty list while the code and message are still returned.
                    if (dataSet.Tables.Count == 1 && dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow AppAccessSessiondata1 in dataSet.Tables[0].Rows)
                        {
                            // Key is built from the @UserId output value, the request's Password
                            // and an empty company code; Password.ToString() throws on null and
                            // the call ends in the catch. Only the identity fields up to HaveStudy
                            // are set, so branch, school and dashboard values keep their defaults.
                            AppAccessSessiondata.Add(new AppAccessSession
                            {
                                Key = BusinessLayer.CommonClass.Token.GenerateToken(Convert.ToString(objSpParameters.GetOutputParamValue("@UserId")), objUser.Password.ToString(), ""),
                                AppAccessId = Convert.ToString(AppAccessSessiondata1["AppAccessId"]),
                                AppAccessDisplayName = Convert.ToString(AppAccessSessiondata1["AppAccessDisplayName"]),
                                AppAccessTypeID = Convert.ToInt32(AppAccessSessiondata1["AppAccessType"]),
                                BRID = Convert.ToInt32(AppAccessSessiondata1["BRID"]),
                                LoginImage = AppAccessSessiondata1["LoginImage"].ToString(),
                                HaveStudy = AppAccessSessiondata1["HaveStudy"].ToString(),

                            });
                        }
                    }
                }

                // Read after the row mapping, but the order does not matter since the output
                // values were already set by ExecuteDataSet.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                // The payload is the list built above, possibly empty.
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Exceptions return code "0", the message and a null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        /// <summary>
        /// Same login flow as ValidateUser through "UserValidate_2FA", with the caller's IP address
        /// and device details added to the inputs. Each session entry also carries IsSmsOTP and
        /// Is2FA. These are the only integer columns that treat DBNull as 0 instead of throwing.
        /// </summary>
        public ResponseAppAccessSession ValidateUser_2FA(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // The connection string lookup throws inside the try if the settings or HTTP
                // context are unavailable.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();
                var objUserBranch = new List<UserBranch>();
                var objStaffAppAccessList = new List<StaffAppAccessList>();

                DataSet dataSetAppAccessSession = new DataSet();
                // Result tables are again read by index: 0 sessions, 1 branches, 2 access types.
                string[] tableNameAppAccessSession = new string[] { "ExamMaster", "BranchList", "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@CompanyCode", DbType.String, PrmAppAccessSession.CompanyCode, ParameterDirection.Input);
                objSpParameters.Add("@UserName", DbType.String, PrmAppAccessSession.AppAccessUID, ParameterDirection.Input);
                objSpParameters.Add("@Password", DbType.String, PrmAppAccessSession.AppAccessPWD, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress when the call runs, not
                // from the request object.
                objSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // DeviceDetails is passed as given from the request.
                objSpParameters.Add("@DeviceDetails", DbType.String, PrmAppAccessSession.DeviceDetails, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills dataSetAppAccessSession and the output parameters in one call.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "UserValidate_2FA", dataSetAppAccessSession, tableNameAppAccessSession, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();
                objUserBranch = new List<UserBranch>();
                objStaffAppAccessList = new List<StaffAppAccessList>();
                if (null != dataSetAppAccessSession)
                {

                    // Table 1 gives the branch list, left empty when the table is absent or has no
                    // rows.
                    if (dataSetAppAccessSession.Tables.Count > 1 && dataSetAppAccessSession.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[1].Rows)
                        {
                            objUserBranch.Add(new UserBranch
                            {
                                BranchId = Convert.ToInt32(AppAccessSessiondata1["BranchId"]),
                                BranchName = Convert.ToString(AppAccessSessiondata1["BranchName"]),

                            });

                        }

                    }
                    // Table 2 gives the access-type list under the same guard.
                    if (dataSetAppAccessSession.Tables.Count > 2 && dataSetAppAccessSession.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow ObjStaffAppAccessList1 in dataSetAppAccessSession.Tables[2].Rows)
                        {
                            objStaffAppAccessList.Add(new StaffAppAccessList
                            {
                                AppAccessType = Convert.ToInt32(ObjStaffAppAccessList1["AppAccessType"]),

                            });
                        }

                    }
                    // Table 0 is read after the two lists so each session object gets them filled;
                    // all rows share the same list instances.
                    if (dataSetAppAccessSession.Tables.Count > 0 && dataSetAppAccessSession.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow AppAccessSessiondata1 in dataSetAppAccessSession.Tables[0].Rows)
                        {
                            // IsSmsOTP and Is2FA default to 0 when the column is DBNull, so a row
                            // with a NULL Is2FA still maps; a NULL in AppAccessType, BRID,
                            // SchoolId, BranchId or StudentId instead throws and returns code "0".
                            AppAccessSessiondata.Add(new AppAccessSession
                            {
                                Key = BusinessLayer.CommonClass.Token.GenerateToken(PrmAppAccessSession.AppAccessUID.ToString(), PrmAppAccessSession.AppAccessPWD.ToString(), PrmAppAccessSession.CompanyCode.ToString()),
                                AppAccessId = Convert.ToString(AppAccessSessiondata1["AppAccessId"]),
                                AppAccessDisplayName = Convert.ToString(AppAccessSessiondata1["AppAccessDisplayName"]),
                                AppAccessTypeID = Convert.ToInt32(AppAccessSessiondata1["AppAccessType"]),
                                BRID = Convert.ToInt32(AppAccessSessiondata1["BRID"]),
                                LoginImage = AppAccessSessiondata1["LoginImage"].ToString(),
                                HaveStudy = AppAccessSessiondata1["HaveStudy"].ToString(),
                                DashboardURL = AppAccessSessiondata1["DashboardURL"].ToString(),

                                CompanyCode = PrmAppAccessSession.CompanyCode,
                                BranchIdList = objUserBranch,
                                AppAccessList = objStaffAppAccessList,
                                SchoolId = Convert.ToInt32(AppAccessSessiondata1["SchoolId"]),
                                BranchId = Convert.ToInt32(AppAccessSessiondata1["BranchId"]),
                                SchoolName = Convert.ToString(AppAccessSessiondata1["SchoolName"]),
                                StudentId = Convert.ToInt32(AppAccessSessiondata1["StudentId"]),
                                IsSmsOTP = AppAccessSessiondata1["IsSmsOTP"] != DBNull.Value ? Convert.ToInt32(AppAccessSessiondata1["IsSmsOTP"]) : 0,
                                Is2FA = AppAccessSessiondata1["Is2FA"] != DBNull.Value ? Convert.ToInt32(AppAccessSessiondata1["Is2FA"]) : 0
                            });
                        }

                    }



                }


                // Output values are read once the mapping is complete and copied as strings.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Failure path matches ValidateUser: code "0", message, null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        public ResponseAppAccessSession OTP_Verify(AppAccessSession PrmAppAccessSession)
        {
            ResponseAppAccessSession responseUser = new ResponseAppAccessSession();
            try
            {
                // Connection string comes from application settings as in every other method.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<AppAccessSession>();
                var objUserBranch = new List<UserBranch>();
                var objStaffAppAccessList = new List<StaffAppAccessList>();

                DataSet dataSetAppAccessSession = new DataSet();
                // Three table names are passed, but no table is read after the call.
                string[] tableNameAppAccessSession = new string[] { "ExamMaster", "BranchList", "AppAccess" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The OTP is sent as a string from LoginOTP together with AppAccessID.
                objSpParameters.Add("@OTP", DbType.String, PrmAppAccessSession.LoginOTP, ParameterDirection.Input);
                objSpParameters.Add("@AppaccessId", DbType.String, PrmAppAccessSession.AppAccessID, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The schema-qualified name is passed as the command text, so the call is resolved
                // in the dbo schema.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.VerifyOTP", dataSetAppAccessSession, tableNameAppAccessSession, objSpParameters);

                AppAccessSessiondata = new List<AppAccessSession>();
                objUserBranch = new List<UserBranch>();
                objStaffAppAccessList = new List<StaffAppAccessList>();
                
                // The code and message from the procedure are the whole result of verification.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseAppAccessSession();
                // Exceptions become code "0" with the exception message and a null payload.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
        /// <summary>
        /// Fetches login OTP rows for a school's staff from "[examptc].[GetLoginOTPforStaff]" and
        /// returns them in a ResponseClass with a record count. Unlike the methods above, its
        /// payload type is OTP and it also sets recordCount from the first result table.
        /// </summary>
        public ResponseClass<OTP> GetLoginOTPforStaff(OTP ObjOTP)
        {
            ResponseClass<OTP> responseUser = new ResponseClass<OTP>();
            try
            {
                // Settings lookup inside the try; a failure here returns code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var AppAccessSessiondata = new List<OTP>();

                DataSet dataSetAppAccessSession = new DataSet();
                string[] tableNameAppAccessSession = new string[] { "OTP List" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action and SchoolId are both sent as strings, whatever their property types.
                objSpParameters.Add("@Action", DbType.String, ObjOTP.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.String, ObjOTP.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The bracketed schema-qualified name is passed as the command text.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetLoginOTPforStaff]", dataSetAppAccessSession, tableNameAppAccessSession, objSpParameters);

                AppAccessSessiondata = new List<OTP>();

                if (dataSetAppAccessSession != null)
                {

                    // Rows are mapped only when at least one table with rows is returned;
                    // otherwise the list stays empty.
                    if (dataSetAppAccessSession.Tables.Count > 0 && dataSetAppAccessSession.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow OTP1 in dataSetAppAccessSession.Tables[0].Rows)
                        {
                            // SchoolId on each entry comes from the request, not the row, so all
                            // entries share it; its Convert.ToInt32 throws on non-numeric text.
                            // StaffId and the "OTP" column must be non-null integers, while the
                            // string columns turn DBNull into an empty string.
                            AppAccessSessiondata.Add(new OTP
                            {
                                SchoolId = Convert.ToInt32(ObjOTP.SchoolId),
                                DateTime = Convert.ToString(OTP1["DateTime"]),
                                UserName = Convert.ToString(OTP1["UserName"]),
                                StaffName = Convert.ToString(OTP1["StaffName"]),
                                StaffId = Convert.ToInt32(OTP1["StaffId"]),
                                MobileNo1 = Convert.ToString(OTP1["MobileNo1"]),
                                ImagePath = Convert.ToString(OTP1["ImagePath"]),
                                LoginOTP = Convert.ToInt32(OTP1["OTP"])
                            });
                        }
                    }



                }

                // Output values are read after execution and converted to strings.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // recordCount reads Tables[0] directly, so it expects at least one result table;
                // with none, the indexer throws and the catch returns code "0". With five rows,
                // recordCount is 5, matching the list length.
                responseUser.recordCount = Convert.ToInt32(dataSetAppAccessSession.Tables[0].Rows.Count);
                responseUser.responseCode = Convert.ToString(Rcode);
                responseUser.responseMessage = Rmessage;
                responseUser.responseObject = AppAccessSessiondata;

                return responseUser;
            }
            catch (Exception ex)
            {
                var stackTrace = new System.Diagnostics.StackTrace();
                responseUser = new ResponseClass<OTP>();
                // The catch returns a fresh ResponseClass with code "0", the exception text and a
                // null payload; recordCount keeps its default.
                responseUser.responseCode = "0";
                responseUser.responseMessage = ex.Message;
                responseUser.responseObject = null;


                return responseUser;
            }
        }
    }
}
