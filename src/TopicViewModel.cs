/*
 * Lists the three feedback topics a user can choose from.
 */
namespace DeepL.ViewModels.Feedback
{
    public enum TopicViewModel
    {
        Suggestion,
        Bug,
        Compliment
    }
}
