namespace SOLRIFEN.MainLogin
{
	/// <summary>The settings Program.Main reads from SOLRIFEN_Info.xml, shared by the windows.</summary>
	public static class GlobalParams
	{
		public static bool AutoClose { get; set; }
		public static string SystemCloseTime { get; set; }
		public static bool IsMinimized { get; set; }
		public static bool IsStartShowAllFile { get; set; }
		public static bool IsAutoCheckFile { get; set; }
		/// <summary>The folder that holds the archived documents.</summary>
		public static string DataPath { get; set; }
		public static bool Fileliketxt { get; set; }
		/// <summary>How many times the program has started before; 0 means the first start.</summary>
		public static int RunNumber { get; set; }
		public static string SkinFiles { get; set; }
		public static bool isCloseSystem { get; set; }
		public static bool CloseIsShowMessage { get; set; }
		public static bool MessageAutoRun { get; set; }
		public static int MessageTimes { get; set; }
	}

	/// <summary>The Windows version the program runs on.</summary>
	public static class WindowsVersion
	{
		/// <summary>True only on Windows Vista (NT 6.0).</summary>
		public static bool IsWindowsVista
		{
			get
			{
				System.OperatingSystem os = System.Environment.OSVersion;
				return os.Platform == System.PlatformID.Win32NT && os.Version.Major == 6 && os.Version.Minor == 0;
			}
		}
	}
}
