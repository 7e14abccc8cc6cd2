// Stand-in for the host's sign-in service: starts signed out, signs in with a team status and
// signs out, and publishes each change.
using System;
using System.Reactive.Subjects;
using DeepL.Models.Account;

namespace Host
{
    public record User(bool IsLoggedIn, TeamStatus TeamStatus) : IUserWithIdentity;

    public class SignInService : ILoginFacade
    {
        private readonly Subject<IUser> userChanges = new Subject<IUser>();

        public IUser CurrentUser { get; private set; } = new User(false, TeamStatus.None);

        public IObservable<IUser> ObserveUserChanges => userChanges;

        public void SignIn(TeamStatus teamStatus) => Change(new User(true, teamStatus));

        public void SignOut() => Change(new User(false, TeamStatus.None));

        private void Change(IUser user)
        {
            CurrentUser = user;
            userChanges.OnNext(user);
        }
    }
}
