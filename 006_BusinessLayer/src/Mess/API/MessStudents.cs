/*
 * Assigns students to a mess, changes their assignment status or removes them, and lists the
 * students assigned to a mess, through the stored procedures Mess.AssignMess and
 * Mess.GetMessStudents. SaveMessStudents packs the chosen student ids into one table-valued
 * parameter, adds branch, mess and audit data, and treats only a returned code of "1" as success.
 * GetMessStudents sends the branch and mess filters, maps every returned row, including class and
 * section details, to a StudentsList entry and returns them inside one MessStudentsBO. Both take
 * the connection string from the ASP.NET application's Setting hashtable and report any exception
 * as code "0" with its message.
 */
namespace BusinessLayer.Mess.API
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using dal;
    using BusinessLayer;
    using BusinessLayer.CommonClass;
    using BusinessLayer.Mess.BO;

    public class MessStudents
    {

        /// <summary>
        /// Shared instance created on the first read of _getInstance and returned to every later
        /// caller.
        /// </summary>
        static MessStudents objectMessStudents;

        public static MessStudents _getInstance
        {
            get
            {
                if (objectMessStudents == null)
                {
                    objectMessStudents = new MessStudents();
                }
                return objectMessStudents;
            }
        }

        /// <summary>
        /// Each SaveMessStudents call replaces this with a new empty list, and because the instance
        /// is shared all callers see that; GetMessStudents uses a local list of the same name.
        /// </summary>
        public List<StudentsList> objStudentsList { get; set; }        
        public ResponseMessStudentsBO SaveMessStudents(MessStudentsBO objSaveMessStudentsBO)
        {
            DataSet ds = new DataSet();
            string ReturnCode = "";
            string ReturnMsg = "";
            // Single-column table that becomes @ItemList, one row per selected student; a request
            // with students 12, 15 and 20 sends three rows.
            DataTable dtStudentList = new DataTable();
            dtStudentList.Columns.Add("StudentId");
            ResponseMessStudentsBO objOutPut = new ResponseMessStudentsBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                string[] TableNames = new string[1]; TableNames[0] = "MessStudents";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                if (objSaveMessStudentsBO.Action.ToLower() == "save")
                {
                    foreach (var p in objSaveMessStudentsBO.StudentsList)
                    {
                        dtStudentList.Rows.Add(p.StudentId);
                    }
                   
                    // The comparison ignores case: "Active" or "ACTIVE" gives 1, anything else
                    // gives 0, and a null IsActive throws and is reported through the catch block.
                    if (objSaveMessStudentsBO.IsActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                if(objSaveMessStudentsBO.Action.ToLower() == "changestatus")
                {
                    foreach(var p in objSaveMessStudentsBO.StudentsList)
                    {
                        dtStudentList.Rows.Add(p.StudentId);
                    }
                    if (objSaveMessStudentsBO.IsActive.ToLower() == "active")
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                // delete fills the same id table as the other actions.
                if (objSaveMessStudentsBO.Action.ToLower() == "delete")
                {
                    foreach (var p in objSaveMessStudentsBO.StudentsList)
                    {
                        dtStudentList.Rows.Add(p.StudentId);
                    }                    
                    // delete sends 0 for @IsActive whatever the request holds, unlike the staff
                    // delete, which sends 1.
                    spParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);

                }               
                // These parameters are added after the branches so that every action sends the
                // same common set, with @ItemList possibly holding no rows.
                spParameters.AddSQL("@ItemList", SqlDbType.Structured, dtStudentList, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objSaveMessStudentsBO.Action, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32,  objSaveMessStudentsBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objSaveMessStudentsBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@MessId", DbType.Int32, objSaveMessStudentsBO.MessId, ParameterDirection.Input);                
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AssignMess", ds, TableNames, spParameters);
                objStudentsList = new List<StudentsList>();
                ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Only exactly "1" counts as success; any other code, including "" when the output
                // comes back NULL, is replaced by a fixed message and code "0".
                if (ReturnCode == "1")
                {
                    objOutPut.responseCode = ReturnCode;
                    objOutPut.responseMessage = ReturnMsg;
                }
                else
                {
                    objOutPut.responseMessage = "Record not exist in database";
                    objOutPut.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }

        public ResponseMessStudentsBO GetMessStudents(MessStudentsBO objGetMessStudentsBO)
        {
            DataSet ds = new DataSet();
            string ReturnCode = "";
            string ReturnMsg = "";

            ResponseMessStudentsBO objOutPut = new ResponseMessStudentsBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdEx = new CommandExecutor(setting["ConnectionString"] as string, true);
                string[] TableNames = new string[1]; TableNames[0] = "MessStudentsList";
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                if (objGetMessStudentsBO.Action.ToLower() == "get" || objGetMessStudentsBO.Action.ToLower() == "getdeactive")
                {
                    spParameters.Add("@BranchId", DbType.Int32, objGetMessStudentsBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@MessId", DbType.Int32, objGetMessStudentsBO.MessId, ParameterDirection.Input);
                   
                }
                spParameters.Add("@Action", DbType.String, objGetMessStudentsBO.Action, ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetMessStudents", ds, TableNames, spParameters);
                List<StudentsList> objStudentsList = new List<StudentsList>();
                ReturnCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                ReturnMsg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // A code other than "0" leads to reading the rows; "0" gives the fixed not-found
                // response without touching the data set.
                if (ReturnCode != "0")
                {
                    if (ds != null)
                    {
                        // ds.Tables[0] needs at least one result set from the procedure; with
                        // none, the index throws and the catch block reports the message.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Several fields come from differently named columns: GenderId
                                // from Gender, ClassId from CurrentClassId, ClassName from
                                // ClassMasterName and JoiningDate from UploadDate. A NULL in any
                                // integer column, for example SectionId, makes Convert.ToInt32
                                // throw and fails the whole call, while NULL text becomes an empty
                                // string.
                                objStudentsList.Add(new StudentsList()
                                {
                                    StudentMessId = Convert.ToInt32(dr["StudentMessId"]),                                   
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    DOB = Convert.ToString(dr["DOB"]),
                                    GenderId = Convert.ToInt32(dr["Gender"]),
                                    GenderName = Convert.ToString(dr["GenderName"]),
                                    MessId = Convert.ToInt32(dr["MessId"]),
                                    MessName = Convert.ToString(dr["MessName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    JoiningDate = Convert.ToString(dr["UploadDate"]),

                                });

                            }
                            // All students go into one MessStudentsBO, so responseObject holds a
                            // single element whose StudentsList carries every row; eight rows give
                            // one element and a RecordCount of 8.
                            List<MessStudentsBO> objMessStudents = new List<MessStudentsBO>();
                            objMessStudents.Add(new MessStudentsBO() { StudentsList= objStudentsList });
                            objOutPut.responseCode = ReturnCode;
                            objOutPut.RecordCount = ds.Tables[0].Rows.Count;
                            objOutPut.responseObject = objMessStudents;
                            objOutPut.responseMessage = ReturnMsg;
                        }
                        else
                        {
                            // With no rows the procedure's code and message pass through, and
                            // responseObject and RecordCount are not set here.
                            objOutPut.responseCode = ReturnCode;
                            objOutPut.responseMessage = ReturnMsg;
                        }
                    }
                }
                else
                {
                    // A code of "0" is reported with a fixed not-found message instead of the
                    // procedure's own text.
                    objOutPut.responseMessage = "Record not exist in database";
                    objOutPut.RecordCount = 0;
                    objOutPut.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                objOutPut.responseCode = "0";
                objOutPut.responseMessage = ex.Message;
                objOutPut.RecordCount = 0;
            }
            return objOutPut;
        }
    }
}
