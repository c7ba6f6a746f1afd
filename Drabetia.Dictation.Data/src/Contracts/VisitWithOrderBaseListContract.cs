/*
 * Pairs one full visit with a list of order summaries, scoped to a site by the base class.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[DataContractAttribute]
	public class VisitWithOrderBaseListContract : SiteSpecificContract
	{
		[DataMember]
		public VisitContract Visit { get; set; }

		[DataMember]
		public IList<OrderBaseContract> Orders { get; set; }
	}
}
