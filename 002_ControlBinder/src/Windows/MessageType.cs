/*
 * Message kinds that ShowMessageBox turns into a caption, buttons and icon.
 */
namespace ControlBinder.Windows
{
    public enum MessageType
    {
        Success = 0,
        Warning = 1,
        Error = 2,
        Validation = 3,
        Confirmation = 4,
        Information = 5,
    }
}
