/*
 * An NPK resolver that derives from BasicResolver. Its UninstallApp override only forwards to the
 * base, so uninstall behaves exactly as in BasicResolver.
 */
using System;
using PriviZo.Misc;
using PriviZo.Portable.ADBCommon;
using PriviZo.Portable.FWError;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Utility;
using PriviZo.Packaging;
using PriviZo.Framework;
using Plugin;
using PriviZo.Portable.Helpers;

namespace PriviZo.Plugin.Resolver
{
    public class NPKResolver : BasicResolver
    {
        public override Nullable<bool> UninstallApp(bool isKeepData)
        {
            return base.UninstallApp(isKeepData);
        }
    }
}
