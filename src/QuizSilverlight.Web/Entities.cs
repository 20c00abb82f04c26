/*
 * Row classes for the four quiz tables, filled column by column in QuizService and written to JSON
 * under these exact property names. Id_WebSite on Participant and Question, and Id_Question on
 * Answer, hold the id of another row. They are plain integers matched by value, and nothing in
 * these classes checks that the row exists.
 */
namespace QuizSilverlight.Web
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// The WebSite entity.
    /// </summary>
    public class WebSite
    {
        [Key]
        public int Id_WebSite { get; set; }

        public string Name_Site { get; set; }
    }

    /// <summary>
    /// The Participant entity.
    /// </summary>
    public class Participant
    {
        public string FirstName { get; set; }

        [Key]
        public int Id_Participant { get; set; }

        public int Id_WebSite { get; set; }

        public string LastName { get; set; }

        public string Phone { get; set; }
    }

    /// <summary>
    /// The Question entity.
    /// </summary>
    public class Question
    {
        public string Body { get; set; }

        [Key]
        public int Id_Question { get; set; }

        public int Id_WebSite { get; set; }
    }

    /// <summary>
    /// The Answer entity.
    /// </summary>
    public class Answer
    {
        public string Body { get; set; }

        [Key]
        public int Id_Answer { get; set; }

        public int Id_Question { get; set; }

        public bool IsValid { get; set; }
    }
}
