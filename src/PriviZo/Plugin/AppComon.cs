using PriviZo.Plugin;
using PriviZo.Utility;
using PriviZo.Misc;
using PriviZo.Framework;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Declares AppComon as an empty class that can be instantiated.
    /// </summary>
    public class AppComon
    {

    }
}
