/*
 * Gives access to plug-in controllers: GetExtensibilityInterfaces lists every
 * IExtensibilityInterface, and ResolveExtensibility picks out the one that implements a requested
 * interface type T.
 */
using System.Collections.Generic;
using Core.Audio.Extensibility;

namespace Core.Audio.Controllers
{
    internal interface IAudioExtensibilityController
    {
        /// <summary>
        /// Resolves the required interface if it exists in the list of plug-in controllers 
        /// </summary>
        /// <typeparam name="T">The required plug-in interface</typeparam>
        /// <returns>The required plug-in interface T as T</returns>
        T ResolveExtensibility<T>() where T : class, IExtensibilityInterface;

        IEnumerable<IExtensibilityInterface> GetExtensibilityInterfaces();
    }
}
