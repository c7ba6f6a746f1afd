/*
 * Saves string properties of a model as individual text files and reads them back. Paths come from
 * the map model's BasePath callback joined with each property's Filename. OverwriteExistingFiles
 * decides whether existing files are replaced, and both callbacks receive the model itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class FileSerializer
    {
        private static readonly TraceSource trace = new TraceSource("ClientSettings");
        /// <summary>
        /// Alternatives are tried left to right, so "\r\n" is matched as one ending before the
        /// single-character cases; for example, "a\nb\r\nc" becomes "a\r\nb\r\nc".
        /// </summary>
        private static readonly Regex normalizeLineEndings = new Regex(@"\r\n|\n\r|&#10;&#13;|&#13;|\n|\r", RegexOptions.Multiline);

        public void Serialize<T>(FileMapModel mapModel, T model)
        {
			if (mapModel == null) throw new ArgumentNullException("mapModel");
			if (model == null) throw new ArgumentNullException("model");

            foreach (FileMapPropertyMetadata property in mapModel.Properties)
            {
				// The cast means every mapped property must be a string; whitespace-only values
				// are skipped just like empty ones.
				var value = (string)property.PropertyInfo.GetValue(model, null);

				if (string.IsNullOrWhiteSpace(value)) continue;	// don't save empty strings

                string fileName = Path.Combine(mapModel.BasePath(model), property.Filename);
                if (!File.Exists(fileName) || mapModel.OverwriteExistingFiles(model))
                {
                    var directory = new DirectoryInfo(Path.GetDirectoryName(fileName));
                    if (!directory.Exists)
                    {
                        directory.Create();
                    }

                    if (property.FixLineEndings) {
                        value = normalizeLineEndings.Replace(value, "\r\n");
                    }
                    File.WriteAllText(fileName, value);
                }
            }
        }

        public TModel Deserialize<TModel>(FileMapModel mapModel, TModel model)
        {
			if (mapModel == null) throw new ArgumentNullException("mapModel");
			if (model == null) throw new ArgumentNullException("model");

            foreach (FileMapPropertyMetadata property in mapModel.Properties)
            {
                // Failures from the path callback, the file read or the property setter are
                // traced, and the next property is still processed. A missing file leaves the
                // property unchanged.
                try
                {
                    string fileName = Path.Combine(mapModel.BasePath(model), property.Filename);
                    if (!File.Exists(fileName))
                    {
                        continue;
                    }
                    var value = File.ReadAllText(fileName);
                    property.PropertyInfo.SetValue(model, value, null);
                }
                catch (Exception x)
                {
                    trace.TraceEvent(TraceEventType.Error, 0, "Couldn't deserialize property '{0}' from '{1}': " + x,
                                     property.PropertyInfo.Name, property.PropertyInfo.DeclaringType);
                }
                
            }
            // Returns the same instance it was given, updated in place.
            return model;
        }
    }
}
