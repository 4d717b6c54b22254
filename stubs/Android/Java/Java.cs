// Stand-in for the Java.Lang, Java.IO and Java.Interop bits of Mono.Android: plain .NET objects, no JVM.
using System;

namespace Java.Lang
{
    /// <summary>Base of every Android object; here only a disposable .NET object.</summary>
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public interface IRunnable
    {
        void Run();
    }

    /// <summary>A Java string, as script results reach an IValueCallback.</summary>
    public sealed class String : Object
    {
        private readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public override string ToString() => value;
    }
}

namespace Java.IO
{
    /// <summary>A path on the file system.</summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.Directory.Exists(Path) || System.IO.File.Exists(Path);
        public override string ToString() => Path;
    }
}

namespace Java.Interop
{
    /// <summary>Exports a method to Java code under the given name.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute() { }
        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
