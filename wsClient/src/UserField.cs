namespace DrabeTia.Client
{
    /// <summary>
    /// One of the open job's user fields: its job type's definition (J_USERn: description, type,
    /// length, mask, whether it is the review key) and its value.
    /// </summary>
    internal class UserField
    {
        public string fieldType;
        public string description;
        public int type;
        public int length;
        public string mask;
        public bool isReviewKey;
        public string value;
        /// <summary>The job row's column that holds the value (J_USER1 to J_USER5).</summary>
        public string column;
    }
}
