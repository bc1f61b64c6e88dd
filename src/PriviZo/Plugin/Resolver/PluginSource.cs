/*
 * Declares four BasicResolver subclasses: the two package resolvers override UninstallApp only to
 * pass the keep-data flag unchanged to the base, and the two Wi-Fi ones add nothing of their own.
 */
using System.Windows.Forms;
using PriviZo.Util;
    
namespace PriviZo.Plugin.Resolver
{
	public class NPKResolver : BasicResolver
	{
		public override bool? UninstallApp(bool isKeepData)
		{
			return base.UninstallApp(isKeepData);
		}
	}
    
    public class APKResolver : BasicResolver
    {
    	public override bool? UninstallApp(bool isKeepData)
    	{
    		return base.UninstallApp(isKeepData);
    	}
    }
    
    public class WifiOnlyUninstallResolver : BasicResolver
    {
    }
        
    public class WifiAPKResolver : BasicResolver
    {
    }
}
