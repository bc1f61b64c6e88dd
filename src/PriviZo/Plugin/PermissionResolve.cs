
namespace PriviZo.Plugin
{
    /// <summary>
    /// 权限相关
    /// </summary>
    public static class PermissionResolve
    {
    }
}
