using System;
using System.Collections.Generic;
using System.Linq;

namespace Quadaria.Utilities {
    /// <summary>
    /// Class for loggin messages.
    /// </summary>
    public class MessageLogger {
        #region private fields
        /// <summary>
        /// Only the constructor values apply here. They replace the field initializers.
        /// </summary>
        private ErrorLevel _errorLevel;
        private int _maxLineLength = 400;
        private readonly int _maxLines = 100;
        private readonly List<string> _msgs = new List<string>();
        private readonly List<string> _warnings = new List<string>();
        private readonly List<string> _errors = new List<string>();
        private readonly List<string> _remarks = new List<string>();
        #endregion

        public MessageLogger() {
            this._maxLines =
              ExceptUtil.Nullify(() => IniConfigData.IniConfig["maximum_info_lines"])
                .On(300);

            this._maxLineLength =
              ExceptUtil.Nullify(() => IniConfigData.IniConfig["maximum_info_line_length"])
                .On(100);
        }

        /// <summary>
        /// Copies only the info lines and limits. The warning, error and remark lists start empty.
        /// </summary>
        public MessageLogger(MessageLogger other) {
            this._maxLines = other._maxLines;
            this._maxLineLength = other._maxLineLength;
            this._msgs = new List<string>(other._msgs);
            this._errorLevel = other._errorLevel;
        }

        #region public properties
        /// <summary>
        /// Maximum length for a line in the info message. Longer lines than this will be shortened.
        /// </summary>
        public int MaxLineLength { get => _maxLineLength;
            set => _maxLineLength = value;
        }

        /// <summary>
        /// Gets and sets the Error level of this message logger.
        /// </summary>
        public ErrorLevel ErrorLevel {
            get => _errorLevel;
            // The setter can only raise the level. Assigning a lower level is ignored.
            set => _errorLevel = value > _errorLevel ? value : _errorLevel;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Adds a single line string to the info messages.
        /// </summary>
        /// <param name="line"></param>
        public void Add(string line) {
            // Once _maxLines lines are stored, further lines are silently dropped.
            if (_msgs.Count < _maxLines) {
                this._msgs.Add(line.Shorten(_maxLineLength));
            }
        }

        /// <summary>
        /// Adds the info from another message logger to this one
        /// </summary>
        /// <param name="other"></param>
        public void Add(MessageLogger other) {
            foreach(var m in other._msgs) {
                this.Add(m);
            }
            // Merging keeps the higher of the two error levels.
            _errorLevel = this._errorLevel > other._errorLevel ? this._errorLevel : other._errorLevel;
        }

        /// <summary>
        /// An empty list adds nothing. With "Node " and "Nodes ", [3] gives "Node 3" and [3,5]
        /// gives "Nodes 3,5".
        /// </summary>
        public void Add(List<int> items,
                        string messageSingular,
                        string messagePlural) {
            if (items.Count == 1) {
                this.Add(messageSingular + items[0].ToString());
                return;
            }

            if (items.Count > 1)
                this.Add(messagePlural +
                         string.Join(",", items));
        }

        public void Add(List<string> items,
                        string messageSingular,
                        string messagePlural,
                        ErrorLevel errorLevel,
                        string separator = ",") {
            if (items.Count == 1) {
                this.Add(messageSingular + items[0], 
                         errorLevel);
                return;
            }

            if (items.Count > 1)
                this.Add(messagePlural +
                         String.Join(separator, items),
                         errorLevel);
        }

        public void AddInSameLine(string line) {
            // Throws if no line was added yet. The appended text is not shortened and ignores the
            // line limit.
            this._msgs[_msgs.Count - 1] += line;
        }

        /// <summary>
        /// Add a line to the info messages with an error level. A previously set error level of Error is kept, otherwise the given error level is stored.
        /// Messages are for example displayed differently in GrassHopper.
        /// </summary>
        /// <param name="line"></param>
        /// <param name="errorLevel"></param>
        public void Add(string line, ErrorLevel errorLevel) {
            // The prefix only goes into the info lines. The category lists below store the line
            // without it.
            string s = string.Empty;
            if (errorLevel == ErrorLevel.Warning) {
                s = "[WARNING] ";
            }

            if (errorLevel == ErrorLevel.Error) {
                s = "[ERROR] ";
            }

            if (errorLevel == ErrorLevel.Remark) {
                s = "[REMARK] ";
            }

            Add(s + line);
            // Unlike the setter, Error sticks here, but any other level replaces the current one,
            // even a lower one.
            _errorLevel = ( _errorLevel == ErrorLevel.Error) 
                          ? ErrorLevel.Error 
                          : errorLevel;
            if (errorLevel == ErrorLevel.Warning) {
                _warnings.Add(line.Shorten(_maxLineLength));
            }

            if (errorLevel == ErrorLevel.Error) {
                _errors.Add(line.Shorten(_maxLineLength));
            }

            if (errorLevel == ErrorLevel.Remark) {
                _remarks.Add(line.Shorten(_maxLineLength));
            }
        }

        /// <summary>
        /// Clears the info and sets the error level to none.
        /// </summary>
        public void Clear()         {
            _msgs.Clear();
            _errors.Clear();
            _warnings.Clear();
            _remarks.Clear();
            _errorLevel = ErrorLevel.None;
        }

        /// <summary>
        /// Returns true if the error level is Error
        /// </summary>
        /// <returns></returns>
        public bool Error()   {
            return _errorLevel == ErrorLevel.Error;
        }

        /// <summary>
        /// Returns true if the error level is Warning
        /// </summary>
        /// <returns></returns>
        public bool Warning() {
            return _errorLevel == ErrorLevel.Warning;
        }

        /// <summary>
        /// Returns true if the error level is Message
        /// </summary>
        /// <returns></returns>
        public bool Message() {
            return _errorLevel == ErrorLevel.Message;
        }

        public bool HasMessage() {
            return _msgs.Count != 0;
        }

        /// <summary>
        /// Returns all the stored infos as one string.
        /// </summary>
        /// <returns></returns>
        public string message() {
            // Only when the limit was reached exactly is the hint appended. It pushes the count
            // past the limit, so later calls don't add it again.
            if (_msgs.Count == _maxLines) {
                _msgs.Add("...");
                _msgs.Add("change 'maximum_info_lines' in 'quadaria.ini' to see more lines");
                _msgs.Add("...");
            }

            return string.Join("\n", _msgs.ToArray());
        }

        /// <summary>
        /// Returns all the warning messages as one string
        /// </summary>
        public string Warnings() {
            return string.Join("\n", _warnings.ToArray());
        }

        /// <summary>
        /// Returns all the remark messages as one string
        /// </summary>
        /// <returns></returns>
        public string Remarks() {
            return string.Join("\n", _remarks.ToArray());
        }

        /// <summary>
        /// Returns all the error messages as one string
        /// </summary>
        public string Errors() {
            return string.Join("\n", _errors.ToArray());
        }

        /// <summary>
        /// Returns all the error and warning messages as one string.
        /// </summary>
        public string ErrorsAndWarnings() {
            // Errors are listed first, then warnings.
            var allMessages = new List<string>(this._errors); 
             
            allMessages.AddRange(this._warnings);

            return string.Join("\n", allMessages);
        }

        #endregion
    }
}
