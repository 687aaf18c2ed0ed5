using System;
using System.Data;
using Telerik.WinControls.UI;

namespace ControlBinder.Windows
{
    /// <summary>
    /// Binds a RadComboBox to a copy of the data, with an optional prompt row at the top.
    /// </summary>
    public class RadComboBoxBinder
    {
        /// <summary>
        /// This function is used to bind rad combo box with the data table. Pass Rad Combobox control object
        /// with data table and the text property and value property. This functio will bind the combobox with a copy
        /// of the data table. If the message is added then it will bind the combobox with the message in starting.
        /// </summary>
        /// <param name="RadCombobox">Rad combobox control object</param>
        /// <param name="Datatable">Datatable object</param>
        /// <param name="TextProperty">Text property of combobox</param>
        /// <param name="ValueProperty">Value property of combobox</param>
        /// <param name="Message">Message need in starting</param>
        public static void BindRadComboBox(RadComboBox RadCombobox, DataTable Datatable, string TextProperty, string ValueProperty, string Message)
        {
            try
            {

                // The copy keeps the caller's table free of the prompt row. It also means later
                // edits to the source table do not show in the combo.
                DataTable dt = Datatable.Copy();
                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = dt.NewRow();
                    // The prompt text goes in the display column. That column must accept strings,
                    // or the assignment throws.
                    dr[TextProperty] = Message;
                    // The prompt row takes 0 as its value, so the value column must accept 0.
                    // Callers treat 0 as "nothing chosen", so real data should not use 0 as a key.
                    dr[ValueProperty] = 0;
                    // Putting the prompt at index 0 makes it the first item shown.
                    dt.Rows.InsertAt(dr, 0);
                }

                // DisplayMember and ValueMember are set before DataSource so the combo binds using
                // the right columns.
                RadCombobox.DisplayMember = TextProperty;
                RadCombobox.ValueMember = ValueProperty;

                
                
                RadCombobox.DataSource = dt;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind rad combo box with the data table. Pass Rad Combobox control object
        /// with data table and the text property and value property. This functio will bind the combobox with a copy
        /// of the data table. If the message is added then it will bind the combobox with the message in starting.
        /// </summary>
        /// <param name="RadCombobox">Rad combobox control object</param>
        /// <param name="Dataset">Dataset</param>
        /// <param name="TableNumber">Table Number in the table</param>
        /// <param name="TextProperty">Text property of combobox</param>
        /// <param name="ValueProperty">Value property of combobox</param>
        /// <param name="Message">Message need in starting</param>
        public static void BindComboBox(RadComboBox RadCombobox, DataSet Dataset, int TableNumber, string TextProperty, string ValueProperty, string Message)
        {
            try
            {
                // The whole dataset is copied even though only one table is bound.
                DataSet ds = Dataset.Copy();
                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = ds.Tables[TableNumber].NewRow();
                    dr[TextProperty] = Message;
                    dr[ValueProperty] = 0;

                    ds.Tables[TableNumber].Rows.InsertAt(dr, 0);
                }

                
                RadCombobox.DisplayMember = TextProperty;
                RadCombobox.ValueMember = ValueProperty;
                RadCombobox.DataSource = ds.Tables[TableNumber];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind rad combo box with the data table. Pass Rad Combobox control object
        /// with data table and the text property and value property. This functio will bind the combobox with a copy
        /// of the data table. If the message is added then it will bind the combobox with the message in starting.
        /// </summary>
        /// <param name="RadCombobox">Rad combobox control object</param>
        /// <param name="Dataset">Dataset</param>
        /// <param name="TableName">Table Name in the table</param>
        /// <param name="TextProperty">Text property of combobox</param>
        /// <param name="ValueProperty">Value property of combobox</param>
        /// <param name="Message">Message need in starting</param>
        public static void BindComboBox(RadComboBox RadCombobox, DataSet Dataset, string TableName, string TextProperty, string ValueProperty, string Message)
        {
            try
            {
                DataSet ds = Dataset.Copy();
                if (!string.IsNullOrEmpty(Message))
                {
                    DataRow dr = ds.Tables[TableName].NewRow();
                    dr[TextProperty] = Message;
                    dr[ValueProperty] = 0;

                    ds.Tables[TableName].Rows.InsertAt(dr, 0);
                }


                RadCombobox.DisplayMember = TextProperty;
                RadCombobox.ValueMember = ValueProperty;
                RadCombobox.DataSource = ds.Tables[TableName];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This function is used to bind rad combo box with the data object. Pass Rad Combobox control object
        /// with data object and the text property and value property. This functio will bind the combobox.
        /// </summary>
        public static void BindRadComboBoxWithObject(RadComboBox RadCombobox, Object obj, string TextProperty, string ValueProperty)
        {
            try
            {
                RadCombobox.DisplayMember = TextProperty;
                RadCombobox.ValueMember = ValueProperty;
                // The object is bound directly without a copy, and no prompt row is added.
                RadCombobox.DataSource = obj;
            }
            catch
            {
                throw;
            }
        }
    }
}
