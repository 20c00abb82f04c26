/*
 * Integration tests that run the Silverlight client against a quiz server shared by every test in
 * the class. The first test hosts the full app from its XAP, waits for the answer list to be
 * bound, then checks the first question and its answers. The second seeds a participant row
 * straight into the server's SQLite database. It then runs five loads through a bare QuizContext,
 * waits for all of them, and checks that the loaded entities point at one another.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ria;
using Microsoft.Data.Sqlite;
using QuizSilverlight.Web;
using Xunit;

namespace QuizSilverlight.Tests
{
    /// <summary>
    /// The app and its QuizContext against the quiz server.
    /// </summary>
    public class QuizServiceTests : IClassFixture<QuizServer>
    {
        /// <summary>
        /// xUnit creates one QuizServer for the class and passes it to each test instance, so both
        /// tests share its address and database.
        /// </summary>
        private readonly QuizServer _server;

        public QuizServiceTests(QuizServer server)
        {
            this._server = server;
        }

        [Fact]
        public void TheQuizShowsTheFirstQuestionAndItsAnswers()
        {
            Plugin plugin = new Plugin(() => new App(), new Uri(this._server.Address + "ClientBin/QuizSilverlight.xap"));
            ParticipantForm form = (ParticipantForm)((MainPage)plugin.Application.RootVisual).FindName("participantForm");
            QuizForm quiz = (QuizForm)form.FindName("quizForm");
            ListBox answers = (ListBox)quiz.FindName("lbAnswers");

            // The wait ends once ItemsSource is set, so the text checks below only run after the
            // list is bound.
            Assert.True(plugin.Run(() => answers.ItemsSource != null, TimeSpan.FromSeconds(30)));
            Assert.Equal("Quelle est la capitale de la France ?", ((TextBlock)quiz.FindName("tbQuestion")).Text);
            Assert.Equal(new[] { "Lyon", "Paris", "Marseille" }, answers.DisplayedItems);
        }

        [Fact]
        public void TheContextLoadsEachQueryOnceAndLinksTheEntities()
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + this._server.Database))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // Positional values must follow the Participant column order; the fourth value is
                // the last name asserted below.
                command.CommandText = "INSERT INTO Participant VALUES (1, 1, 'Jean', 'Dupont', '12 345 678')";
                command.ExecuteNonQuery();
            }
            Plugin plugin = new Plugin(() => new Application(), null);
            QuizContext context = new QuizContext(new Uri(this._server.Address + "ClientBin/QuizSilverlight-Web-QuizService.svc"));
            // The answer query is loaded twice, and the last assertion compares the entities those
            // two operations return.
            LoadOperation[] loads =
            {
                context.Load(context.GetWebSiteQuery()),
                context.Load(context.GetParticipantQuery()),
                context.Load(context.GetQuestionQuery()),
                context.Load(context.GetAnswerQuery()),
                context.Load(context.GetAnswerQuery())
            };
            int completed = 0;
            foreach (LoadOperation load in loads)
            {
                // Each load raises Completed, so the count reaches loads.Length only when all five
                // have finished.
                load.Completed += delegate { completed++; };
            }
            Assert.True(plugin.Run(() => completed == loads.Length, TimeSpan.FromSeconds(30)));

            WebSite site = context.WebSites.Single();
            Participant participant = context.Participants.Single();
            Question question = context.Questions.Single();
            Assert.Equal("Quiz Silverlight", site.Name_Site);
            Assert.Equal("Dupont", participant.LastName);
            Assert.Equal(new[] { "Lyon", "Paris", "Marseille" }, question.Answer.Select(a => a.Body));
            Assert.Equal("Paris", context.Answers.Single(a => a.IsValid).Body);
            // Assert.Same checks reference identity, so each navigation property must resolve to
            // the same instance the context holds.
            Assert.All(context.Answers, a => Assert.Same(question, a.Question));
            Assert.Same(site, question.WebSite);
            Assert.Same(site, participant.WebSite);
            Assert.Same(question, site.Question.Single());
            Assert.Same(participant, site.Participant.Single());
            Assert.Equal(loads[3].AllEntities, loads[4].AllEntities);
        }
    }
}
