/*
 * Keeps a compiled script assembly in step with the .cs and .vb sources under a folder and loads
 * it. LoadScriptAssembly finds the newest file among the existing output DLL and every source in
 * all subfolders; when that newest file is a source, it rebuilds that language's files into a Bin
 * subfolder and writes the compiler output to a log there. It then loads the DLL if the file
 * exists. Output paths are fixed in the constructor from the folder and the assembly name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Drabetia.Dictation.Core.Services.Logging;

namespace Drabetia.Dictation.Core.Dynamic
{
    public class ScriptManager
    {
        private const string BuildOutputLog = @"BuildOutput.Log";
        private const string BinaryFolderName = "Bin";
        public string ScriptAssemblyName { get; private set; }
        public string ScriptSourceFolder { get; private set; }
        private string BinaryFolderPath { get; set; }
        public string ScriptAssemblyFileName { get; set; }
        public string BuildOutputLogFileName { get; set; }

        public ScriptManager(string scriptSourceFolder, string scriptAssemblyFileName)
        {
            ScriptAssemblyName = scriptAssemblyFileName;
            ScriptSourceFolder = scriptSourceFolder;
            BinaryFolderPath = Path.Combine(ScriptSourceFolder, BinaryFolderName);
            // For folder "Scripts" and name "Macros" this gives Scripts/Bin/Macros.dll, with the
            // log at Scripts/Bin/BuildOutput.Log.
            ScriptAssemblyFileName = Path.Combine(BinaryFolderPath, ScriptAssemblyName + ".dll");
            BuildOutputLogFileName = Path.Combine(BinaryFolderPath, BuildOutputLog);
        }

        public System.Reflection.Assembly LoadScriptAssembly()
        {
            using (Progress.Log("Loading Script Assembly " + ScriptAssemblyName))
            {
                using (Progress.Log("Checking for changes"))
                {
                    if (!Directory.Exists(ScriptSourceFolder))
                        return null;
                    var vbFileNames = GetVbSourceFiles();
                    var csFileNames = GetCsSourceFiles();
                    var assemblyFiles = GetAssemblyFiles();
                    var allFileNames = assemblyFiles.Concat(csFileNames).Concat(vbFileNames);
                    // The DLL competes with the sources, so a rebuild happens only when a source
                    // was written after it; a.cs saved at 10:05 after Macros.dll at 10:00 triggers
                    // a C# build.
                    var changedFile = GetLastWriteTime(allFileNames);
                    // Null here means no sources and no DLL were found.
                    if (changedFile == null)
                        return null;
                    // Only the newest file's language is rebuilt, and the comparison is exact, so
                    // a file ending ".CS" matches neither branch.
                    if (changedFile.Extension == ".cs")
                        BuildAssembly(csFileNames);
                    if (changedFile.Extension == ".vb")
                        BuildAssembly(vbFileNames);
                }
                // Loading depends only on the file existing, not on the build result, so compile
                // errors are visible only in the log.
                if (!File.Exists(ScriptAssemblyFileName))
                    return null;
                return System.Reflection.Assembly.LoadFile(ScriptAssemblyFileName);
            }
        }

        private void BuildAssembly(IEnumerable<string> fileNames)
        {
            using (Progress.Log("Building Script Assembly " + ScriptAssemblyName))
            {
                // The folder must exist before the compiler writes the DLL there; CreateDirectory
                // does nothing when it already exists.
                Directory.CreateDirectory(BinaryFolderPath);
                System.CodeDom.Compiler.CompilerResults results = DotNetCompiler.BuildAssembly(fileNames, ScriptAssemblyFileName);
                // CreateText overwrites, so the log holds only the latest build's output.
                using (TextWriter writer = File.CreateText(BuildOutputLogFileName))
                {
                    foreach (var outputString in results.Output)
                        writer.WriteLine(outputString);
                }
            }
        }

        private string[] GetAssemblyFiles()
        {
            if (!File.Exists(ScriptAssemblyFileName))
                return new string[0];
            return new[] { ScriptAssemblyFileName };
        }

        private string[] GetVbSourceFiles()
        {
            if (!Directory.Exists(ScriptSourceFolder))
                return new string[0];
            return Directory.GetFiles(ScriptSourceFolder, "*.vb", SearchOption.AllDirectories);
        }

        private string[] GetCsSourceFiles()
        {
            if (!Directory.Exists(ScriptSourceFolder))
                return new string[0];
            return Directory.GetFiles(ScriptSourceFolder, "*.cs", SearchOption.AllDirectories);
        }

        /// <summary>
        /// Keeps a file only when it is strictly newer, so on equal times the earlier one wins;
        /// since the DLL is listed first, a DLL and a source written in the same tick cause no
        /// rebuild.
        /// </summary>
        private static FileInfo GetLastWriteTime(IEnumerable<string> fileNames)
        {
            FileInfo lastChanged = null;
            foreach (var fileName in fileNames)
            {
                FileInfo test = new FileInfo(fileName);
                if (lastChanged != null)
                {
                    if (lastChanged.LastWriteTimeUtc.Ticks >= test.LastWriteTimeUtc.Ticks)
                        continue;
                }
                lastChanged = test;
            }
            return lastChanged;
        }
    }
}
