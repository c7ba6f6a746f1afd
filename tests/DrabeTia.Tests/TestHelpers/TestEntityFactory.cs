/*
 * Builds fixed, fully populated sample entities for tests. Each static method returns a new object
 * filled with literal values, so tests can check against known numbers and change one result
 * without touching another. Author calls Facility to attach a UserLogin that repeats the author's
 * id, email and security code. Job takes an author and a typist group and reads the job type and
 * department from that author. Job reads DateTime.Now once and uses it for every date field, so
 * those dates are equal within one call but differ between calls.
 */
namespace Drabetia.Dictation.Data.TestHelpers
{
    using System;
    using Drabetia.Dictation.Data.Entities;

    /// <summary>
    /// No access modifier, so the class is internal and visible only inside the test assembly.
    /// </summary>
    class TestEntityFactory
    {
        /// <summary>
        /// Department with id 1, a 100-job count and small seconds totals, usable as a known
        /// reference value in assertions.
        /// </summary>
        public static Department Department()
        {
            return new Department
            {
                Id = 1,
                Name = "Central Med Records",
                PrName = 1,
                TotalJobs = 100,
                TotalSeconds = 20,
                BlJobs = 100,
                BlSecs = 5
            };
        }

        /// <summary>
        /// Job type with id 5; ExpectedTurnaroundMinutes of 360 is six hours, and the job keeps
        /// files while its archive, delete and voice-delete day counts (10, 365, 30) are all
        /// populated.
        /// </summary>
        public static JobType JobType()
        {
            return new JobType
            {
                Id = 5,
                Name = "Consult",
                ExpectedTurnaroundMinutes = 360,
                AddPlayback = true,
                ArchiveJobDays = 10,
                ArchiveJobs = true,
                BlJobs = 20,
                BlSeconds = 30,
                DefaultMacro = "Default Macro",
                DoNotDeleteJob = true,
                DeleteJobDays = 365,
                DeleteVoiceDays = 30,
                DeleteVoiceFiles = true,
                Difficulty = (float)5.0,
                NTypistGroup = 1,
                PTypistGroup = 2,
                PrName = 1,
                QEnabled = true,
                QSelect = 100,
                ReviewField = 0,
                SpeechRecognitionContext = "SpeechRecContext",
                TotalJobs = 1000,
                TotalSeconds = 5000,
                UseSpeechRecognition = false,
                UserField1 = new JobTypeUserField()
                {
                    Type = UserFieldType.Numeric, Name = "Medical Record #", Mask = null, GetPrompt = null, SayPrompt = null
                },
                UserField2 = new JobTypeUserField()
                {
                    Type = UserFieldType.Alpha, Name = "Patient Name", Length = 255
                }
            };
        
        }

        /// <summary>
        /// Author with id 1000 and a wide mix of true and false permission flags, so a test can
        /// check individual rights against a known pattern.
        /// </summary>
        public static Author Author()
        {
            var author = new Author
            {
                Id = 1000,
                LastName = "Doe",
                Access = 10,
                AltTypist = null,
                AudioFormat = AudioFormat.SpeexMedium,
                CanChangeDepartment = true,
                CanChangeJobPriority = true,
                CanChangeJobType = true,
                CanChangePassword = false,
                CanChangePostTypeReview = false,
                CanChangePreTypeReview = false,
                CanChangePromptSet = true,
                CanCheckJobStatus = true,
                CanDictateJobs = true,
                CanEditOtherJobs = false,
                CanImportJobs = true,
                CanReviewOtherJobs = true,
                CanChangeJobStatus = false,
                ConfirmDataEntry = true,
                DateLockedOut = DateTime.MinValue,
                DatePasswordChanged = DateTime.MinValue,
                Difficulty = 0.5,
                Email = "jane@doe.example",
                FailedLoginCount = 0,
                FastRewindSpeed = 25,
                Fax = "",
                FirstName = "Jane",
                JobChanges = null,
                JobPriority = AuthorJobPriority.Medium,
                JobRouting = JobRoutingRights.AdvancedJobRouting,
                Keypad = "keypad",
                Language = "en",
                LoggedOn = true,
                LoggedOnComputer = "JDOE-PC",
                Mailbox = 1234,
                Mobile = "02112345678",
                NormalRewindSpeed = 5,
                Notes = "Jane Doe is a doctor",
                NtUser = @"CLINIC\janedoe",
                Pager = "1234",
                PasswordChanged = false,
                WorkPhone = "+64 9 123 45678",
                PhoneKeyMapping = PhoneKeyMapping.Lfh4060,
                PlaybackSpeed = 5,
                PlaybackVolume = 5,
                PostTypeReviewRequired = false,
                PreTypeReviewRequired = true,
                PreferredTypist = null,
                PromptSet = "M",
                Salutation = "Dr",
                SecretaryChangesTimestamp = null,
                SecurityCode = "password1234",
                SpeechRecognitionAcousticAdaptation = false,
                SpeechRecognitionPcUserId = null,
                SpeechRecognitionPhoneUser = null,
                SpeechRecognitionTraining = false,
                UseSpeechRecognition = false,
                Title = "Endocrinology",
                OpenJobs = 0,
            };

            // Built after the author so the login can copy Email, Id and SecurityCode from the
            // finished object; inside the initializer those properties are not yet readable
            // through the author variable.
            var authorLogin = new UserLogin
            {
                EmailAddress = author.Email,
                Facility = Facility(),
                Id = author.Id,
                Password = author.SecurityCode,
                UserType = UserType.Author
            };

            // Attaching the login last links the author and its credentials both ways only from
            // the author side; the login holds no reference back to the author.
            author.Login = authorLogin;

            return author;
        }

        /// <summary>
        /// Group id 1 named "Typist Group 1"; passed to TypistListTypistGroupChangesDto it yields
        /// Id 1, that same name and ChangesOnly 1.
        /// </summary>
        public static TypistGroup TypistGroup()
        {
            return new TypistGroup
            {
                Id = 1,
                Name = "Typist Group 1" 
            };
        }

        /// <summary>
        /// Id 0 is the int default, so this facility's id cannot be told apart from an unset one.
        /// </summary>
        public static Facility Facility()
        {
            return new Facility
            {
                Id = 0,
                Description = "Facility 1",
                Name = "Drabetia Facility"
            };
        }

        /// <summary>
        /// Sets only Id 3000 and the two name parts; passed to TypistForJobDto it gives a name
        /// joined with a single space, with nothing to trim.
        /// </summary>
        public static Typist Typist()
        {
            return new Typist
            {
                Id = 3000,
                FirstName = "Joe",
                LastName = "Bloggs"
            };
        }

        /// <summary>
        /// Throws NullReferenceException when author is null, because author.JobType is read while
        /// the object is being built; a null typistGroup is simply stored.
        /// </summary>
        public static Job Job(Author author, TypistGroup typistGroup)
        {
            // Read once so every date below is identical, which lets tests compare one date field
            // against another exactly.
            var now = DateTime.Now;

            var job = new Job
            {
                JobNumber = 1,
                Status = JobStatus.wsStatusAuthoring,
                Access = 10,
                Source = JobSource.wsSourcePC,
                JobType = author.JobType,
                Typist = null,
                TypingTime = 320,
                Department = author.Department,
                Author = author,
                Password = 1,
                JobLength = 640,
                TypistGroup = typistGroup,
                VoiceDeleted = true,
                Difficulty = 5.8,
                SpeechRecognitionStatus = SpeechRecognitionStatus.wsVRAllFinished,
                JobPath = @"\\netserver\sharedpath$",
                Priority = JobPriority.Normal,
                TargetDateTime = now,
                Attachments = 1,
                OnHold = true,
                UserField1 = "User Field 1",
                UserField2 = "User Field 2",
                UserField3 = "User Field 3",
                UserField4 = "User Field 4",
                UserField5 = "User Field 5",
                Notes = "Notes",
                Hidden = "Hidden data goes in here",
                Uri = "http://localhost/test",
                Retain = true,
                KeyField = "Key Field",
                PreTypeReviewRequired = true,
                PostTypeReviewRequired = true,
                SpeechRecognitionContext = "SR Context",
                SpeechRecognitionUserId = "SR Username",
                SpeechRecognitionAcousticAdaptation = true,
                SpeechRecognitionContextAdaptation = true,
                DateCreated = now,
                DateClosed = now,
                DateReadyForTyping = now,
                DateCompleted = now,
                DateDeleted = now,
                DateStartedTyping = now,
                DateArchived = now,
                DateVoiceDeleted = now,
                Archived = true,
                CurrentPlaybackPosition = 145,
                ReviewCount = 5,
                Cost = 155.50F,
                Drive = 1,
                SplitJob = "Split job info",
                TemplateCharacters = 150,
                DocumentCharacters = 150,
                OpenedByTypist = true,
                Port = "Port String",
                ExportCurrentStatus = JobStatus.wsStatusAuthoring,
                ExportDate = now,
                ExportImported = true,
                ExportSourceFacility = null,
                ExportSourceJobNumber = 1234,
                ExportSourceUpdateRequired = false,
                ExportSourceUrl = "http://exportsource/",
                ExportSpeechRecCurrentStatus = SpeechRecognitionStatus.wsVRFullyCorrected,
                Exported = true
            };

            return job;
        }
    }
}
