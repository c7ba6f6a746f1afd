/*
 * Identifies a configuration scope and reports its current value as a string.
 */
using System;

namespace Drabetia.Dictation.Data.Configuration
{
    public interface IConfigurationScope
    {
        Guid Id { get; }
        string Name { get; }
        string Description { get; }
        string GetCurrentValue();
    }
}
