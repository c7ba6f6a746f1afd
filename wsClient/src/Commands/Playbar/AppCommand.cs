/*
 * Names the playbar actions; ApplicationCommands maps each member to one shared command instance.
 */
namespace DrabeTia.Client.Commands.Playbar
{
    internal enum AppCommand
    {
        GotoEnd,
        GotoStart,
        JobComplete,
        JobIncomplete,
        SaveReject,
        NextBookmark,
        PreviousBookmark,
        AddBookmark,
        RemoveBookmark,
        RemoveAllBookmarks,
        EditBookmark,
        NextJob,
        Play,
        Forward,
        Rewind
    }
}
