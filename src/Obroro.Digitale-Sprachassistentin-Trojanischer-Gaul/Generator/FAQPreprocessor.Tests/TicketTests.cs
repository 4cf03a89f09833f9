/*
 * Checks that an export file with a header row ending in "Accessright" and one data row, read by
 * Program's private static ProcessFile through reflection, yields fields that a Ticket formats as
 * a Conversation block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace FAQPreprocessor.Tests {
    public class TicketTests {

        [Fact]
        public void ExportFileBecomesConversationBlock() {
            //Header fields end in "Accessright", data fields follow it: data field k lands at index 50 + k
            string[] _data = Enumerable.Range(0, 40).Select(i => $"D{i}").ToArray();
            // Spaces around the commas must be trimmed, giving one keyword per line.
            _data[3] = " printer , paper,jam ";
            // The quoted semicolon must stay inside the field, and the blank line must be dropped.
            _data[11] = "Open tray 2; then wait.\n\nPull the sheet.";
            _data[30] = "Paper jam";
            _data[35] = "The printer\nis jammed.";
            string _file = Path.GetTempFileName();
            File.WriteAllText(_file, string.Join(";", Enumerable.Range(0, 49).Select(i => $"\"H{i}\"")) + ";\"Accessright\"\n" +
                string.Join(";", _data.Select(d => $"\"{d}\"")) + "\n");

            // GetMethod returns null if this name or these binding flags stop matching.
            MethodInfo _processFile = typeof(Program).GetMethod("ProcessFile", BindingFlags.NonPublic | BindingFlags.Static);
            List<string> _details = (List<string>)_processFile.Invoke(null, new object[] { _file });
            File.Delete(_file);
            // By the 50 + k rule, indices 53, 80, 85 and 61 are data fields 3, 30, 35 and 11.
            Ticket _ticket = new("", _details[53], _details[80], _details[85], _details[61]);

            Assert.Equal("Conversation: {\n\tKeywords: {\n\t\tprinter,\n\t\tpaper,\n\t\tjam\n\t}\n" +
                "\tTitle: {\n\t\tPaper jam\n\t}\n" +
                "\tQuestion: {\n\t\tThe printer\n\t\tis jammed.\n\t}\n" +
                "\tAnswer: {\n\t\tOpen tray 2; then wait.\n\t\tPull the sheet.\n\t}\n}", _ticket.ToString());
        }
    }
}
