/*
 * Request listing the resource names to look up; the list itself may be null.
 */
using System.Collections.Generic;

namespace Drabetia.Dictation.Data.Contracts
{
    public class GetLocalizedResourceContract
    {
        public List<string> Names { get; set; }
    }
}
