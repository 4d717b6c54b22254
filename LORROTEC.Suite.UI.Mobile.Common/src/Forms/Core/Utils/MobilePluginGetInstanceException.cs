using System;
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils
{
    /// <summary>
    /// Mobile Plugin Exception Class
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class MobilePluginGetInstanceException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginGetInstanceException" /> class.
        /// </summary>
        public MobilePluginGetInstanceException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginGetInstanceException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public MobilePluginGetInstanceException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginGetInstanceException" />Exception class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public MobilePluginGetInstanceException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
