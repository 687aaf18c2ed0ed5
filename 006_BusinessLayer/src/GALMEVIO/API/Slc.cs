/*
 * Keeps one lazily created shared Slc instance and provides helpers that turn blank strings into
 * DBNull for SQL parameters and read DataRow columns, falling back to an empty string or zero when
 * a column is absent or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        private static Slc slc;
        public static Slc _getInstance
        {
            get
            {
                if (slc == null)
                {
                    slc = new Slc();
                }
                return slc;
            }
        }
        private object GetStringOrDbNull(string value)
        {
            // Whitespace-only input such as "  " is stored as DBNull, not as spaces.
            return string.IsNullOrWhiteSpace(value) ? (object)System.DBNull.Value : value;
        }

        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        public static string GetString(System.Data.DataRow dr, string columnName)
        {
            // Checking Contains first avoids the exception an unknown column name would raise.
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != System.DBNull.Value
                ? System.Convert.ToString(dr[columnName])
                : string.Empty;
        }

        public static int GetInt(System.Data.DataRow dr, string columnName)
        {
            // Convert.ToInt32 still throws on non-numeric text such as "abc".
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != System.DBNull.Value
                ? System.Convert.ToInt32(dr[columnName])
                : 0;
        }
    }
}
