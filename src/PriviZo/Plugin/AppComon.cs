using PriviZo.Plugin;

namespace PriviZo.Plugin
{
    /// <summary>
    /// Declares AppComon as an empty class that can be instantiated.
    /// </summary>
    public class AppComon
    {

    }
}
