/*
 * Email request with sender, recipient, subject and body in parm5 to parm8, plus a recipient user
 * id and a typist flag.
 */
namespace Drabetia.Dictation.Data.Requests
{
	public class SendEmailParameters : UpdateDataParameters
	{
		[Parameter(5)]
		public string From { get; set; }

		[Parameter(6)]
		public string To { get; set; }

		[Parameter(7)]
		public string Subject { get; set; }

		[Parameter(8)]
		public string Body { get; set; }

		[Parameter(9)]
		public int ToUserId { get; set; }

		[Parameter(10)]
		public bool ToTypist { get; set; }
	}
}
