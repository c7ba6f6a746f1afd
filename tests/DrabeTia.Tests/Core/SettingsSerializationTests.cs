/*
 * Saves one settings object to both the registry and an XML config file through the aggregate
 * serializer, then reads each source back on its own. Two maps describe the same Settings class:
 * the registry map renames UserName and encrypts Password, while the XML map puts OnLine in
 * application scope and leaves Password out. The separate enum tests check the Languages type
 * converter's string round trip and its list of standard values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Core.Services.Serialization;
using Drabetia.Dictation.Data.Enums;
using Microsoft.Win32;
using Xunit;

namespace DrabeTia.Tests.Core
{
    public class SettingsSerializationTests
    {
        public enum Speed { Slow, Fast }

        public class Settings
        {
            public string UserName { get; set; }
            public int Volume { get; set; }
            public bool OnLine { get; set; }
            public Speed Speed { get; set; }
            public string Password { get; set; }
        }

        private class SettingsRegistryMap : RegistryMap<Settings>
        {
            public SettingsRegistryMap(string keyPath)
            {
                BaseKeyPath(keyPath);
                DefaultLocation(RegistryLocation.CurrentUser);
                // UserName is stored under the value name "User", which the registry assertion
                // reads.
                Map(x => x.UserName).WithName("User");
                Map(x => x.Volume);
                Map(x => x.OnLine);
                Map(x => x.Speed);
                // Password is stored encrypted, so its raw registry value must differ from the
                // plain text while reading it back restores it.
                Map(x => x.Password).Encrypt(17);
            }
        }

        private class SettingsXmlMap : XmlMap<Settings>
        {
            public SettingsXmlMap()
            {
                // The class name must match the Client.Settings elements in the config file.
                DefaultClassName("Client.Settings");
                Map(x => x.UserName);
                Map(x => x.Volume);
                // OnLine belongs to the applicationSettings section and the others to
                // userSettings. Password is not mapped here, so it comes back null from XML.
                Map(x => x.OnLine).InScope(SettingScope.Application);
                Map(x => x.Speed);
            }
        }

        [Fact]
        public void SettingsAreWrittenAndReadBackThroughTheRegistryAndXmlSerializers()
        {
            // A new key under a GUID ("N" format: 32 hex digits, no dashes) keeps runs apart, and
            // the finally block removes it.
            var keyPath = @"Software\DrabeTiaTests\" + Guid.NewGuid().ToString("N");
            var configFile = Path.GetTempFileName();
            // The file starts with values different from those saved (x, 0, Slow, False), so
            // reading back "typist", 7, Fast and True proves the write replaced them.
            File.WriteAllText(configFile,
                "<configuration><userSettings><Client.Settings>" +
                "<setting name='UserName'><value>x</value></setting>" +
                "<setting name='Volume'><value>0</value></setting>" +
                "<setting name='Speed'><value>Slow</value></setting>" +
                "</Client.Settings></userSettings><applicationSettings><Client.Settings>" +
                "<setting name='OnLine'><value>False</value></setting>" +
                "</Client.Settings></applicationSettings></configuration>");
            var xmlModel = new SettingsXmlMap().GetMapModel();
            xmlModel.Filename = configFile;
            var serializer = new ConfigurationAggregateSerializer(
                new ConfigurationRegistrySerializer(new SettingsRegistryMap(keyPath).GetMapModel(), new RegistryMapSerializer()),
                new ConfigurationXmlSerializer(new XmlMapSerializer(), xmlModel));
            try
            {
                var saved = new Settings { UserName = "typist", Volume = 7, OnLine = true, Speed = Speed.Fast, Password = "secret" };
                // Both sources are written in one call by combining the flags.
                serializer.Serialize(saved, ConfigurationSource.Registry | ConfigurationSource.Xml);

                using (var key = Registry.CurrentUser.OpenSubKey(keyPath))
                {
                    Assert.Equal("typist", key.GetValue("User"));
                    Assert.NotEqual("secret", key.GetValue("Password"));
                }

                var fromRegistry = new Settings();
                serializer.Deserialize(fromRegistry, ConfigurationSource.Registry);
                Assert.Equal(new object[] { "typist", 7, true, Speed.Fast, "secret" },
                    new object[] { fromRegistry.UserName, fromRegistry.Volume, fromRegistry.OnLine, fromRegistry.Speed, fromRegistry.Password });

                var fromXml = new Settings();
                serializer.Deserialize(fromXml, ConfigurationSource.Xml);
                Assert.Equal(new object[] { "typist", 7, true, Speed.Fast, null },
                    new object[] { fromXml.UserName, fromXml.Volume, fromXml.OnLine, fromXml.Speed, fromXml.Password });
            }
            finally
            {
                // With false, no exception is thrown if the key was never created.
                Registry.CurrentUser.DeleteSubKeyTree(keyPath, false);
                File.Delete(configFile);
            }
        }

        [Fact]
        public void EnumSettingWithoutANameIsWrittenInEnglishAsItsNumberAndReadBack()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Languages));

            // The number 12 is written as the digits "12" in the en culture and parsed back to the
            // same value.
            var text = converter.ConvertToString(null, CultureInfo.GetCultureInfo("en"), (Languages)12);

            Assert.Equal("12", text);
            Assert.Equal((Languages)12, converter.ConvertFromString(text));
        }

        [Fact]
        public void EnumSettingOffersItsValuesToChooseFrom()
        {
            var converter = TypeDescriptor.GetConverter(typeof(Languages));

            // The converter's standard values must include Languages.Fr.
            Assert.Contains(Languages.Fr, converter.GetStandardValues().Cast<Languages>());
        }
    }
}
