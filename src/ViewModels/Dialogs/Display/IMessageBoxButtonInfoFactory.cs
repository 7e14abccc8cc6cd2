/*
 * Creates the OK-with-Cancel button set that is passed to the thank-you dialog.
 */
namespace DeepL.ViewModels.Dialogs.Display
{
    public interface IMessageBoxButtonInfoFactory
    {
        IMessageBoxButtonInfo CreateOkWithCancel();
    }
}
