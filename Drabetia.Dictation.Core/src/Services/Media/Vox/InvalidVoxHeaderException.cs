/*
 * Exception thrown when a vox header's chains, indexes or sizes fail checks.
 */
using Drabetia.Dictation.Core.Errors;

namespace Drabetia.Dictation.Core.Services.Media.Vox 
{
	public class InvalidVoxHeaderException : DictationException
	{
	}
}
