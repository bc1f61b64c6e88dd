/*
 * Declares WifiAPKResolver as a BasicResolver subclass that adds no members and inherits all its
 * behavior.
 */
using PriviZo.Portable.Helpers;
using PriviZo.Portable.ADBCommon;
using PriviZo.Portable.FWError;
using PriviZo.Portable;
using PriviZo.Misc;
using PriviZo.Utility;
using PriviZo.Framework;
using PriviZo.Packaging;

namespace PriviZo.Plugin.Resolver
{
    public class WifiAPKResolver : BasicResolver
    {
    }
}
