using System.Reactive.Concurrency;

namespace DeepL.Utilities.Scheduling
{
    public interface IHaveMainScheduler
    {
        /// <summary>
        /// The scheduler of the thread that the view is bound on.
        /// </summary>
        IScheduler MainScheduler { get; }
    }
}
