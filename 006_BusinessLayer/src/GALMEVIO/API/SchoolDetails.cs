/*
 * Loads a school's branches and its class-section rows from dbo.GetSchoolWiseBranchClassSection
 * and returns both lists in one response. The method sends SchoolId and an optional Session, then
 * reads two result tables. Table 0 holds branches and table 1 holds class-section rows. The
 * class-section rows carry BranchId so a caller can match them to their branch. Small private and
 * static helpers turn blank or missing values into DBNull, 0 or empty strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.CommonClass;
 
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Collections;
using System.Web;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    public class SchoolDetails
    {
        private static SchoolDetails objectSchoolDetails;
        public static SchoolDetails _getInstance
        {
            get
            {
                if (objectSchoolDetails == null)
                {
                    objectSchoolDetails = new SchoolDetails();
                }
                return objectSchoolDetails;
            }
        }

        /// <summary>
        /// Parses text in the given format with the invariant culture and returns it as yyyy-MM-dd
        /// text, not as a DateTime. Blank input or text that does not match the format exactly
        /// gives DBNull.Value, so the procedure receives SQL NULL.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime dt;
            if (DateTime.TryParseExact(dateStr, inputFormat,
                System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt.ToString("yyyy-MM-dd");
            }

            return DBNull.Value;
        }
        /// <summary>
        /// Blank or whitespace-only text becomes DBNull.Value, so the procedure receives NULL
        /// instead of an empty string.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? DBNull.Value : (object)value;
        }
        /// <summary>
        /// A null value yields defaultValue, which is 0 unless given; the result is boxed as
        /// object.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }

        /// <summary>
        /// Returns an empty string both when the column is absent from the row's table and when it
        /// holds DBNull, so callers cannot tell the two apart.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;
            return dr[columnName].ToString();
        }

        /// <summary>
        /// Returns 0 when the column is absent or DBNull; other values go through Convert.ToInt32,
        /// which throws on text that is not a number.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;
            return Convert.ToInt32(dr[columnName]);
        }
        private List<SchoolBranchList> objSchoolBranchList { get; set; }
        private List<BranchClassSectionList> objBranchClassSectionList { get; set; }

        /// <summary>
        /// Response fields are set only after a successful call; on failure the catch sets code
        /// "0", count 0 and the exception message.
        /// </summary>
        public ResponseSchoolDetailsBO GetSchoolWiseBranchClassSection(SchoolDetailsBO objSchoolDetailsBO)
        {
            string Rcode = string.Empty;
            ResponseSchoolDetailsBO objResponseSchoolDetailsBO = new ResponseSchoolDetailsBO();
            try
            {
                Hashtable ht = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tbNames = new string[] { "BranchMaster", "ClassSection" };
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@SchoolId", System.Data.DbType.Int32, objSchoolDetailsBO.SchoolId, System.Data.ParameterDirection.Input);
                // A blank Session is sent as NULL through GetStringOrDbNull.
                spParameters.Add("@Session", System.Data.DbType.String, GetStringOrDbNull(objSchoolDetailsBO.Session), System.Data.ParameterDirection.Input);
                spParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                spParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSchoolWiseBranchClassSection", ds, tbNames, spParameters);
                string Rcode1 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // These locals shadow the private properties of the same names, which are not
                // assigned here.
                List<SchoolBranchList> objSchoolBranchList = new List<SchoolBranchList>();
                List<BranchClassSectionList> objBranchClassSectionList = new List<BranchClassSectionList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow branchRow in ds.Tables[0].Rows)
                        {
                            objSchoolBranchList.Add(new SchoolBranchList
                            {
                                BranchId = Convert.ToInt32(branchRow["BranchId"]),
                                BranchName = Convert.ToString(branchRow["BranchName"])
                            });
                        }
                    }
                    // Table 1 is read without checking Tables.Count. If the procedure returns only
                    // one table, this throws and the catch reports code "0".
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow classRow in ds.Tables[1].Rows)
                        {
                            objBranchClassSectionList.Add(new BranchClassSectionList
                            {
                                BranchId = Convert.ToInt32(classRow["BranchId"]),
                                ClassId = Convert.ToInt32(classRow["ClassId"]),
                                ClassName = Convert.ToString(classRow["ClassName"]),
                                SectionId = Convert.ToInt32(classRow["SectionId"]),
                                SectionName = Convert.ToString(classRow["SectionName"])
                            });
                        }
                    }
                    List<SchoolDetailsBO> objSchoolDetailsBOList = new List<SchoolDetailsBO>();
                    // Both lists travel in a single SchoolDetailsBO; empty tables give empty
                    // lists, not null, and no "not found" message is substituted.
                    objSchoolDetailsBOList.Add(new SchoolDetailsBO { SchoolBranchList = objSchoolBranchList, BranchClassSectionList = objBranchClassSectionList });
                    objResponseSchoolDetailsBO.responseCode = Rcode1;
                    // The count adds both tables; for example, 2 branches and 5 class-section rows
                    // give RecordCount 7.
                    objResponseSchoolDetailsBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    objResponseSchoolDetailsBO.responseObject = objSchoolDetailsBOList;
                    objResponseSchoolDetailsBO.responseMessage = rmessage;
                }
            }
            catch (Exception ex)
            {
                objResponseSchoolDetailsBO.responseCode = "0";
                objResponseSchoolDetailsBO.responseMessage = ex.Message;
                objResponseSchoolDetailsBO.RecordCount = 0;
            }
            return objResponseSchoolDetailsBO;
        }
    }
}
