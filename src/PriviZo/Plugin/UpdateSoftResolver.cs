
namespace PriviZo.Plugin
{
    /// <summary>
    /// 获取应用的升级信息
    /// </summary>
    public static class UpdateSoftResolver
    {
    }
}
