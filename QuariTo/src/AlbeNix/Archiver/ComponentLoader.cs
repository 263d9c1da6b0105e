/*
 * Loads plug-in components from files in one folder, either as .NET assemblies or through COM
 * activation, and keeps each loaded instance keyed by its Name. The instance Load methods create
 * the object, run the component's own Load with the chosen mode, raise ComponentLoaded and store
 * it. Any exception in those steps goes to ComponentLoadError instead of reaching the caller. The
 * static LoadSingleComponent path creates and loads the same way but stores nothing, and it
 * reports and rethrows failures. When enabled, a FileSystemWatcher feeds newly created matching
 * files into Load, and Dispose stops the watcher and calls Unload on the stored components.
 */
using System;
using System.Reflection;

using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// Component Loader class. Let you dynamically load .NET/COM components at runtime
    /// </summary>
    public class ComponentLoader : IDisposable
    {
        /// <summary>
        /// Raised with the component itself as sender and the XML that its Load call wrote out,
        /// before the component is added to the dictionary.
        /// </summary>
        public event ComponentLoadEventHandler ComponentLoaded;
        /// <summary>
        /// Raised with the loader as sender; with no subscribers, load failures in the instance
        /// Load methods are silently dropped.
        /// </summary>
        public event ComponentLoadErrorEventArgsEventHandler ComponentLoadError;

        private readonly string path;
        private readonly string filter;
        private readonly string nameSpace;
        private readonly bool isCom;

        private readonly FileSystemWatcher fileWatcher;
        /// <summary>
        /// Keyed by IComponent.Name, so two different files whose components report the same Name
        /// count as duplicates.
        /// </summary>
        private readonly Dictionary<string, IComponent> components;

        #region Constructor
        /// <summary>
        /// Component Loader class constructor
        /// </summary>
        /// <param name="path">the folder path containing components</param>
        /// <param name="filter">the file filter</param>
        /// <param name="nameSpace">the common namespace of all components</param>
        /// <param name="enableDynamicFileUpdate">enable/disable auto loading of new files in monitored folder</param>
        public ComponentLoader(string path, string filter, string nameSpace, bool enableDynamicFileUpdate)
            : this(path, filter, nameSpace, enableDynamicFileUpdate, false)
        {
        }
        /// <summary>
        /// isCom fixes the creation path for every instance Load call; the watcher exists only when
        /// enableDynamicFileUpdate is true, otherwise fileWatcher stays null.
        /// </summary>
        public ComponentLoader(string path, string filter, string nameSpace, bool enableDynamicFileUpdate, bool isCom)
        {
            if (!Directory.Exists(path))
            {
                Exception e = new Exception(string.Format("Folder '{0}' does not exist.", path));
                ErrorReporting.Report(ErrorCodeEnum.FolderDoesNotExist, e);

                // After the missing folder is reported it is created, so construction continues
                // and later GetFiles calls see an empty folder rather than failing.
                Directory.CreateDirectory(path);
            }

            this.path = path;
            this.filter = filter;
            this.nameSpace = nameSpace;
            components = new Dictionary<string, IComponent>();
            this.isCom = isCom;

            if (enableDynamicFileUpdate)
            {
                // Uses the same filter as LoadAll, so only new files matching it trigger a load.
                fileWatcher = new FileSystemWatcher(this.path, this.filter);
                fileWatcher.Created += fileWatcher_Created;
                fileWatcher.EnableRaisingEvents = true;
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (fileWatcher != null)
            {
                // Events are switched off before the handler is detached, so no new Created load
                // starts while the watcher is torn down.
                fileWatcher.EnableRaisingEvents = false;
                fileWatcher.Created -= fileWatcher_Created;
                fileWatcher.Dispose();
            }

            // The dictionary is not cleared, so Components still returns the unloaded instances
            // afterwards.
            foreach (INotificationComponent component in components.Values)
            {
                component.Unload();
            }
        }

        #endregion

        /// <summary>
        /// Loads a single component from the given file and runs its load function.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="nameSpace"></param>
        /// <param name="loadMode"></param>
        /// <returns></returns>
        public static IComponent LoadSingleComponent(string fileName, string nameSpace, ComponentLoadMode loadMode) 
        {
            XmlDocument xmlOutput = null;
            // The XML produced by the component's Load is discarded here.
            return LoadSingleComponent(fileName, nameSpace, loadMode, out xmlOutput);
        }


        /// <summary>
        /// nameSpace is passed as the full type name to create. Assembly.CreateInstance returns
        /// null when no such type exists, and the cast throws if the type does not implement
        /// IComponent.
        /// </summary>
        public static IComponent LoadAssemblyComponent(string fileName, string nameSpace)
        {
            Assembly asm = null;
            try
            {
                asm = Assembly.LoadFile(fileName);
            }
            catch (Exception e)
            {
                // Wraps the original error so the file name appears in the message while the cause
                // stays in InnerException.
                throw new Exception(string.Format("Assembly Load failed on component '{0}'.", fileName), e);
            }

            return (IComponent)asm.CreateInstance(nameSpace);
        }

        public static IComponent LoadActivatorComponent(string fileName, string nameSpace)
        {
            System.Runtime.Remoting.ObjectHandle handle = null;

            try
            {
                // CreateComInstanceFrom takes the assembly file and the type name and returns a
                // handle, not the object itself.
                handle = Activator.CreateComInstanceFrom(fileName, nameSpace);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("COM Assembly Load failed on component '{0}'.", fileName), e);
            }

            // Unwrap yields the created object, which must implement IComponent or the cast
            // throws.
            return (IComponent)handle.Unwrap();
        }

        public static IComponent LoadSingleComponent(string fileName, string nameSpace, ComponentLoadMode loadMode, out XmlDocument xmlOutput)
        {
            return LoadSingleComponent(fileName, nameSpace, loadMode, out xmlOutput, false);
        }

        public static IComponent LoadSingleComponent(string fileName, string nameSpace, ComponentLoadMode loadMode, out XmlDocument xmlOutput, bool isCom)
        {
            IComponent component = null;
            try
            {
                if (!isCom)
                {
                    component = LoadAssemblyComponent(fileName, nameSpace);
                }
                else
                {
                    component = LoadActivatorComponent(fileName, nameSpace);
                }
                // Turns a null instance, such as one from a type name not found in the assembly,
                // into an exception carrying the file name.
                if (component == null) { throw new Exception("Loading component from file'" + fileName + "' failed."); }

                // A false result from the component's own Load is treated as a failure just like
                // an exception.
                if (!component.Load(loadMode,  out xmlOutput)) { throw new Exception("Load function on component '" + component.Name + "' failed.");  }



            }
            catch (Exception ex)
            {
                // Every failure is reported with the file name before it is rethrown, so callers
                // of this static path must catch it themselves.
                ErrorReporting.Report(ErrorCodeEnum.FailedToLoadComponent, ex, string.Format("Failed to load component '{0}'", fileName));
                throw ex;
            }

            return component;
        }

        /// <summary>
        /// Loads components newly added to the monitored folder.
        /// </summary>
        private void fileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // New files are always loaded in LoadScripts mode and through the overload without a
            // drive type.
            Load(e.FullPath, ComponentLoadMode.LoadScripts);
        }

        /// <summary>
        /// Loads all components in the folder for the given storage drive type.
        /// </summary>
        ///  <param name="driverType"></param>
        public void LoadAll(ComponentLoadMode loadMode, ComponentStorageDriveType driverType)
        {
            // Directory.GetFiles returns every file in the folder that matches the filter; each
            // file's failure is caught inside Load, so one bad file does not stop the rest.
            foreach (String file in Directory.GetFiles(path, filter))
            {
                Load(file, loadMode, driverType);
            }
        }

        public void LoadAll(ComponentLoadMode loadMode)
        {
            foreach (String file in Directory.GetFiles(path, filter))
            {
                Load(file, loadMode);
            }
        }
        /// <summary>
        /// Load a singe component
        /// </summary>
        /// <param name="fileName">full path to the component</param>
        public void Load(string fileName, ComponentLoadMode loadMode)
        {
            try
            {
                IComponent component = null;

                if (!isCom)
                {
                    component = LoadAssemblyComponent(fileName, nameSpace);
                }
                else
                {
                    component = LoadActivatorComponent(fileName, nameSpace);
                }

                // The duplicate check runs after the instance is created but before its Load. A
                // second file with an already stored Name therefore gets an instance, never has
                // Load called on it, and ends in ComponentLoadError.
                if (!components.ContainsKey(component.Name))
                {
                    XmlDocument xmlOutput = null;
                    if (!component.Load(loadMode,  out xmlOutput)) { throw new Exception("Load function on component '" + component.Name + "' failed."); }

                    // The event fires before the Add, so a handler that reads Components during
                    // the event does not see this component yet.
                    if (ComponentLoaded != null) 
                    {
                        ComponentLoaded(component, new ComponentLoadEventArgs(xmlOutput));
                    }

                    // The component is stored only after Load succeeded and the event returned
                    // without throwing.
                    components.Add(component.Name, component);
                }
                else
                {
                    throw new Exception("Instance of component '" + component.Name + "' already loaded.");
                }
            }
            catch (Exception ex)
            {
                // This catch also covers exceptions thrown by ComponentLoaded handlers, so they
                // are reported here rather than reaching the caller.
                if (ComponentLoadError != null)
                {
                    ComponentLoadError(this, new ComponentLoadErrorEventArgs(ex));
                }
            }
        }

        /// <summary>
        /// Load a single component for the given storage drive type
        /// </summary>
        /// <param name="driverType"></param>
        public void Load(string fileName, ComponentLoadMode loadMode, ComponentStorageDriveType driverType)
        {
            try
            {
                IComponent component = null;

                if (!isCom)
                {
                    component = LoadAssemblyComponent(fileName, nameSpace);
                }
                else
                {
                    component = LoadActivatorComponent(fileName, nameSpace);
                }

                if (!components.ContainsKey(component.Name))
                {
                    XmlDocument xmlOutput = null;

                    // Same flow as the overload above, except the drive type is passed through to
                    // the component's Load.
                    if (!component.Load(loadMode, driverType, out xmlOutput)) { throw new Exception("Load function on component '" + component.Name + "' failed."); }

                    if (ComponentLoaded != null)
                    {
                        ComponentLoaded(component, new ComponentLoadEventArgs(xmlOutput));
                    }

                    components.Add(component.Name, component);
                }
                else
                {
                    throw new Exception("Instance of component '" + component.Name + "' already loaded.");
                }
            }
            catch (Exception ex)
            {
                if (ComponentLoadError != null)
                {
                    ComponentLoadError(this, new ComponentLoadErrorEventArgs(ex));
                }
            }
        }

        public IComponent[] Components
        {
            get
            {
                // Builds a snapshot array, so components added or loaded later do not appear in an
                // array already returned.
                IComponent[] comps = new IComponent[components.Values.Count];
                components.Values.CopyTo(comps, 0);

                return comps;
            }
        }
    }
}
