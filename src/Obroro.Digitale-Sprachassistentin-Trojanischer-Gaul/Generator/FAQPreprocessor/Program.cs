/*
 * Asks for an input folder and reads every file in it as semicolon-separated fields. Each file
 * becomes one Ticket, built from four fixed field positions. All tickets are then written as text
 * to Result.txt in a second chosen folder. ProcessFile returns one field list per file, in file
 * order, and Main indexes into those lists. Files whose lists are too short are logged to the
 * console and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FAQPreprocessor {
    class Program {

        /// <summary>
        /// FolderBrowserDialog is a Windows Forms dialog and needs a single-threaded apartment,
        /// which this attribute gives the main thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            string _path = "";
            
            //Get folder to read the input files from
            using (FolderBrowserDialog _dialog = new()) {
                _dialog.Description = "Select folder with input files";
                // Cancelling here ends the program before any file is read.
                if (_dialog.ShowDialog() != DialogResult.OK) return;
                _path = _dialog.SelectedPath;
            }
            
            //Get and process the files
            string[] _files = Directory.GetFiles(_path);
            List<List<string>> _fileContents = new List<List<string>>();
            foreach (string _file in _files) {
                _fileContents.Add(ProcessFile(_file));
            }
            List<Ticket> _tickets = new List<Ticket>();
            foreach (List<string> _details in _fileContents) {
                try {
                    // Field 53 becomes the keywords, 80 the title, 85 the question and 61 the
                    // answer, and Path stays empty; a file with fewer fields throws on the index
                    // and ends up in the catch.
                    Ticket _ticket = new("", _details[53], _details[80], _details[85], _details[61]);
                    _tickets.Add(_ticket);
                } catch (Exception _exception) {
                    // The logged index is the list's position in _fileContents, which matches the
                    // file's position in _files.
                    Console.WriteLine($"[Error]: i: {_fileContents.IndexOf(_details)}, m: {_exception.Message}\n");
                }
            }
            
            //Get folder to write to
            using (FolderBrowserDialog _dialog = new()) {
                _dialog.Description = "Select folder for result file";
                // Cancelling here ends the program after parsing, so no result file is written.
                if (_dialog.ShowDialog() != DialogResult.OK) return;
                _path = _dialog.SelectedPath;
            }

            //Write what we got
            StreamWriter _writer = new(Path.Combine(_path, "Result.txt"));
            foreach (Ticket _ticket in _tickets) {
                _writer.WriteLine(_ticket);
            }
            _writer.Close();
            
            // Keeps the console window open until Enter is pressed.
            Console.ReadLine();
        }
        
        private static List<string> ProcessFile(string pFile) {
            string _content = File.ReadAllText(pFile);
            //Cut at ";" outside of quotes: a chunk starts at the beginning or after a ";", quoted parts stay whole
            string[] _chunks = Regex.Matches(_content, "(?<=^|;)(?:\"[^\"]*\"|[^;])*").Cast<Match>().Select(m => m.Value).ToArray();
            List<string> _processed = new();
            string _cache = "";
            for (int _i = 0; _i < _chunks.Length; _i++) {
                _cache = TrimQuotes(_chunks[_i]);
                // Because newlines do not split, a quoted Accessright field at a line end merges
                // with the next line's first field: "Accessright"\n"x" trims to Accessright"\n"x,
                // which yields the two fields Accessright and x.
                if (_cache.Contains("Accessright\"\n")) {
                    //Add a field that would have been separated by ";"
                    _processed.Add("Accessright");
                    _processed.Add(TrimQuotes(_cache.Substring("Accessright\"\n".Length)));
                } else {
                    _processed.Add(_cache);
                }
            }
            return _processed;
        }

        /// <summary>
        /// Strips at most one double quote from each end and leaves inner quotes, so "a" gives a
        /// and a lone quote gives an empty string.
        /// </summary>
        private static string TrimQuotes(string pString) {
            if (pString.StartsWith("\"")) {
                pString = pString.Substring(1);
            }
            if (pString.EndsWith("\"")) {
                pString = pString.Substring(0, pString.Length - 1);
            }
            return pString;
        }
        
    }
}
