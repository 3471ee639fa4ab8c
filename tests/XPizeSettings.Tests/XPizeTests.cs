using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XPizeSettings.Tests
{
	/// <summary>
	/// Drives the program's own window, as Main creates it, on the Windows stand-ins.
	/// </summary>
	public class XPizeTests
	{
		/// <summary>
		/// Creates the window as Main does and shows it, which runs XPize_Load.
		/// </summary>
		private static XPize Start()
		{
			XPize form = new XPize();
			form.Show();
			Application.DoEvents();
			return form;
		}

		private static T Field<T>(XPize form, string name)
		{
			return (T)typeof(XPize).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void StartReadsTheIconSizeFromTheRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics", true))
			{
				key.SetValue("Shell Icon Size", "48");
			}
			using (XPize form = Start())
			{
				Assert.True(Field<RadioButton>(form, "radioSize48").Checked);
				Assert.Equal(39m, Field<NumericUpDown>(form, "numericUDSpacingHorizontal").Value);
				Assert.Equal(39m, Field<NumericUpDown>(form, "numericUDSpacingVertical").Value);
			}
		}
	}
}
