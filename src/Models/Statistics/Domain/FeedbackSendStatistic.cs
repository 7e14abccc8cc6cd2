using DeepL.Models.Feedback;

namespace DeepL.Models.Statistics.Domain
{
    /// <summary>
    /// Published each time feedback is sent.
    /// </summary>
    public record FeedbackSendStatistic(int Rating, FeedbackTopic Topic);
}
