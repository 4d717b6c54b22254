using System;

namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils
{
    /// <summary>
    /// Mobile Exception Class
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class MobileException : Exception
    {
        /// <summary>
        /// Gets or sets the log file content.
        /// </summary>
        /// <value>
        /// The log file content.
        /// </value>
        public byte[] LogFileContent { get; set; }
        /// <summary>
        /// Gets or sets the screenshot content.
        /// </summary>
        /// <value>
        /// The screenshot content.
        /// </value>
        public byte[] ScreenshotContent { get; set; }
        /// <summary>
        /// Gets or sets the short descr.
        /// </summary>
        /// <value>
        /// The short descr.
        /// </value>
        public string ShortDescr { get; set; }
        /// <summary>
        /// Gets or sets the long descr.
        /// </summary>
        /// <value>
        /// The long descr.
        /// </value>
        public string LongDescr { get; set; }
        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>
        /// The name of the file.
        /// </value>
        public string FileName { get; set; }
        /// <summary>
        /// Gets or sets the name of the method.
        /// </summary>
        /// <value>
        /// The name of the method.
        /// </value>
        public string MethodName { get; set; }
        /// <summary>
        /// Gets or sets the line number.
        /// </summary>
        /// <value>
        /// The line number.
        /// </value>
        public int LineNumber { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileException"/> class.
        /// </summary>
        public MobileException()
            : base()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public MobileException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileException"/> class.
        /// </summary>
        /// <param name="ex">The ex.</param>
        public MobileException(Exception ex)
            : base(ex.Message, ex)
        {
            // ToString returns LongDescr, so this makes the wrapped exception's full text, with
            // its type, message and stack trace, the output of this instance. A null ex throws
            // NullReferenceException at ex.Message in the base call, before this line runs.
            LongDescr = ex.ToString();
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MobileException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public MobileException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only the constructor taking an exception sets LongDescr, so an instance built any
            // other way returns null here unless LongDescr is assigned afterwards. The message,
            // inner exception and stack trace never appear in this text unless LongDescr holds
            // them.
            return LongDescr;
        }
    }
}
