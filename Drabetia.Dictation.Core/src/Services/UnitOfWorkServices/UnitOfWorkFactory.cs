/*
 * Holds one process-wide IUnitOfWorkFactory. SetFactory throws if a factory is already set, so
 * Reset must be called before configuring another one; setting null leaves it unset.
 */
using System;

namespace Drabetia.Dictation.Core.Services.UnitOfWorkServices
{
    public static class UnitOfWorkFactory
    {
        public static IUnitOfWorkFactory Factory { get; private set; }

        public static void SetFactory(IUnitOfWorkFactory unitOfWorkFactory)
        {
            if (Factory != null)
            {
                throw new InvalidOperationException("Unit of Work factory has already been configured.");
            }

            Factory = unitOfWorkFactory;
        }

        public static void Reset()
        {
            Factory = null;
        }
    }
}
