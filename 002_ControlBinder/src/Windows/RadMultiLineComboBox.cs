/*
 * Binds a Telerik multi-column combo box to a copy of a DataTable, so the caller's table is never
 * changed. It can put a prompt row first and adds type-to-filter matching on the display column.
 */
using System;
using System.Linq;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using System.Data;
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    public class RadMultiLineComboBox
    {
        public static void BindRadMultiLineComboBox(RadMultiColumnComboBox RadCombobox, DataTable Datatable, string TextProperty, string ValueProperty, string Message, int SelectedValue)
        {
            try
            {
                DataTable dt = Datatable.Copy();
                // The old source is cleared first, so the display and value members are set while
                // no table is bound.
                RadCombobox.DataSource = null;
                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = dt.NewRow();
                    dr[TextProperty] = Message;
                    // The prompt row's value is 0, so passing SelectedValue 0 selects the prompt
                    // when a message is given.
                    dr[ValueProperty] = 0;
                    dt.Rows.InsertAt(dr, 0);
                }
                RadCombobox.SelectedIndex = -1;
                RadCombobox.DisplayMember = TextProperty;
                // Fills combo boxes, grids and list views from DataTables or objects, opens and
                // validates forms, and writes timestamped text entries to a daily log file in a
                // LogFiles folder under the process's current directory. updateLogFile takes the
                // file name from getDate2 and the entry stamp from getDate, each from its own
                // DateTime.Now read. Any failure while writing is replaced by a plain Exception
                // with a fixed message, so callers such as FormOpener see that message and not the
                // IO error.
                RadCombobox.ValueMember = ValueProperty;
                
                RadCombobox.DataSource = dt;
                RadCombobox.EditorControl.MasterGridViewTemplate.FilterExpressions.Clear();
                // Keeps only rows whose display column contains the typed text; the empty starting
                // parameter lets every row show.
                FilterExpression filterExp = new FilterExpression(RadCombobox.DisplayMember, FilterExpression.BinaryOperation.AND, GridKnownFunction.Contains, new object[] { GridFilterCellElement.ParameterName });
                filterExp.Parameters.Add(GridFilterCellElement.ParameterName, string.Empty);
                RadCombobox.EditorControl.MasterGridViewTemplate.FilterExpressions.Add(filterExp);
                // Autocomplete is off, so only the grid filter narrows the list.
                RadCombobox.MultiColumnComboBoxElement.AutoCompleteMode = AutoCompleteMode.None;
                RadCombobox.AutoFilter = true;
                RadCombobox.SelectedValue = Convert.ToInt32(SelectedValue);
            }
            catch
            {
                throw;
            }
        }
    }
}
