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
