/*
 * Backs a feedback form where the user picks one of three topics, types a message, sets a rating
 * and, for bug reports, may give consent. The send command submits the feedback without waiting
 * for it, publishes a statistic event and shows a thank-you dialog. The SelectedTopic and Message
 * setters raise change notices for the computed properties that depend on them, so bindings such
 * as CanSendFeedback stay current. A subscription to user changes refreshes the login-dependent
 * properties on the main scheduler and is released by Dispose.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Input;
using DeepL.Models.Account;
using DeepL.Models.Feedback;
using DeepL.Models.Statistics.Domain;
using DeepL.Utilities.Events;
using DeepL.Utilities.Extensions;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels.Dialogs.Display;
using DeepL.ViewModels.Helper;
using MrMeeseeks.ResXToViewModelGenerator;

namespace DeepL.ViewModels.Feedback
{
    internal class FeedbackViewModel : ViewModelBase, IFeedbackViewModel, IDisposable
    {
        /// <summary>
        /// Holds the user-change subscription so that Dispose can end it.
        /// </summary>
        private readonly CompositeDisposable compositeDisposable = new CompositeDisposable();
        private readonly ILoginFacade loginFacade;
        private readonly IDisplayMessageBox displayMessageBox;
        private readonly IMessageBoxButtonInfoFactory messageBoxButtonInfoFactory;
        private readonly IEventPublisher eventPublisher;
        private readonly IFeedbackSender feedbackSender;
        private readonly ILogger logger;

        private int rating;
        private IFeedbackTopicViewModel selectedTopic;
        private string message = string.Empty;
        private bool isConsent;
        /// <summary>
        /// This is a limit in characters, compared against Message.Length: a 750-character message
        /// passes and a 751-character one is flagged.
        /// </summary>
        private static readonly int maxMessageLength = 750;

        public ICurrentTextsViewModel CurrentTextsViewModel { get; }

        public int Rating
        {
            get => rating;
            set => SetAndRaisePropertyChanged(ref rating, value);
        }

        public IFeedbackTopicViewModel[] PossibleTopics { get; }

        public IFeedbackTopicViewModel SelectedTopic
        {
            get => selectedTopic;
            set
            {
                // The dependent notices are raised only when SetAndRaisePropertyChanged reports
                // that the value changed.
                if (SetAndRaisePropertyChanged(ref selectedTopic, value))
                {
                    RaisePropertyChanged(nameof(CanSendFeedback));
                    RaisePropertyChanged(nameof(IsAskForConsent));     
                    RaisePropertyChanged(nameof(HasSelectedTopic));
                    RaisePropertyChanged(nameof(EmptyMessageText));
                }
            }
        }

        /// <summary>
        /// Falls back to a generic prompt while no topic is selected.
        /// </summary>
        public string EmptyMessageText => SelectedTopic?.EmptyMessageText ?? CurrentTextsViewModel.CurrentTexts.feedback_message_required;

        public bool HasSelectedTopic => SelectedTopic != null;

        public bool IsLoggedIn => loginFacade.CurrentUser.IsLoggedIn;

        public string Message
        {
            get => message;
            set
            {
                if (SetAndRaisePropertyChanged(ref message, value))
                {
                    RaisePropertyChanged(nameof(IsMaxMessageLengthExceeded));
                    RaisePropertyChanged(nameof(CanSendFeedback));
                    RaisePropertyChanged(nameof(HasMessage));
                }
            }
        }

        public bool HasMessage => !string.IsNullOrEmpty(Message);

        public int MaxMessageLength => maxMessageLength;

        public bool IsMaxMessageLengthExceeded => Message.Length > MaxMessageLength;

        /// <summary>
        /// Consent is asked only for topics that request it, and then only if nobody is logged in
        /// or the logged-in user's team status is not Full. A logged-in user that is not an
        /// IUserWithIdentity is not asked.
        /// </summary>
        public bool IsAskForConsent => SelectedTopic?.AskForConsent is true && (!loginFacade.CurrentUser.IsLoggedIn || (loginFacade.CurrentUser is IUserWithIdentity identity && identity.TeamStatus != TeamStatus.Full));

        public bool IsConsent
        {
            get => isConsent;
            set => SetAndRaisePropertyChanged(ref isConsent, value);
        }

        /// <summary>
        /// SelectedTopic must be one of the PossibleTopics entries, and the message must be
        /// non-empty and no longer than MaxMessageLength.
        /// </summary>
        public bool CanSendFeedback => PossibleTopics.Contains(SelectedTopic) && !string.IsNullOrEmpty(Message) && !IsMaxMessageLengthExceeded;

        public ICommand VisitHelpCenterCommand { get; }

        public ICommand SendCommand { get; }

        public FeedbackViewModel(ILoginFacade loginFacade, 
            IHaveMainScheduler haveMainScheduler,
            IDisplayExternalSites displayExternalSites,
            IDisplayMessageBox displayMessageBox, 
            ICurrentTextsViewModel currentTextsViewModel,
            IMessageBoxButtonInfoFactory messageBoxButtonInfoFactory, 
            IEventPublisher eventPublisher, 
            IFeedbackSender feedbackSender,
            Func<TopicViewModel, IFeedbackTopicViewModel> feedbackTopicViewModelFactory,
            ILogger logger)
        {
            CurrentTextsViewModel = currentTextsViewModel;
            this.loginFacade = loginFacade;
            this.displayMessageBox = displayMessageBox;
            this.messageBoxButtonInfoFactory = messageBoxButtonInfoFactory;
            this.eventPublisher = eventPublisher;
            this.feedbackSender = feedbackSender;
            this.logger = logger;

            // The order of this array is the order in which the topics are offered.
            PossibleTopics = new[]
            {
                feedbackTopicViewModelFactory(TopicViewModel.Suggestion),
                feedbackTopicViewModelFactory(TopicViewModel.Bug),
                feedbackTopicViewModelFactory(TopicViewModel.Compliment),
            };

            VisitHelpCenterCommand = new SimpleCommand(() => displayExternalSites.ShowSupportSite());
            SendCommand = new SimpleCommand(SendFeedback);

            // ObserveOn means the notices are raised on the main scheduler, whatever thread the
            // user change arrives on.
            loginFacade.ObserveUserChanges
                .ObserveOn(haveMainScheduler.MainScheduler)
                .Subscribe(_ =>
                {
                    RaisePropertyChanged(nameof(IsLoggedIn));
                    RaisePropertyChanged(nameof(IsAskForConsent));
                })
                .DisposeLaterBy(compositeDisposable);
        }

        private void SendFeedback()
        {
            // Without a selected topic nothing is sent or published, but the thank-you dialog
            // below is still shown.
            if (SelectedTopic is { })
            {
                // Maps the view-model topic to the model enum; any unknown value becomes
                // FeedbackTopic.None.
                FeedbackTopic feedbackTopic = SelectedTopic.Topic switch
                {
                    TopicViewModel.Bug => FeedbackTopic.Bug,
                    TopicViewModel.Compliment => FeedbackTopic.Compliment,
                    TopicViewModel.Suggestion => FeedbackTopic.Suggestion,
                    _ => FeedbackTopic.None
                };

                // The send task is not awaited. Its exceptions go to the handler, which logs a
                // warning, and the statistic and dialog follow at once.
                feedbackSender
                    .SendAsync(new Models.Feedback.Feedback(feedbackTopic, IsLoggedIn, Message, Rating, IsAskForConsent && IsConsent))
                    .HandleException(ex => logger.Warning("Exception during sending native feedback: {Exception}", ex));

                eventPublisher.Publish(new FeedbackSendStatistic(Rating, feedbackTopic));
            }

            displayMessageBox.ShowDialog(
                CurrentTextsViewModel.CurrentTexts.feedback_thankYou,
                CurrentTextsViewModel.CurrentTexts.feedback_submit,
                messageBoxButtonInfoFactory.CreateOkWithCancel());
        }

        public void Dispose()
        {
            compositeDisposable.Dispose();
        }
    }
}
