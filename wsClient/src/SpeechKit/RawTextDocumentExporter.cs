using System.IO;
using System.Text;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;

namespace DrabeTia.Client.SpeechKit
{
    /// <summary>
    /// Writes a rich-text document's plain text as UTF-16 (little-endian, with its byte order
    /// mark), the raw text the speech-recognition service reads.
    /// </summary>
    public class RawTextDocumentExporter : IExporter
    {
        public static readonly DocumentFormat RawTextDocumentFormat = new DocumentFormat(100);

        public DocumentFormat Format
        {
            get { return RawTextDocumentFormat; }
        }

        public void Export(Stream stream, Document document)
        {
            var bytes = Encoding.Unicode.GetPreamble();
            stream.Write(bytes, 0, bytes.Length);
            bytes = Encoding.Unicode.GetBytes(document.Text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
