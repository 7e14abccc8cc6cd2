/*
 * Delivers a Feedback record asynchronously; the tests expect failures to be logged, not thrown.
 */
using System.Threading.Tasks;

namespace DeepL.Models.Feedback
{
    public interface IFeedbackSender
    {
        Task SendAsync(Feedback feedback);
    }
}
