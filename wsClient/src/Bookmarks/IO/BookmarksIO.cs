/*
 * Moves a job's bookmarks between an in-memory collection, the bookmark entries in the audio (Vox)
 * file header, and a companion XML file that holds each bookmark's text and attached file paths.
 * Write clears the header bookmarks and sets them again by seeking the audio handler to each
 * position in time order. It then saves the XML with one-based Ids in that same order, and adds
 * the XML to the job zip or removes it depending on whether any bookmarks remain. Read works the
 * other way: positions come from walking the header chain, and the XML only fills in text, files
 * and voice-note length for bookmarks whose Id matches. Write reports failure as a
 * BookmarksException, while Read only logs and returns what it has.
 */
using System;
using System.Xml.Linq;
using DrabeTia.Libraries.Diagnostics;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Drabetia.Client.Bookmarks.Models;
using DrabeTia.Client;
using DrabeTia.Client.Bookmarks;

namespace Drabetia.Client.Bookmarks.IO
{
    /// <summary>
    /// Stateless helper: both entry points are static and take the job explicitly, so nothing is
    /// carried between calls.
    /// </summary>
    public class BookmarksIO
    {
        /// <summary>
        /// Encoding name that Read falls back to when the XML has no declaration or an empty
        /// encoding; Write itself takes the encoding from the collection's XmlFileFormat.
        /// </summary>
        public const string DefaultXmlFormat = "UTF-8";
        public const string DefaultXmlVersion = "1.0";

        public BookmarksIO()
        {
        }
        #region Write - Writes the bookmarks to file
        /// <summary>
        /// Any failure, including those from the zip steps, reaches the caller as a
        /// BookmarksException; zip failures arrive wrapped twice, because the outer catch wraps the
        /// inner BookmarksException again.
        /// </summary>
        public static void Write(TypistCurrentJob currentJob, IBookmarksCollection bookmarksModel)
        {
            try
            {
                Logger.Debug("BookmarksIO.Write");
                // Sort the bookmarks before saving them.
                IOrderedEnumerable<IJobBookmark> sortedProductList = bookmarksModel.OrderBy(c => c.PositionMilliseconds);

                // Records whether the XML was already in the job zip before this save; together
                // with the final bookmark count it decides whether the zip entry is added, deleted
                // or left alone.
                bool isToBeAttached = false;
                if (!currentJob.zipContainsFile(bookmarksModel.XmlFileName))
                {
                    isToBeAttached = true;
                }
                Logger.Debug("BookmarksIO.Write isToBeAttached=" + isToBeAttached.ToString());
                XDocument xmlDocument = new XDocument();
                // The encoding comes from the collection, which Read fills from the loaded file's
                // declaration, so the written declaration keeps the encoding name the file was
                // read with.
                xmlDocument.Declaration = new XDeclaration(DefaultXmlVersion, bookmarksModel.XmlFileFormat, "no");
                // Header bookmarks are removed first and rebuilt from the collection below, so
                // bookmarks deleted from the collection also disappear from the audio file.
                currentJob.audioMethodHandler.BookmarksClear();
                // The play position is saved here because each Reposition below moves it; after
                // the XML is saved it is restored as this value times 1000.
                var playVoxPositionSecs = currentJob.PlayVoxPosition / 1000;
                XElement BookmarksNode = new XElement("Bookmarks");
                // i advances for every bookmark even when a step fails, so each Id stays equal to
                // the bookmark's place in time order; Read matches these Ids against the header
                // bookmark id plus one.
                int i = 1; // XML Id is one based
                foreach (IJobBookmark bookmark in sortedProductList)
                {
                    Logger.Debug("BookmarksIO.Write bookmark.Text=" + bookmark.Text);
                    //code is alrerady in milliseconds - make sure we are setting the right possiion as we set the bookmark.
                    try
                    {
                        // Seeks to the bookmark and then marks the current position, so the header
                        // entry is taken from the audio handler's position; a failure here is
                        // logged and the XML entry is still written.
                        currentJob.audioMethodHandler.Reposition(bookmark.PositionMilliseconds);
                        currentJob.audioMethodHandler.BookmarkSet();
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("Unable write bookmark to Vox file header " + exc.Message);
                    }
                    try
                    {
                        // Line endings are normalised to CRLF in this order so an existing CRLF is
                        // not doubled: "a\rb\r\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
                        string bookmarkText = bookmark.Text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                        Logger.Debug("BookmarksIO.Write bookmarkText="+ bookmarkText);
                        // Text goes into CDATA so the note is stored without XML escaping; Files
                        // starts empty and is filled below, so a bookmark with no attachments
                        // still gets an empty Files element.
                        XElement node = new XElement("Bookmark",
                            new XElement("Id", i.ToString()),
                            new XElement("Text", new XCData(bookmarkText)),
                            new XElement("Files"));
                        foreach (string file in bookmark.AttachedFiles)
                        {
                            node.Element("Files").Add(new XElement("File", file));
                        }
                        Logger.Debug("BookmarksIO.Write BookmarkNode.Add");
                        BookmarksNode.Add(node);

                    }
                    catch (Exception exc)
                    {
                        Logger.Error("Unable write bookmark to Xml file " + exc.Message);
                    }
                    i++;
                }

                xmlDocument.Add(BookmarksNode);
                // Help in the case the xml file is marked as hidden
                TypistCurrentJob.SetFileAttributes(bookmarksModel.XmlFileName, FileAttributes.Normal);
                Logger.Debug("BookmarksIO.Write xmlDocument.Save=" + bookmarksModel.XmlFileName);
                // The file is saved even for an empty collection, giving an empty Bookmarks
                // element on disk; only the zip entry depends on the count.
                xmlDocument.Save(bookmarksModel.XmlFileName);
                // restore the position as the bookmark save would have changed it.
                currentJob.audioMethodHandler.Reposition(playVoxPositionSecs * 1000);
                Logger.Debug("BookmarksIO.Write bookmarksModel.Count=" + bookmarksModel.Count.ToString());
                // With no bookmarks and the file already in the zip, the entry is deleted; with
                // bookmarks and no zip entry, the file is added. The other two combinations leave
                // the zip untouched.
                if (bookmarksModel.Count <= 0)
                {
                    try
                    {
                        if (isToBeAttached == false)
                        {
                            currentJob.zipDeleteFile(bookmarksModel.XmlFileName);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("Error deleting file from job zip" + exc.Message);
                        throw new BookmarksException("Error deleting file from job zip", exc);
                    }
                }
                else
                {
                    try
                    {
                        if (isToBeAttached == true)
                        {
                            currentJob.ZipAddFile(bookmarksModel.XmlFileName, false);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Error("Error Adding file to job zip" + exc.Message);
                        throw new BookmarksException("Error adding file to job zip", exc);
                    }
                }
                Logger.Debug("BookmarksIO.Write end");
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarksIO.Write(), BookmarksIO.Write was unable to write Bookmarks to files " + ex.Message);
                throw new BookmarksException("BookmarksIO.Write was unable to write Bookmarks to files ", ex);
            }
        }
        #endregion

        #region Read - Reads the bookmarks from file
        /// <summary>
        /// Never throws: every failure is logged and the collection built so far is returned. If
        /// the vox file is missing, that is an empty collection; it is null only if the
        /// BookmarksCollection constructor itself fails.
        /// </summary>
        public static IBookmarksCollection Read(TypistCurrentJob currentJob)
        {
            IBookmarksCollection bookmarksCollection = null;
            try
            {
                bookmarksCollection = new BookmarksCollection(currentJob.JobNumber, currentJob.BytesOfAudioPerSecond, currentJob.UserWorkingDirectory, currentJob.FilenameVOX, currentJob.BookmarksFileName);

                // A missing audio file ends the read through the outer catch, leaving the
                // collection empty rather than failing the caller.
                if (!File.Exists(bookmarksCollection.VoxFileName))
                {
                    throw new FileNotFoundException(bookmarksCollection.VoxFileName + " not found ");
                }

                // open vos file.
                // Process header
                // if we have any bookmars - open the xml file and process it
                // indiviually
                List<JobBookmark> unsortedbookmarkCollection = new List<JobBookmark>();
                List<JobBookmark> sortedbookmarkCollection = new List<JobBookmark>();
                // If the audio handler is not initialised, no header bookmarks are read, Count
                // stays 0 and the XML is never opened.
                if (currentJob.audioMethodHandler.IsInitialised())
                {
                    int OffsetMs = 0;
                    // step 1. Streach to the position in the Vox file and add it to the collection of bookmarks
                    // we start at the first bookmark.
                    int jobId = currentJob.audioMethodHandler.BookmarkFirst;
                    // A negative offset ends the walk; each offset is converted by the job into
                    // whole seconds and into milliseconds.
                    while ((OffsetMs = currentJob.audioMethodHandler.GetBookmarkOffsetById(jobId)) >= 0)
                    {
                        // Ids are the header id plus one, which is what Write's one-based XML Ids
                        // are compared with.
                        unsortedbookmarkCollection.Add(new JobBookmark(jobId + 1)
                        {
                            PositionSecs = currentJob.Get_SecondsFromOffset(OffsetMs),
                            PositionMilliseconds = currentJob.Get_MillisecondsFromOffset(OffsetMs),
                            Text = "",
                            VoiceNote = ""
                        });

                        // check the next bookmar, for the vox stuff.
                        if (jobId == currentJob.audioMethodHandler.GetNextBookmarkInHeader(jobId))
                        {
                            // The header chain ends when the next id equals the current one, which
                            // stops the loop even if every offset stays non-negative.
                            break;
                        }
                        jobId = currentJob.audioMethodHandler.GetNextBookmarkInHeader(jobId);
                    }

                    // Sort them
                    sortedbookmarkCollection = unsortedbookmarkCollection.OrderBy(item => item.Position).ToList();
                    // Add them to the sorted collection
                    foreach (JobBookmark items in sortedbookmarkCollection)
                    {
                        // AddBookmark also raises the collection's NextBookmarkId to one past the
                        // largest Id added.
                        bookmarksCollection.AddBookmark(items);
                    }
                }

                // Step 2. Now we can go into being less concerned about retriving all the bookmarks,
                //  as we now have the file offsets we can match them up with the bookmars text in the XML file.
                if (bookmarksCollection.Count > 0)
                {
                    // A missing XML file only logs a warning; the bookmarks keep empty text, no
                    // files and an empty voice note.
                    if (System.IO.File.Exists(currentJob.BookmarksFileName) == false)
                    {
                        Logger.Warning("Bookmark Xml file " + currentJob.BookmarksFileName + " not found, no bookmark text can be loaded");
                    }
                    else
                    {
                        // The XML only holds extra text, positions ect are handled elsewhere.
                        XDocument xmlDocument = XDocument.Load(currentJob.BookmarksFileName);
                        // The declared encoding is kept on the collection so a later Write saves
                        // with the same encoding name; UTF-8 is used when none is declared.
                        bookmarksCollection.XmlFileFormat = (xmlDocument.Declaration != null && !String.IsNullOrEmpty(xmlDocument.Declaration.Encoding)) ? xmlDocument.Declaration.Encoding : DefaultXmlFormat;                  
                        foreach (XElement bookmarkElement in xmlDocument.Descendants("Bookmark"))
                        {
                            // Each Bookmark element is parsed in its own try, so one bad element
                            // is logged and the rest still load. A missing or repeated Id or Text
                            // is rejected by Single, and a non-numeric Id by Convert.
                            try
                            {
                                int bookmarkId = Convert.ToInt32(bookmarkElement.Descendants("Id").Single().Value);
                                // XML entries whose Id has no header bookmark are skipped; header
                                // bookmarks with no XML entry keep empty text.
                                IJobBookmark jobBookmark = bookmarksCollection.Where(x => x.Id == bookmarkId).FirstOrDefault();
                                if (jobBookmark == null)
                                {
                                    // If the bookmark does not exists in the collection it has been deleted
                                    continue;
                                }
                                else
                                {
                                    string bookmarktext = bookmarkElement.Descendants("Text").Single().Value;
                                    if (!String.IsNullOrEmpty(bookmarktext))
                                    {
                                        // Normalize the carriage return.
                                        jobBookmark.Text = bookmarktext.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                                    }
                                    var FilesElement = bookmarkElement.Descendants("Files").FirstOrDefault();
                                    if (FilesElement != null)
                                    {
                                        foreach (XElement item in FilesElement.Descendants("File"))
                                        {
                                            // Attachment paths that no longer exist on disk are
                                            // dropped without notice, so the next Write leaves
                                            // them out of the XML.
                                            if (System.IO.File.Exists(item.Value))
                                            {
                                                jobBookmark.AttachedFiles.Add(item.Value);
                                            }
                                        }
                                    }
                                    // If there is a voice note, grab the details.
                                    jobBookmark.VoiceNote = BookmarksIO.GetVoiceNoteSeconds(ref currentJob, bookmarkId);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Error("Unable to Load Bookmark files, continuing to read bookmarks " + ex.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error in BookmarksIO.Read(), BookmarksIO.read was unable to read Bookmarks from files " + ex.Message);
            }
            return bookmarksCollection;
        }
        #endregion Read
        /// <summary>
        /// Reads the voice note's length from the bookmark's .vnf file in the job's temporary zip
        /// folder; Read stores the returned text as the bookmark's VoiceNote.
        /// </summary>
        private static string GetVoiceNoteSeconds(ref TypistCurrentJob currentJob, int bookmarkId)
        {
            // For example, job 42 and bookmark 3 give TempZipFiles42\DrabetiaBookmarks3.vnf under
            // the working directory. Returns an empty string when that file does not exist.
            string tempFolder = System.IO.Path.Combine(currentJob.UserWorkingDirectory, "TempZipFiles" + currentJob.JobNumber.ToString());
            string vnfname = System.IO.Path.Combine(tempFolder, "DrabetiaBookmarks" + bookmarkId.ToString() + ".vnf");
            Logger.Debug("GetVoiceNoteSeconds filename=" + vnfname);
            if (!System.IO.File.Exists(vnfname))
            {
                return string.Empty;
            }
            var vn = new VoiceNotes(vnfname);
            var secs = vn.WaveFileSecs();
            vn = null;
            Logger.Debug("GetVoiceNoteSeconds filename=" + vnfname + " secs=" + secs);
            return secs;
        }
    }
}
