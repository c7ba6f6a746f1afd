/*
 * Supplies the C# CodeDom provider for DotNetCompiler, built with the option pairs gathered from
 * source headers, and claims the .cs extension.
 */
using System.CodeDom.Compiler;

namespace Drabetia.Dictation.Core.Dynamic
{
    public class CSharpDotNetCompiler : DotNetCompiler
    {
        public override string[] SupportedExtentions { get { return new[] {".cs"}; } }

        protected override CodeDomProvider CreateCodeProvider()
        {
            return new Microsoft.CSharp.CSharpCodeProvider(CompilerOptions);
        }
    }
}
