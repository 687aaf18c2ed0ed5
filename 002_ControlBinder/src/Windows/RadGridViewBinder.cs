using System;
using System.Data;
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    /// <summary>
    /// Binds a RadGridView to a table directly or, for other objects, through a BindingSource.
    /// </summary>
    public class RadGridViewBinder
    {
        /// <summary>
        /// This function is used to bind rad gird view with data table. The datatable is set directly
        /// as the data source of the data grid.
        /// </summary>
        public static void BindRadDataGrid(RadGridView dg, DataTable dt)
        {
            dg.DataSource = dt;
        }

        /// <summary>
        /// This function is used to bind rad gird view with object. This function created a binding
        /// source and add the object to binding source and then bind that Binding Source with data grid.
        /// </summary>
        /// <param name="dg">Data Grid where you want to bind</param>
        /// <param name="obj">Object to bind in the data grid</param>
        public static void BindRadDataGrid(RadGridView dg, Object obj)
        {
            // A new BindingSource is made on every call. Wrapping a single object this way shows
            // it as one row.
            BindingSource bs = new BindingSource();
            bs.DataSource = obj;
            dg.DataSource = bs;
        }


    }
}
