/*
 * Holds one entry's keywords, title, question and answer and renders them as a brace-nested,
 * tab-indented text block, which Program writes once per ticket.
 */
using System.Linq;

namespace FAQPreprocessor {
    class Ticket {
        public string Path { get; private set; }
        public string[] Keywords { get; private set; }
        public string Title { get; private set; }
        public string Question { get; private set; }
        public string Answer { get; private set; }

        public Ticket(string pPath, string pKeywords, string pTitle,
                      string pQuestion, string pAnswer) {
            Path = pPath;
            // Commas split the keywords and each is trimmed, so "a, b ,c" gives a, b and c, while
            // an empty input gives one empty keyword.
            Keywords = pKeywords.Split(',').Select(keyword=>keyword.Trim()).ToArray();
            Title = pTitle;
            Question = pQuestion;
            Answer = pAnswer;
        }

        /// <summary>
        /// Path is left out; keywords go one per line, and Title, Question and Answer are split
        /// into lines with blank or whitespace-only lines dropped.
        /// </summary>
        public override string ToString() {
            return "Conversation: {\n\tKeywords: {\n\t\t" + string.Join(",\n\t\t", Keywords) +
                "\n\t}\n\tTitle: {\n\t\t" + string.Join("\n\t\t", Title.Split('\n').Where(l=>!string.IsNullOrWhiteSpace(l))) +
                "\n\t}\n\tQuestion: {\n\t\t" + string.Join("\n\t\t", Question.Split('\n').Where(l=>!string.IsNullOrWhiteSpace(l))) +
                "\n\t}\n\tAnswer: {\n\t\t" + string.Join("\n\t\t", Answer.Split('\n').Where(l=>!string.IsNullOrWhiteSpace(l))) +
                "\n\t}\n}";
        }
    }
}
