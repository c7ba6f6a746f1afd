/*
 * A single bookmark: an Id, note text, a position kept as whole seconds and separately as
 * milliseconds, a play state, a voice-note value and a list of attached file paths. Setters raise
 * PropertyChanged only when the value differs, which lets bound controls follow edits. Clone
 * builds a copy with its own file list, so an edited copy can be thrown away without touching the
 * original. Equality and hashing both cover text, Id, both positions and the attached files.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using DrabeTia.Client.HelperMethods;

namespace Drabetia.Client.Bookmarks.Models
{
    public class JobBookmark : IJobBookmark
    {
        private int _Id;
        private string _Text;
        private long _PositionSecs;
        private string _VoiceNote;
        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        private PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int _PlayState = 1;
        /// <summary>
        /// Initialised here so the id-only constructor used by Read still has a list that
        /// attachments can be added to.
        /// </summary>
        private List<string> attachedFiles = new List<string>();
        private long _PositionMilliseconds;

        /// <summary>
        /// Leaves text and voice note null; the Text and VoiceNote getters return an empty string
        /// for null.
        /// </summary>
        public JobBookmark(int id)
        {
            _Id = id;
        }

        public JobBookmark(int id, string text, int positionSecs, int positionMilliseconds, PlayState playState = PlayState.Stop)
        {
            _Id = id;
            _PlayState = (int)playState;
            _Text = text;
            _PositionSecs = positionSecs;
            // This goes through the property, which raises PropertyChanged, but no handler can be
            // attached yet during construction.
            PositionMilliseconds = positionMilliseconds;
            this.attachedFiles = new List<string>();
            _VoiceNote = "";
        }

        public JobBookmark(IJobBookmark bookmark)
        {
            _Id = bookmark.Id;
            _Text = bookmark.Text;
            _PositionSecs = bookmark.PositionSecs;
            _PlayState = (int)bookmark.PlayState;
            _PositionMilliseconds = bookmark.PositionMilliseconds;
            // ToList gives the copy its own list, so adding or removing files on a clone leaves
            // the original's list unchanged; PropertyChanged subscribers are not copied.
            this.attachedFiles = bookmark.AttachedFiles.ToList();
            _VoiceNote = bookmark.VoiceNote;
        }

        #region Clone

        public object Clone()
        {
            return new JobBookmark(this);
        }
        #endregion

        // Define the destructor.
        ~JobBookmark()
        {
            // Do nothing.          
        }

        #region Properties
        public int Id { get => _Id; }

        /// <summary>
        /// Type PlayState.
        /// </summary>
        public PlayState PlayState { get { return (PlayState)PlayStateIndex; } set { if (PlayState != value) { PlayStateIndex = (int)value; NotifyPropertyChanged(nameof(PlayState)); NotifyPropertyChanged(nameof(PlayStateIndex)); } } }
        public int PlayStateIndex { get => _PlayState; set { if (_PlayState != value) { _PlayState = value; NotifyPropertyChanged(nameof(PlayState)); NotifyPropertyChanged(nameof(PlayStateIndex)); } } }

        /// <summary>
        /// Type NullAsString.
        /// </summary>
        public string Text { get { return _Text ?? ""; } set { if (_Text != value) { _Text = value; NotifyPropertyChanged("Text"); } } }

        /// <summary>
        /// Type long.
        /// </summary>
        public long PositionSecs { get => _PositionSecs; set { if (_PositionSecs != value) { _PositionSecs = value; NotifyPropertyChanged(nameof(PositionSecs)); NotifyPropertyChanged(nameof(Position)); } } }

        public System.Collections.Generic.List<string> AttachedFiles { get => attachedFiles; set { if (attachedFiles != value) { attachedFiles = value; NotifyPropertyChanged("AttachedFiles"); } } }

        /// <summary>
        /// Position is text built from whole seconds only. Setting it changes PositionSecs but
        /// leaves PositionMilliseconds as it was, so the two can disagree.
        /// </summary>
        public string Position { get => TimeHelperMethods.GetTimeFormatFromSeconds((int)PositionSecs);
            set { if (Position != value) { PositionSecs = TimeHelperMethods.GetSecondsFromTime(value); NotifyPropertyChanged(nameof(Position)); NotifyPropertyChanged(nameof(PositionSecs)); } }
        }

        public long PositionMilliseconds { get => _PositionMilliseconds; set { if (_PositionMilliseconds != value) { _PositionMilliseconds = value; NotifyPropertyChanged(nameof(PositionMilliseconds)); } } }

        public string VoiceNote { get { return _VoiceNote ?? ""; } set { if (_VoiceNote != value) { _VoiceNote = value; NotifyPropertyChanged(nameof(VoiceNote)); } } }
        #endregion
        public override int GetHashCode()
        {
            // XOR makes file order irrelevant, and a file name listed twice cancels out: files a,
            // a hash the same as no files.
            int hashCode = (_Text != null ? _Text.GetHashCode() : 1) ^ _Id.GetHashCode() ^ _PositionSecs.GetHashCode() ^ _PositionMilliseconds.GetHashCode();
            if (attachedFiles != null)
            {
                foreach (string items in attachedFiles)
                {
                    hashCode ^= items.GetHashCode();
                }
            }
            return hashCode;
        }

        /// <summary>
        /// Equal when text, Id, seconds, milliseconds and attached files match, and a null argument throws.
        /// </summary>
        public override bool Equals(object o)
        {
            JobBookmark other = o as JobBookmark;
            // Objects that are not a JobBookmark, including other IJobBookmark types, are compared
            // by hash code alone.
            if (other == null)
                return o.GetHashCode() == this.GetHashCode();
            // This compares the raw _Text field, so null text and empty text are unequal even
            // though Text reads both as empty; attached files must also match in order.
            return _Text == other._Text && _Id == other._Id && _PositionSecs == other._PositionSecs
                && _PositionMilliseconds == other._PositionMilliseconds
                && (attachedFiles == null ? other.attachedFiles == null : other.attachedFiles != null && attachedFiles.SequenceEqual(other.attachedFiles));
        }

        #region NotifyPropertyChanged Functions
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        #endregion
    }
}
