/*
 * Flags matching IDocumentManager's three document events, CopyDocument, Saved, HasChanges and
 * word counts.
 */
namespace DrabeTia.Client.Services.DocumentManagement
{
    public interface IFeatureSupport
    {
        bool onDocumentOpened { get; }
        bool onDocumentClosed { get; }
        bool onDocumentSaved { get; }

        bool CopyDocument { get; }
        bool Saved { get; }
        bool HasChanges { get; }
        bool WordCount { get; }
    }
}
