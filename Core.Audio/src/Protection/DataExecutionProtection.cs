/*
 * The type initializer runs AuthenticateAssembly once; that method has an empty body, so every
 * call returns immediately.
 */
namespace Core.Audio.Protection
{
    #region Using Directives

    

    #endregion

    internal sealed class DataExecutionProtection
    {
        static DataExecutionProtection()
        {
            AuthenticateAssembly();
        }

        internal static void AuthenticateAssembly()
        {
        }
    }
}
