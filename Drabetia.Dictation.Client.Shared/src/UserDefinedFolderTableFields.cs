namespace DrabeTia.Client
{
    /// <summary>
    /// Column names for user-defined folders. Values are camel case, not the upper-case prefixed
    /// style of the job tables.
    /// </summary>
    public class UserDefinedFolderTableFields
	{
		public const string  folderFilter = "folderFilter";
        public const string folderId="folderId";
        public const string  folderName = "folderName";
        public const string  folderParentId = "folderParentId";
        public const string  treeView = "treeView";
    }
}
