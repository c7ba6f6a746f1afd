/*
 * Gathers string constants whose values equal their own identifiers, so code can refer to each key
 * by name instead of repeating the text. The class only holds these values and has no behaviour.
 */
namespace DrabeTia.Client
{
    /// <summary>
    /// Each value is a const, so code that uses it gets the text copied in when it is compiled, and
    /// changing a value means rebuilding that code too.
    /// </summary>
    public class TreeNodeNames
    {
        public const string CompletedItemsManagedJobs = "CompletedItemsManagedJobs";

        public const string CompletedItemsMyJobs = "CompletedItemsMyJobs";

        public const string InboxManagedJobs = "InboxManagedJobs";

        public const string InboxMyJobs = "InboxMyJobs";

        public const string ManagedOverdueJobs = "ManagedOverdueJobs";

        public const string ManagedPriorityJobs = "ManagedPriorityJobs";

        public const string ManageWIP = "ManageWIP";

        public const string MyJobs = "MyJobs";

        public const string MyOverdueJobs = "MyOverdueJobs";

        public const string MyPriorityJobs = "MyPriorityJobs";

        public const string MyWIP = "MyWIP";

        public const string Outbox = "Outbox";

        public const string PersonalJobs = "PersonalJobs";

        public const string RootManagedJobs = "RootManagedJobs";

        public const string RootMyJobs = "RootMyJobs";

        public const string SearchFoldersManagedJobs = "SearchFoldersManagedJobs";

        public const string SearchFoldersMyJobs = "SearchFoldersMyJobs";

        public const string SharedJobsManagedJobs = "SharedJobsManagedJobs";

        public const string ShareJobsMyJobs = "ShareJobsMyJobs";

        /// <summary>
        /// These two begin with a lower-case letter like their values, so any match made with a
        /// case-sensitive comparison must keep that case.
        /// </summary>
        public const string treeListColumnId = "treeListColumnId";

        public const string treeListColumnManagedId = "treeListColumnManagedId";
    }
}
