/*
 * Builds new DataTables holding only the distinct values of one column of a source table. Both
 * SelectDistinct overloads sort the source rows by that column, walk them once, and keep a row
 * whenever its value differs from the last kept value. ColumnEqual treats two DBNull values as
 * equal. The first overload returns just that column, and the second copies the chosen columns
 * from the first row of each distinct group.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
namespace ControlBinder.Common
{
    public class DataTableOperation
    {
        public static DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName)
        {

            DataTable dt = new DataTable(TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);

            object LastValue = null;
            // An empty filter keeps every row, and sorting by FieldName puts equal values next to
            // each other, so comparing with the last kept value is enough. For example, values
            // 3,1,3 come back as 1,3,3 and yield rows 1 and 3.
            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
                {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }
            return dt;
        }
        public static DataTable SelectDistinct(string TableName, DataTable SourceTable, string FieldName, string[] ColumnNames)
        {
            try
            {
                DataTable dt = new DataTable(TableName);
                foreach (string ColumnName in ColumnNames)
                {
                    dt.Columns.Add(ColumnName, SourceTable.Columns[ColumnName].DataType);
                }
                object LastValue = null;
                foreach (DataRow dr in SourceTable.Select("", FieldName))
                {
                    if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
                    {
                        LastValue = dr[FieldName];
                        DataRow NewDataRow = dt.NewRow();
                        foreach (string ColumnName in ColumnNames)
                        {
                            NewDataRow[ColumnName] = dr[ColumnName];
                        }
                        dt.Rows.Add(NewDataRow);
                    }
                }
                return dt;
            }
            catch
            {
                throw;
            }
        }
        private static bool ColumnEqual(object A, object B)
        {
            if (A == DBNull.Value && B == DBNull.Value) return true;
            if (A == DBNull.Value || B == DBNull.Value) return false;
            return (A.Equals(B));
        }
    }
}
