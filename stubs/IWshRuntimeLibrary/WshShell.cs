// Stand-in for the Windows Script Host shell's shortcuts (IWshRuntimeLibrary): there is no
// Windows shell here, so a shortcut is saved as a small text file naming its target.
namespace IWshRuntimeLibrary
{
    using System.IO;

    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Description { get; set; }
        int WindowStyle { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShellClass
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string fullName)
            {
                FullName = fullName;
            }

            public string FullName { get; private set; }
            public string TargetPath { get; set; }
            public string Description { get; set; }
            public int WindowStyle { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new[]
                {
                    "[Shortcut]",
                    "TargetPath=" + TargetPath,
                    "Description=" + Description,
                    "WindowStyle=" + WindowStyle,
                    "WorkingDirectory=" + WorkingDirectory
                });
            }
        }
    }
}
