namespace DeepL.Models.Account
{
    /// <summary>
    /// A user known by an identity, with the status of the team it belongs to.
    /// </summary>
    public interface IUserWithIdentity : IUser
    {
        TeamStatus TeamStatus { get; }
    }
}
