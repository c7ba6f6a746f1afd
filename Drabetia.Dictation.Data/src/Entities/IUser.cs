/*
 * Describes a user record: identity, contact details, department, login state, and password and
 * lockout dates and counters; it extends IEntity, so every user also has an integer Id.
 */
using System;

namespace Drabetia.Dictation.Data.Entities
{
	public interface IUser : IEntity
	{
		int Access { get; set; }
		/// <summary>
		/// There is no setter here, so code holding only an IUser can read the type but cannot
		/// change it.
		/// </summary>
		UserType UserType { get; }
		string SecurityCode { get; set; }
		bool LoggedOn { get; set; }

		string LoggedOnComputer { get; set; }
		Department Department { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string Email { get; set; }
		string Language { get; set; }
		UserLogin Login { get; set; }
		DateTime? LastAccessDate { get; set; }
		string NtUser { get; set; }
		DateTime? DatePasswordChanged { get; set; }
		DateTime? DateLockedOut { get; set; }
		int FailedLoginCount { get; set; }
		bool PasswordChanged { get; set; }
		string WorkPhone { get; set; }
		string Mobile { get; set; }
		string Fax { get; set; }
		string Pager { get; set; }
		string Notes { get; set; }
		int? Mailbox { get; set; }
		string UserName { get; set; }
	}
}
