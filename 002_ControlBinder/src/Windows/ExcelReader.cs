/*
 * Reads Excel workbooks through OLE DB. The constructor only builds a connection suited to the
 * file's extension. GetExcelSheetNames and GetDataTable each use that connection and close it when
 * done, and once Dispose releases it neither may be called. Names from GetExcelSheetNames can be
 * passed back into GetDataTable, and validateColumnName checks a filled table's first row against
 * an expected header.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace ControlBinder.Windows
{
    public class ExcelReader
    {
        private OleDbConnection cn;
        private string strConnectionString;
        /// <summary>
        /// The Jet provider handles .xls, and the ACE provider below handles .xlsx.
        /// </summary>
        private string ExcelCon1 = "Provider=Microsoft.Jet.OLEDB.4.0;";
        private string ExcelCon2 = "Provider=Microsoft.ACE.OLEDB.12.0;";

        #region Open Excel Sheet
        public ExcelReader(string strFileName)
        {
            if (!string.IsNullOrEmpty(strFileName))
            {
                try
                {
                    // The extension is the text after the last dot and is compared
                    // case-sensitively, so Book.XLS is rejected.
                    String[] path = strFileName.Split('.');
                    string fileExtension = path[path.Length - 1];
                    if (fileExtension == "xls")
                    {
                        // Char 34 is a double quote, which wraps Extended Properties because the
                        // value contains semicolons. HDR=No reads the first sheet row as data
                        // rather than column names, and IMEX=1 reads mixed-type columns as text.
                        strConnectionString = ExcelCon1+ "Data Source=" + strFileName + ";Extended Properties=" + Convert.ToChar(34).ToString() + "Excel 8.0;HDR=No;IMEX=1" + Convert.ToChar(34).ToString();
                    }
                    else if (fileExtension == "xlsx")
                    {
                        strConnectionString = ExcelCon2+ "Data Source=" + strFileName + ";Extended Properties=" + Convert.ToChar(34).ToString() + "Excel 12.0;HDR=No;IMEX=1" + Convert.ToChar(34).ToString();
                    }
                    else
                    {
                        // This is thrown inside the try, so it reaches the caller wrapped, with
                        // this message carried in the inner exception.
                        throw new Exception("Unrecognized File Format - " + fileExtension);
                    }
                    // The connection is only created here, and the reading methods open it.
                    cn = new OleDbConnection();
                    cn.ConnectionString = strConnectionString;
                }
                catch (Exception ex)
                {

                    throw new Exception("Error in establish connection from source", ex);
                }
            }
            else
            {
                throw new Exception("File Path found Null");
            }

        }
        #endregion

        #region Destroy an object
        /// <summary>
        /// We must check whether cn(OleDbconnection cn) is not null
        /// ( Check whether connection established with any source )
        /// We dispose cn(OleDbConnection cn) and Set it to Null
        /// </summary>
        public void Dispose()
        {
            if (cn != null)
            {
                cn.Dispose();
                // Setting cn to null makes a second Dispose call do nothing.
                cn = null;
            }

        }
        #endregion

        #region Get Excel Sheet Names
        /// <summary>
        /// GetOleDbSchemaTable is a method which Accept 2 parameters
        /// OleDbSchemaGuid which selects the schema and the restrictions
        /// We want to get all the Sheet(Tables) so
        /// we pass OleDbSchemaGuid.Tables 
        /// and null as restrictions
        /// Finally a DataTable is returned which have a column called TABLE_NAME
        /// We iterate in Each rows until we get all the tables or sheet
        /// </summary>
        /// <returns></returns>
        public string[] GetExcelSheetNames()
        {
            DataTable dt = null;
            try
            {
                if (cn.State == ConnectionState.Closed)
                    cn.Open();
                dt = cn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dt == null)
                {
                    return null;
                }
                // The array is sized to every schema row, but only names without an underscore
                // fill a slot, so names with one leave null entries at their positions.
                String[] excelSheets = new String[dt.Rows.Count];
                int i = 0;
                foreach (DataRow row in dt.Rows)
                {
                    string tbl = row["TABLE_NAME"].ToString();
                    if (!tbl.Contains("_"))
                    {
                        // Drops the last character, the trailing $ of a sheet, so Sheet1$ gives
                        // Sheet1. A quoted 'My Sheet$' gives 'My Sheet$, and GetDataTable strips
                        // its leading quote.
                        excelSheets[i] = tbl.Substring(0, tbl.Length - 1);
                    }
                    i++;
                }
                dt.Dispose();
                return excelSheets;

            }
            catch (Exception ex)
            {

                throw new Exception("Error in reading XLS file", ex);
            }
            finally
            {
                // The connection is closed on every path, so each call opens it again.
                cn.Close();
            }
        }
        #endregion

        #region GetSheetData
        /// <summary>
        /// GetDataTable is a method which returns a DataTable
        /// it removes a leading single quote from the name
        /// because excel stores table name like as 
        /// 'Sheet1$'
        /// it creates adapter to fill data from the Excel 
        /// Sheeet to the DataTable together with its Schema
        /// </summary>
        /// <param name="strSheetName"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string strSheetName)
        {
            if (string.IsNullOrEmpty(strSheetName))
            {
                return null;
            }
            OleDbDataAdapter adapter = null;
            DataTable dtb = null;
            // A leading single quote is removed, so both Sheet1 and names such as 'My Sheet$ from
            // GetExcelSheetNames work.
            String head = strSheetName.Substring(0, 1);
            if (head == "'")
            {
                strSheetName = strSheetName.Substring(1, strSheetName.Length - 1);
            }
            try
            {
                string strQuery;
                
                // A pipe after the first character separates the sheet from a cell range, so
                // Sheet1|A1:C10 becomes select * from [Sheet1$A1:C10].
                if (strSheetName.IndexOf("|") > 0)
                {
                    string strSheet = strSheetName.Substring(0, strSheetName.IndexOf("|"));
                    string strRange = strSheetName.Substring(strSheetName.IndexOf("|") + 1);
                    strQuery = "select * from [" + strSheet + "$" + strRange + "]";
                }
                else if (strSheetName.IndexOf("$") == strSheetName.Length - 1)
                {
                    // A name already ending in $ is used as it is, and otherwise $ is appended
                    // below, so Sheet1 reads [Sheet1$].
                    strQuery = "select * from [" + strSheetName + "]";
                }
                else
                {
                    strQuery = "select * from [" + strSheetName + "$]";
                }
                adapter = new OleDbDataAdapter(strQuery, cn);
                dtb = new DataTable(strSheetName);
                try
                {
                    // FillSchema gives the table its column types and keys before Fill loads the
                    // rows, and the adapter opens the closed connection itself. A failure in
                    // either step returns null instead of throwing.
                    adapter.FillSchema(dtb, SchemaType.Mapped);
                    adapter.Fill(dtb);
                }
                catch (Exception ex)
                {
                    return null;
                }

                return dtb;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in reading data from XLS file (GetDataTable)", ex);
            }
            finally
            {
                adapter.Dispose();
                dtb.Dispose();
                cn.Close();

            }

        }
        #endregion

       /* FileUploadReport*/
        public void validateColumnName(DataTable DT)
        {
            try
            {
                // Lists seventeen expected header texts in sheet order. Date and DATE are separate
                // positions because the comparison is case-sensitive.
                string[] ReportColumns = {"SECTOR" ,"Country","CUST NAME" ,"RAF" ,"Mobile number","From date" ,"To date" ,"Invoice" ,"Date" ,
"Invoice Amt" ,"Paid Amt","DATE" ,"Chq No/Mode" ,"TDS" ,"EXCESS" ,"REFUND AMT","Payable" };

                if (DT == null)
                {
                    throw new Exception("table is null");
                }
                for (int i = 0; i < ReportColumns.Length; i++)
                {
                    // With HDR=No the header is row 0 of the table, and its cells are trimmed and
                    // compared by position. The first mismatch throws with a one-based position,
                    // so a wrong fourth cell reports Order 4, and columns past the seventeenth are
                    // not checked.
                    if (DT.Rows[0][i].ToString().Trim() != ReportColumns[i].Trim())
                    {
                        throw new Exception("Column name " + ReportColumns[i] + " is not exist at Order " + (i+1).ToString() + "  into the excel sheet");
                    }
                }
            }
            catch
            {
                throw;
            }
        }

    }
}
