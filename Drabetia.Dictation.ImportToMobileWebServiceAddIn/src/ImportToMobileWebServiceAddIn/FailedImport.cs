/*
 * Pairs a file with the text of why its import failed.
 */
namespace ImportToMobileWebServiceAddIn
{
    public class FailedImport
    {
        public string File { get; set; }
        public string Reasons { get; set; }

        public FailedImport()
        {
        }
    }
}
