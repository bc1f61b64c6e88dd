/*
 * Wraps a single string Key in a read-write property with no validation.
 */
using System;

namespace PriviZo.Plugin
{
    public class InstallPath
    {
        private System.String key;

        public System.String Key
        {
            get { return key; }
            set { key = value; }
        }
    }
}
