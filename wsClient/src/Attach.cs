/*
 * Wraps a late-bound attachment component for the client. The constructor resolves a type
 * registered under the ProgID wsiAttach.Attachments, falls back to a type loaded from an assembly
 * beside the application, and creates one instance of it. OpenAttachment, SupportsAttachments and
 * SelectAttachment each forward to that instance through reflection. The constructor must
 * therefore succeed before any of them is called.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    [ComVisible(true)]
    public class Attach
    {        
        /// <summary>
        /// The component instance created in the constructor; every forwarding method invokes
        /// members on it.
        /// </summary>
        private object attach;
        /// <summary>
        /// Type used for every InvokeMember call; it comes either from the ProgID lookup or from
        /// the fallback assembly.
        /// </summary>
        private Type attachType;

        public Attach()
        {
            try
            {
                Logger.Debug("Getting the custom-registered type for wsiAttach.Attachments. A custom Attach assembly must be com-visible.");
                attachType = DrabeTia.Client.Shared.ComTypes.GetTypeFromProgID("wsiAttach.Attachments");
                // A null result means nothing is registered under the ProgID, so the built-in
                // implementation is loaded from the application base directory instead.
                if (attachType == null)
                {
                    Logger.Debug("We could not find a registered com library with a progId wsiAttach.Attachments.");
                    Logger.Debug("Getting the default type for wsiAttach.Attachments");
                    string wscribeCore = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drabetia.Dictation.Client.Attach.dll");
                    Assembly assembly = Assembly.LoadFrom(wscribeCore);
                    attachType = assembly.GetType("Drabetia.Dictation.Client.Attach.Attachments");
                }
                Logger.Debug("Creating an instance of wsiAttach.Attachments");
                attach = Activator.CreateInstance(attachType);
            }
            catch (Exception)
            {
                // The bare throw passes any lookup, load or creation failure to the caller with
                // its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Get the extension type and path for the zip file that has been selected as an attachment.
        /// Returns a new zip file path.
        /// </summary> 
        public string OpenAttachment(string zipFilePath)
        {
            string ret = string.Empty;
            object[] args = { zipFilePath };
            Logger.Debug("Calling the OpenAttachment function of wsiAttach.Attachments");

            // The as-string cast yields null instead of throwing when the component returns
            // something other than a string.
            ret = attachType.InvokeMember("OpenAttachment", BindingFlags.InvokeMethod, null, attach, args) as string;
            Logger.Debug("Attachment opened, return value: {0}", ret);
            

            return ret;
        }

        /// <summary>
        /// Returns true if this is a drabetia version that supports attachments
        /// </summary>
        public bool SupportsAttachments()
        {
            bool ret = false;
            object[] args = new object[0];
            Logger.Debug("Calling the SupportsAttachments function of wsiAttach.Attachments");

            // Read with GetProperty, so the component must expose SupportsAttachments as a
            // property; the unboxing cast throws if it returns null or a non-bool value.
            ret = (bool)attachType.InvokeMember("SupportsAttachments", BindingFlags.GetProperty, null, attach, args);
            Logger.Debug("Called SupportsAttachments, return value: {0}", ret);

            return ret;
        }

        /// <summary>
        /// Attaches the zip file of the attachment details if we receive them in the WSPatient tag.
        /// </summary>
        public string SelectAttachment(object attachmentDetails)
        {
            string ret = string.Empty;
            object[] args = new object[1];
            args[0] = attachmentDetails;
            
            // Marks the single argument as passed by reference so the COM binder can treat it as
            // an in/out parameter.
            ParameterModifier[] modifiers = { new ParameterModifier(1) };
            modifiers[0][0] = true;
            Logger.Debug("Calling the SelectAttachment function of wsiAttach.Attachments");

            ret = attachType.InvokeMember("SelectAttachment", BindingFlags.InvokeMethod, null, attach, args, modifiers, null, null) as string;
            Logger.Debug("Called SelectAttachment, return value: {0}", ret);

            return ret;
        }
    }
}
