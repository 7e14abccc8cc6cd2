/*
 * Opens the support site; the help command and the HelpCenter test use it.
 */
namespace DeepL.ViewModels.Dialogs.Display
{
    public interface IDisplayExternalSites
    {
        void ShowSupportSite();
    }
}
