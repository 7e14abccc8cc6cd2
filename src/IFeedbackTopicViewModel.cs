/*
 * Describes one selectable feedback topic, with its display texts and consent flag.
 */
namespace DeepL.ViewModels.Feedback
{
    public interface IFeedbackTopicViewModel
    {
        string Title { get; }
        string EmptyMessageText { get; }

        TopicViewModel Topic { get; }

        bool AskForConsent { get; }
    }
}
