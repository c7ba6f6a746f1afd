using System;
using System.Runtime.Serialization;

namespace DrabeTia.Client.Bookmarks
{
    /// <summary>
    /// Exception that is used if an eption occurs in the bookmarks module.
    /// </summary>
    [Serializable]
    public class BookmarksException : Exception
    {
        /// <summary>
        /// Each bookmark error derives from BookmarksException so a caller can catch the whole
        /// family in one handler or pick out a single cause.
        /// </summary>
        public BookmarksException(String message) : base(message) { }

        /// <summary>
        /// Serialization constructor; it lets the exception cross an application domain or
        /// serialization boundary and keep its message and inner exception.
        /// </summary>
        protected BookmarksException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public BookmarksException(String message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The parameterless constructor leaves the message at the default that Exception supplies.
        /// </summary>
        public BookmarksException()
        {
        }
    }

    /// <summary>
    /// Exception that is used if we try and add more than the maximum number of bookmarks.
    /// </summary>
    [Serializable]
    public class MaximumAllowedBookmarksExceededException : BookmarksException
    {
        /// <summary>
        /// Raised when adding would take the count of bookmarks past the allowed maximum.
        /// </summary>
        public MaximumAllowedBookmarksExceededException(String message) : base(message) { }

        protected MaximumAllowedBookmarksExceededException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public MaximumAllowedBookmarksExceededException(String message, Exception innerException) : base(message, innerException) { }

        public MaximumAllowedBookmarksExceededException()
        {
        }
    }

    /// <summary>
    /// Exception that is used if we try and add a bookmark at the same position as another bookmark.
    /// </summary>
    [Serializable]
    public class BookmarksAlreadyAtPositionException : BookmarksException
    {
        /// <summary>
        /// Raised when a bookmark already sits at the requested position, so two bookmarks never
        /// share one position.
        /// </summary>
        public BookmarksAlreadyAtPositionException(String message) : base(message) { }

        protected BookmarksAlreadyAtPositionException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public BookmarksAlreadyAtPositionException(String message, Exception innerException) : base(message, innerException) { }

        public BookmarksAlreadyAtPositionException()
        {
        }
    }

    /// <summary>
    /// Exception that is used if we try and add a bookmark at position that is outside of the audio.
    /// </summary>
    [Serializable]
    public class BookmarkOutSideOfAudioException : BookmarksException
    {
        /// <summary>
        /// Raised when the requested position falls outside the length of the audio.
        /// </summary>
        public BookmarkOutSideOfAudioException(String message) : base(message) { }

        protected BookmarkOutSideOfAudioException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public BookmarkOutSideOfAudioException(String message, Exception innerException) : base(message, innerException) { }

        public BookmarkOutSideOfAudioException()
        {
        }
    }

    /// <summary>
    /// Exception that is used if we try and add a bookmark when there is no audio.
    /// </summary>
    [Serializable]
    public class NoAudioToAddBookmarkException : BookmarksException
    {
        /// <summary>
        /// Raised when a bookmark is requested while no audio is loaded.
        /// </summary>
        public NoAudioToAddBookmarkException(String message) : base(message) { }

        protected NoAudioToAddBookmarkException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public NoAudioToAddBookmarkException(String message, Exception innerException) : base(message, innerException) { }

        public NoAudioToAddBookmarkException()
        {
        }
    }

    /// <summary>
    /// Exception that is used if we try and add a bookmark with a Bookmarks Mode set to null.
    /// </summary>
    [Serializable]
    public class BookmarkModeNullException : BookmarksException
    {
        /// <summary>
        /// Raised when a bookmark is added while the bookmarks mode is null.
        /// </summary>
        public BookmarkModeNullException(String message) : base(message) { }

        protected BookmarkModeNullException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public BookmarkModeNullException(String message, Exception innerException) : base(message, innerException) { }

        public BookmarkModeNullException()
        {
        }
    }
}
