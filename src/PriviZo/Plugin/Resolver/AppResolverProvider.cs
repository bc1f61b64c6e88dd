/*
 * Keeps a list of IAppResolver instances in registration order, alongside a static slot for one
 * shared provider instance.
 */
using System.Collections.Generic;

namespace PriviZo.Plugin.Resolver
{
    public class AppResolverProvider
    {
        #region singleton
        private static AppResolverProvider _instance;
        #endregion

        #region fields
        private readonly List<IAppResolver> _resolvers = new List<IAppResolver>();
        #endregion

        #region methods
        private void RegisterResolver(IAppResolver r)
        {
            // Adds without checking for duplicates, so registering the same resolver twice lists
            // it twice.
            _resolvers.Add(r);
        }
        #endregion
    }
}
