/*
 * Holds one feedback topic together with its localized title and its prompt for a missing message.
 * Both strings are looked up from the current texts once, in the constructor. A topic outside the
 * three known enum values makes construction throw ArgumentOutOfRangeException.
 */
using System;
using MrMeeseeks.ResXToViewModelGenerator;

namespace DeepL.ViewModels.Feedback
{
    internal class FeedbackTopicViewModel : IFeedbackTopicViewModel
    {
        public string Title { get; }
        public string EmptyMessageText { get; }

        public TopicViewModel Topic { get; }

        /// <summary>
        /// Only the Bug topic requests consent; the feedback form also checks the user's login and
        /// team status before actually asking.
        /// </summary>
        public bool AskForConsent => Topic == TopicViewModel.Bug;

        public FeedbackTopicViewModel(TopicViewModel topic, ICurrentTextsViewModel currentTextsViewModel)
        {
            // The strings are copied into the properties here, so a later change of CurrentTexts
            // does not update Title or EmptyMessageText on an existing instance.
            Title = GenerateTitle(topic, currentTextsViewModel);
            EmptyMessageText = GenerateEmptyMessageText(topic, currentTextsViewModel);
            Topic = topic;
        }

        /// <summary>
        /// Each enum value maps to its own text; casting an undefined integer to TopicViewModel
        /// reaches the default branch and throws.
        /// </summary>
        private static string GenerateTitle(TopicViewModel topic, ICurrentTextsViewModel currentTextsViewModel)
        {
            switch (topic)
            {
                case TopicViewModel.Suggestion:
                    return currentTextsViewModel.CurrentTexts.feedback_suggestion;
                case TopicViewModel.Bug:
                    return currentTextsViewModel.CurrentTexts.feedback_bug;
                case TopicViewModel.Compliment:
                    return currentTextsViewModel.CurrentTexts.feedback_compliment;
                default:
                    throw new ArgumentOutOfRangeException(nameof(topic), topic, null);
            }
        }

        /// <summary>
        /// This follows the same mapping as GenerateTitle, so a new topic value must be added to
        /// both switches.
        /// </summary>
        private static string GenerateEmptyMessageText(TopicViewModel topic, ICurrentTextsViewModel currentTextsViewModel)
        {
            switch (topic)
            {
                case TopicViewModel.Suggestion:
                    return currentTextsViewModel.CurrentTexts.feedback_suggestion_message_required;
                case TopicViewModel.Bug:
                    return currentTextsViewModel.CurrentTexts.feedback_bug_message_required;
                case TopicViewModel.Compliment:
                    return currentTextsViewModel.CurrentTexts.feedback_compliment_message_required;
                default:
                    throw new ArgumentOutOfRangeException(nameof(topic), topic, null);
            }
        }
    }
}
