using System;
using DrabeTia.Client.Resources;

namespace DrabeTia.Client.InputDevice
{
    /// <summary>
    /// What a device button does to the job's audio. An action is known by its name, so one read
    /// back from DeviceMapping.xml equals the one in <see cref="Actions"/>.
    /// </summary>
    [Serializable]
    public class Action
    {
        private readonly string name;
        private readonly string complimentaryName;

        public Action(string name, string complimentaryName)
        {
            this.name = name;
            this.complimentaryName = complimentaryName;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>The translated name, e.g. LangStrings.ActionPlayDisplayName for "Play".</summary>
        public string DisplayName
        {
            get { return LangStrings.ResourceManager.GetString("Action" + name + "DisplayName", LangStrings.Culture) ?? name; }
        }

        /// <summary>
        /// The action that undoes this one: the second press of a Toggle button or the release of
        /// a Momentary one. Null when there is none.
        /// </summary>
        public Action ComplimentaryAction
        {
            get { return Actions.Find(complimentaryName); }
        }

        public override bool Equals(object obj)
        {
            var other = obj as Action;
            return other != null && other.name == name;
        }

        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// The actions a device button can be given.
    /// </summary>
    public static class Actions
    {
        public static readonly Action NONE = new Action("None", null);
        public static readonly Action PLAY = new Action("Play", "Pause");
        public static readonly Action PAUSE = new Action("Pause", "Resume");
        public static readonly Action RESUME = new Action("Resume", "Pause");
        public static readonly Action FASTFORWARD = new Action("FastForward", "Stop");
        public static readonly Action FASTREWIND = new Action("FastRewind", "Stop");
        public static readonly Action STOP = new Action("Stop", null);
        public static readonly Action RECORD = new Action("Record", "Stop");

        private static readonly Action[] all = { NONE, PLAY, PAUSE, RESUME, FASTFORWARD, FASTREWIND, STOP, RECORD };

        internal static Action Find(string name)
        {
            return name == null ? null : Array.Find(all, action => action.Name == name);
        }
    }
}
