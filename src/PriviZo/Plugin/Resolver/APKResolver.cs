/*
 * An APK resolver that derives from BasicResolver. Its UninstallApp override only forwards to the
 * base, so uninstall, including the keep-data flag, behaves exactly as in BasicResolver.
 */
using System;

using Plugin;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Serialization;
using PriviZo.Portable.ADBCommon;
using PriviZo.Portable.FWError;
using PriviZo.Framework;

using PriviZo.Misc;
using PriviZo.Utility;
using PriviZo.Packaging;
using PriviZo;
using PriviZo.Portable.Helpers;

namespace PriviZo.Plugin.Resolver
{
    public class APKResolver : BasicResolver
    {
        public override Nullable<bool> UninstallApp(bool isKeepData)
        {
            return base.UninstallApp(isKeepData);
        }
    }
}
