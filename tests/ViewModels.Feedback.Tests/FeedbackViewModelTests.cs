/*
 * Unit tests that build a FeedbackViewModel directly from NSubstitute fakes, a Subject for user
 * changes, a HistoricalScheduler as the main scheduler and the real texts view model. They assert
 * on the order of the raised property names and on the calls that the fakes receive. SetUser and
 * Choose drive the inputs. Each test gets a fresh instance, since xUnit constructs the class once
 * per test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DeepL.Models.Account;
using DeepL.Models.Feedback;
using DeepL.Models.Statistics.Domain;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Scheduling;
using DeepL.ViewModels.Dialogs.Display;
using MrMeeseeks.ResXToViewModelGenerator;
using NSubstitute;
using Xunit;

namespace DeepL.ViewModels.Feedback.Tests
{
    public class FeedbackViewModelTests
    {
        private readonly ILoginFacade loginFacade = Substitute.For<ILoginFacade>();
        private readonly Subject<IUser> userChanges = new Subject<IUser>();
        /// <summary>
        /// Queues scheduled work until Start runs it, so a test can check the state both before and
        /// after the main scheduler acts.
        /// </summary>
        private readonly HistoricalScheduler mainScheduler = new HistoricalScheduler();
        private readonly IDisplayExternalSites externalSites = Substitute.For<IDisplayExternalSites>();
        private readonly IDisplayMessageBox messageBox = Substitute.For<IDisplayMessageBox>();
        private readonly IMessageBoxButtonInfo buttons = Substitute.For<IMessageBoxButtonInfo>();
        private readonly IEventPublisher eventPublisher = Substitute.For<IEventPublisher>();
        private readonly IFeedbackSender sender = Substitute.For<IFeedbackSender>();
        private readonly ILogger logger = Substitute.For<ILogger>();
        /// <summary>
        /// A real texts instance, so titles and prompts come from the resources and the assertions
        /// compare actual strings.
        /// </summary>
        private readonly CurrentTextsViewModel texts = new CurrentTextsViewModel();
        /// <summary>
        /// Holds the names from PropertyChanged in the order they are raised; tests clear it before
        /// the steps they check.
        /// </summary>
        private readonly List<string> raised = new List<string>();
        private readonly FeedbackViewModel viewModel;

        public FeedbackViewModelTests()
        {
            // Gives CurrentUser a signed-out user before the view model is built.
            SetUser(false);
            loginFacade.ObserveUserChanges.Returns(userChanges);
            var haveMainScheduler = Substitute.For<IHaveMainScheduler>();
            haveMainScheduler.MainScheduler.Returns(mainScheduler);
            var buttonInfoFactory = Substitute.For<IMessageBoxButtonInfoFactory>();
            buttonInfoFactory.CreateOkWithCancel().Returns(buttons);
            viewModel = new FeedbackViewModel(loginFacade, haveMainScheduler, externalSites, messageBox, texts,
                buttonInfoFactory, eventPublisher, sender, topic => new FeedbackTopicViewModel(topic, texts), logger);
            // Subscribed after construction, so nothing raised by the constructor is recorded.
            viewModel.PropertyChanged += (_, e) => raised.Add(e.PropertyName);
        }

        private IUser SetUser(bool isLoggedIn, TeamStatus? teamStatus = null)
        {
            // A null team status yields a plain IUser, and any other value yields an
            // IUserWithIdentity carrying that status. The user also becomes CurrentUser and is
            // returned so a test can push it into userChanges.
            IUser user = teamStatus == null ? Substitute.For<IUser>() : Substitute.For<IUserWithIdentity>();
            user.IsLoggedIn.Returns(isLoggedIn);
            (user as IUserWithIdentity)?.TeamStatus.Returns(teamStatus.Value);
            loginFacade.CurrentUser.Returns(user);
            return user;
        }

        /// <summary>
        /// Picks the instance from PossibleTopics; Single throws if that topic is listed zero times
        /// or more than once.
        /// </summary>
        private void Choose(TopicViewModel topic) => viewModel.SelectedTopic = viewModel.PossibleTopics.Single(t => t.Topic == topic);

        /// <summary>
        /// Expects exactly one thank-you dialog whose buttons are the instance that the factory
        /// fake returns.
        /// </summary>
        private void AssertThanked() => messageBox.Received(1).ShowDialog("Thank you for your feedback!", "Feedback sent", buttons);

        [Fact]
        public void Topics_TakeTitlesAndPromptsFromTheTexts()
        {
            // Checks the order Suggestion, Bug, Compliment as well as each title and prompt.
            Assert.Equal(new[]
            {
                (TopicViewModel.Suggestion, "Suggestion", "What would you like us to improve?"),
                (TopicViewModel.Bug, "Bug report", "What went wrong, and what did you do before?"),
                (TopicViewModel.Compliment, "Compliment", "What do you like?"),
            }, viewModel.PossibleTopics.Select(t => (t.Topic, t.Title, t.EmptyMessageText)));
            Assert.Equal("Choose a topic and write your feedback.", viewModel.EmptyMessageText);
            Choose(TopicViewModel.Bug);
            // With Bug chosen, the prompt becomes that of the second listed topic, the Bug one.
            Assert.Equal(viewModel.PossibleTopics[1].EmptyMessageText, viewModel.EmptyMessageText);
        }

        [Fact]
        public void Form_CanBeSentWithOwnTopicAndMessageWithinLength_AndRaisesEachChange()
        {
            viewModel.Message = "Hello";
            Assert.False(viewModel.CanSendFeedback);
            // An equal topic built outside PossibleTopics still leaves sending disabled.
            viewModel.SelectedTopic = new FeedbackTopicViewModel(TopicViewModel.Bug, texts);
            Assert.False(viewModel.CanSendFeedback);

            raised.Clear();
            Choose(TopicViewModel.Suggestion);
            viewModel.Rating = 4;
            viewModel.IsConsent = true;
            // 750 characters still allows sending; one more character at the next step sets
            // IsMaxMessageLengthExceeded and blocks sending.
            viewModel.Message = new string('x', 750);
            Assert.True(viewModel.CanSendFeedback);
            // One change can raise several names: choosing a topic raises five, and setting the
            // message raises four.
            Assert.Equal(new[] { "SelectedTopic", "CanSendFeedback", "IsAskForConsent", "HasSelectedTopic", "EmptyMessageText",
                "Rating", "IsConsent", "Message", "IsMaxMessageLengthExceeded", "CanSendFeedback", "HasMessage" }, raised);

            viewModel.Message += "x";
            Assert.True(viewModel.IsMaxMessageLengthExceeded);
            Assert.False(viewModel.CanSendFeedback);
            viewModel.Message = string.Empty;
            Assert.False(viewModel.CanSendFeedback);

            raised.Clear();
            // Assigning values equal to the current ones must raise nothing.
            viewModel.Message = string.Empty;
            Choose(TopicViewModel.Suggestion);
            Assert.Empty(raised);
        }

        /// <summary>
        /// Consent is expected only for bug reports, and only when the user is signed out or
        /// belongs to a team with status None. A null status means a user without identity.
        /// </summary>
        [Theory]
        [InlineData(TopicViewModel.Bug, false, null, true)]
        [InlineData(TopicViewModel.Bug, true, TeamStatus.None, true)]
        [InlineData(TopicViewModel.Bug, true, TeamStatus.Full, false)]
        [InlineData(TopicViewModel.Bug, true, null, false)]
        [InlineData(TopicViewModel.Suggestion, false, null, false)]
        public void Consent_IsAskedForBugReportsByLoginAndTeamStatus(TopicViewModel topic, bool isLoggedIn, TeamStatus? teamStatus, bool expected)
        {
            SetUser(isLoggedIn, teamStatus);
            Choose(topic);
            Assert.Equal(expected, viewModel.IsAskForConsent);
        }

        [Fact]
        public void UserChange_IsRaisedOnTheMainScheduler_UntilDisposed()
        {
            Choose(TopicViewModel.Bug);
            raised.Clear();
            // The change arrives synchronously, but nothing is raised until the scheduler is
            // started.
            userChanges.OnNext(SetUser(true, TeamStatus.Full));
            Assert.Empty(raised);

            mainScheduler.Start();
            Assert.Equal(new[] { "IsLoggedIn", "IsAskForConsent" }, raised);
            Assert.False(viewModel.IsAskForConsent);

            // Dispose ends the subscription, so the later change adds nothing and the count stays
            // at two.
            viewModel.Dispose();
            userChanges.OnNext(SetUser(false));
            mainScheduler.Start();
            Assert.Equal(2, raised.Count);
        }

        [Theory]
        [InlineData(TopicViewModel.Bug, FeedbackTopic.Bug, true)]
        [InlineData(TopicViewModel.Suggestion, FeedbackTopic.Suggestion, false)]
        [InlineData(TopicViewModel.Compliment, FeedbackTopic.Compliment, false)]
        public void Send_GivesFeedbackToSender_PublishesStatistic_AndThanks(TopicViewModel topic, FeedbackTopic expectedTopic, bool expectedConsent)
        {
            Choose(topic);
            viewModel.Message = "It freezes";
            viewModel.Rating = 2;
            viewModel.IsConsent = true;
            // IsConsent is set to true in every case, yet only Bug expects it in the Feedback.
            // IsLoggedIn is false because of the constructor's user.
            viewModel.SendCommand.Execute(null);

            // Record equality lets Received match a newly built Feedback by value.
            sender.Received(1).SendAsync(new Models.Feedback.Feedback(expectedTopic, false, "It freezes", 2, expectedConsent));
            eventPublisher.Received(1).Publish(new FeedbackSendStatistic(2, expectedTopic));
            AssertThanked();
        }

        [Fact]
        public void Send_WithoutTopic_OnlyThanks()
        {
            viewModel.Message = "Hello";
            viewModel.SendCommand.Execute(null);

            // Without a topic, neither the sender nor the publisher is called, yet the thanks
            // still come.
            Assert.Empty(sender.ReceivedCalls());
            Assert.Empty(eventPublisher.ReceivedCalls());
            AssertThanked();
        }

        [Fact]
        public void Send_Failing_IsLoggedAsWarning_AndStatisticAndThanksStillCome()
        {
            var failure = new InvalidOperationException("offline");
            // ReturnsForAnyArgs makes every SendAsync call return a task that has already faulted.
            sender.SendAsync(default).ReturnsForAnyArgs(Task.FromException(failure));
            Choose(TopicViewModel.Compliment);
            viewModel.Message = "Nice";
            viewModel.SendCommand.Execute(null);

            // The warning carries the exception itself, and the failure does not escape Execute.
            logger.Received(1).Warning("Exception during sending native feedback: {Exception}", failure);
            // Rating was never set, so the statistic carries 0.
            eventPublisher.Received(1).Publish(new FeedbackSendStatistic(0, FeedbackTopic.Compliment));
            AssertThanked();
        }

        [Fact]
        public void HelpCenter_OpensTheSupportSite()
        {
            viewModel.VisitHelpCenterCommand.Execute(null);
            externalSites.Received(1).ShowSupportSite();
        }

        [Fact]
        public void TopicOutsideTheThree_Throws()
        {
            // A value cast from 3, outside the three topics, must be rejected when constructing.
            Assert.Throws<ArgumentOutOfRangeException>(() => new FeedbackTopicViewModel((TopicViewModel)3, texts));
        }
    }
}
