/*
 * Lighter document shape for lists: same base id and site, but the doctor is only a name and type
 * and approvals use list-item forms.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	public interface IDocumentListItemContract : IDocumentBaseContract
	{
		[DataMember]
		MedicalPersonNameContract DictatingDoctor { get; set; }

		[DataMember]
		int? DictationId { get; set; }

		[DataMember]
		IList<ApprovalListItemContract> Approvals { get; set; }

		[DataMember]
		DocumentDepartmentContract Department { get; set; }

		[DataMember]
		DocumentTypeBaseContract DocumentType { get; set; }

		[DataMember]
		IList<DocumentTaskTypeContract> Tasks { get; set; }

		/// <summary>
		/// Of the full contract's dates, only the dictated time is carried here.
		/// </summary>
		[DataMember]
		DateTime? DateTimeDictated { get; set; }

		[DataMember]
		DispositionContract Disposition { get; set; }

		[DataMember]
		string SiteId { get; set; }
	}
}
