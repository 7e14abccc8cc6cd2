/*
 * Declares what a feedback form binds to: the editable rating, topic, message and consent, the
 * read-only flags derived from them such as CanSendFeedback, the topic choices, the texts, and
 * commands to send feedback or open help.
 */
using System.Windows.Input;
using MrMeeseeks.ResXToViewModelGenerator;

namespace DeepL.ViewModels.Feedback
{
    public interface IFeedbackViewModel
    {
        int Rating { get; set; }

        IFeedbackTopicViewModel SelectedTopic { get; set; }
        string EmptyMessageText { get; }
        bool HasSelectedTopic { get; }

        IFeedbackTopicViewModel[] PossibleTopics { get; }

        bool IsLoggedIn { get; }

        string Message { get; set; }
        bool HasMessage { get; }

        int MaxMessageLength { get; }
        bool IsMaxMessageLengthExceeded { get; }

        bool IsAskForConsent { get; }
        bool IsConsent { get; set; }

        bool CanSendFeedback { get; }

        ICurrentTextsViewModel CurrentTextsViewModel { get; }

        ICommand VisitHelpCenterCommand { get; }
        ICommand SendCommand { get; }
    }
}
