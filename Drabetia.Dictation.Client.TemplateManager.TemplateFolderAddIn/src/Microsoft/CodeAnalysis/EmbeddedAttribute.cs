/*
 * Declares an empty marker attribute with no members or behaviour.
 */
namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : System.Attribute
	{
		public EmbeddedAttribute()
		{
		}
	}
}
