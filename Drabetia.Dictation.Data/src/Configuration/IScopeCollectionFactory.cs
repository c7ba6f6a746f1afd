/*
 * Builds a ScopeCollection on demand through its single Collect method.
 */
namespace Drabetia.Dictation.Data.Configuration
{
    public interface IScopeCollectionFactory
    {
        ScopeCollection Collect();
    }
}
