/*
 * Reads, writes and removes "add" entries under the appSettings element of an XML file at a path
 * given once to the constructor. Each public method loads the file from disk again, so no parsed
 * document is kept between calls and each call sees what is on disk at that moment. WriteSetting
 * and RemoveSetting save the whole document back to the same path at once, so their changes
 * persist without any further call.
 */
namespace DrabeTia.Libraries.Utility
{
    using System;
    using System.IO;
    using System.Xml;

    public class ConfigWriter
    {
        private string _configPath = string.Empty;

        public ConfigWriter(string configPath)
        {
            this._configPath = configPath;
        }

        private XmlDocument LoadConfigDocument()
        {
            XmlDocument doc = null;
            try
            {
                doc = new XmlDocument();
                // With no resolver, external resources such as DTDs or entities referenced by the
                // file are not fetched while loading.
                doc.XmlResolver = null;
                doc.Load(GetConfigFilePath());
                return doc;
            }
            catch (FileNotFoundException ex)
            {
                // Only a missing file is wrapped here; any other load error, such as bad XML or a
                // missing folder, propagates unchanged.
                throw new Exception("No configuration file found.", ex);
            }
        }

        private string GetConfigFilePath()
        {
            return this._configPath;
        }
        private XmlNode GetAppSettingsNode(XmlDocument doc)
        {
            XmlNode node = doc.SelectSingleNode("//appSettings");

            if (node == null)
                throw new InvalidOperationException("appSettings section not found in config file.");

            return node;
        }

        private XmlElement GetKey(XmlNode node, string key)
        {
            // The leading // searches the whole document, not only below node, so the first "add"
            // with this key anywhere in the file is returned, or null if none matches.
            XmlElement key1 = (XmlElement)node.SelectSingleNode(string.Format("//add[@key='{0}']", key));
            return key1;
        }


        public string GetSetting(string key)
        {
            XmlDocument doc = LoadConfigDocument();

            XmlNode node = GetAppSettingsNode(doc);

            try
            {
                XmlElement key1 = GetKey(node, key);
                // When the key is absent key1 is null, so this throws a NullReferenceException.
                return key1.GetAttribute("value");
            }
            catch
            {
                throw;
            }

        }

        public void WriteSetting(string key, string value)
        {
            XmlDocument doc = LoadConfigDocument();

            XmlNode node = GetAppSettingsNode(doc);

            try
            {
                XmlElement key1 = GetKey(node, key);
                // An existing entry is updated in place; otherwise a new one is appended as the
                // last child of appSettings.
                if (key1 != null)
                    key1.SetAttribute("value", value);
                else
                {
                    key1 = doc.CreateElement("add");
                    key1.SetAttribute("key", key);
                    key1.SetAttribute("value", value);
                    node.AppendChild(key1);
                }
                doc.Save(GetConfigFilePath());
            }
            catch
            {
                throw;
            }
        }

        public void RemoveSetting(string key)
        {
            XmlDocument doc = LoadConfigDocument();

            XmlNode node = GetAppSettingsNode(doc);

            try
            {
                node.RemoveChild(GetKey(node, key));
                doc.Save(GetConfigFilePath());
            }
            catch (NullReferenceException e)
            {
                throw new Exception(string.Format("The key {0} does not exist.", key), e);
            }
        }
    }

}
