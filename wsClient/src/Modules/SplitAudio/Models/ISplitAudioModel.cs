using System;

namespace DrabeTia.Client.Modules.SplitAudio.Models
{
    /// <summary>Split into a number of children, or into children of a length.</summary>
    public enum SplittingMethodEnum
    {
        NumberOfChildren,
        ChildLength
    }

    /// <summary>Split the whole job, or from a position on.</summary>
    public enum SplittingPositionEnum
    {
        WholeJob,
        FromPosition
    }

    /// <summary>When the parent job is completed: now, once its children are, or not at all.</summary>
    public enum CompleteParentJobOptionEnum
    {
        Now,
        WhenChildrenComplete,
        Never
    }

    /// <summary>Where the parent job goes after the split.</summary>
    public enum MoveParentJobOptionEnum
    {
        MyJobs,
        SharedJobs
    }

    /// <summary>Where the child jobs are created.</summary>
    public enum ChildJobLocationEnum
    {
        MyJobs,
        SharedJobs
    }

    /// <summary>The simple split page's choice: split here, or go on to the advanced page.</summary>
    public enum SimpleSplitOptionEnum
    {
        Simple,
        Advanced
    }

    /// <summary>
    /// The choices of a split: how, where and into how many children, and what becomes of the
    /// parent job.
    /// </summary>
    public interface ISplitAudioModel
    {
        int JobNumber { get; set; }
        int JobLength { get; set; }
        bool PoReview { get; set; }
        string FormTitle { get; set; }
        string ConfirmationMessage { get; set; }
        int NewStartSplitPosition { get; }
        DateTime NewStartSplitPositionDateTimeFormat { get; set; }
        int ChildLength { get; }
        DateTime ChildLengthDateTimeFormat { get; set; }
        int NumberOfChildren { get; set; }
        int Overlap { get; set; }
        SplittingMethodEnum SplittingMethod { get; set; }
        SplittingPositionEnum SplittingPosition { get; set; }
        CompleteParentJobOptionEnum CompleteParentJobOption { get; set; }
        MoveParentJobOptionEnum MoveParentJobOption { get; set; }
        ChildJobLocationEnum ChildJobLocation { get; set; }
        int SimpleSplitOptionInt { get; set; }
        void InitializeDefaults();
    }

    /// <summary>The job to split and who splits it.</summary>
    public interface ISplitAudioSplitJobDetails
    {
        int JobNumber { get; }
        int JobLength { get; }
        string DrabetiaUrl { get; }
        string Facility { get; }
        int UserId { get; }
        string AuthorName { get; }
        int JobPlayPosition { get; }
        bool PoReview { get; }
    }
}
