/*
 * Looks up, for one student id, the students whose parents have anniversaries coming up by running
 * the Parent.GetParentAnniversarySMSList stored procedure, and returns them in a
 * ResponseParentAnniversaryBO. Callers use one lazily created shared instance from _getInstance.
 * GetUpcomingParentAnniversaryList takes the connection string from the application's "Setting"
 * hashtable and maps the first result table row by row into BO.ParentAnniversaryList items. It
 * wraps them with the requested StudentId in a one-element list and takes responseCode from the
 * @Rcode output. Any exception becomes responseCode "0" with the exception's message.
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
    public class ParentAnniversary
    {
        static ParentAnniversary parentAnniversary;
        /// <summary>
        /// Built on first access and reused afterwards, so every caller works with the same
        /// instance.
        /// </summary>
        public static ParentAnniversary _getInstance
        {
            get
            {
                if (parentAnniversary == null)
                {
                    parentAnniversary = new ParentAnniversary();
                }
                return parentAnniversary;
            }

        }
        /// <summary>
        /// Not filled by GetUpcomingParentAnniversaryList; each call builds its own list for its
        /// response.
        /// </summary>
        public List<BusinessLayer.Parent.BO.ParentAnniversaryList> objParentAnniversaryList { get; set; }

        /// <summary>
        /// RecordCount is the row count of the first result table, and responseObject is a one-item
        /// list whose ParentAnniversaryBO holds the mapped rows plus the requested StudentId. For
        /// example, two rows give RecordCount 2 and a parentAnniversaryList of 2 items. With no
        /// rows the list is empty and a message explains why.
        /// </summary>
        public ResponseParentAnniversaryBO GetUpcomingParentAnniversaryList(ParentAnniversaryBO objParentAnniversaryBO)
        {
            ResponseParentAnniversaryBO objResCls = new ResponseParentAnniversaryBO();

            try
            {
                int StudentId = objParentAnniversaryBO.StudentId;
                List<ParentAnniversaryBO> parentAnniversaryList1;
                Hashtable ht = new Hashtable();
                // Needs a current HTTP context whose application state holds a "Setting" Hashtable
                // containing "ConnectionString"; a missing piece throws and is handled by the
                // catch below.
                Hashtable sh = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)sh["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Name given to the first returned table; the rows are read by index 0.
                string[] TableArray = { "Student Master" };
                SpParameters objparameters = new SpParameters(RdbmsType.SqlServer);
                objparameters.Add("@StudentId", System.Data.DbType.Int32, objParentAnniversaryBO.StudentId, System.Data.ParameterDirection.Input);

                // Output parameters read back after the call; the 0 and "" passed here are only
                // starting values.
                objparameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objparameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);


                ce.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetParentAnniversarySMSList", ds, TableArray, objparameters);

                // Convert.ToString gives "" for a null or DBNull output, so callers may see an
                // empty code.
                string Rcode = Convert.ToString(objparameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objparameters.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.Parent.BO.ParentAnniversaryList> objParentAnniversaryList = new List<BusinessLayer.Parent.BO.ParentAnniversaryList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Each column must exist in the result or the lookup throws. A DBNull
                            // StudentId throws, while DBNull text columns become "".
                            // anniversaryDate is passed on as text.
                            objParentAnniversaryList.Add(new BusinessLayer.Parent.BO.ParentAnniversaryList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                anniversaryDate = Convert.ToString(dr["anniversaryDate"])

                            });
                        }


                    }
                    else
                    {
                        // Sets only the message; responseCode and RecordCount (which will be 0)
                        // are assigned after this branch.
                        objResCls.responseMessage = "No anyone student's Parent have Anniversary in upcoming 30 days";

                    }



                }
                else
                {
                    objResCls.responseCode = "0";
                    objResCls.responseMessage = "Something bed happend";
                    objResCls.RecordCount = 0;

                }



                parentAnniversaryList1 = new List<ParentAnniversaryBO>();

                parentAnniversaryList1.Add(new ParentAnniversaryBO { parentAnniversaryList = objParentAnniversaryList, StudentId= StudentId });
                // Runs after both branches, so the procedure's code replaces any code set earlier
                // in this method.
                objResCls.responseCode = Rcode;
                // Read again from the first table, so it matches the number of items in the list
                // built above.
                objResCls.RecordCount = ds.Tables[0].Rows.Count;
                objResCls.responseObject = parentAnniversaryList1;
            }
            catch (Exception ex)
            {
                
                StackTrace st = new StackTrace();
                // Reached on any failure after the response object is created; responseObject
                // stays unset and the message carries the exception text.
                objResCls.responseCode = "0";
                objResCls.responseMessage = ex.Message;
            }
            return objResCls;
        }
    }
}
