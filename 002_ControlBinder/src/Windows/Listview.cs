using System.Windows.Forms;
using System.Data;
using Telerik.WinControls.UI;

namespace ControlBinder.Windows
{
    /// <summary>
    /// Fills list controls from a table. Items are added to the existing ones, so the control is
    /// not cleared first.
    /// </summary>
    public static class Listview
    {
        /// <summary>
        /// This will bind the normal listview with the values passed in datatable.
        /// </summary>
        public static void BindListView(ListView ListViewControl, DataTable DT, string Text, string value)
        {
            ListViewItem item;
            foreach (DataRow dr in DT.Rows)
            {
                item = new ListViewItem();
                // Name holds the value column and Text holds the display column. Both throw if a
                // column name is missing, and DBNull becomes an empty string.
                item.Name = dr[value].ToString();
                item.Text = dr[Text].ToString();

                ListViewControl.Items.Add(item);
            }

        }

        /// <summary>
        /// This will bind the Rad listbox with the values passed in datatable.
        /// </summary>
        public static void BindRadListView(RadListBox ListViewControl, DataTable DT, string Text, string value)
        {
            RadListBoxItem item;
            foreach (DataRow dr in DT.Rows)
            {
                item = new RadListBoxItem();
                item.Name = dr[value].ToString();
                item.Text = dr[Text].ToString();

                ListViewControl.Items.Add(item);
            }

        }
               
    }
}
