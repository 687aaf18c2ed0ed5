// Stand-in for Telerik's WinForms control kit (commercial, can't be had here): only the types and
// members ControlBinder calls, each on the plain WinForms control it stands for.
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    public class RadComboBox : ComboBox { }

    public class RadGroupBox : GroupBox { }

    public class RadListBoxItem
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public override string ToString() { return Text; }
    }

    public class RadListBox : ListBox { }

    public class GridViewTemplate
    {
        public List<FilterExpression> FilterExpressions { get; } = new List<FilterExpression>();
    }

    public class RadGridView : DataGridView
    {
        public GridViewTemplate MasterGridViewTemplate { get; } = new GridViewTemplate();
    }

    public class RadMultiColumnComboBoxElement
    {
        private readonly ComboBox owner;
        internal RadMultiColumnComboBoxElement(ComboBox owner) { this.owner = owner; }
        public AutoCompleteMode AutoCompleteMode { get { return owner.AutoCompleteMode; } set { owner.AutoCompleteMode = value; } }
    }

    public class RadMultiColumnComboBox : ComboBox
    {
        public RadMultiColumnComboBox() { MultiColumnComboBoxElement = new RadMultiColumnComboBoxElement(this); }
        public RadGridView EditorControl { get; } = new RadGridView();
        public RadMultiColumnComboBoxElement MultiColumnComboBoxElement { get; }
        public bool AutoFilter { get; set; }
    }

    public enum GridKnownFunction { Contains }

    public class GridFilterCellElement
    {
        public static string ParameterName = "@FilterValue";
    }
}

namespace Telerik.WinControls.Data
{
    public class FilterExpression
    {
        public enum BinaryOperation { AND, OR }

        public FilterExpression(string propertyName, BinaryOperation binaryOperation, UI.GridKnownFunction function, object[] values)
        {
            PropertyName = propertyName; Operation = binaryOperation; Function = function; Values = values;
        }

        public string PropertyName { get; }
        public BinaryOperation Operation { get; }
        public UI.GridKnownFunction Function { get; }
        public object[] Values { get; }
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();
    }
}
