namespace DeepL.Models.Feedback
{
    /// <summary>
    /// What the user sends from the feedback dialog.
    /// </summary>
    public record Feedback(FeedbackTopic Topic, bool IsLoggedIn, string Message, int Rating, bool IsConsent);
}
