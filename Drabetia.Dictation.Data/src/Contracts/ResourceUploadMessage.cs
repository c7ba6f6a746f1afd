/*
 * WCF upload message: an upload token, file name, three file times, read-only flag, size and hash
 * as required SOAP headers, with the file content as the streamed body.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
   [MessageContract]
   public class ResourceUploadMessage
   {
      [MessageHeader(MustUnderstand = true)]
      public string UploadToken;

      [MessageHeader(MustUnderstand = true)]
      public string FileName;

      /// <summary>
      /// Non-nullable, unlike on the download result, so an unset time goes out as DateTime's
      /// default value.
      /// </summary>
      [MessageHeader(MustUnderstand = true)]
      public DateTime ModifiedTime;

      [MessageHeader(MustUnderstand = true)]
      public DateTime LastAccessTime;

      [MessageHeader(MustUnderstand = true)]
      public DateTime CreationTime;

      [MessageHeader(MustUnderstand = true)]
      public bool ReadOnly;

      [MessageHeader(MustUnderstand = true)]
      public long FileSizeBytes;

      [MessageHeader(MustUnderstand = true)]
      public string Hash; // The Hash value for the resource

      [MessageBodyMember(Order = 1)]
      public Stream FileByteStream;
   }
}
