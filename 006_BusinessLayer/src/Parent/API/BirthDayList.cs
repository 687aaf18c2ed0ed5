/*
 * Looks up, for one student id, the students whose birthdays are coming up by running the
 * Parent.GetBirthDaySMSList stored procedure, and returns them in a ResponseBirthDayBO. Callers
 * use one lazily created shared instance from _getInstance. GetUpcomingBirthDayList reads the
 * connection string from the application-wide "Setting" hashtable and maps each row of the first
 * result table to a BO.BirthDayList. It wraps the rows with the requested StudentId and also
 * stores the list on the shared instance. A failure is returned as responseCode "0" with the
 * exception message, not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using dal;
using BusinessLayer.Parent.BO;



namespace BusinessLayer.Parent.API
{
    public class BirthDayList
    {
         static BirthDayList birthDayList;
        /// <summary>
        /// Created on the first read and returned on every later read, so all callers share one
        /// instance and its objBirthDayList property.
        /// </summary>
        public static BirthDayList _getInstance
        {
            get
            {
                if (birthDayList == null)
                {
                    birthDayList = new BirthDayList();
                }
                return birthDayList;
            }

        }
        /// <summary>
        /// Each GetUpcomingBirthDayList call replaces this with its own list, so on the shared
        /// instance it holds the result of the most recent call.
        /// </summary>
        public List<BusinessLayer.Parent.BO.BirthDayList> objBirthDayList { get; set; }

        public ResponseBirthDayBO GetUpcomingBirthDayList(BirthDayBO objBirthDayBO)
        {
            ResponseBirthDayBO objResCls = new ResponseBirthDayBO();

            try
            {
                int StudentId = objBirthDayBO.StudentId;
                List<BirthDayBO> birthDayList1;
                Hashtable ht = new Hashtable();
                // Needs a current HTTP context and an application entry "Setting" that holds a
                // Hashtable with a "ConnectionString" key. If any of these is missing, the
                // exception is caught below and reported as code "0".
                Hashtable sh = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)sh["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names the first table the procedure returns; rows are later read by index 0, not
                // by this name.
                string[] TableArray = { "Student Master" };
                SpParameters objparameters = new SpParameters(RdbmsType.SqlServer);
                objparameters.Add("@StudentId",System.Data.DbType.Int32 ,objBirthDayBO.StudentId,System.Data.ParameterDirection.Input);
                // @Rcode and @Rmessage are outputs read back after execution; the values passed
                // here only seed them.
                objparameters.Add("@Rcode",System.Data.DbType.Int16, 0,System.Data.ParameterDirection.Output);
                objparameters.Add("@Rmessage",System.Data.DbType.String, "",System.Data.ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetBirthDaySMSList", ds, TableArray, objparameters);

                // Convert.ToString gives an empty string for a null or DBNull output, so Rcode can
                // be "" instead of null.
                string Rcode = Convert.ToString(objparameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objparameters.GetOutputParamValue("@Rmessage"));
                
                List<BusinessLayer.Parent.BO.BirthDayList> objBirthDayList = new List<BusinessLayer.Parent.BO.BirthDayList>();

                if (ds != null)
                {
                    if(ds.Tables[0].Rows.Count>0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // A column missing from the result throws. DBNull in a text column
                            // becomes an empty string, while a DBNull StudentId throws. DOB is
                            // kept as text.
                            objBirthDayList.Add(new BusinessLayer.Parent.BO.BirthDayList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName=Convert.ToString(dr["FatherName"]),
                                ClassName=Convert.ToString(dr["ClassName"]),
                                SectionName =Convert.ToString( dr["SectionName"]),
                                RollNo=Convert.ToString(dr["RollNo"]),
                                EnrollmentNo=Convert.ToString(dr["EnrollmentNo"]),
                                Gender=Convert.ToString(dr["Gender"]),
                                MobileNo1=Convert.ToString(dr["MobileNo1"]),
                                ImagePath=Convert.ToString(dr["ImagePath"]),
                                DOB=Convert.ToString(dr["DOB"])

                            });
                        }


                    }
                    else
                    {
                         // Only the message is set here; the code and RecordCount (which will be
                         // 0) are filled in after the branch.
                         objResCls.responseMessage = "No anyone student have birthday in upcoming 30 days";

                    }

                 

                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Something bed happend";
                    objResCls.RecordCount = 0;

                }



                this.objBirthDayList = objBirthDayList;
                birthDayList1 = new List<BirthDayBO>();

                birthDayList1.Add(new BirthDayBO { birthDayList = objBirthDayList, StudentId= StudentId });
                // Assigned after the branches, so it replaces any code set above. For example,
                // zero rows with @Rcode 1 return code "1" together with the no-birthday message.
                objResCls.responseCode = Rcode;
                objResCls.RecordCount = ds.Tables[0].Rows.Count;
                objResCls.responseObject = birthDayList1;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any failure ends here, whether from missing settings, the database call or a bad
                // column, and responseObject stays unset.
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
    }
}
