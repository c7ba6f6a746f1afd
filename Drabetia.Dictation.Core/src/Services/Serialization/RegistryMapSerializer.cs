/*
 * Writes a model's mapped properties as registry string values under BaseKeyPath and reads them
 * back, in HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER or both, as chosen by the DefaultLocation flags.
 * Serialize turns each property into a string, using an enum member's Description text when the
 * converter is the localizable enum converter, then optionally encrypts it, runs the serialization
 * transformers and writes the result to every opened key. Deserialize runs the steps in reverse:
 * it reads each key in turn, cuts the string at the first NUL, trims and decrypts it, runs the
 * deserialization transformers, converts it to the property type and sets the property. Both
 * methods dispose their keys in a finally block, and the one MagicNumberEncryption instance is
 * shared by both directions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Security;
using Drabetia.Dictation.Core.Errors;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Core.Services.Mapping;
using Drabetia.Dictation.Core.Services.Security.Cryptography;
using Microsoft.Win32;

namespace Drabetia.Dictation.Core.Services.Serialization
{
    public class RegistryMapSerializer
    {
        /// <summary>
        /// Used only by Deserialize, to log a warning for each property that fails outside the
        /// per-key handling.
        /// </summary>
        private static readonly TraceSource trace = new TraceSource("ClientSettings");
        private readonly MagicNumberEncryption magicNumberEncryption;

        public RegistryMapSerializer()
        {
            this.magicNumberEncryption = new MagicNumberEncryption();
        }

        public void Serialize<TModel>(RegistryMapModel mapModel, TModel model)
        {
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            if (string.IsNullOrWhiteSpace(mapModel.BaseKeyPath))
            {
                throw new ArgumentException("BaseKeyPath must be specified", "BaseKeyPath");
            }

            var keys = new List<RegistryKey>();

            // Security and permission failures on the machine-wide key are swallowed, so a process
            // without rights there still writes the per-user copy; the same failures on the
            // current-user key below are not caught and propagate to the caller.
            if (mapModel.DefaultLocation.HasFlag(RegistryLocation.LocalMachine))
            {
                try
                {
                    // The key is opened for writing and created when missing, so the first save
                    // also builds the key path.
                    var rootKey = Registry.LocalMachine.OpenSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);

                    if (rootKey == null)
                    {
                        rootKey = Registry.LocalMachine.CreateSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                    }

                    keys.Add(rootKey);
                }
                catch (SecurityException)
                {
                    //gobble up security exceptions
                }
                catch (UnauthorizedAccessException)
                {
                    //gobble up permission exceptions
                }
            }

            if (mapModel.DefaultLocation.HasFlag(RegistryLocation.CurrentUser))
            {
                var rootKey = Registry.CurrentUser.OpenSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                if (rootKey == null)
                {
                    rootKey = Registry.CurrentUser.CreateSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadWriteSubTree);
                }

                keys.Add(rootKey);
            }

            // Reached when neither location flag is set, or when only the machine-wide location
            // was requested and opening it failed.
            if (keys.Count == 0)
            {
                throw new Exception("Couldn't load any keys");
            }

            // Only the registry writes are guarded; an exception while reading or converting a
            // property escapes Serialize, and the finally block still disposes every opened key.
            try
            {
                foreach (var propertyMetadata in mapModel.Properties)
                {
                    // Read-only properties are skipped here, while Deserialize instead skips
                    // properties whose accessor cannot write.
                    if (propertyMetadata.IsReadOnly)
                    {
                        continue;
                    }

                    var setValue = propertyMetadata.PropertyInfo.GetValue(model, null);

                    TypeConverter converter;
                    if (propertyMetadata.TypeConverter != null)
                    {
                        // A converter type named in the metadata is built with the property type
                        // as its one constructor argument, as NumericEnumTypeConverter expects, so
                        // such a converter needs a constructor taking a Type.
                        converter = (TypeConverter)Activator.CreateInstance(propertyMetadata.TypeConverter, propertyMetadata.PropertyInfo.PropertyType);
                    }
                    else
                    {
                        converter = propertyMetadata.PropertyInfo.GetTypeConverter();
                    }

                    // The registry value name falls back to the property name when the metadata
                    // gives none.
                    string setName = propertyMetadata.Name ?? propertyMetadata.PropertyInfo.Name;
                    Type type = converter.GetType(); // Returns the actual type of the object referenced by the current instance. 

                    // The converter is recognised by its full type name as a string rather than by
                    // type reference.
                    if (type.FullName == "Drabetia.Dictation.Core.Globalization.LocalizableEnumConverter")
                    {
                        try
                        {
                            // Finds the property's type by full name across every loaded assembly
                            // and takes the first match; if there is none, First throws and the
                            // catch below falls back to the converter.
                            var theType =
                                (from x in AppDomain.CurrentDomain.GetAssemblies()
                                from t in x.GetTypes()
                                where t.FullName == GetSafeString(propertyMetadata.PropertyInfo.PropertyType.FullName)
                                select t).First();

                            // Looks up the enum member named by the value's text. Example: a value
                            // Fast whose member carries [Description("Quick")] is written as
                            // "Quick"; with no attribute, indexing the empty attribute array
                            // throws and the converter's string is written instead, and a value
                            // with no member of that name fails the same way.
                            var enumMembers =  theType.GetMember(GetSafeString(setValue));
                            var memberAttributes = enumMembers[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                            var description = ((DescriptionAttribute)memberAttributes[0]).Description;
                            if (string.IsNullOrEmpty(description))
                            {
                                setValue = converter.ConvertToString(setValue);
                            }
                            else
                            {
                                setValue = description;
                            }
                            
                        }
                        catch
                        {
                            setValue = converter.ConvertToString(setValue);
                        }
                    }
                    else
                    {
                        setValue = converter.ConvertToString(setValue);
                    }

                    // A zero EncryptionNumber means no encryption; a null converted value is
                    // encrypted as the empty string, so an encrypted property is never skipped by
                    // the null check below.
                    if (propertyMetadata.EncryptionNumber != 0)
                    {
                       setValue = this.magicNumberEncryption.Encrypt((setValue ?? string.Empty).ToString(),
                                propertyMetadata.EncryptionNumber); 
                    }

                    // Transformers run in list order, each getting the previous result and the
                    // model; only those whose Direction includes the Serialization bit take part.
                    if (propertyMetadata.Transformers.Count > 0)
                    {
                        foreach (var transformer in propertyMetadata.Transformers)
                        {
                            if ((transformer.Direction & SerializationDirection.Serialization) == SerializationDirection.Serialization)
                            {
                                setValue = transformer.Function(setValue, model);
                            }
                        }
                    }

                    // A null value writes nothing, so whatever the registry already holds under
                    // that name stays in place.
                    if (setValue != null)
                    {
                        // The same value goes to every opened key, and each write's failures are
                        // swallowed separately, so a refused machine-wide write does not stop the
                        // per-user one.
                        foreach (var key in keys)
                        {
                            try
                            {
                                key.SetValue(setName, setValue, RegistryValueKind.String);
                            }
                            catch (SecurityException)
                            {
                                //gobble up security exceptions
                            }
                            catch (UnauthorizedAccessException)
                            {
                                //gobble up permission exceptions
                            }
                            catch (Exception)
                            {
                                //gobble up all other exceptions
                            }
                        }
                    }
                }
            }
            finally
            {
                foreach (var registryKey in keys.Where(registryKey => registryKey != null))
                {
                    registryKey.Dispose();
                }
            }
        }

        /// <summary>
        /// Yields the empty string for null or DBNull and also when the object's ToString throws.
        /// </summary>
        private static string GetSafeString(object src)
        {
            try
            {
                return (((src == DBNull.Value) || ReferenceEquals(src, null)) ? string.Empty : src.ToString());
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// String overload, chosen at compile time for the type name in the query above, while the
        /// boxed enum value goes to the object overload.
        /// </summary>
        private static string GetSafeString(string src)
        {
            try
            {
                return (ReferenceEquals(src, null) ? string.Empty : src.ToString());
            }
            catch
            {
                return string.Empty;
            }
        }

        public TModel Deserialize<TModel>(RegistryMapModel mapModel, TModel model)
        {
            if (mapModel == null)
            {
                throw new ArgumentNullException("mapModel");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            if (string.IsNullOrWhiteSpace(mapModel.BaseKeyPath))
            {
                throw new ArgumentException("BaseKeyPath must be specified", "BaseKeyPath");
            }

            var keys = new List<RegistryKey>();

            if (mapModel.DefaultLocation.Has(RegistryLocation.LocalMachine))
            {
                // OpenSubKey returns null for a missing path and that null is still added, so the
                // count is zero only when neither location flag is set; null keys are skipped
                // inside the loop.
                keys.Add(Registry.LocalMachine.OpenSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadSubTree));
            }

            if (mapModel.DefaultLocation.Has(RegistryLocation.CurrentUser))
            {
                keys.Add(Registry.CurrentUser.OpenSubKey(mapModel.BaseKeyPath, RegistryKeyPermissionCheck.ReadSubTree));
            }

            if (keys.Count == 0)
            {
                throw new Exception("Couldn't load any keys");
            }

            // The logical operation pushed here is popped in the finally block, so it is removed
            // even when a property fails.
            Trace.CorrelationManager.StartLogicalOperation("De-serializing " + model.GetType());
            try
            {
                foreach (var property in mapModel.Properties)
                {
                    try
                    {
                        var getName = property.Name ?? property.PropertyInfo.Name;

                        if (!property.PropertyInfo.CanWrite)
                        {
                            continue;
                        }

                        // Keys are read in order, machine-wide first and then per-user, and each
                        // successful read sets the property again, so when both hold a value the
                        // per-user one wins. A key that lacks the value or fails leaves the
                        // earlier result in place.
                        foreach (var key in keys)
                        {
                            try
                            {
                                if (key == null)
                                {
                                    continue;
                                }

                                var value = key.GetValue(getName);
                                // A missing value leaves the model's current property value
                                // untouched.
                                if (value == null)
                                {
                                    continue;
                                }

                                var valueString = value as string;

                                if (valueString != null)
                                {
                                    //registry strings are actually a char delimited array
                                    //take only the first string in the array
                                    var endPos = valueString.IndexOf('\0');
                                    // Example: a stored "abc\0def " keeps "abc"; text without a
                                    // NUL is kept whole and only trimmed.
                                    if (endPos > -1)
                                    {
                                        valueString = valueString.Substring(0, endPos);
                                    }

                                    //remove leading and trailing white space
                                    valueString = valueString.Trim();

                                    // Decryption runs after trimming, so surrounding whitespace
                                    // never reaches the decryptor; non-string registry values such
                                    // as DWORDs skip this whole block.
                                    if (property.EncryptionNumber != 0)
                                    {
                                        valueString = this.magicNumberEncryption.Decrypt(valueString,
                                            property.EncryptionNumber);
                                    }
                                    
                                    value = valueString;
                                }

                                // Only transformers whose Direction includes the Deserialization
                                // bit run, in list order, each getting the previous result and the
                                // model.
                                if (property.Transformers.Count > 0)
                                {
                                    foreach (var transformer in property.Transformers)
                                    {
                                        if ((transformer.Direction & SerializationDirection.Deserialization) ==
                                            SerializationDirection.Deserialization)
                                        {
                                            value = transformer.Function(value, model);
                                        }
                                    }
                                }

                                //parse value into correct type if required
                                if (value.GetType() != property.PropertyInfo.PropertyType)
                                {
                                    // Conversion happens only when the value's runtime type
                                    // differs from the property type; the value is first turned
                                    // into text, so a DWORD read as an int still parses for a
                                    // property of another type. Without metadata the
                                    // SerializationHelper path is used, which prefers a
                                    // TypeConverter attribute and reads "1" or "0" as a boolean.
                                    if (property.TypeConverter != null)
                                    {
                                        var converter = (TypeConverter) Activator.CreateInstance(property.TypeConverter, property.PropertyInfo.PropertyType);
                                        value = converter.ConvertFromString(value.ToString());
                                    }
                                    else
                                    {
                                        value = property.PropertyInfo.ConvertFromString(value.ToString());
                                    }
                                }

                                // Any failure for this key, including conversion and setter
                                // errors, is swallowed by the catches below, so one bad stored
                                // value does not block the next key or property.
                                property.PropertyInfo.SetValue(model, value, null);
                            }
                            catch (SecurityException)
                            {
                                //gobble up security exceptions
                            }
                            catch (UnauthorizedAccessException)
                            {
                                //gobble up permission exceptions
                            }
                            catch (Exception)
                            {
                                //gobble up other exceptions
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached only for exceptions raised outside the per-key block; the
                        // warning carries the property name, the declaring type and the exception
                        // text.
                        trace.TraceEvent(TraceEventType.Warning, 0, "Couldn't deserialize property '{0}' from '{1}': " + ex, property.PropertyInfo.Name, property.PropertyInfo.DeclaringType);
                    }
                }
            }
            finally
            {
                foreach (var registryKey in keys.Where(registryKey => registryKey != null))
                {
                    registryKey.Dispose();
                }

                Trace.CorrelationManager.StopLogicalOperation();
            }
            return model;
        }
    }
}
