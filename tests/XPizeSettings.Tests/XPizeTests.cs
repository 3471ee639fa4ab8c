/*
 * Tests drive the XPize window through reflection, acting on its controls and calling its private
 * event handlers as the UI would. Each test sets registry values and desktop list view state, runs
 * the window in its own message loop through Run, then reads the registry, the desktop list view
 * and the settings file to check the result. Two WinForms timers share that loop: one answers
 * every message box with the answer field and records its text, the other runs the test once the
 * window is up and then closes it. Tests run one at a time because they share the registry, the
 * desktop, the working directory and environment variables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XPizeSettings.Tests
{
	/// <summary>
	/// Drives the program's own window, as Main creates it, on the Windows stand-ins: each test
	/// runs in a new working folder, on a new desktop, with no settings file and no startup
	/// entries.
	/// </summary>
	public class XPizeTests : IDisposable
	{
		/// <summary>
		/// Paths under HKEY_CURRENT_USER that Value and SetValue open; every value under RunKey is
		/// cleared by the constructor.
		/// </summary>
		private const string Metrics = "Control Panel\\Desktop\\WindowMetrics";
		private const string Advanced = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced";
		private const string RunKey = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

		/// <summary>
		/// A fresh folder under the temp path, made the working directory so files a test writes
		/// stay apart from other tests.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		/// <summary>
		/// The settings file sits in the startup folder and carries the user name. Constructor and
		/// Dispose both delete it, so each test starts and ends without one.
		/// </summary>
		private readonly string file = Path.Combine(Application.StartupPath, "XPizeSettings." + Environment.UserName + ".dat");
		/// <summary>
		/// Message box texts in the order the boxes were answered; tests index it or expect a
		/// single entry.
		/// </summary>
		private readonly List<string> messages = new List<string>();
		/// <summary>
		/// Tests set this to No before the call whose box should get that answer; it stays No for
		/// the rest of the test.
		/// </summary>
		private DialogResult answer = DialogResult.OK;
		/// <summary>
		/// Written by the Load handler added in Run; a second Run overwrites it.
		/// </summary>
		private FormWindowState loaded;
		/// <summary>
		/// Made by the first Run of a test and reused by later Run calls in the same test, so boxes
		/// in each window are answered.
		/// </summary>
		private System.Windows.Forms.Timer answering;

		public XPizeTests()
		{
			Directory.CreateDirectory(folder);
			Environment.CurrentDirectory = folder;
			// Deletes the file named by DESKTOP_STATE so each test starts on a new desktop.
			File.Delete(Environment.GetEnvironmentVariable("DESKTOP_STATE"));
			File.Delete(file);
			using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey, true))
			{
				// Emptying Run leaves every startup checkbox unchecked unless the test writes an
				// entry itself.
				foreach (string name in run.GetValueNames())
					run.DeleteValue(name);
			}
		}

		public void Dispose()
		{
			if (answering != null)
				answering.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// Runs the window as Main does, which runs XPize_Load (the window state it leaves is kept
		/// in <see cref="loaded"/>), then the test on its UI thread once it is shown, then closes
		/// it. Every message box is recorded and answered with <see cref="answer"/>.
		/// </summary>
		private void Run(Action<XPize> test)
		{
			// The timer ticks every 100 ms on the UI thread, so it also answers boxes shown while
			// a handler runs inside Call.
			if (answering == null)
			{
				answering = new System.Windows.Forms.Timer();
				answering.Interval = 100;
				answering.Tick += delegate
				{
					// OpenForms is copied first because setting DialogResult closes the box and
					// changes the collection during the loop.
					foreach (Form box in new List<Form>(Application.OpenForms.Cast<Form>()))
					{
						// Only forms with a private msgbox_text field count as message boxes, so
						// XPize is skipped. The None check stops a box that is still closing from
						// being recorded twice.
						FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (text != null && !box.IsDisposed && box.DialogResult == DialogResult.None)
						{
							messages.Add((string)text.GetValue(box));
							box.DialogResult = answer;
						}
					}
				};
				answering.Start();
			}
			XPize form = new XPize();
			form.Load += delegate { loaded = form.WindowState; };
			Exception failure = null;
			// A one-shot timer: it disposes itself on its first tick, so the test runs once, 300
			// ms after the loop starts.
			System.Windows.Forms.Timer shown = new System.Windows.Forms.Timer();
			shown.Interval = 300;
			shown.Tick += delegate
			{
				shown.Dispose();
				// Failures are caught inside the loop and thrown again after Application.Run
				// returns. ExceptionDispatchInfo keeps the original stack trace.
				try
				{
					test(form);
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				// The test may already have closed the window, so Close is called only on a live
				// form.
				if (!form.IsDisposed)
					form.Close();
			};
			shown.Start();
			// Blocks until the window closes and the loop ends.
			Application.Run(form);
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		/// <summary>
		/// Lets the window manager answer, for two seconds at most, until the condition holds.
		/// </summary>
		private static void Until(Func<bool> condition)
		{
			// At most 40 passes of 50 ms, so 2 seconds. DoEvents lets the form handle the messages
			// the condition waits for.
			for (int wait = 0; wait < 40 && !condition(); wait++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Reads a private instance field by name; a wrong name makes GetField return null and
		/// GetValue throw.
		/// </summary>
		private static T Field<T>(XPize form, string name)
		{
			return (T)typeof(XPize).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private static void Call(XPize form, string handler, EventArgs e = null)
		{
			// The sender is always null, and the event args are null unless given, as with the
			// drag events.
			typeof(XPize).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e });
		}

		private static void Check(XPize form, string name, bool value = true)
		{
			// Any control that is not a CheckBox is cast to RadioButton. Checking a radio button
			// unchecks the others in its container.
			Control control = Field<Control>(form, name);
			if (control is CheckBox)
				((CheckBox)control).Checked = value;
			else
				((RadioButton)control).Checked = value;
		}

		private static object Value(string key, string name)
		{
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key))
			{
				// GetValue gives null for a missing value, which the Null assertions rely on.
				return k.GetValue(name);
			}
		}

		private static void SetValue(string key, string name, object value)
		{
			using (RegistryKey k = Registry.CurrentUser.OpenSubKey(key, true))
			{
				k.SetValue(name, value);
			}
		}

		/// <summary>
		/// Sends a message to the desktop icon list view through the program's own API.
		/// </summary>
		private static uint Desktop(int msg, int wParam = 0, uint lParam = 0)
		{
			// Walks Progman, then SHELLDLL_DefView, then SysListView32, the same chain the form is
			// checked against.
			int desktop = API.FindWindowExA(API.FindWindowExA(API.FindWindowA("Progman", null), 0, "SHELLDLL_DefView", null), 0, "SysListView32", null);
			return API.SendMessage(desktop, msg, wParam, lParam);
		}

		[Theory]
		[InlineData("48", "radioSize48", 39)]
		[InlineData("40", "radioSize32", 32)]
		public void StartReadsTheRegistryAndTheDesktop(string size, string radio, int spacing)
		{
			SetValue(Metrics, "Shell Icon Size", size);
			SetValue(Metrics, "IconTitleWrap", "0");
			SetValue(Advanced, "HideIcons", 1);
			SetValue(RunKey, "TaskSwitchXP", "x");
			Desktop(4238, 4);
			Desktop(4134, 0, 0x0080FF);
			Run(delegate (XPize form)
			{
				Assert.True(Field<RadioButton>(form, radio).Checked);
				Assert.Equal(spacing, Field<NumericUpDown>(form, "numericUDSpacingHorizontal").Value);
				Assert.Equal(spacing, Field<NumericUpDown>(form, "numericUDSpacingVertical").Value);
				Assert.False(Field<CheckBox>(form, "chkIconTitleWrap").Checked);
				Assert.True(Field<CheckBox>(form, "checkHideDesktopIcons").Checked);
				Assert.True(Field<RadioButton>(form, "radioTileView").Checked);
				Assert.Equal(Color.FromArgb(0xFF, 0x80, 0x00).ToArgb(), Field<RadioButton>(form, "radioDisableTransparent").ForeColor.ToArgb());
				Assert.True(Field<CheckBox>(form, "checkStartupTaskSwitchXP").Checked);
				Assert.False(Field<CheckBox>(form, "checkStartupXPizeSettings").Checked);
				Assert.Equal(FormWindowState.Normal, loaded);
				Assert.Empty(messages);
			});
		}

		[Fact]
		public void IconsApplyWritesTheRegistryAndNoKeepsTheProgramRunning()
		{
			SetValue(Metrics, "Shell Icon Size", "32");
			SetValue(Advanced, "HideIcons", 0);
			Run(delegate (XPize form)
			{
				// Checking the 64 size sets horizontal spacing to 47 by itself; vertical spacing
				// is then set by hand to 39.
				Check(form, "radioSize64");
				Assert.Equal(47m, Field<NumericUpDown>(form, "numericUDSpacingHorizontal").Value);
				Field<NumericUpDown>(form, "numericUDSpacingVertical").Value = 39;
				Check(form, "chkIconTitleWrap", false);
				Check(form, "checkHideDesktopIcons");
				answer = DialogResult.No;
				Call(form, "buttonApplyIcons_Click");
				Assert.Equal("64", Value(Metrics, "Shell Icon Size"));
				Assert.Equal("-1652", Value(Metrics, "IconSpacing"));
				Assert.Equal("-1371", Value(Metrics, "IconVerticalspacing"));
				Assert.Equal("0", Value(Metrics, "IconTitleWrap"));
				Assert.Equal(1, Value(Advanced, "HideIcons"));
				Assert.Contains("reboot", Assert.Single(messages));
				Assert.False(form.IsDisposed);
			});
			// A second window reads HideIcons back from the registry, so the checkbox must come
			// from there.
			Run(delegate (XPize form)
			{
				Assert.True(Field<CheckBox>(form, "checkHideDesktopIcons").Checked);
			});
		}

		[Fact]
		public void TrayIconSizeWritesTheRegistry()
		{
			Run(delegate (XPize form)
			{
				Call(form, "menuTrayIcon128_Click");
				Assert.Equal("128", Value(Metrics, "Shell Icon Size"));
				Assert.Equal("16", Value(Metrics, "Shell Small Icon Size"));
				Assert.Equal("32", Value(Metrics, "Shell Icon BPP"));
			});
		}

		[Fact]
		public void DesktopViewFromTheTabAndTheTray()
		{
			Run(delegate (XPize form)
			{
				Check(form, "radioSmallIconView");
				Call(form, "btnApplyDesktopOptions_Click");
				Assert.Equal(2u, Desktop(4239));
				Call(form, "menuTrayDesktopTile_Click");
				Assert.Equal(4u, Desktop(4239));
			});
		}

		[Fact]
		public void IconTextBackgroundTransparentCustomAndRestore()
		{
			Run(delegate (XPize form)
			{
				Check(form, "radioEnableTransparent");
				Call(form, "btnApplyDesktopOptions_Click");
				Assert.Equal(0xFFFFFFFF, Desktop(4133));
				Field<RadioButton>(form, "radioDisableTransparent").ForeColor = Color.FromArgb(0xFF, 0x80, 0x00);
				Check(form, "radioDisableTransparent");
				Call(form, "btnApplyDesktopOptions_Click");
				Assert.Equal(0x000080FFu, Desktop(4133));
				Call(form, "menuTrayTransparentRestore_Click");
				// ColorTranslator.ToWin32 turns the system desktop color into the same COLORREF
				// form that message 4133 reports.
				Assert.Equal((uint)ColorTranslator.ToWin32(SystemColors.Desktop), Desktop(4133));
			});
		}

		[Fact]
		public void TimedRefreshReappliesOnlyTheEnabledOptionsWhileChecked()
		{
			Run(delegate (XPize form)
			{
				Check(form, "radioTileView");
				Check(form, "checkEnableDesktopView");
				Check(form, "radioEnableTransparent");
				// With checkTimedRefresh unchecked the tick changes nothing, so the view is still
				// 0.
				Call(form, "timer_Tick");
				Assert.Equal(0u, Desktop(4239));
				Check(form, "checkTimedRefresh");
				Call(form, "timer_Tick");
				Assert.Equal(4u, Desktop(4239));
				// The transparent option is not among those enabled for the timed refresh, so the
				// background is not set even though it is checked.
				Assert.NotEqual(0xFFFFFFFF, Desktop(4133));
			});
		}

		[Fact]
		public void ManifestAddsExeFilesWritesTheirManifestsAndClears()
		{
			string a = Path.Combine(folder, "a.exe"), b = Path.Combine(folder, "b.exe");
			Run(delegate (XPize form)
			{
				Field<TabControl>(form, "tabXPize").SelectedIndex = 2;
				ListView files = Field<ListView>(form, "lstFiles");
				// The .txt file between the two .exe files is dropped silently. The files never
				// exist, yet they are listed and get manifests as path plus ".manifest".
				DataObject drop = new DataObject(DataFormats.FileDrop, new string[] { a, Path.Combine(folder, "notes.txt"), b });
				Call(form, "lstFiles_DragDrop", new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
				Assert.Equal(2, files.Items.Count);
				Call(form, "buttonApplyManifest_Click");
				Assert.Contains("Microsoft.Windows.Common-Controls", File.ReadAllText(a + ".manifest"));
				Assert.True(File.Exists(b + ".manifest"));
				Assert.Empty(files.Items);
				Assert.False(Field<Button>(form, "buttonApplyManifest").Enabled);
				// The second drop lists both files again. Clear then removes only the selected
				// first item, leaving b.
				Call(form, "lstFiles_DragDrop", new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
				files.Items[0].Selected = true;
				Call(form, "ctxtClear_Click");
				Assert.Equal(b, Assert.Single(files.Items.Cast<ListViewItem>()).Text);
				Call(form, "ctxtClearAll_Click");
				Assert.Empty(files.Items);
			});
		}

		[Fact]
		public void DragEnterRefusesDragsWithoutExeFiles()
		{
			Run(delegate (XPize form)
			{
				// Plain text is refused even when it reads like an .exe name; only file drop data
				// with an .exe gives All.
				DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "a.exe"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				Call(form, "lstFiles_DragEnter", text);
				Assert.Equal(DragDropEffects.None, text.Effect);
				DragEventArgs exe = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { "a.exe" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				Call(form, "lstFiles_DragEnter", exe);
				Assert.Equal(DragDropEffects.All, exe.Effect);
			});
		}

		[Fact]
		public void MiscApplyAddsAndRemovesStartupEntries()
		{
			// windir is pointed at the test folder, so the reloader is looked for at
			// folder\xpize\XPizeReloader.exe. The empty file only has to exist.
			Environment.SetEnvironmentVariable("windir", folder);
			Directory.CreateDirectory(Path.Combine(folder, "xpize"));
			File.WriteAllText(Path.Combine(folder, "xpize", "XPizeReloader.exe"), "");
			string taskSwitch = Path.Combine(folder, "TaskSwitchXP.exe");
			File.WriteAllText(taskSwitch, "");
			// The default value of this App Paths key under HKEY_LOCAL_MACHINE gives the
			// TaskSwitchXP path written to Run.
			using (RegistryKey appPath = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\TaskSwitchXP.exe"))
			{
				appPath.SetValue("", taskSwitch);
			}
			Run(delegate (XPize form)
			{
				Check(form, "checkStartupXPizeSettings");
				Check(form, "checkStartupXPizeReloader");
				Check(form, "checkStartupTaskSwitchXP");
				Call(form, "buttonApplyMisc_Click");
				// Each entry is the quoted path; the reloader also gets /S.
				Assert.Equal("\"" + Application.ExecutablePath + "\"", Value(RunKey, "XPizeSettings"));
				Assert.Equal("\"" + folder + "\\xpize\\XPizeReloader.exe\" /S", Value(RunKey, "XPize Reloader"));
				Assert.Equal("\"" + taskSwitch + "\"", Value(RunKey, "TaskSwitchXP"));
				Check(form, "checkStartupXPizeSettings", false);
				Check(form, "checkStartupXPizeReloader", false);
				Check(form, "checkStartupTaskSwitchXP", false);
				Call(form, "buttonApplyMisc_Click");
				using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey))
				{
					Assert.Empty(run.GetValueNames());
				}
			});
		}

		[Fact]
		public void MiscApplyWithoutTheReloaderAsksAndNoUnchecksIt()
		{
			// No xpize folder is made here, so the reloader is missing and the form asks;
			// answering No unchecks the box and writes no entry.
			Environment.SetEnvironmentVariable("windir", folder);
			Run(delegate (XPize form)
			{
				Check(form, "checkStartupXPizeReloader");
				answer = DialogResult.No;
				Call(form, "buttonApplyMisc_Click");
				Assert.Contains("XPize Reloader file not found", Assert.Single(messages));
				Assert.False(Field<CheckBox>(form, "checkStartupXPizeReloader").Checked);
				Assert.Null(Value(RunKey, "XPize Reloader"));
			});
		}

		[Fact]
		public void SettingsRoundTripLoadOnStartupAndSaveOnClose()
		{
			Run(delegate (XPize form)
			{
				Check(form, "checkTimedRefresh");
				Check(form, "checkLoadSettingsOnStartup");
				Check(form, "radioTileView");
				Check(form, "radioEnableTransparent");
				// Saving takes the checked options; loading must bring back checkTimedRefresh and
				// apply the tile view again.
				Call(form, "linkSaveSettings_LinkClicked");
				Check(form, "checkTimedRefresh", false);
				Check(form, "radioIconView");
				Call(form, "linkLoadSettings_LinkClicked");
				Assert.True(Field<CheckBox>(form, "checkTimedRefresh").Checked);
				Assert.Equal(4u, Desktop(4239));
				Assert.Contains("SAVED", messages[0]);
				Assert.Contains("LOADED", messages[1]);
			});
			// Clears view and text color so the next window proves that load-on-startup applied
			// them again.
			Desktop(4238, 0);
			Desktop(4134, 0, 0);
			// A working directory elsewhere shows the file is found through the startup path, not
			// the current folder.
			Environment.CurrentDirectory = Path.GetTempPath();
			Run(delegate (XPize form)
			{
				Assert.Equal(4u, Desktop(4239));
				Assert.Equal(0xFFFFFFFF, Desktop(4133));
			});
			File.Delete(file);
			Run(delegate (XPize form)
			{
				Check(form, "checkSaveSettingsOnClose");
				// Closing inside the test fires save-on-close and disposes the form, so Run skips
				// its own Close.
				form.Close();
			});
			Assert.True(File.Exists(file));
		}

		[Fact]
		public void LoadNowWithoutASettingsFileReportsAndKeepsTheOptions()
		{
			Run(delegate (XPize form)
			{
				Check(form, "checkTimedRefresh");
				Call(form, "linkLoadSettings_LinkClicked");
				// With no file the form reports it and leaves the options as they were.
				Assert.Contains("not found", Assert.Single(messages));
				Assert.True(Field<CheckBox>(form, "checkTimedRefresh").Checked);
			});
		}

		[Fact]
		public void MinimizeHidesToTheTrayShowRestoresExitCloses()
		{
			Run(delegate (XPize form)
			{
				form.WindowState = FormWindowState.Minimized;
				// Hiding to the tray happens through window messages, so Until pumps them before
				// the check.
				Until(() => !form.Visible);
				Assert.False(form.Visible);
				Call(form, "menuTrayShow_Click");
				Until(() => form.WindowState == FormWindowState.Normal);
				Assert.Equal(FormWindowState.Normal, form.WindowState);
				Call(form, "menuTrayExit_Click");
				// Exit disposes the window at once, before Run would close it.
				Assert.True(form.IsDisposed);
			});
		}
	}
}
