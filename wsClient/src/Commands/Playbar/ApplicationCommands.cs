/*
 * Keeps one shared instance of each playbar command in a table keyed by AppCommand, and exposes
 * each instance through a named static field. The static PlaybarJob property is the single job
 * that every PlaybarCommandBase reads when it checks or runs, so assigning it switches all
 * commands at once. While PlaybarJob is null, every command's CanExecute returns false. Because
 * the instances are shared, any state a command holds is seen by every caller that uses it.
 */
using System.Collections.Generic;
using Drabetia.Dictation.Core.Commands;

namespace DrabeTia.Client.Commands.Playbar
{
    /// <summary>
    /// Application command implementations for playbar command.
    /// </summary>
    public static class ApplicationCommands
    {
        /// <summary>
        /// Gets or sets the playbar job.
        /// </summary>
        /// <value>
        /// The playbar job.
        /// </value>
        public static PlaybarJob PlaybarJob { get; set; }

        /// <summary>
        /// Static field initializers run in textual order, so this table must stay above the named
        /// fields that index it; if it were moved below them, it would still be null when they run
        /// and type initialization would fail. Each named field reads its entry with the indexer,
        /// which throws KeyNotFoundException for an absent key, so a new AppCommand member needs an
        /// entry here before any field reads it. A key listed twice makes the initializer's Add
        /// throw ArgumentException, which also fails type initialization. Each field and its table
        /// entry are one object: GotoEnd and Commands[AppCommand.GotoEnd] are the same instance.
        /// </summary>
        internal static readonly IDictionary<AppCommand, CommandBase> Commands =
            new Dictionary<AppCommand, CommandBase>
                {
                    {AppCommand.GotoEnd, new GotoEndPlaybarCommand()},
                    {AppCommand.GotoStart, new GotoStartPlaybarCommand()},
                    {AppCommand.JobComplete, new JobCompletePlaybarCommand()},
                    {AppCommand.JobIncomplete, new JobIncompletePlaybarCommand()},
                    {AppCommand.SaveReject, new SaveRejectPlaybarCommand()},
                    {AppCommand.NextBookmark, new NextBookmarkPlaybarCommand()},
                    {AppCommand.PreviousBookmark, new PreviousBookmarkPlaybarCommand()},
                    {AppCommand.AddBookmark, new AddBookmarkPlaybarCommand()},
                    {AppCommand.RemoveBookmark, new RemoveBookmarkPlaybarCommand()},
                    {AppCommand.RemoveAllBookmarks, new RemoveAllBookmarksPlaybarCommand()},
                    {AppCommand.EditBookmark, new EditBookmarkPlaybarCommand()},
                    {AppCommand.NextJob, new NextJobCommand()},
                    {AppCommand.Play, new PlayPlaybarCommand()},
                    {AppCommand.Rewind, new RewindPlaybarCommand()},
                    {AppCommand.Forward, new ForwardPlaybarCommand()},
                };

        /// <summary>
        /// Gets go to end command.
        /// </summary>
        public static readonly CommandBase GotoEnd = Commands[AppCommand.GotoEnd];
        /// <summary>
        /// Gets go to start command.
        /// </summary>
        public static readonly CommandBase GotoStart = Commands[AppCommand.GotoStart];
        /// <summary>
        /// Gets job complete command.
        /// </summary>
        public static readonly CommandBase JobComplete = Commands[AppCommand.JobComplete];
        /// <summary>
        /// Gets job incomplete command.
        /// </summary>
        public static readonly CommandBase JobIncomplete = Commands[AppCommand.JobIncomplete];
        /// <summary>
        /// Gets save reject command.
        /// </summary>
        public static readonly CommandBase SaveReject = Commands[AppCommand.SaveReject];
        /// <summary>
        /// Gets next bookmark command.
        /// </summary>
        public static readonly CommandBase NextBookmark = Commands[AppCommand.NextBookmark];
        /// <summary>
        /// Gets previous bookmark command.
        /// </summary>
        public static readonly CommandBase PreviousBookmark = Commands[AppCommand.PreviousBookmark];
        /// <summary>
        /// Gets add bookmark command.
        /// </summary>
        public static readonly CommandBase AddBookmark = Commands[AppCommand.AddBookmark];
        /// <summary>
        /// Gets edit bookmark command.
        /// </summary>
        public static readonly CommandBase EditBookmark = Commands[AppCommand.EditBookmark];
        /// <summary>
        /// Gets remove bookmark command.
        /// </summary>
        public static readonly CommandBase RemoveBookmark = Commands[AppCommand.RemoveBookmark];
        /// <summary>
        /// Gets remove all bookmarks command.
        /// </summary>
        public static readonly CommandBase RemoveAllBookmarks = Commands[AppCommand.RemoveAllBookmarks];
        /// <summary>
        /// Gets next job command.
        /// </summary>
        public static readonly CommandBase NextJob = Commands[AppCommand.NextJob];
        /// <summary>
        /// Gets play command.
        /// </summary>
        public static readonly CommandBase Play = Commands[AppCommand.Play];
        /// <summary>
        /// Gets forward command.
        /// </summary>
        public static readonly CommandBase Forward = Commands[AppCommand.Forward];
        /// <summary>
        /// Gets rewind command.
        /// </summary>
        public static readonly CommandBase Rewind = Commands[AppCommand.Rewind];
    }
}
