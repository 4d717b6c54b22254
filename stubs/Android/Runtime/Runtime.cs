// Stand-in for Android.Runtime of Mono.Android: attributes and the unhandled-exception hook.
using System;

namespace Android.Runtime
{
    /// <summary>Marks a parameter or return value whose Java int was turned into an enum.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    /// <summary>Names the Java type or member a .NET one is bound to.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector) : this(name)
        {
            Signature = signature;
            Connector = connector;
        }

        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e)
        {
            Exception = e;
        }

        public Exception Exception { get; }
        /// <summary>True keeps the process alive after the exception.</summary>
        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Raised for an exception no code caught on the main thread.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Offers the exception to the handlers; true when one of them handled it.</summary>
        internal static bool RaiseThrowable(Exception e)
        {
            var handlers = UnhandledExceptionRaiser;
            if (handlers == null)
                return false;
            var args = new RaiseThrowableEventArgs(e);
            handlers(null, args);
            return args.Handled;
        }
    }
}
