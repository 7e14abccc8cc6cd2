// Stand-in for the host's message box and its button infos: prints what it would show.
using System;
using DeepL.ViewModels.Dialogs.Display;

namespace Host
{
    public record ButtonInfo(string Buttons) : IMessageBoxButtonInfo;

    public class MessageBox : IDisplayMessageBox, IMessageBoxButtonInfoFactory
    {
        public IMessageBoxButtonInfo CreateOkWithCancel() => new ButtonInfo("Ok, Cancel");

        public void ShowDialog(string message, string title, IMessageBoxButtonInfo buttonInfo)
        {
            Console.WriteLine($"Message box '{title}': {message} {buttonInfo}");
        }
    }
}
