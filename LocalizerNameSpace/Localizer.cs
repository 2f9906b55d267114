namespace LocalizerNameSpace {
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Xml;
    using System.IO;
    using System.Globalization;
    
    
    /// <summary>
    ///    Wrapper class for AllResources.resx
    /// </summary>
    public class Localizer {
        private Localizer() {
        }
        
        private static ResourceManager resourceManager;
        private static object lockFlag = new object(); // for locking the creation of the ResourceManager object
        
        /// <summary>
        /// A missing key returns the key itself. Literal "\r", "\n" and "\t" in resources become
        /// control characters, so "a\nb" shows on two lines.
        /// </summary>
        public static string GetString(string name) {
           string result = ResourceManager.GetString(name);
	      if (null == result) 
		   result = name;
		result = result.Replace("\\r", "\r");
	      result = result.Replace("\\n", "\n");
		result = result.Replace("\\t", "\t");
		return result;
        }


        /// <summary>
        /// Same as above, but with an explicit culture instead of CurrentUICulture.
        /// </summary>
        public static string GetString(string name, CultureInfo cultureInfo) {
           string result = ResourceManager.GetString(name, cultureInfo);
	      if (null == result) 
		   result = name;
            result = result.Replace("\\r", "\r");
            result = result.Replace("\\n", "\n");
            result = result.Replace("\\t", "\t");
		return result;
        }

		
	   
        /// <summary>
        /// Created lazily, with a second null check inside the lock, so only one instance is ever
        /// stored.
        /// </summary>
        public static ResourceManager ResourceManager {
            get {
                if ((resourceManager == null)) {
                    lock(lockFlag) {
                        if ((resourceManager == null)) {
                            resourceManager = new ResourceManager("Localizer.AllResources", Assembly.GetExecutingAssembly());
                        }
                    }
                }
                return resourceManager;
            }
        }

	   /// <summary>
	   /// The resource is named "&lt;calling assembly name&gt;.&lt;resourceName&gt;".
	   /// </summary>
	   public static XmlDocument GetXml(string resourceName) {
            // read the desired xml file integrated as an Embedded Resource at the project settings

			string assemblyName = Assembly.GetCallingAssembly().GetName().Name;
            XmlDocument result = new XmlDocument();
            // With no resolver, Load fetches no external DTDs or entities.
            result.XmlResolver = null;
            using (Stream s = Assembly.GetCallingAssembly().GetManifestResourceStream(assemblyName + "." + resourceName)) {
                result.Load(s);
                s.Close();
            }
            return result;
        }
 
        /// <summary>
        /// Shortcut for referring to Xmls integrated as an Embedded Resource.
        /// When the 'Save archives in resources file' check-box is checked in the Project settings,
        /// Visual C# includes the XMLs in the main resource file as specified by the default resource
        /// namespace and identifier, i.e :
        /// 
        /// projectNameSpace.FileName[.extension]
        /// </summary>
        /// <param name="nameSpace">
        /// This param allows the user to specify a different namespace name.
        /// Any namespace is permitted, but take into account that the namespace identifier corresponds to a physical path.
        /// In other words, the selection of a different namespace entails changes in the physical path of resource files.
        /// </param>
        /// <param name="resourceName">The name of the resource, including extension</param>
        /// <returns>the loaded XML, as an instance of System.Xml.XmlDocument</returns>
        public static XmlDocument GetXml(string nameSpace, string resourceName) {
            // Here the caller gives the namespace instead of the assembly name.
            XmlDocument result = new XmlDocument();
            result.XmlResolver = null;
            using (Stream s = Assembly.GetCallingAssembly().GetManifestResourceStream(nameSpace + "." + resourceName)) {
                result.Load(s);
                s.Close();
            }
            return result;
        }
    }
}
