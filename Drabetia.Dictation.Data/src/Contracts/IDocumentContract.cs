/*
 * Full document contract extending the base id with type, department, recipients, dictating
 * doctor, timestamps, approvals, tasks, disposition and site. Every date and integer declared here
 * is nullable, so a missing value arrives as null rather than a default.
 */
namespace Drabetia.Dictation.Data.Contracts
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	public interface IDocumentContract : IDocumentBaseContract
	{
		[DataMember]
		DocumentTypeContract DocumentType { get; set; }

		[DataMember]
		DocumentDepartmentContract Department { get; set; }

		[DataMember]
		IList<RecipientContract> Recipients { get; set; }

		[DataMember]
		SiteDoctorContract DictatingDoctor { get; set; }

		[DataMember]
		DateTime? DateTimeLastEdited { get; set; }

		[DataMember]
		DateTime? DateTimeCompleted { get; set; }

		[DataMember]
		DateTime? DateTimeDictated { get; set; }

		[DataMember]
		DateTime? DateTimeCreated { get; set; }

		/// <summary>
		/// Original completed and dictated times sit beside the current ones, so both can be
		/// carried together.
		/// </summary>
		[DataMember]
		DateTime? OriginalDateTimeCompleted { get; set; }

		[DataMember]
		DateTime? OriginalDateTimeDictated { get; set; }

		[DataMember]
		DateTime? ExamServiceDate { get; set; }

		[DataMember]
		int? EditTime { get; set; }

		/// <summary>
		/// DictationId is nullable, so a document need not point to a dictation.
		/// </summary>
		[DataMember]
		int? DictationId { get; set; }

		[DataMember]
		IList<ApprovalContract> Approvals { get; set; }

		[DataMember]
		IList<DocumentTaskTypeContract> Tasks { get; set; }

		[DataMember]
		DispositionContract Disposition { get; set; }

		[DataMember]
		string SiteId { get; set; }
	}
}
