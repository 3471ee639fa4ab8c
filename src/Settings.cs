using System;

namespace XPizeSettings
{
	/// <summary>
	/// The options that SaveSettings fills and setSettings applies, kept in the user's
	/// settings file. A new object holds the defaults.
	/// </summary>
	[Serializable]
	public class Settings
	{
		public bool TimedRefreshDesktopView;
		public bool TimedRefreshTransparentIcons;
		public bool TimedRefresh;
		public bool LoadSettingsOnLoad;
		public bool SaveSettingsOnClose;
		public bool SetTransparentIcons;
		public int DesktopView;
		public int Width;
		public int Height;
	}
}
