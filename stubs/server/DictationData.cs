// Stand-in dictation server: its database, the tables of Data/*.csv (a header line of column
// names, then one line a row) held in memory while it runs, and the job files in Data/Jobs. Rows
// are column-name-to-value tables; values read from the files are text, values the server sets
// are typed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Drabetia.Dictation.Core.Services.Media.Vox;
using Drabetia.Dictation.Core.Services.Serialization;

namespace DrabeTia.Server
{
    internal class DictationData
    {
        /// <summary>
        /// Voice data of the stand-in's .vox files: 4,000 bytes a second (ADPCM at 8 kHz), as the
        /// client's player counts them (4 position units a millisecond).
        /// </summary>
        public const int VoiceBytesPerSecond = 4000;

        public static readonly string[] TableNames = { "TRANS", "TRANGRP", "TRANGRPM", "DEPT", "JOBTYPE", "DEPTTYPE", "AUTHOR", "JOBS" };

        private readonly Dictionary<string, List<Dictionary<string, object>>> tables =
            new Dictionary<string, List<Dictionary<string, object>>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>When each table last changed, for the changes-only lists.</summary>
        private readonly Dictionary<string, DateTime> tableChanged = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        public DictationData(string folder)
        {
            Folder = folder;
            foreach (var name in TableNames)
            {
                tables[name] = ReadCsv(Path.Combine(folder, name + ".csv"));
                tableChanged[name] = DateTime.MinValue;
            }
            MoveJobsToToday();
            Directory.CreateDirectory(JobsFolder);
            Directory.CreateDirectory(UploadFolder);
            foreach (var job in Table("JOBS"))
            {
                var vox = Path.Combine(JobsFolder, string.Format("{0:D8}.vox", Int(job, "J_JNUMBER")));
                if (!File.Exists(vox))
                {
                    WriteTone(vox, Int(job, "J_LENGTH") ?? 1);
                }
            }
        }

        public string Folder { get; private set; }

        /// <summary>
        /// The shipped jobs keep their dates relative to each other, the newest dictated today, so
        /// that a typist's list of recent jobs shows them.
        /// </summary>
        private void MoveJobsToToday()
        {
            var jobs = Table("JOBS");
            var newest = jobs.Max(job => Date(job, "J_STDATE"));
            if (newest == null)
            {
                return;
            }
            var shift = DateTime.Today - newest.Value.Date;
            foreach (var job in jobs)
            {
                foreach (var column in new[] { "J_STDATE", "J_REDATE", "J_CRDATE" })
                {
                    var date = Date(job, column);
                    if (date != null)
                    {
                        job[column] = date.Value + shift;
                    }
                }
            }
        }

        public string JobsFolder
        {
            get { return Path.Combine(Folder, "Jobs"); }
        }

        public string UploadFolder
        {
            get { return Path.Combine(Folder, "FileUpload"); }
        }

        public List<Dictionary<string, object>> Table(string name)
        {
            List<Dictionary<string, object>> table;
            return tables.TryGetValue(name, out table) ? table : null;
        }

        public DateTime TableChanged(string name)
        {
            return tableChanged[name];
        }

        /// <summary>Sets the columns of a row and stamps its table (and a job row) as changed.</summary>
        public void Update(string table, Dictionary<string, object> row, params object[] columnsAndValues)
        {
            for (var i = 0; i < columnsAndValues.Length; i += 2)
            {
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            var now = Now();
            tableChanged[table] = now;
            if (table == "JOBS")
            {
                // The job row's timestamp, counting up with each change.
                row["J_LASTUPDATE"] = now.Ticks;
            }
        }

        public Dictionary<string, object> Find(string table, string column, int value)
        {
            return Table(table).FirstOrDefault(row => Int(row, column) == value);
        }

        public Dictionary<string, object> Typist(int id)
        {
            return Find("TRANS", "T_ID", id);
        }

        public Dictionary<string, object> Job(int jobNumber)
        {
            return Find("JOBS", "J_JNUMBER", jobNumber);
        }

        public List<int> GroupsOf(int typistId)
        {
            return Table("TRANGRPM").Where(row => Int(row, "TGM_TRANID") == typistId).Select(row => Int(row, "TGM_GROUP").Value).ToList();
        }

        /// <summary>
        /// A job row as the client reads it: its own columns joined with its typist group, typist,
        /// author, job type, department and department job type.
        /// </summary>
        public Dictionary<string, object> JobView(Dictionary<string, object> job)
        {
            var view = new Dictionary<string, object>(job, StringComparer.OrdinalIgnoreCase);
            Join(view, Find("TRANGRP", "TG_ID", Int(job, "J_TGROUP") ?? 0));
            Join(view, Typist(Int(job, "J_TRANS") ?? 0));
            Join(view, Find("AUTHOR", "A_ID", Int(job, "J_AUTHOR") ?? 0));
            Join(view, Find("JOBTYPE", "JT_ID", Int(job, "J_JOBTYPE") ?? 0));
            Join(view, Find("DEPT", "D_ID", Int(job, "J_DEPT") ?? 0));
            Join(view, Table("DEPTTYPE").FirstOrDefault(row => Int(row, "DT_DEPTID") == Int(job, "J_DEPT") && Int(row, "DT_JOBTYPE") == Int(job, "J_JOBTYPE")));
            return view;
        }

        public int NextJobNumber()
        {
            return Table("JOBS").Max(row => Int(row, "J_JNUMBER").Value) + 1;
        }

        public static DateTime Now()
        {
            return DateTime.Now;
        }

        public static int? Int(IDictionary<string, object> row, string column)
        {
            object value;
            if (row == null || !row.TryGetValue(column, out value) || value == null || value as string == string.Empty)
            {
                return null;
            }
            return value is string ? int.Parse((string)value, CultureInfo.InvariantCulture) : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static long? Long(IDictionary<string, object> row, string column)
        {
            var text = Text(row, column);
            return string.IsNullOrEmpty(text) ? (long?)null : long.Parse(text, CultureInfo.InvariantCulture);
        }

        public static string Text(IDictionary<string, object> row, string column)
        {
            object value;
            return row != null && row.TryGetValue(column, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        public static DateTime? Date(IDictionary<string, object> row, string column)
        {
            object value;
            if (row == null || !row.TryGetValue(column, out value) || value == null || value as string == string.Empty)
            {
                return null;
            }
            return value is DateTime ? (DateTime)value : DateTime.Parse((string)value, CultureInfo.InvariantCulture);
        }

        /// <summary>A .vox of the given seconds: the header, then one segment of a 500 Hz tone.</summary>
        public static void WriteTone(string path, int seconds)
        {
            var voice = new byte[Math.Max(seconds, 1) * VoiceBytesPerSecond];
            for (var i = 0; i < voice.Length; i++)
            {
                voice[i] = (byte)(128 + 100 * Math.Sin(2 * Math.PI * 500 * i / VoiceBytesPerSecond));
            }
            WriteVox(path, voice);
        }

        /// <summary>The voice data of a .vox written by <see cref="WriteVox"/>.</summary>
        public static byte[] ReadVoice(string path)
        {
            return File.ReadAllBytes(path).Skip(AudioFileHeader.headerLength).ToArray();
        }

        /// <summary>A .vox holding the voice data as its one segment.</summary>
        public static void WriteVox(string path, byte[] voice)
        {
            var header = new AudioFileHeader { FirstSeg = 0, LastSeg = 0, FirstFreeSeg = 1, TotVoiceLen = voice.Length, EndOfFile = voice.Length, FirstBookMark = -1, LastBookMark = -1, FirstFreeBookMark = 0 };
            header.Segments[0] = new AudioFileSegment { StartLocation = AudioFileHeader.headerLength, Length = voice.Length, NextSegment = -1, PreviousSegment = -1 };
            using (var output = File.Create(path))
            {
                var headerBytes = new StructBinarySerializer().Serialize(header);
                output.Write(headerBytes, 0, headerBytes.Length);
                output.Write(voice, 0, voice.Length);
            }
        }

        private static void Join(Dictionary<string, object> view, Dictionary<string, object> row)
        {
            if (row == null)
            {
                return;
            }
            foreach (var pair in row)
            {
                if (!view.ContainsKey(pair.Key))
                {
                    view[pair.Key] = pair.Value;
                }
            }
        }

        private static List<Dictionary<string, object>> ReadCsv(string path)
        {
            var lines = File.ReadAllLines(path, Encoding.UTF8).Where(line => line.Length > 0).Select(SplitCsv).ToList();
            return lines.Skip(1).Select(values =>
            {
                var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < lines[0].Count; i++)
                {
                    row[lines[0][i]] = i < values.Count ? values[i] : string.Empty;
                }
                return row;
            }).ToList();
        }

        /// <summary>One CSV line: fields split at commas, a field in double quotes may hold commas and "".</summary>
        private static List<string> SplitCsv(string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                {
                    field.Append(c);
                }
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
