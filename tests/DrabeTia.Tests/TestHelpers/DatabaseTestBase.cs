/*
 * Base for database tests: Initialize prepares the data provider, installs the provider's
 * unit-of-work factory as the global UnitOfWorkFactory, and opens a unit of work in Work. Cleanup
 * disposes that work and the global factory. Initialize must run before Work is used.
 */
using Drabetia.Dictation.Core.Data;
using Drabetia.Dictation.Core.Services;
using Drabetia.Dictation.Core.Services.UnitOfWorkServices;

namespace Drabetia.Dictation.Core.TestHelpers
{
    public class DatabaseTestBase<TDataAccessLayerProvider>
        : ICanInitialize
        where TDataAccessLayerProvider : IDataServicesProvider, new()
    {

        private readonly TDataAccessLayerProvider provider;

        public DatabaseTestBase()
            : this(new TDataAccessLayerProvider())
        {
        }

        protected TDataAccessLayerProvider Provider
        {
            get { return provider; }
        }

        protected DatabaseTestBase(TDataAccessLayerProvider provider)
        {
            this.provider = provider;
        }

        public virtual void Initialize()
        {
            provider.Initialize();
            ConfigureUnitOfWorkFactory();
            Work = new UnitOfWork();
        }

        protected virtual void ConfigureUnitOfWorkFactory()
        {
            // Any factory left by an earlier test is disposed and reset before the provider's
            // factory is installed, so a new test does not reuse the previous one.
            if (UnitOfWorkFactory.Factory != null)
            {
                UnitOfWorkFactory.Factory.Dispose();
            }

            UnitOfWorkFactory.Reset();

            UnitOfWorkFactory.SetFactory(provider.GetUnitOfWorkFactory());
        }

        public virtual void Cleanup()
        {
            if (Work != null)
            {
                Work.Dispose();
            }
            // The disposed factory stays registered after Cleanup; the next
            // ConfigureUnitOfWorkFactory call disposes it again and resets it before installing a
            // new one.
            if (UnitOfWorkFactory.Factory != null)
            {
                UnitOfWorkFactory.Factory.Dispose();
            }
        }

        protected IUnitOfWork Work { get; private set; }
    }
}
