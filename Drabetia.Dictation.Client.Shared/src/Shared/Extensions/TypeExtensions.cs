namespace DrabeTia.Client.Shared.Extensions
{
    using System;


    /// <summary>
    /// This class provides common operations that can be performed on a Type
    /// </summary>
    public static class TypeExtensions
    {
        #region Public Methods

        /// <summary>
        /// This method determines if this Type implements an interface
        /// </summary>
        /// <param name="type">The Type whose interface implementations to check for</param>
        /// <param name="interfaceType">The type of the interface to check for</param>
        /// <returns>
        /// <c>True</c> if the specified Type is of the specified interface, otherwise <c>False</c>
        /// </returns>
        public static bool Implements(this Type type, Type interfaceType)
        {
            // Matches by simple name, case-insensitively. An unrelated interface with the same
            // name in another namespace also counts, and generic interfaces need their arity
            // suffix, as in "IList`1".
            return type.GetInterface(interfaceType.Name, ignoreCase: true) != null;
        }

        #endregion
    }
}
