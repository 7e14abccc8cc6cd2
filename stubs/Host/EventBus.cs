// Stand-in for the host's event bus: prints each published event with its values.
using System;
using DeepL.Utilities.Events;

namespace Host
{
    public class EventBus : IEventPublisher
    {
        public void Publish<TEvent>(TEvent @event) => Console.WriteLine($"Event published: {@event}");
    }
}
