using System;

namespace DeepL.Models.Account
{
    /// <summary>
    /// The signed-in state of the application, and each change of it.
    /// </summary>
    public interface ILoginFacade
    {
        IUser CurrentUser { get; }

        IObservable<IUser> ObserveUserChanges { get; }
    }
}
