/*
 * Read request that adds data format and recordset type as parm4 and parm5; neither has
 * DataMember, so data contract serialization skips both.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System.Runtime.Serialization;

	[DataContract]
	public class GetDataParameters : DataProviderParameters
	{
		public GetDataParameters()
		{
			// Deserialize keeps this XML default when parm4 is missing.
			this.DataFormat = DataFormat.wsDataFormatXML;
		}

		public GetDataParameters(RecordsetType recordsetType) : this()
		{
			this.RecordsetType = recordsetType;
		}

		[Parameter(4)]
		public DataFormat DataFormat {get; set;}

		[Parameter(5)]
		public RecordsetType RecordsetType { get; set; }
	}
}
