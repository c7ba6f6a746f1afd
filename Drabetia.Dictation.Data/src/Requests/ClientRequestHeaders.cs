/*
 * Holds the client version, API version and client id, with the header names they are sent under.
 */
namespace Drabetia.Dictation.Data.Requests
{
	using System;

	public class ClientRequestHeaders
	{
		public const string ClientVersionHeaderName = "X-WS-Version";
		public const string ClientApiVersionHeaderName = "X-WS-ApiVersion";
		public const string ClientIdHeaderName = "X-WS-ClientId";

		/// <summary>
		/// This constructor does not set ClientApiVersion, so it stays null.
		/// </summary>
		public ClientRequestHeaders(Version clientVersion, Guid clientId) : this()
		{
			ClientVersion = clientVersion;
			ClientId = clientId;
		}

		public ClientRequestHeaders()
		{
		}

		public Version ClientVersion { get; set; }

		public Version ClientApiVersion { get; set; }

		public Guid ClientId { get; set; }
	}
}
