using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Configuration;
using System.Xml;

namespace QuariTo.AlbeNix.Signatures.Common {
    /// <summary>
    /// Reads key/value pairs from the assemblySettings element of an assembly's own .config file.
    /// </summary>
    public class AssemblySettings {
		private IDictionary _dicSettings;


		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblySettings"/> class which reads the calling assembly's .config file.
		/// </summary>
		[MethodImpl( MethodImplOptions.NoInlining )]
		public AssemblySettings() :
            this(Assembly.GetCallingAssembly()) {	
		}

		public AssemblySettings(Assembly assembly) {
			_dicSettings = GetConfig(assembly);
		}


		/// <summary>
		/// A missing key or missing file both return string.Empty, never null. Use Exists to tell
		/// an empty value from an absent one.
		/// </summary>
		public string this[string key] {
			get {
				string value = null;

				if(_dicSettings != null) {
					value = _dicSettings[key] as string;
				}

				if(value != null) {
					return value;
				}

				return string.Empty;
			}
		}


		/// <summary>
		/// checks if the key exists or not
		/// </summary>
		public bool Exists(string name) {
			return ((_dicSettings != null) && _dicSettings.Contains(name));
		}


		#region GetConfig

		/// <summary>
		/// GetCallingAssembly is evaluated here, so the caller of this method is the assembly whose
		/// file gets read.
		/// </summary>
		public static IDictionary GetConfig() {
			return GetConfig(Assembly.GetCallingAssembly());
		}
		public static IDictionary GetConfig(Assembly assembly) {
			string filePathName = assembly.CodeBase + ".config";
			try {
				// get the XML document
				XmlDocument doc = new XmlDocument();
				// DTD processing is prohibited so that the config file cannot pull in external
				// entities.
				doc.Load(new XmlTextReader(filePathName) { DtdProcessing = DtdProcessing.Prohibit });

				// get the assembly settings block
				XmlNodeList nodeList = doc.GetElementsByTagName("assemblySettings");
				// Only the first assemblySettings element is used.
				foreach(XmlNode node in nodeList) {
					if(node.LocalName == "assemblySettings") {

						// read the node in and make a dictionary of the values
						// easy approach being the DictionarySectionHandler
						DictionarySectionHandler dictionarySectionHandler = new DictionarySectionHandler();
						return (IDictionary)dictionarySectionHandler.Create(null, null, node);
					}
				}
			}
			catch {
			}

			// Any load or parse error is swallowed and yields null; the indexer and Exists treat
			// null as having no settings.
			return null;
		}


		#endregion

    }
}
