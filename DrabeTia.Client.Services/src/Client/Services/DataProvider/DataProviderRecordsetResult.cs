using System;
using System.Net;
using ADODB;
using Drabetia.Dictation.Data.Services.ADODB;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// A reply whose value is a recordset persisted as ADO XML (content type text/xml). Without
    /// one, the value is an empty, closed recordset, so a caller can always reach ResultValue.
    /// </summary>
    public class DataProviderRecordsetResult : DataProviderResultBase<SafeRecordset>
    {
        public DataProviderRecordsetResult()
        {
            ResultValue = new SafeRecordset(new RecordsetClass());
        }

        public override void ParseResult(WebResponse response)
        {
            using (response)
            {
                if (response.ContentLength != 0 && response.ContentType != null &&
                    response.ContentType.StartsWith("text/xml", StringComparison.OrdinalIgnoreCase))
                {
                    ResultValue.InnerRecordset.Open(response.GetResponseStream());
                }
            }
        }
    }
}
