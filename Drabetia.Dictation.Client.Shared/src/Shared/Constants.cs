namespace DrabeTia.Client.Shared {
    #region Public Enums

    /// <summary>
    /// The Debug and Release values follow on implicitly from Unknown = 0.
    /// </summary>
    public enum BuildConfiguration {
        // A value hasn't been set.
        Unknown = 0,

        // Produce debugging information and don't perform any optimisations.
        Debug,

        // Don't generate debugging information and optimise as much as possible.
        Release,
    }

    #endregion Public Enums

    #region Public Classes

    /// <summary>
    /// These are compile-time constants, so assemblies that use them embed the values at build
    /// time. Changing a value needs those assemblies rebuilt too.
    /// </summary>
    public static class Constants {
        public const string DrabeTiaClientExeName = "wsClient.exe";

        /// <summary>
        /// The file extension '.amr'.
        /// </summary>
        public const string AmrFileExtension = ".amr";

        /// <summary>
        /// The "AT" symbol.
        /// </summary>
        public const string AtSymbol = "@";

        /// <summary>
        /// The file extension '.bu'.
        /// </summary>
        public const string BackupFileExtension = ".bu";

        /// <summary>
        /// The string ',' used to separate a list is CSV format.
        /// </summary>
        public const string CommaSeparator = ",";

        /// <summary>
        /// The default title to use message boxes.
        /// </summary>
        public const string DefaultMessageBoxTitle = "Drabetia";

        /// <summary>
        /// The Olympus file extension '.ds2'.
        /// </summary>
        public const string Dss2FileExtension = ".ds2";

        /// <summary>
        /// The Olympus file extension '.dss'.
        /// </summary>
        public const string DssFileExtension = ".dss";

        /// <summary>
        /// The file extension '.xls'.
        /// </summary>
        public const string ExcelFileExtension = ".xls";

        /// <summary>
        /// The wave file filter used in file dialogs.
        /// </summary>
        public const string FileDialogWaveFileFilter = "WAV files (*.wav)|*.wav";

        /// <summary>
        /// A file dialog filter to show all files.
        /// </summary>
        public const string FilePatternAllFiles = "*.*";

        /// <summary>
        /// The file pattern '*.xml'.
        /// </summary>
        public const string FilePatternXmlFiles = "*.xml";

        /// <summary>
        /// The key name and the value are the same string. It reads as a setting key, not as a
        /// setting that is switched on.
        /// </summary>
        public const string IgnoreSSLCertificateWarnings = "IgnoreSSLCertificateWarnings";

        /// <summary>
        /// Default username to use when emailing job notification emails.
        /// </summary>
        public const string JobNotificationEmailFromUsername = "drabetia";

        /// <summary>
        /// Create jobs format for job number is 00000000.
        /// </summary>
        /// This is the default format to use throughout the system for displaying a job number.
        public const string JobNumberFormat = "00000000";

        /// <summary>
        /// Abbreviation for 'Kilobytes'.
        /// </summary>
        public const string KiloBytesAbbreviation = "KB";

        /// <summary>
        /// The system 'newline'.
        /// </summary>
        public const string Newline = "\n";

        /// <summary>
        /// The file extension '.rtf'.
        /// </summary>
        public const string RtfFileExtension = ".rtf";

        /// <summary>
        /// The Philips file extension '.sm'.
        /// </summary>
        public const string SmFileExtension = ".sm";

        /// <summary>
        /// The space character ' '.
        /// </summary>
        public const string SpaceString = " ";

        /// <summary>
        /// Spell time dictionary file name to use.
        /// </summary>
        public const string SpellTimeDictionaryFileName = "dict35.d";

        /// <summary>
        /// Spell time license key that is passed to the spell time .dll.
        /// </summary>
        public const string SpellTimeLicenseKey = "SPELLTIME-LICENSE-KEY";

        /// <summary>
        /// Tern license key that is passed to the tern .dll.
        /// </summary>
        public const string TernLicenseKey = "TERN-LICENSE-KEY";

        /// <summary>
        /// The folder name that holds user working folders.
        /// </summary>
        public const string UserWorkingDirectoryName = "Users";

        /// <summary>
        /// Drabetia reigstry value name for "user working directory".
        /// </summary>
        public const string UserWorkingDirectoryRegistryvalueName = "UserWorkingDirectory";

        /// <summary>
        /// The file extension '.vox'.
        /// </summary>
        public const string VoxFileExtension = ".vox";

        /// <summary>
        /// The file extension '.wav'.
        /// </summary>
        public const string WaveFileExtension = ".wav";

        /// <summary>
        /// The file extension '.idx'.
        /// </summary>
        public const string IdxFileExtension = ".idx";

        /// <summary>
        /// The file extension '.dra'.
        /// </summary>
        public const string DraFileExtension = ".dra";

        /// <summary>
        /// Drabetia AddIn folder name.
        /// </summary>
        public const string DrabeTiaAddInsFolderName = "AddIns";

        /// <summary>
        /// The folder name to use when referring to a drabetia related folder within appdata.
        /// </summary>
        public const string DrabeTiaAppDataFolderName = "DrabeTia";

        /// <summary>
        /// The folder name to use when referring to a drabetia related folder within commonapplicationdata.
        /// </summary>
        public const string DrabeTiaCommonApplicationDataFolderName = "DrabeTia";

        /// <summary>
        /// The folder name to use when referring to a drabetia related folder within commonfiles.
        /// </summary>
        public const string DrabeTiaCommonFilesFolderName = "DrabeTia";

        /// <summary>
        /// Drabetia general registry key.
        /// </summary>
        public const string DrabeTiaGeneralRegistryKey = @"SOFTWARE\DrabeTia\General";

        /// <summary>
        /// Drabetia user working directory registry key.
        /// </summary>
        public const string UserWorkingDirectoryRegistryKey = @"SOFTWARE\DrabeTia\General\UserWorkingDirectory";

        /// <summary>
        /// Registry key for drabetia web service url.
        /// </summary>
        public const string DrabeTiaServerUrlRegistryKey = @"SOFTWARE\DrabeTia\General\DrabeTiaURL";

        /// <summary>
        /// The file extension '.docx'.
        /// </summary>
        public const string WordFileExtension = ".docx";

        /// <summary>
        /// A registry value name, as opposed to the full key paths above that include
        /// SOFTWARE\DrabeTia\General.
        /// </summary>
        public const string WorkingDirectoryRegistryValueName = "WorkingDirectory";

        /// <summary>
        /// A registry value name, not a path. It is read under a key defined elsewhere in this
        /// class.
        /// </summary>
        public const string RoamingPathRegistryValueName = "RoamingPath";

        /// <summary>
        /// Used as a name, not as a file name or extension.
        /// </summary>
        public const string GlobalCommands = "GlobalCommands";

        /// <summary>
        /// This name already includes its extension, unlike the separate extension constants in
        /// this class.
        /// </summary>
        public const string HotKeysFilename = "HotKeys.xml";

        public const string XmlFileExtension = ".xml";

        public const string XamlFileExtension = ".xaml";

        public const string ZipFileExtension = ".zip";

        /// <summary>
        /// Like the other licence keys here, the value is passed as a literal to its component.
        /// </summary>
        public const string ZipLicense = "ZIP-LICENSE-KEY";

        /// <summary>
        /// The name and the value match, so renaming one without the other breaks lookups by this
        /// key.
        /// </summary>
        public const string HideWaitForDownloadJobForm = "HideWaitForDownloadJobForm";
    }

    #endregion Public Classes
}
