/*
 * Supplies the Visual Basic CodeDom provider for DotNetCompiler, built with the gathered option
 * pairs, and claims the .vb extension.
 */
using System.CodeDom.Compiler;

namespace Drabetia.Dictation.Core.Dynamic
{
    public class VbDotNetCompiler : DotNetCompiler
    {
        public override string[] SupportedExtentions { get { return new[] { ".vb" }; } }

        protected override CodeDomProvider CreateCodeProvider()
        {
            return new Microsoft.VisualBasic.VBCodeProvider(CompilerOptions);
        }
    }
}
