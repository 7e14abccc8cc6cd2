namespace DeepL.ViewModels.Dialogs.Display
{
    /// <summary>
    /// The buttons that a message box offers.
    /// </summary>
    public interface IMessageBoxButtonInfo
    {
    }
}
