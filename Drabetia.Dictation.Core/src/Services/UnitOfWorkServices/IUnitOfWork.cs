using System;

namespace Drabetia.Dictation.Core.Services.UnitOfWorkServices
{
    /// <summary>
    /// One piece of work against a data store, finished when disposed.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
    }

    /// <summary>
    /// Opens units of work on one data store.
    /// </summary>
    public interface IUnitOfWorkFactory : IDisposable
    {
        IUnitOfWork Create(UnitOfWorkParameters parameters);
    }

    /// <summary>
    /// A unit of work opened with the default parameters from the factory set on
    /// UnitOfWorkFactory.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly IUnitOfWork inner;

        public UnitOfWork() : this(new UnitOfWorkParameters())
        {
        }

        public UnitOfWork(UnitOfWorkParameters parameters)
        {
            if (UnitOfWorkFactory.Factory == null)
            {
                throw new InvalidOperationException("Unit of Work factory has not been configured.");
            }

            inner = UnitOfWorkFactory.Factory.Create(parameters);
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }

    public enum UnitOfWorkOptions
    {
        None,
        Transaction
    }

    public enum UnitOfWorkFlushMode
    {
        Auto
    }

    public enum UnitOfWorkIsolationLevel
    {
        ReadCommitted
    }
}
