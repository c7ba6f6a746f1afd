/*
 * Compiles source files into an assembly through CodeDom, with subclasses choosing the language
 * provider. BuildAssembly picks the compiler from the first file's extension, passes each file
 * through AddSourceCode, then compiles. AddSourceCode takes an optional XML header from the first
 * block GetSubStrings finds between "#if COMPILER_PARAMETERS" and "#endif", merges its options and
 * references into state shared by all added files, then stores the full text. CompileSourceCode
 * builds the provider and parameters from that state, so every AddSourceCode call must come before
 * it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Drabetia.Dictation.Core.ExtensionMethods;
using Drabetia.Dictation.Core.IO.ResourceManagment;
using Drabetia.Dictation.Core.IO.ResourceManagment.FileSystem;

namespace Drabetia.Dictation.Core.Dynamic
{
    public abstract class DotNetCompiler
    {
        public abstract string[] SupportedExtentions { get; }
        /// <summary>
        /// Each option name maps to one value; the dictionary is handed to the provider constructor
        /// inside CreateCodeProvider, which runs only at compile time, after all headers are
        /// merged.
        /// </summary>
        protected readonly Dictionary<string, string> CompilerOptions = new Dictionary<string, string>();
        /// <summary>
        /// A set, so a reference named in several files is passed to the compiler once.
        /// </summary>
        protected readonly HashSet<string> ReferencedAssemblies = new HashSet<string>();
        protected readonly IList<string> SourceCode = new List<string>();

        protected abstract CodeDomProvider CreateCodeProvider();

        public static CompilerResults BuildAssembly(IEnumerable<string> fileNames, string outputAssembly = null)
        {
            var fileNamesList = fileNames.ToList();
            if (fileNamesList.Count == 0)
                throw new InvalidOperationException("Unable to build assembly as no source code was given");
            // Only the first file decides the language; for ["a.cs", "b.vb"] the C# compiler is
            // chosen and receives both texts.
            var extension = Path.GetExtension(fileNamesList.First());
            var compiler = GetCompiler(extension);
            foreach (var fileName in fileNamesList)
            {
                var resource = new FileSystemBinaryResource(fileName);
                compiler.AddSourceCode(resource);
            }
            if (outputAssembly != null)
                compiler.OutputAssembly = outputAssembly;
            return compiler.CompileSourceCode();
        }

        public static DotNetCompiler GetCompiler(string fileExtension)
        {
            // Lower-casing makes the match case-insensitive, so ".CS" also selects C#.
            if (fileExtension.ToLower() == ".cs")
                return new CSharpDotNetCompiler();
            if (fileExtension.ToLower() == ".vb")
                return new VbDotNetCompiler();
            throw new NotSupportedException(string.Format("Source code extension {0}, not supported", fileExtension.ToLower()));
        }

        public CompilerResults CompileSourceCode()
        {
            var codeProvider = CreateCodeProvider();
            var parameters = new CompilerParameters(ReferencedAssemblies.ToArray())
                                 {
                                     GenerateExecutable = GenerateExecutable
                                 };
            if (OutputAssembly != null)
                parameters.OutputAssembly = OutputAssembly;
            // Compile errors come back in the results' Errors and Output rather than as
            // exceptions.
            var results = codeProvider.CompileAssemblyFromSource(parameters, SourceCode.ToArray());
            return results;
        }

        public void AddSourceCode(IBinaryResource code)
        {
            var sourceCode = code.GetString(Encoding.UTF8);
            // Process parameters
            var headerTxt = sourceCode.GetSubStrings(@"#if COMPILER_PARAMETERS", @"#endif").FirstOrDefault();
            if (headerTxt != null)
            {
                var header = CodeDomHeader.Deserialize(headerTxt.Trim());
                ProcessCodeDomHeader(header);
            }
            SourceCode.Add(sourceCode);
        }

        protected virtual void ProcessCodeDomHeader(CodeDomHeader headerDetails)
        {
            foreach (var option in headerDetails.ProviderOptions)
            {
                string value;
                // A name repeated across files is accepted when the values match; for example A=1
                // then A=1 passes, while A=1 then A=2 throws DomHeaderParseException naming both
                // values.
                if (CompilerOptions.TryGetValue(option.Name, out value))
                {
                    if (value != option.Value)
                        throw new Errors.DomHeaderParseException(
                            @"Mismatch option parameters, option {0} was given two different values {1} and {2}",
                            option.Name, value, option.Value);
                }
                else
                    CompilerOptions.Add(option.Name, option.Value);
            }
            foreach (var reference in headerDetails.AssemblyReferences)
                ReferencedAssemblies.Add(reference);
        }

        public bool GenerateExecutable { get; set; }
        public string OutputAssembly { get; set; }
    }
}
