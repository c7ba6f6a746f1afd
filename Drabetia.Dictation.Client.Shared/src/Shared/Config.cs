using System;
using System.IO;

using DrabeTia.Client.Shared.Attributes;
using DrabeTia.Client.Shared.Extensions;

namespace DrabeTia.Client.Shared
{
	/// <summary>
	/// the config class provides application level build specific configuration options for Prospectus. It also provides mechanisms to allow common
	/// functions that are required by multiple libraries or modules to access commonly needed paths such as the user working directory.
	/// </summary>
	/// <remarks>
	/// <para>users are encouraged to make use and extend this class wherever possible</para>
	/// </remarks>
	public static class Config
	{
		#region private


		private const bool isDebug =
#if (DEBUG == true)
			true;
#else
			false;
#endif

		private const bool isRelease =
#if (DEBUG == false)
			true;
#else
			false;
#endif
		#endregion


		#region properties

		/// <summary>
		/// true if this is a debug session, false if this is a release build
		/// </summary>
		public static bool IsDebug
		{
			get { return Config.isDebug; }
		}

		/// <summary>
		/// true if this is a release build, false if it is a debug build
		/// </summary>
		public static bool IsRelease
		{
			get { return Config.isRelease; }
		}
		
		/// <summary>
		/// the build configuration
		/// </summary>
		public static BuildConfiguration BuildConfiguration { get { return Shared.BuildConfiguration.Release; } }

		#endregion


		#region classes

        /// <summary>
		/// a collection of properties and methods which aid in returning files and folders to other functions
		/// </summary>
		public static class Paths
		{
            private static string drabeTiaAddInFolder;

            #region properties

            /// <summary>
            /// gets the application data folder of the current user
            /// </summary>
            /// <value>the application data folder of the current user</value>
            public static string AppDataFolder
            {
                get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
            }
            
			/// <summary>
			/// gets the user working directory
			/// </summary>
			/// <value>the user working directory</value>
			public static string UserWorkingDirectory
			{
				//Users folder is required by Client. It is saved in AppData\DrabeTia folder under the name Users
                // look at DrabeTiaCommonApplicationDataFolder
				get { return Path.Combine(Config.Paths.DrabeTiaCommonApplicationDataFolder, "Users"); }
			}

			/// <summary>
			/// gets the Drabetia app data folder
			/// </summary>
			/// <value>the DrabeTia app data foler</value>
			public static string DrabeTiaAppDataFolder
			{
				get { return Path.Combine(Config.Paths.AppDataFolder, "DrabeTia"); }
			}

			/// <summary>
			/// gets the path to the spell time dictionary
			/// </summary>
			/// <value>the path to the spell time dictionary</value>
			public static string SpellTimeDictionaryPath
			{
                //the dictionary file lies in DrabeTiaAppDataFolder
				get { return Path.Combine(Config.Paths.DrabeTiaAppDataFolder, "dict35.d"); }
			}
            
            public static string DrabeTiaCommonFilesFolder
            {
                get { return Path.Combine(Paths.CommonFilesFolder, "DrabeTia"); }
            }
			
			/// <summary>
			/// gets the prospectus add in folder
			/// </summary>
			/// <value>the prospectus add in folder</value>
			public static string DrabeTiaAddInFolder
			{
				get { return drabeTiaAddInFolder ?? (drabeTiaAddInFolder = Path.Combine(Paths.DrabeTiaCommonApplicationDataFolder, "AddIns")); }
			}

			/// <summary>
			/// gets the prospectus common application data folder
			/// </summary>
			/// <value>the prospectus common application data folder</value>
			public static string DrabeTiaCommonApplicationDataFolder
			{
				// the install package of certain version creates a ProgramData\DrabeTia (configuration and NAudio.dll )
				get { return Path.Combine(Config.Paths.CommonApplicationDataFolder, "DrabeTia"); }
			}

			/// <summary>
			/// gets the common files folder
			/// </summary>
			/// <value>the common files folder</value>
			public static string CommonFilesFolder
			{
				get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles); }
			}

			/// <summary>
			/// gets the common application data folder
			/// </summary>
			/// <value>the common application data folder</value>
			public static string CommonApplicationDataFolder
			{
				get { return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); }
			}

			#endregion
		}

		#endregion
	}
}
