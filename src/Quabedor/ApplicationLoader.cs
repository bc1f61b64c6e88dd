/*
 * Attaches handlers for assembly loads and for assembly and type resolution on the current
 * AppDomain.
 */
using System;
using System.Reflection;

namespace Quabedor
{
	public class ApplicationLoader
	{


		public ApplicationLoader()
		{
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			AppDomain.CurrentDomain.TypeResolve += new ResolveEventHandler(CurrentDomain_TypeResolve);
		}

		private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
		}

		/// <summary>
		/// Returning null leaves the name unresolved, so the runtime reports the failed load as it
		/// normally would.
		/// </summary>
		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			return null;
		}

		private Assembly CurrentDomain_TypeResolve(object sender, ResolveEventArgs args)
		{
			return null;
		}
	}
}
