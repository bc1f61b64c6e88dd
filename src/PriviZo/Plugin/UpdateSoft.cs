/*
 * Describes one available update for a package: display name, size text, package name, installed
 * and new versions, a file id, a download URL and an Update flag. Every property stores and
 * returns its field directly, without checks.
 */
namespace PriviZo.Plugin
{
    public class UpdateSoft
    {
        private string name;
        /// <summary>
        /// Size is a string, so it carries whatever formatting the source gives (for example "12.3
        /// MB") and cannot be summed without parsing.
        /// </summary>
        private string size;
        private string packageName;
        /// <summary>
        /// OldVersion and NewVersion are both free strings; nothing here checks that NewVersion is
        /// the higher of the two.
        /// </summary>
        private string oldVersion;
        private string newVersion;
        private string fid;
        private string url;
        /// <summary>
        /// A plain bool, so it reads false until set.
        /// </summary>
        private bool update;

        public string DisplayName
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public string PackageName
        {
            get
            {
                return packageName;
            }
            set
            {
                packageName = value;
            }
        }

        public string OldVersion
        {
            get
            {
                return oldVersion;
            }
            set
            {
                oldVersion = value;
            }
        }

        public string NewVersion
        {
            get
            {
                return newVersion;
            }
            set
            {
                newVersion = value;
            }
        }

        /// <summary>
        /// F_id exposes the fid field; the property and field names differ, so search for both when
        /// renaming.
        /// </summary>
        public string F_id
        {
            get
            {
                return fid;
            }
            set
            {
                fid = value;
            }
        }

        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public bool Update
        {
            get
            {
                return update;
            }
            set
            {
                update = value;
            }
        }
    }
}
