// Stand-in for the Xam.Plugin.Media package (not served here): MediaFile, read by 009 TakePhotoPage
// (Path, GetStream(), Dispose()).
using System;
using System.IO;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// A stored photo.
    /// </summary>
    public sealed class MediaFile : IDisposable
    {
        private readonly Func<Stream> streamGetter;
        private bool isDisposed;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            this.streamGetter = streamGetter;
        }

        /// <summary>
        /// Full path of the stored photo.
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Opens the photo for reading; the caller disposes the stream.
        /// </summary>
        public Stream GetStream()
        {
            if (isDisposed)
                throw new ObjectDisposedException(nameof(MediaFile));
            return streamGetter();
        }

        public void Dispose()
        {
            isDisposed = true;
        }
    }
}
