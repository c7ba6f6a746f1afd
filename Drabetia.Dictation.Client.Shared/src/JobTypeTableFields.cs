/*
 * Defines string constants for job type record fields, each equal to its identifier; the
 * JT_U-prefixed keys form a group beside JT_DESC, JT_ID and JT_REVIEWF.
 */
namespace DrabeTia.Client
{
    public class JobTypeTableFields
    {
        public const string JT_DESC = "JT_DESC";
        public const string JT_ID = "JT_ID";
        public const string JT_REVIEWF = "JT_REVIEWF";
        public const string JT_UDESC = "JT_UDESC";
        public const string JT_ULEN = "JT_ULEN";
        public const string JT_UMASK = "JT_UMASK";
        public const string JT_UTYPE = "JT_UTYPE";
        public const string JT_UTYPEENUM = "JT_UTYPEENUM";
    }
}
