/*
 * Fills a CheckedListBox from a DataTable, one item per row.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace ControlBinder.Windows
{
    public static class CheckBoxList
    {
        #region Normal Binder1
        public static void BindCheckBoxList(CheckedListBox CheckedlistBox, DataTable Datatable, string TextProperty, string ValueProperty)
        {
            try
            {
                if (Datatable == null) throw new Exception("DataSource is null");
                foreach (DataRow dr in Datatable.Rows)
                {
                    // Items are appended as text such as Apple(3), and what the list already holds
                    // is not cleared. A DBNull value shows as empty, giving Apple().
                    CheckedlistBox.Items.Add(dr[TextProperty].ToString() + "(" + dr[ValueProperty].ToString() + ")");
                }
                
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
