namespace ImportToMobileWebServiceAddIn
{
    // Using directives.

    using System;

    /// <summary>
    /// Stores audio file data.
    /// </summary>
    public class AudioFile
    {
        //Instance fields. 

        /// <summary>
        /// The author id value.
        /// </summary>
        private int authorId = -1;

        /// <summary>
        /// The department id value.
        /// </summary>
        private int departmentId = -1;

        /// <summary>
        /// The file extension.
        /// </summary>
        private string fileExtension = string.Empty;

        /// <summary>
        /// Stores the File name
        /// </summary>
        private string fileName = String.Empty;

        /// <summary>
        /// Stores the file path value.
        /// </summary>
        private string filePath = String.Empty;

        /// <summary>
        /// Stores the file path + file name value.
        /// </summary>
        private string filePathAndNameToImport = string.Empty;

        /// <summary>
        /// Stores if a file should not be imported.
        /// </summary>
        private bool importFile = true;

        /// <summary>
        /// If set, a job log of this number will be added as a linked job to this file during import.
        /// </summary>
        private int jobNumber = -1;

        /// <summary>
        /// The job type id value.
        /// </summary>
        private int jobtypeId = -1;

        /// <summary>
        /// The file modified date.
        /// </summary>
        private DateTime modifiedDate = DateTime.MinValue;

        /// <summary>
        /// Stores the notes.
        /// </summary>
        private string notes = string.Empty;

        /// <summary>
        /// The file password.
        /// </summary>
        private string password = string.Empty;

        /// <summary>
        /// The file priority value.
        /// </summary>
        private int priority = 1;

        /// <summary>
        /// The status of the file to be set on import.
        /// </summary>
        private JobStatus targetStatus = JobStatus.wsStatusWaitForTyping;

        /// <summary>
        /// The typist id value.
        /// </summary>
        private int typistId = -1;

        /// <summary>
        /// The first user defined value.
        /// </summary>
        private string user1 = string.Empty;

        /// <summary>
        /// The second user defined value.
        /// </summary>
        private string user2 = string.Empty;

        /// <summary>
        /// The third user defined value.
        /// </summary>
        private string user3 = string.Empty;

        /// <summary>
        /// The fourth user defined value.
        /// </summary>
        private string user4 = string.Empty;

        /// <summary>
        /// The fifth user defined value.
        /// </summary>
        private string user5 = string.Empty;

        /// <summary>
        /// The attachments.
        /// </summary>
        private string attachments = string.Empty;

        // Constructors.

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioFile"/> class. 
        /// Initializes a new instance of the AudioFile class.
        /// </summary>
        public AudioFile()
        {
        }

        // Instance properties.

        /// <summary>
        /// Gets or sets the Attachments.
        /// </summary>
        public string Attachments
        {
            get
            {
                return this.attachments;
            }

            set
            {
                // Null replaces the empty-string default here. None of the string setters in this
                // class check for null, so after assignment a caller cannot assume a non-null
                // value.
                this.attachments = value;
            }
        }

        /// <summary>
        /// Gets or sets the AuthorId.
        /// </summary>
        public int AuthorId
        {
            get
            {
                // Starts at -1, as do DepartmentId, JobtypeId, TypistId and JobNumber.
                return this.authorId;
            }

            set
            {
                // Any int is stored unchecked, so -1 can be assigned back, as can zero or other
                // negatives.
                this.authorId = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the file is Completed.
        /// </summary>
        public bool Completed { get; set; }

        /// <summary>
        /// Gets or sets whether the file is Confidential.
        /// </summary>
        public bool Confidential { get; set; }

        /// <summary>
        /// Gets or sets the DepartmentId.
        /// </summary>
        public int DepartmentId
        {
            get
            {
                return this.departmentId;
            }

            set
            {
                this.departmentId = value;
            }
        }

        /// <summary>
        /// Gets or sets the Email.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets whether the file is Encrypted
        /// </summary>
        public bool Encrypted { get; set; }

        /// <summary>
        /// Gets or sets the FileExtension.
        /// </summary>
        public string FileExtension
        {
            get
            {
                // Kept apart from FileName. Neither setter derives one from the other, so both
                // must be set when a file is described.
                return this.fileExtension;
            }

            set
            {
                this.fileExtension = value;
            }
        }

        /// <summary>
        /// Gets or sets the Filename.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the file path.
        /// </summary>
        public string FilePath
        {
            // Stored on its own. Setting it does not update FilePathAndNameToExport.
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        /// <summary>
        /// Gets or sets the file path + file name value.
        /// </summary>
        public string FilePathAndNameToExport
        {
            get
            {
                // Reads and writes the filePathAndNameToImport field. It starts empty and is never
                // rebuilt from FilePath and FileName, so changing those leaves this value as it
                // was.
                return this.filePathAndNameToImport;
            }

            set
            {
                this.filePathAndNameToImport = value;
            }
        }

        /// <summary>
        /// Gets or sets the FileSize.
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets the ImportFile.
        /// </summary>
        public bool ImportFile
        {
            get
            {
                // True by default, so every file is included unless a caller clears it.
                return this.importFile;
            }

            set
            {
                this.importFile = value;
            }
        }

        /// <summary>
        /// Gets or sets the JobNumber.
        /// </summary>
        public int JobNumber
        {
            get
            {
                // Stays -1 until assigned. The setter treats -1 like any other number.
                return this.jobNumber;
            }

            set
            {
                this.jobNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the JobtypeId.
        /// </summary>
        public int JobtypeId
        {
            get
            {
                return this.jobtypeId;
            }

            set
            {
                this.jobtypeId = value;
            }
        }

        /// <summary>
        /// Gets or sets the ModifiedDate.
        /// </summary>
        public DateTime ModifiedDate
        {
            get
            {
                // Holds DateTime.MinValue until assigned. Nothing in this class reads the date
                // from the file itself.
                return this.modifiedDate;
            }

            set
            {
                this.modifiedDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the Notes.
        /// </summary>
        public string Notes
        {
            get
            {
                return this.notes;
            }

            set
            {
                this.notes = value;
            }
        }

        /// <summary>
        /// Gets or sets the Priority.
        /// </summary>
        public int Priority
        {
            get
            {
                // Defaults to 1 and is stored without any range check.
                return this.priority;
            }

            set
            {
                this.priority = value;
            }
        }

        /// <summary>
        /// Gets or sets the RemoveAfterImport.
        /// </summary>
        public bool RemoveAfterImport { get; set; }

        /// <summary>
        /// Sim has no initializer, so, like Email, it is null until assigned. The string fields, by
        /// contrast, start empty. RemoveAfterImport likewise starts false here and does not read
        /// the RemoveAfterImport setting.
        /// </summary>
        public string Sim { get; set; }

        /// <summary>
        /// Gets or sets the TargetStatus.
        /// </summary>
        public JobStatus TargetStatus
        {
            get
            {
                // Holds JobStatus.wsStatusWaitForTyping until a caller picks another status.
                return this.targetStatus;
            }

            set
            {
                this.targetStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets the TypistId.
        /// </summary>
        public int TypistId
        {
            get
            {
                return this.typistId;
            }

            set
            {
                this.typistId = value;
            }
        }

        /// <summary>
        /// Gets or sets the User1.
        /// </summary>
        public string User1
        {
            get
            {
                // User1 to User5 each start empty and are stored as given, with no length or
                // content check.
                return this.user1;
            }

            set
            {
                this.user1 = value;
            }
        }

        /// <summary>
        /// Gets or sets the User2.
        /// </summary>
        public string User2
        {
            get
            {
                return this.user2;
            }

            set
            {
                this.user2 = value;
            }
        }

        /// <summary>
        /// Gets or sets the User3.
        /// </summary>
        public string User3
        {
            get
            {
                return this.user3;
            }

            set
            {
                this.user3 = value;
            }
        }

        /// <summary>
        /// Gets or sets the User4.
        /// </summary>
        public string User4
        {
            get
            {
                return this.user4;
            }

            set
            {
                this.user4 = value;
            }
        }

        /// <summary>
        /// Gets or sets the User5.
        /// </summary>
        public string User5
        {
            get
            {
                return this.user5;
            }

            set
            {
                this.user5 = value;
            }
        }
    }
}
