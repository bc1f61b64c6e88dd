/*
 * A BasicResolver subclass that adds no members of its own.
 */
using PriviZo.Portable.Helpers;
using PriviZo.Portable.FWError;
using PriviZo.Portable.ADBCommon;
using PriviZo.Portable;
using PriviZo.Framework;

namespace PriviZo.Plugin.Resolver
{
    public class WifiOnlyUninstallResolver : BasicResolver
    {
    }
}
