namespace Drabetia.Dictation.Core.Services.Virtualization
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Discovery;

  /// <summary>
  /// Manages <see cref="IVirtualChannelServerProvider"/> instances.
  /// </summary>
  public class VirtualChannelServerProviderManager
  {
    /// <summary>
    /// The instance.
    /// </summary>
    private static VirtualChannelServerProviderManager instance;

    /// <summary>
    /// The cached providers.
    /// </summary>
    private IList<IVirtualChannelServerProvider> cachedProviders;

    /// <summary>
    /// The cached provider types.
    /// </summary>
    private IEnumerable<Type> cachedProviderTypes;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static VirtualChannelServerProviderManager Instance
    {
      // Created lazily on first access.
      get { return instance ?? (instance = new VirtualChannelServerProviderManager()); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is in virtual environment.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is in virtual environment; otherwise, <c>false</c>.
    /// </value>
    public static bool IsInVirtualEnvironment
    {
      get
      {
        // Runs detection on every access. Provider instances are cached, but their answers are
        // not.
        IVirtualChannelServerProvider provider = Instance.GetDefault();

        return provider != null;
      }
    }

    /// <summary>
    /// Finds non-abstract <see cref="IVirtualChannelServerProvider"/> types in this assembly.
    /// </summary>
    public IEnumerable<Type> FindAll()
    {
      if (cachedProviderTypes == null)
      {

        // Only the query is cached; the Where filter runs again each time the sequence is
        // enumerated.
        cachedProviderTypes =
          DiscoverTypes.FromAssemblies(GetType().Assembly).Implementing<IVirtualChannelServerProvider>().Where(type => !type.IsAbstract);
      }

      return cachedProviderTypes;
    }

    /// <summary>
    /// Gets the default <see cref="IVirtualChannelServerProvider"/>.
    /// </summary>
    public IVirtualChannelServerProvider GetDefault()
    {
      // The first provider reporting true wins, in discovery order, so discovery order decides
      // when more than one matches. Returns null when none match.
      return LoadAll().FirstOrDefault(provider => provider.IsAppInThisVirtualizationEnvironment());
    }

    /// <summary>
    /// Loads all implementors of <see cref="IVirtualChannelServerProvider"/>.
    /// </summary>
    /// <returns>The <see cref="IVirtualChannelServerProvider"/> instances.</returns>
    private IEnumerable<IVirtualChannelServerProvider> LoadAll()
    {
      if (cachedProviders == null)
      {
        cachedProviders = new List<IVirtualChannelServerProvider>();
        foreach (Type providerType in FindAll())
        {
          // Every provider type needs a public parameterless constructor, or Activator throws
          // here.
          var provider = (IVirtualChannelServerProvider)Activator.CreateInstance(providerType);
          cachedProviders.Add(provider);
        }
      }

      return cachedProviders;
    }
  }
}
