/*
 * Holds a dialog's outcome: the result of the closing button and the entered text.
 */
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    public class InputBoxMultiLineResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }
}
