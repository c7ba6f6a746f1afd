/*
 * Converts request parameters between objects and name-value pairs; Deserialize returns object, so
 * callers cast the result to parameterType.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Drabetia.Dictation.Data.Requests
{
	public interface IParameterSerializer
	{
		object Deserialize(System.Type parameterType, NameValueCollection request);
		IEnumerable<KeyValuePair<string, string>> Serialize(object parameters);
	}
}
