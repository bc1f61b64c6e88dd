using Plugin;
using PriviZo.Portable;
using PriviZo.Portable.Helpers;
using PriviZo.Portable.ADBCommon;
using PriviZo.Portable.FWError;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Misc;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 获取应用的升级信息
    /// </summary>
    public static class UpdateSoftResolver
    {
    }
}
