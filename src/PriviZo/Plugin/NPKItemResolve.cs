/*
 * Declares NPKItemResolve as a static class with no members, which cannot be instantiated.
 */
using PriviZo.Packaging.Packaging;
using PriviZo.Utility;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    public static class NPKItemResolve
    {
    }
}
