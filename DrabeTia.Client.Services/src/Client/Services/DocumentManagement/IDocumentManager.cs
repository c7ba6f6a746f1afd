/*
 * Defines a pluggable document editor that is configured with a skin name, opens a job's document,
 * reports word and character counts for the document and its template, and raises events on open,
 * close and save. FeatureSupport exposes flags that match these events, copying, the saved and
 * changed state, and word counts.
 */
using System;
using System.Collections.Generic;

namespace DrabeTia.Client.Services.DocumentManagement
{
    public interface IDocumentManager
    {
        string Name { get; }
        State State { get; }
        string DocumentURI { get; }
        bool Saved { get; }
        bool HasChanges { get; }

        int TemplateCharacterCount { get; }
        int TemplateWordCount { get; }
        int DocumentCharacterCount { get; }
        int DocumentWordCount { get; }

        IList<string> SupportedProtocols { get; }
        IFeatureSupport FeatureSupport { get; }

        bool IsConfigured { get; }

        event EventHandler<DocumentEventArgs> DocumentOpened;
        event EventHandler<DocumentEventArgs> DocumentClosed;
        event EventHandler<DocumentEventArgs> DocumentSaved;

        void Dispose();

        /// <summary>
        /// The two Open overloads differ by argument order: a template URI comes after the job
        /// info, and an existing document URI comes before it.
        /// </summary>
        bool Open(IJobInfo docInfo, string TemplateURI);
        bool Open(string DocumentURI, IJobInfo docInfo);
        bool SupportsURI(string DocumentURI);
        bool Close(CloseAction action, string customAction);
        bool CopyDocument(string Path);
        bool Configure(string SkinName);
    }
}
