/*
 * Round-trips a TypistConfiguration through two configuration mappings and checks what reaches
 * storage. The registry test takes the map model from TypistConfigurationRegistryMap and points
 * its BaseKeyPath at a new key under the current user. It then serializes, inspects the raw key
 * values, and deserializes into a fresh object. The files test does the same with TypistFilesMap
 * and a temporary folder, checking the text written to Scripts.xml. Each test removes what it
 * created in a finally block, so a failed assertion still cleans up.
 */
using System;
using System.IO;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Configuration;
using Drabetia.Dictation.Data.Configuration.Mappings;
using Microsoft.Win32;
using Xunit;

namespace DrabeTia.Tests.Data
{
    public class ConfigurationMapTests
    {
        [Fact]
        public void TypistSettingsAreStoredInTheRegistryThroughTheTypistMapAndReadBack()
        {
            var mapModel = new TypistConfigurationRegistryMap().GetMapModel();
            // A GUID suffix gives each run its own key, so values left by an earlier run cannot
            // satisfy the reads below.
            var keyPath = @"SOFTWARE\DrabeTiaTests\" + Guid.NewGuid().ToString("N");
            mapModel.BaseKeyPath = keyPath;
            var serializer = new ConfigurationRegistrySerializer(mapModel, new RegistryMapSerializer());
            try
            {
                var saved = new TypistConfiguration
                {
                    UserId = 3000, SecurityCode = "1234", AllowedOfflineAccess = true, AllowedToManage = 2,
                    AutoHideProperties = true, SpeechKitPartnerCode = "partner", DrabeTiaURL = "http://127.0.0.1/drabetia"
                };
                serializer.Serialize(saved);

                using (var key = Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    // AutoHideProperties is stored under the value name
                    // AlwaysHidePropertiesWindow, not under its property name.
                    Assert.NotNull(key.GetValue("AlwaysHidePropertiesWindow"));
                    // The raw stored security and partner codes differ from the plain text, yet
                    // Deserialize still returns the originals below.
                    Assert.NotEqual("1234", key.GetValue("SecurityCode"));
                    Assert.NotEqual("partner", key.GetValue("SpeechKitPartnerCode"));
                    // DrabeTiaURL is not written at all, so it comes back null even though it was
                    // set before saving.
                    Assert.Null(key.GetValue("DrabeTiaURL"));
                }

                var loaded = new TypistConfiguration();
                serializer.Deserialize(loaded);
                Assert.Equal(new object[] { 3000, "1234", true, 2, true, "partner", null },
                    new object[] { loaded.UserId, loaded.SecurityCode, loaded.AllowedOfflineAccess, loaded.AllowedToManage,
                        loaded.AutoHideProperties, loaded.SpeechKitPartnerCode, loaded.DrabeTiaURL });
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
                // The false argument makes a missing key no error; LocalMachine is cleared too,
                // and an access denial there is ignored.
                try { Registry.LocalMachine.DeleteSubKeyTree(keyPath, false); } catch (UnauthorizedAccessException) { }
            }
        }

        [Fact]
        public void TypistScriptsAreStoredInScriptsXmlWithWindowsLineEndings()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            var mapModel = new TypistFilesMap().GetMapModel();
            // BasePath is a delegate; ignoring its argument sends every mapped file into the
            // temporary folder.
            mapModel.BasePath = _ => folder;
            mapModel.OverwriteExistingFiles = _ => true;
            var serializer = new FilesConfigurationSerializer(new FileSerializer(), mapModel);
            try
            {
                serializer.Serialize(new TypistConfiguration { TypistScripts = "<Scripts>\n<Script />\n</Scripts>" });

                // The "\n" breaks are written as "\r\n", and reading back gives the converted
                // text, not the string that was saved.
                Assert.Equal("<Scripts>\r\n<Script />\r\n</Scripts>", File.ReadAllText(Path.Combine(folder, "Scripts.xml")));
                var loaded = new TypistConfiguration();
                serializer.Deserialize(loaded);
                Assert.Equal("<Scripts>\r\n<Script />\r\n</Scripts>", loaded.TypistScripts);
            }
            finally
            {
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
