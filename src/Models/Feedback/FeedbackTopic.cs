/*
 * Topic stored in Feedback and FeedbackSendStatistic records, with None as the default.
 */
namespace DeepL.Models.Feedback
{
    public enum FeedbackTopic
    {
        None,
        Bug,
        Compliment,
        Suggestion
    }
}
