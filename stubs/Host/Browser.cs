// Stand-in for the host's browser: prints what it would open.
using System;
using DeepL.ViewModels.Dialogs.Display;

namespace Host
{
    public class Browser : IDisplayExternalSites
    {
        public void ShowSupportSite() => Console.WriteLine("Browser opens the support site");
    }
}
