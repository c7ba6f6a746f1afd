/*
 * Read request with query text and machine name in parm6 and parm7; the parameterless constructor
 * still gets the base XML format.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class GetDataQueryParameters : GetDataParameters
	{
		public GetDataQueryParameters(RecordsetType recordsetType) : base(recordsetType)
		{
		}

		public GetDataQueryParameters()
		{
		}

		[Parameter(6)]
		public virtual string QueryParameters { get; set; }

		[Parameter(7)]
		public virtual string MachineName { get; set; }
	}
}
