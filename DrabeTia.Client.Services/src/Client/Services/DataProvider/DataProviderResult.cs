using System.IO;
using System.Net;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// A reply whose value is text, such as the number an update returns.
    /// </summary>
    public class DataProviderResult : DataProviderResultBase<string>
    {
        public override void ParseResult(WebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                ResultValue = reader.ReadToEnd();
            }
        }
    }
}
