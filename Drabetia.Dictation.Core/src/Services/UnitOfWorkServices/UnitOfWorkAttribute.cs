/*
 * Marks a class or method with unit-of-work settings: options, flush mode and transaction
 * isolation level. The parameterless constructor leaves Options at the enum's default value.
 */
using System;

namespace Drabetia.Dictation.Core.Services.UnitOfWorkServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class UnitOfWorkAttribute : Attribute
    {
        public UnitOfWorkAttribute() { }

        public UnitOfWorkAttribute(UnitOfWorkOptions options)
        {
            Options = options;
        }

        public UnitOfWorkOptions Options { get; set; }

        public UnitOfWorkFlushMode FlushMode { get; set; }

        public UnitOfWorkIsolationLevel TransactionIsolationLevel { get; set; }
    }
}
