using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Drabetia.Client.Bookmarks.Models
{
    /// <summary>
    /// Whether a bookmark's voice note is playing; the number is the image the bookmark grid shows.
    /// </summary>
    public enum PlayState
    {
        Play = 0,
        Stop = 1
    }

    /// <summary>
    /// A bookmark of a job's audio: its place, text, voice note and attached files.
    /// </summary>
    public interface IJobBookmark : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable
    {
        int Id { get; }
        PlayState PlayState { get; set; }
        string Text { get; set; }
        long PositionSecs { get; set; }
        string Position { get; set; }
        long PositionMilliseconds { get; set; }
        string VoiceNote { get; set; }
        List<string> AttachedFiles { get; set; }
    }

    /// <summary>
    /// The bookmarks of one job, with the selected and the playing one.
    /// </summary>
    public interface IBookmarksCollection : IList<IJobBookmark>
    {
        int JobNumber { get; }
        string VoxFileName { get; }
        string XmlFileName { get; }
        string XmlFileFormat { get; set; }
        bool FileChangesMade { get; set; }
        int NextBookmarkId { get; }
        int CurrentSelected { get; set; }
        int CurrentPlaying { get; set; }
        void AddBookmark(IJobBookmark bookmark);
    }
}
