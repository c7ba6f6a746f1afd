/*
 * Persists hot key maps as XML. HotKeyBindings is a serializable dictionary from binding to
 * command. It lists the runtime type of every command in ApplicationCommands.Commands as extra
 * serializer types, so derived command classes can be written and read back.
 * HotKeyBindingsSerializer wraps an XmlSerializer for any class type and converts it to and from
 * strings.
 */
namespace DrabeTia.Client.Events.HotKeys
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;

    using DrabeTia.Client.Commands.Playbar;
    using Drabetia.Dictation.Core.Commands;

    public class HotKeyBindings : SerializableDictionary<HotKeyBinding, CommandBase>
    {
        private IEnumerable<Type> serializationTypes;

        protected override IEnumerable<Type> GetAdditionalTypes()
        {
            // The Select query is cached, not its results, so ApplicationCommands.Commands is read
            // again each time the sequence is enumerated.
            return this.serializationTypes ??
                   (this.serializationTypes = ApplicationCommands.Commands.Values.Select(command => command.GetType()));
        }
    }

    public class HotKeyBindingsSerializer<T> where T : class
    {
        private readonly XmlSerializer serializer;

        public HotKeyBindingsSerializer()
        {
            this.serializer = new XmlSerializer(typeof(T));
        }

        public string Serialize(T bindings)
        {
            var initial = new StringBuilder();

            using (var writer = new StringWriter(initial))
            {
                this.serializer.Serialize(writer, bindings);
                writer.Flush();
                return initial.ToString();
            }
        }

        public T Deserialize(string xml)
        {
            // The as cast yields null when the XML produces an object that isn't a T.
            return this.serializer.Deserialize(new StringReader(xml)) as T;
        }
    }
}
