/*
 * Data shapes for a set of app libraries: AppLibraries wraps a list of AppLibrary, and each
 * AppLibrary has a directory, a description, a system flag and a loaded flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ApplicationPlugin
{
    public class AppLibraries
    {
        #region fields

        private List<AppLibrary> mLibraries;


        #endregion

        #region properties


        /// <summary>
        /// Set-only: a list can be assigned, but it cannot be read back through this property.
        /// </summary>
        public List<AppLibrary> Libraries
        {
            set { mLibraries = value; }
        }

        #endregion

    }

    /// <summary>
    /// 库类
    /// </summary>
    public class AppLibrary
    {
        #region fields

        private bool mIsLoaded;
        private string mDirectory;
        private string mDescription;
        private bool mIsSystem;

        #endregion

        #region properties       

        /// <summary>
        /// XmlIgnore makes XmlSerializer skip IsLoaded, so it is not written out and comes back
        /// false after deserialization; it reflects in-process state only.
        /// </summary>
        [XmlIgnore]
        public bool IsLoaded
        {
            get { return mIsLoaded; }
            set { mIsLoaded = value; }
        }

        public string Directory
        {
            get { return mDirectory; }
            set { mDirectory = value; }
        }

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        public bool IsSystem
        {
            get{return mIsSystem;}
            set{mIsSystem=value;}
        }

        #endregion
    }
}
