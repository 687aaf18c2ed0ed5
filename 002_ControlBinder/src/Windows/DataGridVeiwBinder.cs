using System;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;


namespace ControlBinder.Windows
{
    /// <summary>
    /// Static helpers that point a standard DataGridView or a RadGridView at an existing source.
    /// They never copy the data, so later edits to the table show in the grid.
    /// </summary>
    public class DataGridVeiwBinder
    {
        /// <summary>
        /// This function is used to bind data grid view with dataset with respective table number
        /// </summary>
        public static void BindDataGridView(DataGridView DataGridview, DataSet Dataset, int TableNumber, bool AutoGenratedColumn)
        {
            try
            {
                // AutoGenerateColumns is set before DataSource so that it already applies when the
                // grid builds its columns for the new source.
                DataGridview.AutoGenerateColumns = AutoGenratedColumn;
                // The grid holds the dataset's own table, so rows edited in the grid change the
                // caller's dataset. An index outside the tables collection throws here.
                DataGridview.DataSource = Dataset.Tables[TableNumber];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind data grid view with dataset with respective table name
        /// </summary>
        public static void BindDataGridView(DataGridView DataGridview, DataSet Dataset, string TableName, bool AutoGenratedColumn)
        {
            try
            {
                DataGridview.AutoGenerateColumns = AutoGenratedColumn;
                // When no table has this name, the collection returns null and the grid is left
                // with no source instead of throwing.
                DataGridview.DataSource = Dataset.Tables[TableName];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind Data Grid view with datatable 
        /// </summary>

        public static void BindDataGridView(DataGridView DataGridview, DataTable Tatatable, bool AutoGenratedColumn)
        {
            try
            {
                DataGridview.AutoGenerateColumns = AutoGenratedColumn;
                DataGridview.DataSource = Tatatable;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind data grid view with any object as object set as data source
        /// </summary>
        public static void BindDataGridView(DataGridView DataGridview, object Object, bool AutoGenratedColumn)
        {
            try
            {
                DataGridview.AutoGenerateColumns = AutoGenratedColumn;
                // Any list, binding source or table the grid accepts can be passed. A null source
                // clears the grid.
                DataGridview.DataSource = Object;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind rad grid view with object
        /// </summary>
        public static void BindDataGridViewwithObject(RadGridView DataGridview, object DataObject)
        {
            try
            {
                DataGridview.DataSource = DataObject;
            }
            catch
            {
                throw;
            }
        }
    }
}
