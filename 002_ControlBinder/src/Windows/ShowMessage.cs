/*
 * Shows a modal Windows Forms message box whose caption, button set and icon are chosen from a
 * MessageType, and hands back the button the user clicked.
 */
using System.Windows.Forms;


namespace ControlBinder.Windows
{
    public static class ShowMessage
    {
        /// <summary>
        /// Returns the button the user chose, so a Confirmation box tells the caller Yes or No. Any
        /// value outside the six listed types shows nothing and returns DialogResult.None.
        /// </summary>
        public static DialogResult ShowMessageBox(string Message, MessageType messageType)
        {
            // Each branch blocks until the user closes the box.
            if (messageType == MessageType.Confirmation)
            {
                // Only Confirmation offers Yes and No, so only this branch can return something
                // other than OK.
                return MessageBox.Show(Message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else if (messageType == MessageType.Error)
            {
                return MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (messageType == MessageType.Information)
            {
                return MessageBox.Show(Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (messageType == MessageType.Success)
            {
                // Success and Warning share the exclamation icon, so only the caption tells them
                // apart.
                return MessageBox.Show(Message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (messageType == MessageType.Validation)
            {
                // Validation reuses the error icon but gets its own caption.
                return MessageBox.Show(Message, "Validation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (messageType == MessageType.Warning)
            {
                return MessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return DialogResult.None;
        }
    }
}
