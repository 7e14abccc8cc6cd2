// Stand-in for the feedback server: prints the feedback that it receives, every field.
using System;
using System.Threading.Tasks;
using DeepL.Models.Feedback;

namespace Host
{
    public class FeedbackServer : IFeedbackSender
    {
        public Task SendAsync(Feedback feedback)
        {
            Console.WriteLine($"Feedback server received: {feedback}");
            return Task.CompletedTask;
        }
    }
}
