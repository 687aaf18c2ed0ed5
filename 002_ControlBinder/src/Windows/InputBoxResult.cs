using System;
using System.Windows.Forms;

namespace ControlBinder.Windows
{
    /// <summary>
    /// This class is used to read the input enter by the user on inputbox popup box.
    /// </summary>
    public class InputBoxResult
    {
        /// <summary>
        /// Return dialog result like OK or cancel
        /// </summary>
        public DialogResult ReturnCode;

        /// <summary>
        /// Text enter by user in InputBox.
        /// </summary>
        public String Text;
    }
}
