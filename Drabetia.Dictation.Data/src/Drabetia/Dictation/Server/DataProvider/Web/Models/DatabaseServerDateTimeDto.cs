/*
 * Receives a single date-time value under the bare key "c0".
 */
namespace Drabetia.Dictation.Server.DataProvider.Web.Models
{
    using System;
    using System.ComponentModel;

    public class DatabaseServerDateTimeDto
    {
        [DisplayName("c0")]
        public DateTime DateTime { get; set; }
    }
}
