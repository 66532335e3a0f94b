using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Quadaria.CroSecChecker {
  /// <summary>
  /// Singleton that manages the available code checker plugins.
  /// </summary>
  public class CheckerPluginManager {
    /// <summary>
    /// Created lazily on first access, with no locking, so two threads that touch Instance at the
    /// same time could each build a manager.
    /// </summary>
    private static CheckerPluginManager instance_;

    /// <summary>
    /// The single instance of the Checker Plugin Manager.
    /// </summary>
    public static CheckerPluginManager Instance {
      get {
        if (instance_ == null) {
          // Constructing the manager registers the built-in checkers, so the first call to
          // Instance already returns a populated registry.
          instance_ = new CheckerPluginManager();
        }
        return instance_;
      }
    }

    /// <summary>
    /// Maps plugin Id to the plugin.
    /// </summary>
    private readonly Dictionary<Guid, ICheckerPlugin> plugins_ = new Dictionary<Guid, ICheckerPlugin>();
    private readonly List<string> pluginPaths_ = new List<string>();

    /// <summary>
    /// Registers a plugin collection. Use this mehtod to register non-dll
    /// plugins.
    /// </summary>
    /// <param name="pluginCollection"></param>
    public void RegisterPlugin(ICheckerPluginCollection pluginCollection) {
      // Plugins that come before a rejected one stay registered, because the check runs per plugin
      // while the loop is under way.
      foreach (var plugin in pluginCollection) {
        if (plugin == null) {
          throw new System.ArgumentNullException("plugin");
        }
        if (string.IsNullOrEmpty(plugin.Name)) {
          throw new ArgumentException("Code checker plugin name cannot be null or empty.");
        }
        // A repeated Id is rejected rather than replacing the existing plugin, so loading the same
        // DLL twice throws for the second copy.
        if (plugins_.ContainsKey(plugin.Id)) {
          throw new InvalidOperationException(
            $"A code checker plugin with Guid '{plugin.Id}' is already registered.");
        }
        plugins_[plugin.Id] = plugin;
      }
    }

    public IEnumerable<ICheckerPlugin> GetPlugins() {
      return plugins_.Values;
    }

    /// <summary>
    /// Adds a directory to search for plugins DLLs.
    /// </summary>
    /// <param name="path">Directory to search.</param>
    public void AddPluginPath(string path) {
      if (!Directory.Exists(path))
        throw new DirectoryNotFoundException("Plugin path not found: " + path);

      // The comparison is an exact string match, so the same folder written in two different ways
      // is scanned twice.
      if (!pluginPaths_.Contains(path))
        pluginPaths_.Add(path);
    }

    /// <summary>
    /// Discovers and loads all plugins from registered plugin directories.
    /// </summary>
    /// <returns>Number of plugins successfully loaded.</returns>
    public int DiscoverPlugins() {
      int count = 0;
      foreach (var path in pluginPaths_) {
        count += LoadPluginsFromDirectory(path);
      }
      return count;
    }

    /// <summary>
    /// Loads plugins from a specific directory.
    /// </summary>
    /// <param name="directory">Directory to search for plugin DLLs.</param>
    /// <returns>Number of plugins loaded from this directory.</returns>
    public int LoadPluginsFromDirectory(string directory) {
      if (!Directory.Exists(directory))
        return 0;

      int count = 0;
      var dlls = Directory.GetFiles(directory, "*.dll", SearchOption.TopDirectoryOnly);

      foreach (var dll in dlls) {
        try {
          // A DLL that fails is skipped, so the count only covers the assemblies that loaded.
          count += LoadPluginsFromAssembly(dll);
        } catch (Exception) {
          // Silently skip DLLs that fail to load
          // This prevents one bad plugin from breaking everything
        }
      }
      return count;
    }
    /// <summary>
    /// Loads plugins from a specific assembly file.
    /// </summary>
    /// <param name="assemblyPath">Path to the plugin assembly DLL.</param>
    /// <returns>Number of plugins loaded from this assembly.</returns>
    public int LoadPluginsFromAssembly(string assemblyPath) {
      int count = 0;

      try {
        var assembly = Assembly.LoadFrom(assemblyPath);

        // Find all ICheckerPluginCollection implementations
        var collectionType = typeof(ICheckerPluginCollection);
        // GetTypes throws if any type in the assembly cannot be loaded, and then the whole
        // assembly yields zero.
        var types = assembly.GetTypes();

        foreach (var type in types) {
          // Check if this type implements ICheckerPluginCollection
          // and is not an interface or abstract class
          if (!collectionType.IsAssignableFrom(type) ||
              type.IsInterface ||
              type.IsAbstract) {
            continue;
          }

          try {
            // Create instance and register
            var instance = (ICheckerPluginCollection)Activator.CreateInstance(type);
            // The counter goes up once per collection, not once per plugin inside it.
            RegisterPlugin(instance);
            // If RegisterPlugin throws partway through a collection, the plugins it has already
            // added stay registered but are not counted.
            count++;
          } catch (Exception) {
            // Skip this plugin collection if instantiation fails
            // Continue trying other types in the assembly
          }
        }
      } catch (Exception) {
        // Assembly failed to load entirely
        // Return 0 plugins from this assembly
      }

      return count;
    }

    /// <summary>
    /// Removes all registered plugins.
    /// </summary>
    public void Clear() {
      // The built-in plugins are removed as well, and they only come back when a new manager is
      // constructed.
      plugins_.Clear();
    }

    private CheckerPluginManager() {
      RegisterPlugin(new DefaultPluginCollection());
    }


    /// <summary>
    /// Static plugin collection containing all built-in plugins compiled into SynoRo.
    /// </summary>
    private class DefaultPluginCollection : CheckerPluginCollection {
      public DefaultPluginCollection() {
        // Beam checkers
        this.plugins_.Add(new EC3_Beam_CheckerPlugin());
        this.plugins_.Add(new AIJ_Beam_CheckerPlugin());
        this.plugins_.Add(new MLIT1024_Beam_CheckerPlugin());
        this.plugins_.Add(new AISC_Beam_CheckerPlugin());

        // Shell checkers
        this.plugins_.Add(new Stress_Elem2D_CheckerPlugin());
        this.plugins_.Add(new RC_Marti_Elem2D_CheckerPlugin());

        // Eurocode 5 checkers
        this.plugins_.Add(new EC5_Beam_CheckerPlugin());
      }
    }
  }
}
