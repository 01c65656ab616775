/*
 * SQLite table row for a question's text and answers, with an auto-incremented id.
 */
using SQLite;

namespace GestAIDMobile
{
    public class Question
    {

        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public string Text { get; set; }
        public string Answers { get; set; }
    }
}
