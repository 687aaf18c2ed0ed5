/*
 * Exercises the WinForms binders and the colour, distinct-value and XML helpers against a small
 * in-memory city table. Each control test hosts its controls on a shown form, binds, then checks
 * both the control and the untouched source. Parallel runs are switched off because
 * Application.OpenForms is shared across the process, and the validator test's timer closes any
 * open form that is not its own.
 */
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ControlBinder.Common;
using ControlBinder.Windows;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlBinder.Tests
{
    // The WinForms tests need a display: run the runner under xvfb-run.
    public class ControlBinderTests
    {
        /// <summary>
        /// Pune appears twice with Nagpur between them, so the rows come in as Pune, Nagpur, Pune;
        /// row counts and distinct results can then tell copies, duplicates and ordering apart.
        /// </summary>
        static DataTable Cities()
        {
            DataTable dt = new DataTable("City");
            dt.Columns.Add("CityID", typeof(int));
            dt.Columns.Add("CityName", typeof(string));
            dt.Rows.Add(2, "Pune");
            dt.Rows.Add(1, "Nagpur");
            dt.Rows.Add(2, "Pune");
            return dt;
        }

        /// <summary>
        /// The form is returned so that the caller disposes it with using; SelectedValue and
        /// Focused are only meaningful once the controls sit on a form that has been shown.
        /// </summary>
        static Form Show(params Control[] controls)
        {
            Form form = new Form();
            form.Controls.AddRange(controls);
            form.Show();
            return form;
        }

        [Fact]
        public void BindComboBox_PutsSelectRowFirst_LeavesSourceAlone()
        {
            DataTable cities = Cities();
            ComboBox cmb = new ComboBox();
            using (Show(cmb))
            {
                ComboBoxBinder.BindComboBox(cmb, cities, "CityName", "CityID", "Select City", true);
                // There are 4 items because the prompt row is added to the 3 source rows, while
                // the table itself still holds 3 rows afterwards, so the binder works on a copy.
                Assert.Equal(4, cmb.Items.Count);
                Assert.Equal("Select City", cmb.Text);
                // The prompt row carries the value 0, so a selection of 0 means nothing has been
                // chosen.
                Assert.Equal(0, cmb.SelectedValue);
                Assert.Equal(3, cities.Rows.Count);
                Assert.Contains("Select City", cmb.AutoCompleteCustomSource.Cast<string>());
            }
        }

        [Fact]
        public void BindDataGridView_ShowsTheNumberedTableOfADataSet()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(new DataTable("Empty"));
            ds.Tables.Add(Cities());
            DataGridView grid = new DataGridView { AllowUserToAddRows = false };
            using (Show(grid))
            {
                // Index 1 picks the Cities table, because table 0 is the empty one.
                DataGridVeiwBinder.BindDataGridView(grid, ds, 1, true);
                Assert.Same(ds.Tables[1], grid.DataSource);
                // This count is 3 only because AllowUserToAddRows is false, which removes the
                // blank new-row line.
                Assert.Equal(3, grid.Rows.Count);
                // Row 1 is Nagpur, so the grid keeps the source order without sorting.
                Assert.Equal("Nagpur", grid.Rows[1].Cells["CityName"].Value);
            }
        }

        [Fact]
        public void IsValidGroupWindows_EmptyRequiredTextBox_GivesZeroWithMessageAndFocus()
        {
            GroupBox group = new GroupBox();
            TextBox txtOptional = new TextBox { Name = "txtOptional" };
            TextBox txtName = new TextBox { Name = "txtName", Tag = "R" };
            group.Controls.Add(txtOptional);
            group.Controls.Add(txtName);
            using (Form form = Show(group))
            using (Timer closer = new Timer { Interval = 200 })
            {
                bool shown = false;
                // The tick runs on the UI thread while the validator's window blocks. Without
                // closing every form other than the test form, the call would never return.
                closer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != form) { shown = true; f.Close(); break; }
                };
                closer.Start();
                // Only txtName carries Tag "R", so the empty txtOptional is not flagged, and 0
                // marks the group as invalid.
                Assert.Equal(0, FormValidator.IsValidGroupWindows(group));
                Assert.True(shown);
                Assert.True(txtName.Focused);
            }
        }

        [Fact]
        public void Coloring_HexRoundTrip()
        {
            // 255, 128 and 10 become FF, 80 and 0A, each written as two uppercase hex digits.
            Assert.Equal("#FF800A", Coloring.ColorToHex(Color.FromArgb(255, 128, 10)));
            // ARGB integers are compared because Color equality also compares name and
            // known-colour state, not only the channels.
            Assert.Equal(Color.FromArgb(255, 128, 10).ToArgb(), Coloring.HexToColor("#FF800A").ToArgb());
        }

        [Fact]
        public void SelectDistinct_GivesEachValueOnceInOrder()
        {
            DataTable dt = DataTableOperation.SelectDistinct("Names", Cities(), "CityName");
            Assert.Equal("Names", dt.TableName);
            // Nagpur comes before Pune even though Pune appears first, so the expected result is
            // in sorted order.
            Assert.Equal(new object[] { "Nagpur", "Pune" }, dt.Rows.Cast<DataRow>().Select(r => r[0]).ToArray());
        }

        [Fact]
        public void GetDataSetFromXML_ReadsRowsFromAString()
        {
            // Each repeated City element becomes a row of a table named City, in document order.
            DataSet ds = XMLhandler.getDataSetFromXML("<Cities><City><CityID>1</CityID><CityName>Pune</CityName></City><City><CityID>2</CityID><CityName>Nagpur</CityName></City></Cities>");
            Assert.Equal(2, ds.Tables["City"].Rows.Count);
            Assert.Equal("Nagpur", ds.Tables["City"].Rows[1]["CityName"]);
        }
    }
}
