using System;
using System.IO;
using System.Net;

namespace Drabetia.Client.Services.DataProvider
{
    /// <summary>
    /// Uploads job files to the server's FileUpload folder. A PUT carries the file itself as the
    /// body, stored under the name the address ends in (the .NET WebClient would wrap it as a
    /// form upload on one runtime and not on another).
    /// </summary>
    public class DrabetiaWebClient : WebClient
    {
        public new byte[] UploadFile(Uri address, string method, string fileName)
        {
            if (!string.Equals(method, WebRequestMethods.Http.Put, StringComparison.OrdinalIgnoreCase))
            {
                return base.UploadFile(address, method, fileName);
            }

            return UploadData(address, method, File.ReadAllBytes(fileName));
        }
    }
}
