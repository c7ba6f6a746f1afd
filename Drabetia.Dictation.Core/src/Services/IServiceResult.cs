using System;

namespace Drabetia.Dictation.Core.Services
{
    /// <summary>
    /// The outcome of a service call and the value it returned; disposing it releases the value.
    /// </summary>
    public interface IServiceResult<TResult> : IDisposable
    {
        ServiceResultCode ResultCode { get; set; }

        TResult ResultValue { get; set; }
    }
}
