/*
 * Publishes an event of any type; the host stub prints it.
 */
namespace DeepL.Utilities.Events
{
    public interface IEventPublisher
    {
        void Publish<TEvent>(TEvent @event);
    }
}
