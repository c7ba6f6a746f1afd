using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DrabeTia.Client.Shared;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.WordExpander
{
    /// <summary>
    /// Holds the personal shortcut list as a DataTable keyed on the Shortcut column. It is read
    /// from wordExpander.xml in the working directory on construction and written back on Dispose.
    /// </summary>
    public class WordExpander : IDisposable
    {
        private const string DictionaryTableName = "DictionaryTableName";
        public const string ExpansionFieldName = "Expansion";
        private const string serializeFileName = "wordExpander.xml";
        public const string ShortcutFieldName = "Shortcut";
        private bool isDisposed = false;
        private DataTable wxDictionary;
        private const string CsvExtension = ".csv";
        private const string SpaceCharacter = " ";
        private string workingDirectory = string.Empty;

        /// <summary>
        /// Loads at once. A missing or unreadable file leaves an empty table that still has both
        /// columns and its primary key.
        /// </summary>
        public WordExpander(string WorkingDirectory)
        {
            workingDirectory = WorkingDirectory;
            DictionaryLoad();
        }

        #region public properties
        /// <summary>
        /// Returns the count number of word expansions defined
        /// </summary>
        public int Count
        {
            get
            {
                // After disposal this reports zero instead of touching the table.
                if (isDisposed)
                    return 0;

                if (wxDictionary == null)
                    Load();
                return wxDictionary.Rows.Count;
            }
        }

        /// <summary>
        /// Returns the indexed word expansion
        /// </summary>
        /// <param name="Index">The required word shortcut number 0 based index</param>
        public string this[int Index]
        {
            get
            {
                if (isDisposed)
                    return string.Empty;
                // Index must lie in 0..Count-1, because the row collection throws outside that
                // range.
                return wxDictionary.Rows[Index][ExpansionFieldName].ToString();
            }
        }

        /// <summary>
        /// Returns the word expansion for the requested word
        /// </summary>
        /// <param name="Key">The word to find it's expansion</param>
        public string this[string Key]
        {
            get
            {
                if (isDisposed)
                    return string.Empty;

                // Find searches the Shortcut primary key, which comes from CreateTable or from the
                // schema saved with the file.
                DataRow dr = wxDictionary.Rows.Find(Key); 
                if (dr != null)
                    return dr[ExpansionFieldName].ToString();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the list of word shortcuts and there expansions
        /// </summary>
        public DataTable List
        {
            // This is the live table, not a copy, so edits made through it change the list and are
            // saved with it.
            get { return wxDictionary; }
        }
        #endregion

        #region public methods
        /// <summary>  
        /// Clears resources taken by the Word Expander module instance, and saves the dictionary to the word expander file.  
        /// </summary>  
        /// <param name="disposing">Whether or not the call was made from the Dispose() method.</param>  
        protected void Dispose(bool disposing)
        {
            try
            {
                // The file is written only on the Dispose() path. Afterwards every member returns
                // its empty, false or abort value.
                if (disposing)
                    DictionarySave();
                isDisposed = true;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so Dispose never throws.
                Logger.Error("Error in WordExpander.Finalize", ex);
            }
        }

        /// <summary>  
        /// Releases all resources used by this <c>WordExpander</c> class.  
        ///   
        /// <para>Call this method when you are finished using the <c>WordExpander</c>; the dictionary
        /// is saved to the word expander file.</para>  
        /// </summary>  
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shows the edit dictionary dialog
        /// </summary>  
        public DialogResult ShowDialog()
        {
            if (isDisposed)
                return DialogResult.Abort;
            // The dialog is modeless and edits this same table instance. OK is returned at once
            // and does not reflect what the user did.
            FormEditDictionary frmDictionary = new FormEditDictionary(wxDictionary, this);
            frmDictionary.Show();
            return DialogResult.OK;
        }

        /// <summary>
        /// Returns the indexed word shortcut
        /// </summary>
        /// <param name="Index">The required word shortcut number 0 based index</param>
        public string GetShortcut(int Index)
        {
            if (isDisposed)
                return string.Empty;
            // Indexes past the end give an empty string here instead of throwing.
            if (Index >= wxDictionary.Rows.Count)
                return string.Empty;
            return wxDictionary.Rows[Index][ShortcutFieldName].ToString();
        }

        /// <summary>
        /// Adds a word shortcut and word expansion to the vocabulary
        /// </summary>
        /// <param name="Shortcut">The new word or shortcut to add</param>
        /// <param name="Expansion">The explanded form of the word or shortcut</param>
        /// <returns>Returns TRUE on success or false if the word shortcut
        /// already exists</returns>
        public bool Add(string Shortcut, string Expansion)
        {
            try
            {
                if (isDisposed)
                    return false;

                // Duplicates are checked against the primary key, using the table's case setting.
                // That is case-insensitive by default, so "Abc" and "abc" collide.
                if (wxDictionary.Rows.Contains(Shortcut))
                    return false;

                // The key column is set before the row is added so the primary-key constraint can
                // check it.
                DataRow dr = wxDictionary.NewRow();
                dr[ShortcutFieldName] = Shortcut;
                dr[ExpansionFieldName] = Expansion;
                wxDictionary.Rows.Add(dr);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WordExpander.Add", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes a word shortcut from the vocabulary
        /// </summary>
        /// <param name="Shortcut">The word or shortcut to remove</param>
        /// <returns>Returns TRUE on success</returns>
        public bool Remove(string Shortcut)
        {
            try
            {
                if (isDisposed)
                    return false;

                // A missing shortcut gives false instead of an exception.
                if (wxDictionary.Rows.Contains(Shortcut) == false)
                    return false;

                DataRow dr = wxDictionary.Rows.Find(Shortcut);
                if (dr == null)
                    return false;
                wxDictionary.Rows.Remove(dr);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WordExpander.Remove", ex);
                return false;
            }
        }

        /// <summary>
        /// Updates or changes the expansion of a word shortcut in the vocabulary
        /// </summary>
        /// <param name="Shortcut">The word or shortcut of the existing expansion to update</param>
        /// <param name="Expansion">The new expansion for the word or shortcut specified by Shortcut parameter</param>
        /// <returns>Returns TRUE on success or FALSE if the Shortcut word is not found</returns>
        public bool Update(string Shortcut, string Expansion)
        {
            try
            {
                if (isDisposed)
                    return false;

                if (wxDictionary.Rows.Contains(Shortcut) == false)
                    return false;

                DataRow dr = wxDictionary.Rows.Find(Shortcut);
                if (dr == null)
                    return false;
                // Only the expansion changes, because the shortcut is the key.
                dr[ExpansionFieldName] = Expansion;
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in WordExpander.Update", ex);
                return false;
            }
        }

        /// <summary>
        /// Imports a CSV file consisting of 2 columns containing ShortCut, Expansion i.e. "ShortCut","Expansion" into the vocabulary
        /// </summary>
        /// <param name="CSVFileName">The full path and filename of the CSV file to import</param>
        /// <param name="IgnoreFirstRow">Whether or not the first row should be ignored i.e. the column heading row</param>
        /// <returns>Result</returns>
        public ImportResponse Import(string CSVFileName, bool IgnoreFirstRow)
        {
            try
            {
                if (isDisposed)
                    return ImportResponse.InternalError;

                if (!File.Exists(CSVFileName))
                    return ImportResponse.FileNotFound;

                CSVReader reader = new CSVReader(CSVFileName);
                // The first line is read before the header decision so the field count can be
                // checked on it. A header row must therefore have two fields as well.
                string[] line = reader.GetCSVLine();

                //Check to see if any data
                if (line == null)
                    return ImportResponse.NoRecordsFound;

                //Check to see if the file is formatted correctly
                if (line.GetLength(0) != 2)
                    return ImportResponse.InvalidFileFormat;

                //Read the first line and if called for ignore it
                if (IgnoreFirstRow)
                    line = reader.GetCSVLine();

                // The status stays NoRecordsFound until a problem is seen, and the last problem
                // seen wins. For example, three lines with one duplicate give SomeRecordsExist
                // even though two rows were added.
                ImportResponse result = ImportResponse.NoRecordsFound;
                int recordsCopied = 0;
                while (line != null)
                {
                    line[0].Replace(" ", string.Empty);
                    // A line with any other field count, or with an empty field, is counted as
                    // invalid, and reading continues.
                    if (line.Length == 2 && line[0].Length > 0 && line[1].Length > 0)
                    {
                        //Record already exists
                        if (wxDictionary.Rows.Contains(line[0]))
                            result = ImportResponse.SomeRecordsExist;
                        // Add also returns false for a duplicate, so that status is set from both
                        // checks.
                        if (Add(line[0], line[1]) == false)
                            result = ImportResponse.SomeRecordsExist;
                        else
                            recordsCopied++;
                    }
                    else
                        result = ImportResponse.SomeRecordsInvalid;
                    line = reader.GetCSVLine();
                }

                // Success is reported only when at least one row was added and no line had a
                // problem.
                if (recordsCopied > 0 && result == ImportResponse.NoRecordsFound)
                    return ImportResponse.Succeeded;
                return result;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in DrabeTia.Client.WordExpander.Import", ex);
                return ImportResponse.InternalError;
            }
        }

        /// <summary>
        /// Exports the vocabulary to a CSV file for easier interoperability
        /// </summary>
        /// <param name="CSVFileName">The full path and filename to the CSV file to export the vocabulary to</param>
        /// <returns>Result</returns>
        public ExportResponse Export(string CSVFileName)
        {
            try
            {
                if (isDisposed)
                    return ExportResponse.InternalError;

                //Check to see that the file name provided is a csv file
                if (Path.GetExtension(CSVFileName).Equals(CsvExtension, StringComparison.OrdinalIgnoreCase) == false)
                    return ExportResponse.NotCSVExtension;

                //Check to see that there is something to export
                if (wxDictionary.Rows.Count <= 0)
                    return ExportResponse.NothingToExport;

                // FileMode.Create overwrites any existing file at this path.
                FileStream oFileStream = new FileStream(CSVFileName, FileMode.Create);
                StreamWriter oStreamWriter = new StreamWriter(oFileStream);
                string Shortcut;
                string Expansion;

                //Write all the word shortcuts and expansions
                for (int i = 0; i < wxDictionary.Rows.Count; i++)
                {
                    Shortcut = wxDictionary.Rows[i][ShortcutFieldName].ToString();
                    Expansion = wxDictionary.Rows[i][ExpansionFieldName].ToString();
                    // Quotes are doubled as in CSV, so a"b is written as "a""b".
                    Shortcut = Shortcut.Replace("\"", "\"\"");
                    Expansion = Expansion.Replace("\"", "\"\"");
                    // Both fields are always quoted, with one record per line.
                    oStreamWriter.WriteLine("\"" + Shortcut + "\",\"" + Expansion + "\"");
                }
                oStreamWriter.Close();
                oFileStream.Close();
                return ExportResponse.Succeeded;
            }
            catch (Exception ex)
            {
                Logger.Error("Error in DrabeTia.Client.WordExpander.Export", ex);
                return ExportResponse.InternalError;
            }
        }

        /// <summary>
        /// Loads the vocabulary from disk replacing the current list in memory
        /// </summary>
        public void Load()
        {
            if (isDisposed)
                return;

            // The file is read again into the current table.
            if (wxDictionary != null)
                wxDictionary.Clear();
            DictionaryLoad();
        }


        /// <summary>
        /// Forces the current vocabulary to be written to disk
        /// </summary>
        public void Save()
        {
            if (isDisposed)
                return;

            DictionarySave();
        }
        #endregion


        /// <summary>
        /// Locates and loads the vocabulary file into memory
        /// </summary>
        private void DictionaryLoad()
        {
            try
            {
                // When the file is missing, the columns and key are built first. ReadXml then
                // throws, and the catch below keeps that empty table.
                if (File.Exists(Path.Combine(workingDirectory, serializeFileName)) == false)
                    CreateTable();
                if (wxDictionary == null)
                    wxDictionary = new DataTable();

                try
                {
                    wxDictionary.ReadXml(Path.Combine(workingDirectory, serializeFileName));
                    // AcceptChanges marks the loaded rows as unchanged.
                    wxDictionary.AcceptChanges();
                }
                catch (Exception ex)
                {
                    // After a read failure the table keeps its columns and key so later Find and
                    // Contains calls still work.
                    CreateTable();
                    Logger.Error("Error in DrabeTia.Client.WordExpander.DictionaryLoad trying to readXML table data", ex);
                }

            }
            catch (Exception ex)
            {
                Logger.Error("Error in DrabeTia.Client.WordExpander.DictionaryLoad", ex);
            }
        }

        /// <summary>
        /// Create the expander table if required
        /// </summary>
        private void CreateTable()
        {
            if (wxDictionary == null)
                wxDictionary = new DataTable();
            // Columns are added only to a table that has none, so calling this again leaves a
            // loaded schema as it is.
            if (wxDictionary.Columns.Count == 0)
            {
                wxDictionary.TableName = DictionaryTableName;
                wxDictionary.Columns.Add(ShortcutFieldName, typeof(string));
                wxDictionary.Columns.Add(ExpansionFieldName, typeof(string));
                // Find and Contains both need this key on the Shortcut column.
                wxDictionary.PrimaryKey = new DataColumn[] { wxDictionary.Columns[ShortcutFieldName] };
            }
        }

        /// <summary>
        /// Saves the vocabulary to the vocabulary file on disk
        /// </summary>
        private void DictionarySave()
        {
            try
            {
                if (wxDictionary == null)
                    return;

                // The schema is saved with the data so the column types and primary key come back
                // on the next ReadXml.
                wxDictionary.WriteXml(Path.Combine(workingDirectory, serializeFileName), XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                Logger.Error("Error in DrabeTia.Client.WordExpander.DictionarySave", ex);
            }
        }

        public enum ExportResponse
        {
            NotCSVExtension = 0,
            NothingToExport = 1,
            InternalError = 2,
            Succeeded = 3
        }

        public enum ImportResponse
        {
            FileNotFound = 0,
            InvalidFileFormat = 1,
            NoRecordsFound = 2,
            SomeRecordsExist = 3,
            SomeRecordsInvalid = 4,
            InternalError = 5,
            Succeeded = 6
        }
    }
}
