using System;
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Core.Utils
{
    /// <summary>
    /// Mobile Plugin Exception Class
    /// </summary>
    /// <seealso cref="System.Exception" />
    public class MobilePluginMenagerException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginMenagerException" /> class.
        /// </summary>
        public MobilePluginMenagerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginMenagerException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public MobilePluginMenagerException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MobilePluginMenagerException" />Exception class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="inner">The inner.</param>
        public MobilePluginMenagerException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
