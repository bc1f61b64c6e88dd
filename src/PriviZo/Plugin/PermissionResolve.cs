using PriviZo.Portable;
using PriviZo.Serialization.AndroidDevice;
using PriviZo.Utility;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// 权限相关
    /// </summary>
    public static class PermissionResolve
    {
    }
}
