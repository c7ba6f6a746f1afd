/*
 * Base for update requests, adding the update type as parm4 after the user fields.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class UpdateDataParameters : DataProviderParameters
	{
		[Parameter(4)]
		public UpdateType UpdateType { get; set; }
	}
}
