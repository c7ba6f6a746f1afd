/*
 * Carries the flush mode, options and isolation level for a unit of work. The parameterless
 * constructor gives automatic flushing, a transaction and read-committed isolation, while the
 * other constructor sets all three explicitly.
 */
namespace Drabetia.Dictation.Core.Services.UnitOfWorkServices
{
    public class UnitOfWorkParameters
    {
        public UnitOfWorkParameters()
        {
            FlushMode = UnitOfWorkFlushMode.Auto;
            Options = UnitOfWorkOptions.Transaction;
            IsolationLevel = UnitOfWorkIsolationLevel.ReadCommitted;
        }

        public UnitOfWorkParameters(UnitOfWorkFlushMode flushMode, UnitOfWorkOptions options, UnitOfWorkIsolationLevel isolationLevel)
        {
            FlushMode = flushMode;
            Options = options;
            IsolationLevel = isolationLevel;
        }

        public UnitOfWorkFlushMode FlushMode { get; set; }

        public UnitOfWorkOptions Options { get; set; }

        public UnitOfWorkIsolationLevel IsolationLevel { get; set; }
    }
}
