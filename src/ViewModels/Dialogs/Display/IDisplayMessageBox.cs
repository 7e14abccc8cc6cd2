/*
 * Shows a message with a title and buttons; sending uses it to thank the user.
 */
namespace DeepL.ViewModels.Dialogs.Display
{
    public interface IDisplayMessageBox
    {
        void ShowDialog(string message, string title, IMessageBoxButtonInfo buttonInfo);
    }
}
