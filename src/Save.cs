using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace XPizeSettings
{
	/// <summary>
	/// Writes and reads the Settings file in binary form. Every failure gives false or null.
	/// </summary>
	public class Save
	{
		public static bool SaveToFile(Settings settings, string fileName)
		{
			try
			{
				using (FileStream stream = new FileStream(fileName, FileMode.Create))
				{
					new BinaryFormatter().Serialize(stream, settings);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static Settings ReadFromFile(string fileName)
		{
			try
			{
				using (FileStream stream = new FileStream(fileName, FileMode.Open))
				{
					return (Settings)new BinaryFormatter().Deserialize(stream);
				}
			}
			catch
			{
				return null;
			}
		}
	}
}
