/*
 * Reads a speech-recognition result XML file into memory. The Recognition and Job sections become
 * tables of element name to text, and each Word inside each Utterance becomes one or more rows of
 * a word DataTable. LoadXML drives a forward-only XmlTextReader and hands each section to a loader
 * that reads until that section's own end tag. loadWord splits a word's final text on spaces and
 * line breaks, gives each piece a share of the word's time span, and passes each piece to AddWord.
 * AddWord numbers words and sentences, capitalizes sentence starts and appends RTF sentence tags
 * and word bookmarks to a running text, which LoadXML finally wraps into an RTF document. The node
 * classes hold the element and column names that the loaders and the word table share.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using DrabeTia.Client.Resources;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client.RecognizedText
{
    class constants
    {
    }
    /// <summary>
    /// nodeName is the element LoadXML dispatches on; the other names are children expected inside
    /// it, though loadRecognitionNode stores the text of any child under that child's element name.
    /// </summary>
    public class recognitionNode
    {
        public const string nodeName = "Recognition";

        public const string engine = "Engine";
        public const string userName = "UserName";
        public const string topic = "Topic";
        public const string baseUser = "BaseUser";
        public const string baseTopic = "BaseTopic";
    }
    /// <summary>
    /// Children of Job are stored by element name, so these names are the keys GetJobProperty can
    /// be given.
    /// </summary>
    public class jobNode
    {
        public const string nodeName = "Job";

        public const string corrected = "Corrected";
        public const string xmlFile = "XMLFile";
        public const string waveFile = "WaveFile";
        public const string docFile = "DocFile";
        public const string inputDevice = "InputDevice";
        public const string oganization = "Organization";
        public const string facilityId = "FacilityId";
        public const string facilityName = "FacilityName";
        public const string departmentId = "DeptId";
        public const string departmentName = "DeptName";
        public const string authorId = "AuthorId";
        public const string authorName = "AuthorName";
        public const string jobNumber = "JobNo";
        public const string jobtypeId = "JobTypeId";
        public const string jobtypeDescription = "JobTypeDesc";
        public const string priority = "Priority";
        public const string keyfield = "Keyfield";
        public const string contextAdaptation = "ContextAdapt";
        public const string acousticAdaptation = "AcousticAdapt";
        public const string training = "Training";
        public const string textProcessing = "TextProcess";
        public const string description = "Description";
    }
    /// <summary>
    /// Children of Utterances other than Utterance are stored by element name in the utterances
    /// attribute table.
    /// </summary>
    public class utterancesNode
    {
        public const string nodeName = "Utterances";

        public const string count = "UtteranceCount";
        public const string totalWords = "TotalWords";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
    }
    /// <summary>
    /// The Id child is the key each utterance is filed under, and its text is copied into every
    /// word row of that utterance as utteranceId.
    /// </summary>
    public class utteranceNode
    {
        public const string nodeName = "Utterance";

        public const string id = "Id";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
        public const string wordCount = "WordCount";
        public const string description = "Description";
    }
    /// <summary>
    /// Names shared by Word child elements and word table columns: loadWord copies an element into
    /// the column of the same name, while utteranceId, sentenceId and wordCount are filled in by
    /// the code itself.
    /// </summary>
    public class wordNode
    {
        public const string nodeName = "Word";

        public const string id = "Id";
        public const string startTime = "StartTime";
        public const string endTime = "EndTime";
        public const string text = "Recog";
        public const string confidence = "Confid";
        public const string finalText = "Final";
        public const string punctuation = "Punc";
        public const string alternateWords = "AltWord";
        public const string utteranceId = "utteranceId";
        public const string sentenceId = "sentenceId";
        public const string wordCount = "wordCount";
    }
    /// <summary>
    /// Values of the Punc column that AddWord turns into RTF line breaks; loadWord also writes them
    /// for pieces of a word that are followed by a line break.
    /// </summary>
    public class punctuation
    {
        public const string newline = "newline";
        public const string paragraph = "paragraph";
    }
    /// <summary>
    /// One finished sentence in the Sentences list: its id, the start time of its first word and
    /// the end time of its last word.
    /// </summary>
    public class sentence
    {
        public int id;
        public double startTime;
        public double endTime;
    }
    /// <summary>
    /// Call LoadXML before reading results: the count and list properties and GetSentenceWords
    /// dereference RecognitionResults, which stays null until a load creates it.
    /// </summary>
    public class RecognizedText
    {
        private string xmlFilename;
        /// <summary>
        /// All parsed state for one load; LoadXML builds a new instance each time, so counts and
        /// text start from zero.
        /// </summary>
        private class recognitionResults
        {
            public recognition Recognition;
            public job Job;
            public utterances Utterances;
            /// <summary>
            /// Holds sentence objects; AddWord adds an entry for a sentence only when the next
            /// sentence begins.
            /// </summary>
            public ArrayList Sentences;
            /// <summary>
            /// One row per word piece, so a Word element whose final text contains spaces yields
            /// several rows.
            /// </summary>
            public DataTable wordList;
            /// <summary>
            /// Id of the current sentence; ids start at 1 because AddWord increments this before it
            /// stamps the first word.
            /// </summary>
            public int sentenceCount;
            /// <summary>
            /// Running word number, used both for the wordCount column and for the WDID bookmark
            /// names in the text.
            /// </summary>
            public int wordCount;
            /// <summary>
            /// RTF body built word by word by AddWord, then wrapped by LoadXML.
            /// </summary>
            public string text = string.Empty;
        }
        private recognitionResults RecognitionResults;
        /// <summary>
        /// Set by AddWord after a line break or a word ending in "." so that the next word opens a
        /// new sentence.
        /// </summary>
        private bool newSentence;
        /// <summary>
        /// Start of the current sentence's first word and end of the latest word; AddWord copies
        /// them into a sentence entry when the next sentence starts.
        /// </summary>
        private double lastStartTime;
        private double lastEndTime;
        private class recognition
        {
            public Hashtable attributes;
        }
        private class job
        {
            public Hashtable attributes;
        }
        private class utterances
        {
            public Hashtable attributes;
            public Hashtable utteranceList;
        }
        private class utterance
        {
            public Hashtable attributes;
        }
        public string XMLFilename
        {
            get { return xmlFilename; }
            set { xmlFilename = value; }
        }
        public string Text { get { return RecognitionResults.text; } }
        public int CountUtterances
        {
            // Needs an Utterances element in the loaded file, since only loadUtterances creates
            // this table; the count is of distinct utterance ids.
            get { return RecognitionResults.Utterances.utteranceList.Count; }
        }
        public int CountSentences
        {
            get { return RecognitionResults.sentenceCount; }
        }
        public int CountWords
        {
            // Counts word pieces, which can exceed the number of Word elements after splitting.
            get { return RecognitionResults.wordList.Rows.Count; }
        }
        public ArrayList Sentences
        {
            get { return RecognitionResults.Sentences; }
        }
        public DataTable WordTable
        {
            get { return RecognitionResults.wordList; }
        }

        public RecognizedText()
        { }
        public RecognizedText(string xmlFilename)
        {
            this.xmlFilename = xmlFilename;
        }
        /// <summary>
        /// Returns the stored element text for a Job child, or an empty string when nothing is
        /// loaded or the name is absent.
        /// </summary>
        public object GetJobProperty(string PropertyName)
        {
            if (RecognitionResults == null || RecognitionResults.Job == null || RecognitionResults.Job.attributes == null)
                return string.Empty;
            if (RecognitionResults.Job.attributes.ContainsKey(PropertyName))
                return RecognitionResults.Job.attributes[PropertyName];
            return string.Empty;
        }
        /// <summary>
        /// Joins the sentence's final words with spaces; for example "Hello", ",", "world" gives
        /// "Hello, world " with the trailing space kept.
        /// </summary>
        public string GetSentence(int index)
        {
            if (RecognitionResults == null)
                return string.Empty;
            string sentence = string.Empty;
            DataRow[] drs = GetSentenceWordRows(index);
            if (drs != null)
            {
                foreach (DataRow dr in drs)
                {
                    // A punctuation piece removes the space before it so that it sits against the
                    // previous word.
                    if (isPunctuation(dr["Final"].ToString()))
                        sentence = sentence.TrimEnd(' ');
                    sentence += dr["Final"]?.ToString() + " ";
                }
            }
            return sentence;
        }
        /// <summary>Returns the number of words in the requested sentence</summary>
        /// <param name="index">The index of the sentence to count the words in</param>
        public int GetSentenceWordCount(int index)
        {
            if (RecognitionResults == null)
                return 0;
            DataRow[] drs = GetSentenceWordRows(index);
            if (drs != null)
                return drs.GetLength(0);
            return 0;
        }
        /// <summary>Returns the word in an array format for the requested sentence</summary>
        /// <param name="index">The index of the sentence to put into an array</param>
        public string[] GetSentenceWords(int index)
        {
            // Index is the 1-based sentenceId; an index with no rows gives an empty array.
            ArrayList sentence = new ArrayList();
            DataRow[] drs = GetSentenceWordRows(index);
            foreach (DataRow dr in drs)
                sentence.Add(dr["Final"]);
            return (string[])sentence.ToArray(typeof(string));
        }
        /// <summary>
        /// Opens, reads the data to memory and closes the XML file specified in the XmlFilename field
        /// Which is normally specified on creation of the object
        /// </summary>
        public bool LoadXML()
        {
            // Missing file, parse errors and conversion failures are all raised here and turned
            // into a false return by the catch below.
            XmlTextReader xmlReader = null;
            try
            {
                if (File.Exists(xmlFilename) == false)
                    throw new IOException(LangStrings.RecognisedTextXmlFileNotFound);

                xmlReader = new XmlTextReader(xmlFilename);
                // DTD declarations are skipped and no external entity or resource is resolved
                // while reading.
                xmlReader.DtdProcessing = DtdProcessing.Ignore;
                xmlReader.XmlResolver = null;

                RecognitionResults = new recognitionResults();

                // Column types decide how loadWord parses each element: int and double columns are
                // read as numbers, the rest as strings.
                RecognitionResults.wordList = new DataTable();
                RecognitionResults.wordList.Columns.Add("Id", typeof(int));
                RecognitionResults.wordList.Columns.Add("utteranceId", typeof(int));
                RecognitionResults.wordList.Columns.Add("StartTime", typeof(double));
                RecognitionResults.wordList.Columns.Add("EndTime", typeof(double));
                RecognitionResults.wordList.Columns.Add("Recog", typeof(string));
                RecognitionResults.wordList.Columns.Add("Confid", typeof(int));
                RecognitionResults.wordList.Columns.Add("Final", typeof(string));
                RecognitionResults.wordList.Columns.Add("Punc", typeof(string));
                RecognitionResults.wordList.Columns.Add("AltWord", typeof(string));
                RecognitionResults.wordList.Columns.Add("sentenceId", typeof(int));
                RecognitionResults.wordList.Columns.Add("wordCount", typeof(int));

                RecognitionResults.text = string.Empty;
                RecognitionResults.Sentences = new ArrayList();

                // Only Recognition, Job and Utterances are dispatched; each loader returns on its
                // own end tag, so this loop resumes after that section.
                while (xmlReader.Read())
                {
                    switch (xmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (xmlReader.Name)
                            {
                                case recognitionNode.nodeName:
                                    loadRecognitionNode(xmlReader, RecognitionResults);
                                    break;
                                case jobNode.nodeName:
                                    loadJobNode(xmlReader, RecognitionResults);
                                    break;
                                case utterancesNode.nodeName:
                                    loadUtterances(xmlReader, RecognitionResults);
                                    break;
                            }
                            break;
                        case XmlNodeType.Text:
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }
                }
                // After the last word, a final sentence of four or more words that does not end
                // the text with "." gets a full stop in both the RTF text and its last word row.
                if (GetSentenceWordCount(RecognitionResults.sentenceCount) >= 4 && RecognitionResults.text.EndsWith(".") == false)
                {
                    RecognitionResults.text += ".";
                    DataRow[] drs = GetSentenceWordRows(RecognitionResults.sentenceCount);
                    // Rows come sorted by start time, so the last element is the sentence's last
                    // word.
                    drs[drs.GetLength(0) - 1]["Final"] = drs[drs.GetLength(0) - 1]["Final"]?.ToString() + ".";
                }
                RecognitionResults.text = RecognitionResults.text.TrimStart(' ');
                // The accumulated body is wrapped in an RTF header and group to make a complete
                // RTF string for the Text property.
                RecognitionResults.text = "{\\rtf1\\ansi{" + RecognitionResults.text + "}}";

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including one partway through the file, leaves RecognitionResults
                // holding whatever was read before it.
                Logger.Error("Error in ", ex);
                return false;
            }
            finally
            {
                xmlReader?.Close();
            }
        }

        /// <summary>
        /// Stores every child element's text under its name until the closing Recognition tag. A
        /// repeated child name makes Hashtable.Add throw, and a child with nested elements makes
        /// ReadElementContentAsString throw; both end LoadXML with false.
        /// </summary>
        private void loadRecognitionNode(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            if (xmlReader.Name != recognitionNode.nodeName)
                return;
            RecognitionResults.Recognition = new recognition();
            RecognitionResults.Recognition.attributes = new Hashtable();
            recognition recognition = RecognitionResults.Recognition;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        recognition.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == recognitionNode.nodeName)
                            return;
                        break;
                }
            }
        }
        /// <summary>
        /// Same pattern as loadRecognitionNode, filling the Job table that GetJobProperty reads.
        /// </summary>
        private void loadJobNode(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            if (xmlReader.Name != jobNode.nodeName)
                return;
            RecognitionResults.Job = new job();
            RecognitionResults.Job.attributes = new Hashtable();
            job job = RecognitionResults.Job;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        job.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == jobNode.nodeName)
                            return;
                        break;
                }
            }
        }
        /// <summary>
        /// Creates the utterance list, hands each Utterance element to loadUtterance and stores any
        /// other child's text by name until the closing Utterances tag.
        /// </summary>
        private void loadUtterances(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            if (xmlReader.Name != utterancesNode.nodeName)
                return;
            RecognitionResults.Utterances = new utterances();
            RecognitionResults.Utterances.attributes = new Hashtable();
            RecognitionResults.Utterances.utteranceList = new Hashtable();
            utterances utterances = RecognitionResults.Utterances;

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xmlReader.Name)
                        {
                            case utteranceNode.nodeName:
                                loadUtterance(xmlReader, RecognitionResults);
                                break;
                            default:
                                utterances.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement: 
                        if (xmlReader.Name == utterancesNode.nodeName)
                            return;
                        break;
                }
            }
        }
        /// <summary>
        /// Collects the utterance's own child elements and passes each Word to loadWord with this
        /// utterance, so only the children read before a Word are visible to it.
        /// </summary>
        private void loadUtterance(XmlTextReader xmlReader, recognitionResults RecognitionResults)
        {
            if (xmlReader.Name != utteranceNode.nodeName)
                return;
            utterance utterance = new utterance();
            utterance.attributes = new Hashtable();

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (xmlReader.Name)
                        {
                            case wordNode.nodeName:
                                loadWord(xmlReader, RecognitionResults, utterance);
                                break;
                            default:
                                utterance.attributes.Add(xmlReader.Name, xmlReader.ReadElementContentAsString());
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == utteranceNode.nodeName)
                        {
                            // The Id text is the key: a missing Id gives a null key and a repeated
                            // Id a duplicate key, and either makes Add throw and LoadXML return
                            // false.
                            RecognitionResults.Utterances.utteranceList.Add(utterance.attributes[utteranceNode.id], utterance);
                            return;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Builds one row from a Word element's children, then at its end tag splits the final text
        /// into pieces and passes each piece to AddWord.
        /// </summary>
        private void loadWord(XmlTextReader xmlReader, recognitionResults RecognitionResults, utterance Utterance)
        {
            if (xmlReader.Name != wordNode.nodeName)
                return;

            DataRow dr = RecognitionResults.wordList.NewRow();
            // Takes the utterance Id read so far; the Id element must come before the Word
            // elements for the row to get it.
            dr["utteranceId"] = Utterance.attributes[utteranceNode.id];

            while (xmlReader.Read())
            {
                switch (xmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        // Each non-empty AltWord is appended with a trailing comma, so AltWord "a"
                        // then "b" gives "a,b,"; empty ones add nothing.
                        if (xmlReader.Name == wordNode.alternateWords)
                        {
                            if (xmlReader.IsEmptyElement == false)
                            {
                                if (dr.IsNull(wordNode.alternateWords))
                                    dr[xmlReader.Name] = xmlReader.ReadElementContentAsString() + ",";
                                else
                                    dr[xmlReader.Name] = dr[xmlReader.Name]?.ToString() + xmlReader.ReadElementContentAsString() + ",";
                            }
                            else
                                xmlReader.MoveToNextAttribute();
                        }
                        else if (RecognitionResults.wordList.Columns.Contains(xmlReader.Name))
                        {
                            // Text that is not a valid number in an int or double column makes the
                            // typed read throw.
                            if (RecognitionResults.wordList.Columns[xmlReader.Name].DataType.Equals(typeof(int)))
                                dr[xmlReader.Name] = xmlReader.ReadElementContentAsInt();
                            else if (RecognitionResults.wordList.Columns[xmlReader.Name].DataType.Equals(typeof(double)))
                                dr[xmlReader.Name] = xmlReader.ReadElementContentAsDouble();
                            else
                                dr[xmlReader.Name] = xmlReader.ReadElementContentAsString();
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (xmlReader.Name == wordNode.nodeName)
                        {
                            // Blank lines become " \par\par " and single line breaks become " \par
                            // ", so after splitting on spaces the breaks appear as their own
                            // tokens.
                            string finalWord = dr[wordNode.finalText].ToString();
                            // The double break is replaced first; otherwise it would turn into two
                            // single breaks.
                            finalWord = finalWord.Replace("\n\n", " \\par\\par ");
                            finalWord = finalWord.Replace("\n", " \\par ");
                            // For example "one two\nthree" becomes "one", "two", "", "\par", "",
                            // "three" after splitting, with empty tokens next to each break.
                            string[] arrFinalWord = finalWord.Split(' ');
                            if (arrFinalWord != null)
                            {
                                int charCount = 0;
                                // A Word without StartTime or EndTime leaves DBNull here and the
                                // cast throws, which LoadXML catches.
                                double startTime = (double)dr[wordNode.startTime];
                                double endTime = (double)dr[wordNode.endTime];
                                double timeInterval = endTime - startTime;

                                // Counts only text characters, so break tokens take no share of
                                // the time span; when this stays zero no piece passes the length
                                // check below, so no division by zero occurs.
                                for (int i = 0; i < arrFinalWord.GetLength(0); i++)
                                    if (arrFinalWord[i] != @"\par\par" && arrFinalWord[i] != @"\par")
                                        charCount += arrFinalWord[i].Length;

                                // The word's original punctuation is kept for its last piece;
                                // other pieces get an empty value unless a break follows them.
                                string orgPunc = dr[wordNode.punctuation].ToString();
                                dr[wordNode.punctuation] = string.Empty;
                                for (int i = 0; i < arrFinalWord.GetLength(0); i++)
                                {
                                    // Empty tokens and break tokens are skipped, so only real text
                                    // reaches AddWord.
                                    if (arrFinalWord[i].Length > 0 && arrFinalWord[i] != @"\par\par" && arrFinalWord[i] != @"\par")
                                    {
                                        // Time is shared by length: for "hello world" over 1.0 to
                                        // 2.0 with ten characters, "hello" gets 1.0 to 1.5 and
                                        // "world" 1.5 to 2.0.
                                        endTime = startTime + timeInterval * arrFinalWord[i].Length / charCount;
                                        if (i > 0)
                                        {
                                            // Later pieces copy the first row's values such as Id,
                                            // Recog, Confid and AltWord into a new row, then get
                                            // their own times and punctuation.
                                            DataRow dr2 = RecognitionResults.wordList.NewRow();
                                            dr2.ItemArray = dr.ItemArray;
                                            dr2[wordNode.punctuation] = string.Empty;
                                            dr2[wordNode.startTime] = startTime;
                                            dr2[wordNode.endTime] = endTime;
                                            startTime = endTime;

                                            // A piece followed by a break token takes paragraph or
                                            // newline punctuation, which AddWord turns into RTF
                                            // breaks.
                                            if (i < arrFinalWord.GetLength(0) - 1)
                                            {
                                                if (arrFinalWord[i + 1] == @"\par\par")
                                                    dr2[wordNode.punctuation] = punctuation.paragraph;
                                                if (arrFinalWord[i + 1] == @"\par")
                                                    dr2[wordNode.punctuation] = punctuation.newline;
                                            }
                                            else if (i == arrFinalWord.GetLength(0) - 1)
                                                dr2[wordNode.punctuation] = orgPunc;

                                            // When the first token is empty or a break, the
                                            // original row is never passed on, and only these
                                            // copies are added to the table.
                                            AddWord(arrFinalWord[i], dr2);
                                        }
                                        else
                                        {
                                            if (i < arrFinalWord.GetLength(0) - 1)
                                            {
                                                if (arrFinalWord[i + 1] == @"\par\par")
                                                    dr[wordNode.punctuation] = punctuation.paragraph;
                                                if (arrFinalWord[i + 1] == @"\par")
                                                    dr[wordNode.punctuation] = punctuation.newline;
                                            }
                                            else if (i == arrFinalWord.GetLength(0) - 1)
                                                dr[wordNode.punctuation] = orgPunc;
                                            dr[wordNode.startTime] = startTime;
                                            dr[wordNode.endTime] = endTime;
                                            startTime = endTime;

                                            // The original row carries the first piece, so it
                                            // keeps its own Id and alternates unchanged.
                                            AddWord(arrFinalWord[i], dr);
                                        }
                                    }
                                }
                            }
                            return;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Stamps one word piece with sentence and word numbers, appends its RTF markup and adds
        /// the row to the word table; the piece is never empty, since loadWord passes only tokens
        /// with length above zero.
        /// </summary>
        private void AddWord(string word, DataRow wordRow)
        {
            wordRow[wordNode.finalText] = word;

            // The very first word always starts sentence 1, because the text is still empty.
            if (newSentence || RecognitionResults.text.Length == 0)
            {
                if (RecognitionResults.text.Length > 0)
                {
                    // Closes the previous sentence using the times collected from its words,
                    // before the counter moves on.
                    sentence sentence = new sentence();
                    sentence.id = RecognitionResults.sentenceCount;
                    sentence.startTime = lastStartTime;
                    sentence.endTime = lastEndTime;
                    RecognitionResults.Sentences.Add(sentence);
                }

                lastStartTime = (double)wordRow[wordNode.startTime];
                RecognitionResults.sentenceCount += 1;
                // Upper-cases only the first character of the sentence's first word in the stored
                // row.
                wordRow[wordNode.finalText] = wordRow[wordNode.finalText].ToString().Substring(0, 1).ToUpper() + wordRow[wordNode.finalText].ToString().Substring(1);

                // Sentence tag carrying the start time in milliseconds; for example 2.5 seconds
                // gives SID 2500.
                RecognitionResults.text +=
                    @"{\*\sstag SID\sstagint"
                    + Convert.ToInt32(lastStartTime * 1000).ToString()
                    + "}";

            }
            lastEndTime = (double)wordRow[wordNode.endTime];
            wordRow[wordNode.sentenceId] = RecognitionResults.sentenceCount;
            newSentence = false;

            RecognitionResults.wordCount += 1;
            wordRow[wordNode.wordCount] = RecognitionResults.wordCount;

            // An empty bookmark named after the running word number lets each word be located in
            // the RTF text; for example the third word gets WDID3.
            RecognitionResults.text += @"{\*\bkmkstart WDID" + RecognitionResults.wordCount.ToString()
                + @"}{\*\bkmkend WDID" + RecognitionResults.wordCount.ToString() + "}";
            // Punctuation pieces and the first word after a paragraph are appended without a
            // leading space; every other word gets one.
            if (isPunctuation(wordRow[wordNode.finalText].ToString()) || wordRow[wordNode.finalText].ToString().Length < 0 || lastWordNewParagraph)
            {
                RecognitionResults.text += wordRow[wordNode.finalText]?.ToString();
                lastWordNewParagraph = false;
            }
            else
                RecognitionResults.text += " " + wordRow[wordNode.finalText]?.ToString();

            if (wordRow[wordNode.punctuation].ToString().Length > 0)
            {
                string retText = string.Empty;
                // Newline adds one RTF paragraph mark and paragraph adds two, and a paragraph also
                // suppresses the next word's leading space.
                switch (wordRow[wordNode.punctuation].ToString().ToLower())
                {
                    case punctuation.newline:
                        retText = "\n\\par";
                        break;
                    case punctuation.paragraph:
                        retText = "\n\\par\n\\par";
                        lastWordNewParagraph = true;
                        break;
                    default:
                        // An unknown value adds no break and does not start a new sentence, even
                        // when the word ends with ".".
                        Logger.Debug($"Unknown puntuation type: { wordRow[wordNode.punctuation].ToString().ToLower()} in DrabeTia.Client.RecognizedText.AddWord - Ignored");
                        break;
                }

                if (retText.Length > 0)
                {
                    if (wordRow[wordNode.finalText].ToString().EndsWith(".") == false
                        && GetSentenceWordCount(RecognitionResults.sentenceCount) >= 3 && retText.Contains(@"\par") == false)
                    {
                        RecognitionResults.text += "." + retText;
                        wordRow[wordNode.finalText] = wordRow[wordNode.finalText].ToString() + ".";
                    }
                    else
                        RecognitionResults.text += retText;
                    // A line break always closes the sentence, so the next word is capitalized and
                    // gets a new sentence tag.
                    newSentence = true;
                }
            }
            else if (wordRow[wordNode.finalText].ToString().EndsWith("."))
                newSentence = true;
            // The row is added only after all columns are set, so sentence queries made above do
            // not yet see this word.
            RecognitionResults.wordList.Rows.Add(wordRow);
        }

        /// <summary>
        /// Starts true so that the first word of the text is written without a leading space.
        /// </summary>
        private bool lastWordNewParagraph = true;

        /// <summary>
        /// Looks only at the first character after upper-casing: characters below '0' except the
        /// apostrophe, those between '9' and 'A', and those above 'Z' below 128 count; for example
        /// "." and "," are punctuation, "'s", "7" and "é" are not, and an empty string is not.
        /// </summary>
        private bool isPunctuation(string word)
        {
            if (word.Length > 0)
            {
                char firstChar = word.ToUpper()[0];
                if ((firstChar < '0' && firstChar != '\'')
                    || (firstChar > '9' && firstChar < 'A')
                    || (firstChar > 'Z' && firstChar < (char)128))
                    return true;
                else
                    return false;
            }
            else
                return
                    false;
        }
        /// <summary>
        /// Filters the word table by sentence number and sorts by start time, so pieces come back
        /// in spoken order.
        /// </summary>
        private DataRow[] GetSentenceWordRows(int index)
        {
            return RecognitionResults.wordList.Select("sentenceId = " + index.ToString(), "startTime ASC");
        }
    }
}
