/*
 * Binds ComboBox controls to a DataTable, a table inside a DataSet, or any list object, setting
 * DisplayMember and ValueMember before DataSource. The table and DataSet overloads work on a copy,
 * so the caller's data stays unchanged, and they can put a prompt row first. Autocomplete is
 * either filled from the bound texts or taken from a given collection.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    public class ComboBoxBinder
    {

        #region Bind AutoComplete Combobox from Datatable
        /// <summary>
        /// 1) Get DataTableCopy
        /// 2) Insert Message to First Row
        /// 3) Prepare AutoCompleteStringCollection
        /// 4) Bind Combobox to DataTable copy
        /// </summary>
        /// <param name="Combobox">Combobox Control</param>
        /// <param name="Datatable">DataTable</param>
        /// <param name="TextProperty">Text Name of Datatable</param>
        /// <param name="ValueProperty">Value Name of Datatable</param>
        /// <param name="Message">Message</param>
        public static void BindComboBox(ComboBox Combobox, DataTable Datatable, string TextProperty, string ValueProperty, string Message,bool AutoSuggest)
        {
            try
            {

                // The copy keeps the caller's table untouched when the prompt row is inserted, and
                // the combo is bound to this copy.
                DataTable dbl = Datatable.Copy();
                //Insert a message to Display 
                AutoCompleteStringCollection Ac = new AutoCompleteStringCollection();

                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = dbl.NewRow();
                    dr[TextProperty] = Message;
                    // The prompt row gets value 0 in ValueProperty, so that column must accept 0,
                    // and the row's other columns are left unset. A null or empty Message adds no
                    // row.
                    dr[ValueProperty] = 0;
                    dbl.Rows.InsertAt(dr, 0);
                }
                if (AutoSuggest)
                {

                    Combobox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    Combobox.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // Every row's text becomes a suggestion, including the prompt when it is
                    // present.
                    foreach (DataRow dr in dbl.Rows)
                    {
                        Ac.Add(dr[TextProperty].ToString());
                    }
                }

                // The display and value members are set before DataSource so the control uses them
                // as soon as the table is attached.
                Combobox.DisplayMember = TextProperty;
                Combobox.ValueMember = ValueProperty;
                // The collection is assigned even when AutoSuggest is false. In that case it is
                // empty and the autocomplete mode is left as it was.
                Combobox.AutoCompleteCustomSource = Ac;
                Combobox.DataSource = dbl;
            }
            catch
            {
                throw;
            }
        }
        #endregion



        #region Bind Combobox from Dataset
        public static void BindComboBox(ComboBox Combobox, DataSet Dataset, int TableNumber, string TextProperty, string ValueProperty, string Message)
        {
            try
            {
                // The whole DataSet is copied, TableNumber is a zero-based index into Tables, and
                // the combo is bound to the copy's table.
                DataSet ds = Dataset.Copy();

                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = ds.Tables[TableNumber].NewRow();
                    dr[TextProperty] = Message;
                    dr[ValueProperty] = 0;
                    ds.Tables[TableNumber].Rows.InsertAt(dr, 0);
                }

                Combobox.DisplayMember = TextProperty;
                Combobox.ValueMember = ValueProperty;
                Combobox.DataSource = ds.Tables[TableNumber];
            }
            catch
            {
                throw;
            }

        }
        public static void BindComboBox(ComboBox Combobox, DataSet Dataset, String TableName, string TextProperty, string ValueProperty, string Message)
        {

            try
            {
                DataSet ds = Dataset.Copy();
                if (!string.IsNullOrEmpty(Message))
                {
                    // Follows the same steps as the index overload, with the table looked up by
                    // name in the copy.
                    DataRow dr = ds.Tables[TableName].NewRow();
                    dr[TextProperty] = Message;
                    dr[ValueProperty] = 0;
                    ds.Tables[TableName].Rows.InsertAt(dr, 0);
                }

                Combobox.DisplayMember = TextProperty;
                Combobox.ValueMember = ValueProperty;
                Combobox.DataSource = ds.Tables[TableName];
            }
            catch
            {
                throw;
            }

        }
        #endregion




        #region Binding with Object and Autocomplete
        public static void BindComboBox(ComboBox Combobox, Object Object, string TextProperty, string ValueProperty, string Message, AutoCompleteStringCollection AutoData)
        {
            try
            {
                // Autocomplete is configured only when a collection is passed, and otherwise
                // earlier settings remain. Object is bound as given, with no copy and no prompt
                // row.
                if (AutoData != null)
                {
                    Combobox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    Combobox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    Combobox.AutoCompleteCustomSource = AutoData;
                }
                Combobox.DisplayMember = TextProperty;
                Combobox.ValueMember = ValueProperty;
                Combobox.DataSource = Object;
            }
            catch
            {
                throw;
            }
        }
        #endregion

    }
}
