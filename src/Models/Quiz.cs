/*
 * Quiz question holding four option strings and a Correct_Answer string; nothing here ties the
 * answer to one of the options.
 */
namespace Ralleria.Models
{
    public partial class Quiz
    {
        /// <summary>
        /// Date of birth and phone number are stored as plain strings, so this class applies no
        /// date or number format.
        /// </summary>
        public int Id { get; set; }
        public string Question { get; set; }
        public string Option1 { get; set; }
        public string Option2 { get; set; }
        public string Option3 { get; set; }
        public string Option4 { get; set; }
        public string Correct_Answer { get; set; }
    }
}
