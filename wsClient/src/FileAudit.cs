/*
 * Writes a listing of a directory tree to the NLog logger named "fileauditlog", one line per
 * directory and per file, with commas separating fields. FileLog is the entry point: it logs a
 * header line, then walks the tree through DirectoryRecursion, which formats every line through
 * Log.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DrabeTia.Client
{
    static class FileAudit
    {
        static FileAudit()
        {
        }

        public static void Log(string output, params object[] data)
        {
            string txt = string.Format(output, data);
            NLog.Logger logger = NLog.LogManager.GetLogger("fileauditlog");
            logger.Debug(txt);
        }

        public static void FileLog(string Directory)
        {
            FileAudit.Log(",Directory log for: {0}", Directory);

            try
            {
                DirectoryRecursion(Directory);
            }
            catch (Exception ex)
            {
                // An exception thrown anywhere in the walk, such as for an unreadable
                // subdirectory, ends the whole walk here; lines already logged remain.
                Libraries.Diagnostics.Logger.Debug("Error logging files for dir={0}", Directory);
                Libraries.Diagnostics.Logger.Debug("Error is {0}", ex.Message);
            }
        }

        private static string DirectoryRecursion(string ParentDir)
        {
            DirectoryInfo di = new DirectoryInfo(ParentDir);

            if (!di.Exists)
            {
                FileAudit.Log("Directory doesn't exist, skipping: {0}", di.FullName);
                return ParentDir;
            }

            // Subdirectories are visited first, so a parent's own path line and files are logged
            // after those of all its descendants.
            foreach (string Child in Directory.GetDirectories(ParentDir))
            {
                DirectoryRecursion(Child);
            }

            string[] fileEntries = Directory.GetFiles(ParentDir);
            FileAudit.Log(",{0}", ParentDir);

            foreach (string f in fileEntries)
            {
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(f);

                // Files with no original name in their version resource are logged as ",path"; all
                // others as "version,originalname".
                if (fv.OriginalFilename == null)
                {
                    FileAudit.Log(",{0}", fv.FileName);
                }
                else
                {
                    FileAudit.Log("{0},{1}", fv.FileVersion, fv.OriginalFilename);
                }
            }
            return ParentDir;
        }
    }
}
