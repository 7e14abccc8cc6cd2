using System;
using System.ComponentModel;
using System.Linq;
using Autofac;
using DeepL.Models.Account;
using DeepL.Models.Feedback;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.ViewModels.Feedback;
using Host;

// Does the hosting application's part: composes the feedback view model and plays its view.
var signIn = new SignInService();
var builder = new ContainerBuilder();
// Autofac uses the last registration of a service by default, so the host types registered below
// take precedence over any implementations found in the assembly.
builder.RegisterAssemblyTypes(typeof(IFeedbackViewModel).Assembly).AsImplementedInterfaces();
builder.RegisterInstance(signIn).As<ILoginFacade>();
builder.RegisterType<FeedbackServer>().As<IFeedbackSender>();
builder.RegisterType<MessageBox>().As<IDisplayMessageBox, IMessageBoxButtonInfoFactory>();
builder.RegisterType<Browser>().As<IDisplayExternalSites>();
builder.RegisterType<EventBus>().As<IEventPublisher>();
builder.RegisterType<Log>().As<ILogger>();
builder.RegisterType<ConsoleThread>().As<IHaveMainScheduler>();
using var container = builder.Build();
var viewModel = container.Resolve<IFeedbackViewModel>();

foreach (var topic in viewModel.PossibleTopics)
{
    Console.WriteLine($"Topic {topic.Topic}: {topic.Title} - {topic.EmptyMessageText}");
}
Console.WriteLine($"Prompt: {viewModel.EmptyMessageText}");
((INotifyPropertyChanged)viewModel).PropertyChanged += (_, e) =>
{
    var value = typeof(IFeedbackViewModel).GetProperty(e.PropertyName).GetValue(viewModel);
    Console.WriteLine($"  {e.PropertyName} = {(value is IFeedbackTopicViewModel topic ? topic.Topic : value)}");
};

string line;
// ReadLine returns null at end of input, which ends the loop and then disposes the container.
while ((line = Console.ReadLine()) != null)
{
    // A limit of two keeps the spaces inside the argument: "message It freezes" gives "message"
    // and "It freezes".
    var words = line.Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : string.Empty;
    switch (words[0])
    {
        case "topic" when viewModel.PossibleTopics.FirstOrDefault(t => t.Topic.ToString() == argument) is { } topic:
            viewModel.SelectedTopic = topic; break;
        case "rating" when int.TryParse(argument, out var rating): viewModel.Rating = rating; break;
        case "message": viewModel.Message = argument; break;
        case "consent" when argument is "yes" or "no": viewModel.IsConsent = argument == "yes"; break;
        // Enum.TryParse also accepts numbers such as "5", and IsDefined rejects them, so such a
        // line falls through to the help text.
        case "login" when Enum.TryParse(argument, out TeamStatus teamStatus) && Enum.IsDefined(teamStatus): signIn.SignIn(teamStatus); break;
        case "logout": signIn.SignOut(); break;
        case "send": viewModel.SendCommand.Execute(null); break;
        case "help": viewModel.VisitHelpCenterCommand.Execute(null); break;
        default:
            Console.WriteLine("Commands: topic Suggestion|Bug|Compliment, rating N, message TEXT, consent yes|no, login None|Full, logout, send, help"); break;
    }
}
