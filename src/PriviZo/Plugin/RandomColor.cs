/*
 * Declares RandomColor as a static class with no members, which cannot be instantiated.
 */

namespace PriviZo.Plugin
{
    public static class RandomColor
    {
    }
}
