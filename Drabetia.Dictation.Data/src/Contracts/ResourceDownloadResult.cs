/*
 * WCF message returning a file: its name, three file times, read-only flag, size and hash travel
 * as required SOAP headers, and the content as a streamed body.
 */
using System;
using System.IO;
using System.ServiceModel;

namespace Drabetia.Dictation.Data.Contracts
{
   [MessageContract]
   public class ResourceDownloadResult
   {
      /// <summary>
      /// Name fixes the header element name used on the wire.
      /// </summary>
      [MessageHeader(MustUnderstand = true, Name = "DownloadFileName")]
      public string FileName;

      [MessageHeader(MustUnderstand = true, Name = "DownloadModifiedTime")]
      public DateTime? ModifiedTime;

      [MessageHeader(MustUnderstand = true, Name = "DownloadLastAccessTime")]
      public DateTime? LastAccessTime;

      [MessageHeader(MustUnderstand = true, Name = "DownloadCreationTime")]
      public DateTime? CreationTime;

      [MessageHeader(MustUnderstand = true, Name = "DownloadReadOnly")]
      public bool ReadOnly;

      [MessageHeader(MustUnderstand = true, Name = "DownloadFileSizeBytes")]
      public long FileSizeBytes;

      [MessageHeader(MustUnderstand = true, Name = "DownloadHash")]
      public string Hash; // The Hash value for the resource

      /// <summary>
      /// With a Stream as the body, WCF allows no other body members, so all metadata must stay in
      /// headers.
      /// </summary>
      [MessageBodyMember(Order = 1)]
      public Stream FileByteStream;
   }
}
