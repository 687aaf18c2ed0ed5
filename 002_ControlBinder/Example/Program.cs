/*
 * Builds a two-row city table and places a combo box, a grid and a group box holding one filled
 * text box on a shown form. It runs the ControlBinder.Windows binders and the group check on those
 * controls, prints the resulting counts and the check's answer to the console, and then closes the
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ControlBinder.Windows;

namespace ControlBinder.Example
{
    // Binds a city table to a ComboBox and a DataGridView, then checks a group of required fields.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            DataTable cities = new DataTable("City");
            cities.Columns.Add("CityID", typeof(int));
            cities.Columns.Add("CityName", typeof(string));
            cities.Rows.Add(1, "Pune");
            cities.Rows.Add(2, "Nagpur");

            Form form = new Form();
            ComboBox cmbCity = new ComboBox { Name = "cmbCity" };
            // With AllowUserToAddRows off, the grid has no blank new-row line, so Rows.Count
            // reports 2 for the two cities instead of 3.
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            GroupBox group = new GroupBox();
            TextBox txtName = new TextBox { Name = "txtName", Tag = "R", Text = "Asha" };
            group.Controls.Add(txtName);
            form.Controls.AddRange(new Control[] { cmbCity, grid, group });
            form.Show();

            ComboBoxBinder.BindComboBox(cmbCity, cities, "CityName", "CityID", "Select City", true);
            DataGridVeiwBinder.BindDataGridView(grid, cities, true);
            Console.WriteLine("ComboBox: " + cmbCity.Items.Count + " items, first \"" + cmbCity.Text + "\"");
            Console.WriteLine("DataGridView: " + grid.Rows.Count + " rows, " + grid.Columns.Count + " columns");
            // Only txtName sits inside the group, so the check's answer depends on that one box,
            // which is given a non-empty Text.
            Console.WriteLine("FormValidator.IsValidGroupWindows: " + FormValidator.IsValidGroupWindows(group));
            form.Close();
        }
    }
}
