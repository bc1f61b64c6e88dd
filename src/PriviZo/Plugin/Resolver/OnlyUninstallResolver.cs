/*
 * A BasicResolver subclass that keeps an application service, the target app's info and a remote
 * root path.
 */
using PriviZo.Portable.Helpers;
using PriviZo.Portable.FWError;
using PriviZo.Portable;
using PriviZo.Portable.ADBCommon;
using PriviZo.Framework;

namespace PriviZo.Plugin.Resolver
{
    public class OnlyUninstallResolver : BasicResolver
    {
        private ApplicationService service;
        private ApplicationInfo minfo;
        private string remoteRoot;
    }
}
