using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.UnitOfWorkServices;

namespace Drabetia.Dictation.Core.Services
{
    /// <summary>
    /// Something that is made ready before use.
    /// </summary>
    public interface ICanInitialize
    {
        void Initialize();
    }
}

namespace Drabetia.Dictation.Core.Data
{
    /// <summary>
    /// A data store a test runs against: made ready by Initialize, then opened through its
    /// unit-of-work factory.
    /// </summary>
    public interface IDataServicesProvider : ICanInitialize
    {
        IUnitOfWorkFactory GetUnitOfWorkFactory();
    }
}
