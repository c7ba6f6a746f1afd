/*
 * Holds the split options edited in the dialog: job number and length, where and how to split,
 * overlap, what happens to the parent job and where children go. Times are stored as DateTime
 * values and converted to seconds by TimeHelperMethods when read through NewStartSplitPosition and
 * ChildLength. Each enum option also has an integer twin that casts in both directions. Only
 * NumberOfChildren raises PropertyChanged, and only when its value actually changes.
 */
using System;
using System.ComponentModel;
using DrabeTia.Client.HelperMethods;

namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    public class SplitAudioModel : ISplitAudioModel, INotifyPropertyChanged
    {
        private int numberOfChildren;
        public event PropertyChangedEventHandler PropertyChanged;

        public SplitAudioModel(int jobNumber, int jobLength)
        {
            // InitializeDefaults runs after these are set but never touches JobNumber or
            // JobLength, so both survive.
            JobNumber = jobNumber;
            JobLength = jobLength;
            InitializeDefaults();
        }

        public void InitializeDefaults()
        {
            // Defaults are a 5400-second start, two children, 1800-second children and a 5-second
            // overlap. SplitAudioController replaces the start, child length, overlap and title
            // with job-based values.
            NewStartSplitPositionDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(5400);
            NumberOfChildren = 2;
            ChildLengthDateTimeFormat = TimeHelperMethods.GetDateTimeFormatFromSeconds(1800);
            Overlap = 5;
            SplittingMethod = SplittingMethodEnum.NumberOfChildren;
            SplittingPosition = SplittingPositionEnum.WholeJob;
            CompleteParentJobOption = CompleteParentJobOptionEnum.Now;
            MoveParentJobOption = MoveParentJobOptionEnum.MyJobs;
            ChildJobLocation = ChildJobLocationEnum.SharedJobs;
            FormTitle = "Split Audio - Split job into parts";
        }

        public SplitAudioModel()
        {
            InitializeDefaults();
        }

        public int JobNumber { get; set; }
        public int JobLength { get; set; }

        /// <summary>
        /// A read-only view of the start position in seconds; change it through
        /// NewStartSplitPositionDateTimeFormat.
        /// </summary>
        public int NewStartSplitPosition
        {
            get { return TimeHelperMethods.GetSecondsFromDateTime(NewStartSplitPositionDateTimeFormat); }
        }

        public int NumberOfChildren
        {
            get { return numberOfChildren; }
            set
            {
                // The equality check stops a notification when the same count is written back.
                if (numberOfChildren != value)
                {
                    numberOfChildren = value;
                    NotifyPropertyChanged("NumberOfChildren");
                }
            }
        }

        public int ChildLength
        {
            get { return TimeHelperMethods.GetSecondsFromDateTime(ChildLengthDateTimeFormat); }
        }
        public int Overlap { get; set; }
        public string ConfirmationMessage { get; set; }
        public string FormTitle { get; set; }               
        public SplittingMethodEnum SplittingMethod { get; set; }
        public SplittingPositionEnum SplittingPosition { get; set; } 
        public CompleteParentJobOptionEnum CompleteParentJobOption { get; set; }
        public MoveParentJobOptionEnum MoveParentJobOption { get; set; }
        public ChildJobLocationEnum ChildJobLocation { get; set; }
        public SimpleSplitOptionEnum SimpleSplitOption { get; set; }
        public DateTime NewStartSplitPositionDateTimeFormat {get; set;}
        /// <summary>
        /// A text form of JobLength. Setting it parses the text back into seconds and overwrites
        /// JobLength.
        /// </summary>
        public string JobLengthTimeFormat
        {
            get { return TimeHelperMethods.GetTimeFormatFromSeconds(JobLength); }
            set { JobLength = TimeHelperMethods.GetSecondsFromTime(value); }
        }
        public DateTime ChildLengthDateTimeFormat { get; set; }
        /// <summary>
        /// These are direct casts, so an integer outside the enum's named values is stored without
        /// error.
        /// </summary>
        public int SplittingMethodInt {
            get { return (int) SplittingMethod; }
            set { SplittingMethod = (SplittingMethodEnum)value; }
        }
        public int SplittingPositionInt {
            get { return (int) SplittingPosition; }
            set { SplittingPosition = (SplittingPositionEnum) value; }
        }
        public int CompleteParentJobOptionInt {
            get { return (int) CompleteParentJobOption; }
            set { CompleteParentJobOption = (CompleteParentJobOptionEnum)value; }
        }
        public int MoveParentJobOptionInt {
            get { return (int) MoveParentJobOption; }
            set { MoveParentJobOption = (MoveParentJobOptionEnum)value; }
        }
        public int ChildJobLocationInt
        {
            get { return (int)ChildJobLocation; }
            set { ChildJobLocation = (ChildJobLocationEnum)value; }
        }
        public int SimpleSplitOptionInt
        {
            get { return (int) SimpleSplitOption; }
            set { SimpleSplitOption = (SimpleSplitOptionEnum) value; }
        }
        public bool PoReview { get; set; }

        private void NotifyPropertyChanged(String info)
        {
            // Skips raising the event when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
