/*
 * The tests start the QuizSilverlight app through Plugin, which runs it on the test's own thread,
 * and then drive its controls directly or pump the dispatcher with Plugin.Run when queued work
 * such as a load's completion has to happen. Some tests capture standard output or standard error,
 * where the app's messages and page scripts end up, and Dispose puts both streams back. The entity
 * and WebContext tests never start the app, so their objects belong to no entity container.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuizSilverlight.Web;
using Xunit;

namespace QuizSilverlight.Tests
{
    /// <summary>
    /// The app, started through the plug-in's part from an address where no server answers.
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so these are the streams as they were before
        /// that test redirected anything.
        /// </summary>
        private readonly TextWriter _out = Console.Out;
        private readonly TextWriter _error = Console.Error;
        /// <summary>
        /// Set only by Start; the tests that never call it leave these null.
        /// </summary>
        private Plugin _plugin;
        private MainPage _page;
        private ParticipantForm _form;

        /// <summary>
        /// Starts the app from within a test, since the plug-in makes its dispatcher the thread's SynchronizationContext.
        /// </summary>
        private void Start()
        {
            // FreePort gives a port that was just released, so nothing should listen there and the
            // app's query load fails; the xap address becomes Host.Source, against which
            // WebDomainClient resolves a relative service address.
            this._plugin = new Plugin(() => new App(), new Uri("http://127.0.0.1:" + QuizServer.FreePort() + "/ClientBin/QuizSilverlight.xap"));
            // Throws InvalidCastException if the app's RootVisual is not a MainPage.
            this._page = (MainPage)this._plugin.Application.RootVisual;
            this._form = (ParticipantForm)this._page.FindName("participantForm");
        }

        public void Dispose()
        {
            // Restoring here keeps a redirect from one test from swallowing the output of the
            // next.
            Console.SetOut(this._out);
            Console.SetError(this._error);
        }

        [Fact]
        public void StartShowsTheParticipantFormWithTheQuizCollapsed()
        {
            this.Start();
            Assert.IsType<Participant>(this._page.DataContext);
            Assert.Equal(Visibility.Visible, this._form.Visibility);
            Assert.Equal(Visibility.Collapsed, ((QuizForm)this._form.FindName("quizForm")).Visibility);
        }

        [Fact]
        public void BadValuesStayInTheFormAndAreListedGoodOnesReachTheParticipant()
        {
            this.Start();
            Participant participant = (Participant)this._page.DataContext;
            TextBox firstName = (TextBox)this._form.FindName("firstName");
            TextBox lastName = (TextBox)this._form.FindName("lastName");
            TextBox phone = (TextBox)this._form.FindName("phone");
            ValidationSummary summary = (ValidationSummary)this._form.FindName("validationSummary");

            // Setting Text pushes each value through its binding; each failing value is rejected,
            // so the participant keeps its initial null and the summary lists one error per field,
            // in field order.
            firstName.Text = "";
            // 51 characters, one more than the Last Name limit of 50.
            lastName.Text = new string('a', 51);
            phone.Text = "12345";
            Assert.Equal(
                new[]
                {
                    "The First Name field is required.",
                    "The field Last Name must be a string with a maximum length of 50.",
                    "Le numéro de téléphone n'est pas valide.  Veuillez entrer un numéro de téléphone de la forme suivante ## ### ###"
                },
                summary.Errors.Select(e => e.ErrorContent));
            // The rejected text stays visible in the box even though the participant did not take
            // it.
            Assert.Equal("12345", phone.Text);
            Assert.Null(participant.FirstName);
            Assert.Null(participant.LastName);
            Assert.Null(participant.Phone);

            // Valid values reach the participant and clear every error from the summary.
            firstName.Text = "Jean";
            lastName.Text = "Dupont";
            phone.Text = "12 345 678";
            Assert.Equal(new[] { "Jean", "Dupont", "12 345 678" }, new[] { participant.FirstName, participant.LastName, participant.Phone });
            Assert.Empty(summary.Errors);
        }

        [Fact]
        public void ValiderHidesTheParticipantFieldsAndShowsTheQuiz()
        {
            this.Start();
            // The click is expected to write exactly two lines to standard output, Collapsed and
            // then Visible.
            StringWriter output = new StringWriter();
            Console.SetOut(output);

            ((Button)this._form.FindName("button")).PerformClick();

            // Only the participant fields collapse; the form itself stays visible because it holds
            // the quiz.
            Assert.Equal(Visibility.Collapsed, ((StackPanel)this._form.FindName("stackPanel")).Visibility);
            Assert.Equal(Visibility.Visible, this._form.Visibility);
            Assert.Equal(Visibility.Visible, ((QuizForm)this._form.FindName("quizForm")).Visibility);
            Assert.Equal("Collapsed" + Environment.NewLine + "Visible" + Environment.NewLine, output.ToString());
        }

        [Fact]
        public void AFailedLoadIsReportedToThePageAndTheAppGoesOn()
        {
            this.Start();
            StringWriter error = new StringWriter();
            Console.SetError(error);
            // Standard output is swallowed so that only standard error is checked.
            Console.SetOut(new StringWriter());
            QuizForm quiz = (QuizForm)this._form.FindName("quizForm");

            // Load posts its completion to this dispatcher and throws the load error there; Run
            // pumps queued work for up to 30 seconds until standard error gets text, and returns
            // false on timeout, failing the assertion.
            Assert.True(this._plugin.Run(() => error.ToString().Length > 0, TimeSpan.FromSeconds(30)));
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application Load operation failed for query 'GetQuestion'.", error.ToString());

            // Queued so the click runs inside Run, after the failure, which shows the app still
            // handles input.
            Deployment.Current.Dispatcher.BeginInvoke(delegate { ((Button)this._form.FindName("button")).PerformClick(); });
            Assert.True(this._plugin.Run(() => quiz.Visibility == Visibility.Visible, TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void LinkingAnAnswerKeepsBothEndsConsistent()
        {
            // No container is involved, so EntityCollection enumerates only what was added and
            // EntityRef returns only what was set.
            Question first = new Question { Id_Question = 1 };
            Question second = new Question { Id_Question = 2 };
            Answer answer = new Answer();

            // Adding runs the collection's attach action, after which the answer points back to
            // question 1 and takes its key.
            first.Answer.Add(answer);
            Assert.Same(first, answer.Question);
            Assert.Equal(1, answer.Id_Question);

            // Moving the answer to another question must take it out of the first one's collection
            // as well.
            answer.Question = second;
            Assert.Empty(first.Answer);
            Assert.Same(answer, second.Answer.Single());

            // Removing runs the detach action, which leaves the answer with no question.
            second.Answer.Remove(answer);
            Assert.Null(answer.Question);
            Assert.Empty(second.Answer);
        }

        [Fact]
        public void WebContextCurrentIsTheLastCreatedAndVideoPlayerBuilds()
        {
            // Each WebContext constructor sets Current, so the instance created last wins.
            new WebContext();
            WebContext last = new WebContext();

            Assert.Same(last, WebContext.Current);
            // Building VideoPlayer loads its XAML, which must hold a Grid named LayoutRoot.
            Assert.IsType<Grid>(new VideoPlayer().FindName("LayoutRoot"));
        }
    }
}
