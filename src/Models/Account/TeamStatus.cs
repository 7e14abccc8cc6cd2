/*
 * Team status that, with sign-in, decides whether bug reports ask for consent.
 */
namespace DeepL.Models.Account
{
    public enum TeamStatus
    {
        None,
        Full
    }
}
