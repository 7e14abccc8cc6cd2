// Stand-in for the host's main scheduler: the console's own thread.
using System.Reactive.Concurrency;
using DeepL.Utilities.Scheduling;

namespace Host
{
    public class ConsoleThread : IHaveMainScheduler
    {
        public IScheduler MainScheduler => CurrentThreadScheduler.Instance;
    }
}
