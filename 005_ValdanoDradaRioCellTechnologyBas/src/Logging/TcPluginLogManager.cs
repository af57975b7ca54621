/*
 * Builds one plugin logger from an NLog configuration file in the calling assembly's folder and
 * returns that same logger for every request.
 */
using System;
using System.IO;
using System.Reflection;

namespace Valdano.DradaRio.Cell.TechnologyBase.Logging
{
	public class TcPluginLogManager : TiLogManager
	{
		private TiLogger mLogger;

		#region logging connection

		/// <summary>
		/// Name and type are ignored, and all overloads return null before Initialize has run.
		/// </summary>
		public TiLogger GetLogger(string name)
		{
			return mLogger;
		}

		public TiLogger GetLogger(Type type)
		{
			return mLogger;
		}

		public TiLogger GetLogger()
		{
			return mLogger;
		}

		public void Initialize(Assembly callingAssembly, string configFileName, string loggerName)
		{
			string assemblyFolder = Path.GetDirectoryName(callingAssembly.Location);
			string configFile = Path.Combine(assemblyFolder, configFileName);

			// The resolver is hooked only while the logger is built, and finally unhooks it even
			// if construction throws.
			AppDomain.CurrentDomain.AssemblyResolve += TcAssemblyResolver.ResolveAssembly;
			try
			{
				mLogger = new TcPluginLogger(loggerName, configFile);
			}
			finally
			{
				AppDomain.CurrentDomain.AssemblyResolve -= TcAssemblyResolver.ResolveAssembly;
			}
		}

		#endregion
	}
}
