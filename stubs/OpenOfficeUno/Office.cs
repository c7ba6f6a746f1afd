// Stand-in for OpenOffice.org's UNO bootstrap (uno.util.Bootstrap) and the office it connects
// to: one office per process, without a window, whose desktop (com.sun.star.frame.Desktop) loads
// Writer text documents. A text document's file is plain UTF-8 text. Loading a template
// (.ott, .stw) or private:factory/swriter makes a new untitled document; loading another file
// opens it for editing. Storing and closing tell the document's event listeners OnSaveDone,
// OnSaveAsDone and OnUnload, as the office does. TextDocument.Loaded lists the open documents.
namespace uno.util
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using unoidl.com.sun.star.beans;
    using unoidl.com.sun.star.document;
    using unoidl.com.sun.star.frame;
    using unoidl.com.sun.star.lang;
    using unoidl.com.sun.star.text;
    using unoidl.com.sun.star.uno;
    using unoidl.com.sun.star.util;
    using XEventListener = unoidl.com.sun.star.document.XEventListener;

    public static class Bootstrap
    {
        private static readonly Office office = new Office();

        /// <summary>The office's component context (the office runs from the first call on).</summary>
        public static XComponentContext bootstrap()
        {
            return office;
        }

        private sealed class Office : XComponentContext, XMultiServiceFactory
        {
            public XMultiServiceFactory getServiceManager()
            {
                return this;
            }

            public XInterface createInstance(string aServiceSpecifier)
            {
                return aServiceSpecifier == "com.sun.star.frame.Desktop" ? new Desktop() : null;
            }
        }

        private sealed class Desktop : XComponentLoader
        {
            private static readonly string[] TemplateExtensions = { ".ott", ".stw" };

            /// <summary>The document, or null when the URL names no file the office can load.</summary>
            public XComponent loadComponentFromURL(string URL, string TargetFrameName, int SearchFlags, PropertyValue[] Arguments)
            {
                if (URL == "private:factory/swriter")
                {
                    return new TextDocument(string.Empty, null);
                }
                Uri uri;
                if (!Uri.TryCreate(URL, UriKind.Absolute, out uri) || !uri.IsFile || !File.Exists(uri.LocalPath))
                {
                    return null;
                }
                string text = File.ReadAllText(uri.LocalPath);
                bool template = TemplateExtensions.Contains(Path.GetExtension(uri.LocalPath).ToLowerInvariant());
                return new TextDocument(text, template ? null : uri.AbsoluteUri);
            }
        }
    }

    public sealed class TextDocument : XTextDocument, XComponent, XStorable, XModifiable, XCloseable, XEventBroadcaster
    {
        private static readonly List<TextDocument> loaded = new List<TextDocument>();
        private readonly List<XEventListener> listeners = new List<XEventListener>();
        private string text;
        private string location;
        private bool modified;

        internal TextDocument(string text, string location)
        {
            this.text = text;
            this.location = location;
            lock (loaded)
            {
                loaded.Add(this);
            }
        }

        /// <summary>The documents the office has open.</summary>
        public static TextDocument[] Loaded
        {
            get
            {
                lock (loaded)
                {
                    return loaded.ToArray();
                }
            }
        }

        /// <summary>The document's text; the typist's typing sets it and modifies the document.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                modified = true;
            }
        }

        public bool hasLocation()
        {
            return location != null;
        }

        public string getLocation()
        {
            return location ?? string.Empty;
        }

        public bool isModified()
        {
            return modified;
        }

        /// <summary>Writes the document to its location; a document never stored has none to write to.</summary>
        public void store()
        {
            if (location == null)
            {
                throw new IOException("The document has no location to store to.");
            }
            Write(location);
            Notify("OnSaveDone");
        }

        public void storeAsURL(string URL, PropertyValue[] Arguments)
        {
            Write(URL);
            location = URL;
            Notify("OnSaveAsDone");
        }

        public void close(bool DeliverOwnership)
        {
            Notify("OnUnload");
            foreach (var listener in listeners.ToArray())
            {
                listener.disposing(new unoidl.com.sun.star.lang.EventObject(this));
            }
            listeners.Clear();
            lock (loaded)
            {
                loaded.Remove(this);
            }
        }

        public void addEventListener(XEventListener Listener)
        {
            listeners.Add(Listener);
        }

        public void removeEventListener(XEventListener Listener)
        {
            listeners.Remove(Listener);
        }

        private void Write(string url)
        {
            File.WriteAllText(new Uri(url).LocalPath, text, new UTF8Encoding(false));
            modified = false;
        }

        private void Notify(string eventName)
        {
            // A listener may leave while it is told.
            foreach (var listener in listeners.ToArray())
            {
                listener.notifyEvent(new unoidl.com.sun.star.document.EventObject(this, eventName));
            }
        }
    }
}
