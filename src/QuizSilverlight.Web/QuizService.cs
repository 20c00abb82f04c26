/*
 * Reads the SQLite quiz database for the HTTP routes. The constructor resolves the file from the
 * Database setting and, if the file is absent, builds it by running quiz.sql once. Each Get method
 * then passes a fixed SELECT and a row mapper to Query, which opens a fresh connection per call,
 * so calls share only the connection string.
 */
namespace QuizSilverlight.Web
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.Data.Sqlite;
    using Microsoft.Extensions.Configuration;

    /// <summary>
    /// The QuizService domain service: the rows of the quiz database.
    /// </summary>
    public class QuizService
    {
        private readonly string _connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuizService"/> class, making the database
        /// from quiz.sql where its file, the setting Database, is missing.
        /// </summary>
        /// <param name="configuration">The server's settings.</param>
        public QuizService(IConfiguration configuration)
        {
            // A missing Database setting gives null here, and Path.Combine then throws, so the
            // service cannot be created.
            string path = Path.Combine(AppContext.BaseDirectory, configuration["Database"]);
            this._connectionString = new SqliteConnectionStringBuilder { DataSource = path }.ToString();
            // An existing file is used as it stands, even if its tables differ from quiz.sql;
            // deleting it makes the next construction rebuild it.
            if (!File.Exists(path))
            {
                using (SqliteConnection connection = new SqliteConnection(this._connectionString))
                {
                    connection.Open();
                    SqliteCommand command = connection.CreateCommand();
                    // The whole script is one command text, and Microsoft.Data.Sqlite runs its
                    // statements one after another.
                    command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "quiz.sql"));
                    command.ExecuteNonQuery();
                }
            }
        }

        public List<WebSite> GetWebSite()
        {
            return this.Query("SELECT Id_WebSite, Name_Site FROM WebSite", r => new WebSite { Id_WebSite = r.GetInt32(0), Name_Site = r.GetString(1) });
        }

        public List<Participant> GetParticipant()
        {
            // The mapper reads by ordinal, so it must follow the SELECT's column order. A NULL in
            // any of these columns makes GetString or GetInt32 throw and fails the whole call.
            return this.Query("SELECT Id_Participant, Id_WebSite, FirstName, LastName, Phone FROM Participant", r => new Participant { Id_Participant = r.GetInt32(0), Id_WebSite = r.GetInt32(1), FirstName = r.GetString(2), LastName = r.GetString(3), Phone = r.GetString(4) });
        }

        public List<Question> GetQuestion()
        {
            return this.Query("SELECT Id_Question, Id_WebSite, Body FROM Question", r => new Question { Id_Question = r.GetInt32(0), Id_WebSite = r.GetInt32(1), Body = r.GetString(2) });
        }

        public List<Answer> GetAnswer()
        {
            return this.Query("SELECT Id_Answer, Id_Question, Body, IsValid FROM Answer", r => new Answer { Id_Answer = r.GetInt32(0), Id_Question = r.GetInt32(1), Body = r.GetString(2), IsValid = r.GetBoolean(3) });
        }

        private List<T> Query<T>(string sql, Func<SqliteDataReader, T> read)
        {
            using (SqliteConnection connection = new SqliteConnection(this._connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                List<T> rows = new List<T>();
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    // An empty table gives an empty list, not null.
                    while (reader.Read())
                    {
                        rows.Add(read(reader));
                    }
                }
                return rows;
            }
        }
    }
}
