using System.Windows.Forms;


namespace ControlBinder.Windows
{
    public static class ShowMessage
    {
        /// <summary>
        /// The dialog result is discarded, so a Confirmation box shows Yes and No but the caller
        /// cannot learn which was chosen. Any value outside the six listed types shows nothing.
        /// </summary>
        public static void ShowMessageBox(string Message, MessageType messageType)
        {
            if (messageType == MessageType.Confirmation)
            {
                MessageBox.Show(Message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            else if (messageType == MessageType.Error)
            {
                MessageBox.Show(Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (messageType == MessageType.Information)
            {
                MessageBox.Show(Message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (messageType == MessageType.Success)
            {
                // Success and Warning share the Exclamation icon and differ only by caption.
                MessageBox.Show(Message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (messageType == MessageType.Validation)
            {
                // Validation uses the Error icon, so only the caption tells it apart from Error.
                MessageBox.Show(Message, "Validation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (messageType == MessageType.Warning)
            {
                MessageBox.Show(Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
