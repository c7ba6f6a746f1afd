/*
 * Five upgrade codes, each kept both as a braced GUID string constant and as a Guid parsed from
 * that string.
 */
using System;

namespace Drabetia.Dictation.Data.Constants
{
    public static class Clients
    {
        public const string UpgradeCodeAuthorPlus = "{67CD0BED-C1A0-4B8E-B95E-182A8ADD96BD}";
        public const string UpgradeCodeInternetAuthor = "{AF9DD138-B3F5-4951-8FA8-066F5BC79F97}";
        public const string UpgradeCodeAuthor = "{E76FE450-CA76-4FD0-98D6-358855DD5F0A}";
        public const string UpgradeCodeClient = "{78F4CD1D-6238-4F1A-85C5-D0681D9C24E3}";
        public const string UpgradeCodeImporter = "{FF72A297-E0DE-4883-A15A-56DAE9DF1B47}";

        /// <summary>
        /// These Guid fields are parsed once, when the type is initialized, so a malformed string
        /// would throw when the type is first used; the const strings are inlined by the compiler
        /// and do not trigger that parse.
        /// </summary>
        public static readonly Guid UpgradeCodeAuthorPlusGuid = new Guid(UpgradeCodeAuthorPlus);
        public static readonly Guid UpgradeCodeInternetAuthorGuid = new Guid(UpgradeCodeInternetAuthor);
        public static readonly Guid UpgradeCodeAuthorGuid = new Guid(UpgradeCodeAuthor);
        public static readonly Guid UpgradeCodeClientGuid = new Guid(UpgradeCodeClient);
        public static readonly Guid UpgradeCodeImporterGuid = new Guid(UpgradeCodeImporter);
    }
}
