/*
 * Runs a tray-resident Windows Forms tool that changes how the Explorer desktop shows its icons.
 * It writes icon size, spacing, title wrap and the hide flag to the current user's registry, and
 * sends messages straight to the desktop list view window for view style and label background
 * colour. XPize_Load builds a Settings object, may replace it from a per-user file and apply it,
 * then copies registry and live desktop state into the controls. The Apply buttons, the tray menu
 * items and the five-second timer push control state back out through the set* helpers. The radio
 * buttons are the state every apply path reads. The Misc tab edits Run-key startup entries, and
 * the Manifest tab writes a manifest file next to each listed executable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using XPizeSettings.Properties;
using Microsoft.Win32;

namespace XPizeSettings
{
	public class XPize : Form
	{
		private RadioButton radioSize32;
		private RadioButton radioSize48;
		private System.Windows.Forms.RadioButton radioSize64;
		private System.Windows.Forms.RadioButton radioSize96;
		private System.Windows.Forms.RadioButton radioSize128;
		private System.Windows.Forms.RadioButton radioSmallIconView;

		private System.Windows.Forms.RadioButton radioIconView;
		private System.Windows.Forms.Button buttonApplyIcons;
		private System.Windows.Forms.RadioButton radioTileView;
		private System.Windows.Forms.GroupBox groupBoxIconSize;
		private System.Windows.Forms.TabPage tabDesktopOptions;
		private System.Windows.Forms.GroupBox groupIconBackground;
		private System.Windows.Forms.GroupBox groupDesktopView;
		private System.Windows.Forms.TabPage tabInfo;
		private System.Windows.Forms.Label labelXPIZE;
		/// <summary>
		/// Tray icon that stays visible while the form is hidden; double-click or the Show menu
		/// item brings the window back.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.TabControl tabXPize;
		private System.Windows.Forms.TabPage tabIconSize;
		private System.Windows.Forms.PictureBox pictureXPize;
		private System.Windows.Forms.CheckBox checkEnableDesktopView;
		private System.Windows.Forms.CheckBox checkEnableTransparentIcon;
		private System.Windows.Forms.Button btnApplyDesktopOptions;
		/// <summary>
		/// Enabled by the designer with a 5000 ms interval, so it ticks from start-up; timer_Tick
		/// decides whether anything is reapplied.
		/// </summary>
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Master switch for the timer: when unchecked, ticks do nothing even if the per-option
		/// checkboxes below are set.
		/// </summary>
		private System.Windows.Forms.CheckBox checkTimedRefresh;
		private System.Windows.Forms.CheckBox chkIconTitleWrap;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton radioEnableTransparent;
		/// <summary>
		/// Besides selecting the custom-colour mode, its ForeColor is where the chosen colour is
		/// kept: the colour dialog writes it, XPize_Load fills it from the desktop, and
		/// changeTransparent reads it back.
		/// </summary>
		private System.Windows.Forms.RadioButton radioDisableTransparent;
		private System.Windows.Forms.NumericUpDown numericUDSpacingHorizontal;
		private System.Windows.Forms.NumericUpDown numericUDSpacingVertical;
		private System.Windows.Forms.Label labelHorizontal;
		private System.Windows.Forms.Label labelVertical;
		private System.Windows.Forms.GroupBox groupIconSpacing;
		private System.Windows.Forms.TabPage tabMisc;
		private System.Windows.Forms.CheckBox checkHideDesktopIcons;
		private System.Windows.Forms.GroupBox groupSettings;
		private System.Windows.Forms.Button buttonApplyMisc;
		private System.Windows.Forms.CheckBox checkLoadSettingsOnStartup;
		private System.Windows.Forms.CheckBox checkSaveSettingsOnClose;
		private System.Windows.Forms.LinkLabel linkLoadSettings;
		private System.Windows.Forms.LinkLabel linkAuthor;
		private System.Windows.Forms.LinkLabel linkSaveSettings;
		private System.Windows.Forms.GroupBox groupStartup;
		private System.Windows.Forms.CheckBox checkStartupTaskSwitchXP;
		private System.Windows.Forms.CheckBox checkStartupXPizeSettings;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ContextMenuStrip contextMenuTray;
		private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem transparentIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem desktopViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iconSizeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem icon32ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem icon48ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem icon64ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem icon96ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem icon128ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem iconToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem smallIconToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ColorDialog colorDialog;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.LinkLabel linkXPizeAuthor;
private System.Windows.Forms.CheckBox checkStartupXPizeReloader;
		private System.Windows.Forms.TabPage tabManifest;
		/// <summary>
		/// Holds full executable paths, one item per path, added by drag-drop or the Add menu;
		/// duplicates are not filtered.
		/// </summary>
		private System.Windows.Forms.ListView lstFiles;
		private System.Windows.Forms.ColumnHeader clmName;
		private System.Windows.Forms.Button buttonApplyManifest;
		private System.Windows.Forms.ContextMenuStrip ctxtMenuManifest;
		private System.Windows.Forms.ToolStripMenuItem ctxtClear;
		private System.Windows.Forms.ToolStripMenuItem ctxtClearAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem ctxtAdd;
		private System.Windows.Forms.Label lblManifest;
		private System.Windows.Forms.Label lblVersion;

		/// <summary>
		/// Created in XPize_Load before anything reads it, then replaced wholesale by LoadSettings
		/// when a saved file is found.
		/// </summary>
		private Settings settings;

		public XPize()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				// The tray icon is disposed first so it leaves the notification area even if
				// releasing the components fails.
				if(notifyIcon != null)
					notifyIcon.Dispose();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XPize));
			this.groupBoxIconSize = new System.Windows.Forms.GroupBox();
			this.radioSize128 = new System.Windows.Forms.RadioButton();
			this.radioSize96 = new System.Windows.Forms.RadioButton();
			this.radioSize64 = new System.Windows.Forms.RadioButton();
			this.radioSize48 = new System.Windows.Forms.RadioButton();
			this.radioSize32 = new System.Windows.Forms.RadioButton();
			this.chkIconTitleWrap = new System.Windows.Forms.CheckBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.tabXPize = new System.Windows.Forms.TabControl();
			this.tabIconSize = new System.Windows.Forms.TabPage();
			this.checkHideDesktopIcons = new System.Windows.Forms.CheckBox();
			this.groupIconSpacing = new System.Windows.Forms.GroupBox();
			this.labelHorizontal = new System.Windows.Forms.Label();
			this.numericUDSpacingHorizontal = new System.Windows.Forms.NumericUpDown();
			this.labelVertical = new System.Windows.Forms.Label();
			this.numericUDSpacingVertical = new System.Windows.Forms.NumericUpDown();
			this.tabDesktopOptions = new System.Windows.Forms.TabPage();
			this.checkTimedRefresh = new System.Windows.Forms.CheckBox();
			this.groupIconBackground = new System.Windows.Forms.GroupBox();
			this.radioDisableTransparent = new System.Windows.Forms.RadioButton();
			this.radioEnableTransparent = new System.Windows.Forms.RadioButton();
			this.checkEnableTransparentIcon = new System.Windows.Forms.CheckBox();
			this.groupDesktopView = new System.Windows.Forms.GroupBox();
			this.radioTileView = new System.Windows.Forms.RadioButton();
			this.radioSmallIconView = new System.Windows.Forms.RadioButton();
			this.radioIconView = new System.Windows.Forms.RadioButton();
			this.checkEnableDesktopView = new System.Windows.Forms.CheckBox();
			this.tabManifest = new System.Windows.Forms.TabPage();
			this.lblManifest = new System.Windows.Forms.Label();
			this.lstFiles = new System.Windows.Forms.ListView();
			this.clmName = new System.Windows.Forms.ColumnHeader();
			this.ctxtMenuManifest = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.ctxtClear = new System.Windows.Forms.ToolStripMenuItem();
			this.ctxtClearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ctxtAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.tabMisc = new System.Windows.Forms.TabPage();
			this.groupStartup = new System.Windows.Forms.GroupBox();
			this.checkStartupXPizeReloader = new System.Windows.Forms.CheckBox();
			this.checkStartupXPizeSettings = new System.Windows.Forms.CheckBox();
			this.checkStartupTaskSwitchXP = new System.Windows.Forms.CheckBox();
			this.groupSettings = new System.Windows.Forms.GroupBox();
			this.checkSaveSettingsOnClose = new System.Windows.Forms.CheckBox();
			this.checkLoadSettingsOnStartup = new System.Windows.Forms.CheckBox();
			this.tabInfo = new System.Windows.Forms.TabPage();
			this.lblVersion = new System.Windows.Forms.Label();
			this.linkXPizeAuthor = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.linkAuthor = new System.Windows.Forms.LinkLabel();
			this.labelXPIZE = new System.Windows.Forms.Label();
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.buttonApplyIcons = new System.Windows.Forms.Button();
			this.btnApplyDesktopOptions = new System.Windows.Forms.Button();
			this.buttonApplyManifest = new System.Windows.Forms.Button();
			this.linkSaveSettings = new System.Windows.Forms.LinkLabel();
			this.linkLoadSettings = new System.Windows.Forms.LinkLabel();
			this.buttonApplyMisc = new System.Windows.Forms.Button();
			this.pictureXPize = new System.Windows.Forms.PictureBox();
			this.showToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.iconSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.icon32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.icon48ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.icon64ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.icon96ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.icon128ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.desktopViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.iconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.smallIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.transparentIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBoxIconSize.SuspendLayout();
			this.tabXPize.SuspendLayout();
			this.tabIconSize.SuspendLayout();
			this.groupIconSpacing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUDSpacingHorizontal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDSpacingVertical)).BeginInit();
			this.tabDesktopOptions.SuspendLayout();
			this.groupIconBackground.SuspendLayout();
			this.groupDesktopView.SuspendLayout();
			this.tabManifest.SuspendLayout();
			this.ctxtMenuManifest.SuspendLayout();
			this.tabMisc.SuspendLayout();
			this.groupStartup.SuspendLayout();
			this.groupSettings.SuspendLayout();
			this.tabInfo.SuspendLayout();
			this.contextMenuTray.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureXPize)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxIconSize
			// 
			this.groupBoxIconSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxIconSize.Controls.Add(this.radioSize128);
			this.groupBoxIconSize.Controls.Add(this.radioSize96);
			this.groupBoxIconSize.Controls.Add(this.radioSize64);
			this.groupBoxIconSize.Controls.Add(this.radioSize48);
			this.groupBoxIconSize.Controls.Add(this.radioSize32);
			this.groupBoxIconSize.Location = new System.Drawing.Point(8, 8);
			this.groupBoxIconSize.Name = "groupBoxIconSize";
			this.groupBoxIconSize.Size = new System.Drawing.Size(296, 48);
			this.groupBoxIconSize.TabIndex = 0;
			this.groupBoxIconSize.TabStop = false;
			this.groupBoxIconSize.Text = "Desktop Icon Size";
			// 
			// radioSize128
			// 
			this.radioSize128.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSize128.Location = new System.Drawing.Point(209, 16);
			this.radioSize128.Name = "radioSize128";
			this.radioSize128.Size = new System.Drawing.Size(45, 24);
			this.radioSize128.TabIndex = 5;
			this.radioSize128.Text = "128";
			this.radioSize128.CheckedChanged += new System.EventHandler(this.radioSize128_CheckedChanged);
			// 
			// radioSize96
			// 
			this.radioSize96.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSize96.Location = new System.Drawing.Point(169, 16);
			this.radioSize96.Name = "radioSize96";
			this.radioSize96.Size = new System.Drawing.Size(40, 24);
			this.radioSize96.TabIndex = 4;
			this.radioSize96.Text = "96";
			this.radioSize96.CheckedChanged += new System.EventHandler(this.radioSize96_CheckedChanged);
			// 
			// radioSize64
			// 
			this.radioSize64.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSize64.Location = new System.Drawing.Point(129, 16);
			this.radioSize64.Name = "radioSize64";
			this.radioSize64.Size = new System.Drawing.Size(40, 24);
			this.radioSize64.TabIndex = 3;
			this.radioSize64.Text = "64";
			this.radioSize64.CheckedChanged += new System.EventHandler(this.radioSize64_CheckedChanged);
			// 
			// radioSize48
			// 
			this.radioSize48.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSize48.Location = new System.Drawing.Point(89, 16);
			this.radioSize48.Name = "radioSize48";
			this.radioSize48.Size = new System.Drawing.Size(40, 24);
			this.radioSize48.TabIndex = 2;
			this.radioSize48.Text = "48";
			this.radioSize48.CheckedChanged += new System.EventHandler(this.radioSize48_CheckedChanged);
			// 
			// radioSize32
			// 
			this.radioSize32.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSize32.Location = new System.Drawing.Point(50, 16);
			this.radioSize32.Name = "radioSize32";
			this.radioSize32.Size = new System.Drawing.Size(39, 24);
			this.radioSize32.TabIndex = 1;
			this.radioSize32.Text = "32";
			this.radioSize32.CheckedChanged += new System.EventHandler(this.radioSize32_CheckedChanged);
			// 
			// chkIconTitleWrap
			// 
			this.chkIconTitleWrap.Location = new System.Drawing.Point(8, 106);
			this.chkIconTitleWrap.Name = "chkIconTitleWrap";
			this.chkIconTitleWrap.Size = new System.Drawing.Size(138, 16);
			this.chkIconTitleWrap.TabIndex = 2;
			this.chkIconTitleWrap.Text = "Icon Title Wrap";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "icon size.png");
			this.imageList.Images.SetKeyName(1, "desktop view.png");
			this.imageList.Images.SetKeyName(2, "misc.png");
			this.imageList.Images.SetKeyName(3, "info.png");
			this.imageList.Images.SetKeyName(4, "manifest.png");
			// 
			// tabXPize
			// 
			this.tabXPize.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabXPize.Controls.Add(this.tabIconSize);
			this.tabXPize.Controls.Add(this.tabDesktopOptions);
			this.tabXPize.Controls.Add(this.tabManifest);
			this.tabXPize.Controls.Add(this.tabMisc);
			this.tabXPize.Controls.Add(this.tabInfo);
			this.tabXPize.HotTrack = true;
			this.tabXPize.ImageList = this.imageList;
			this.tabXPize.Location = new System.Drawing.Point(12, 12);
			this.tabXPize.Name = "tabXPize";
			this.tabXPize.SelectedIndex = 0;
			this.tabXPize.ShowToolTips = true;
			this.tabXPize.Size = new System.Drawing.Size(320, 170);
			this.tabXPize.TabIndex = 1;
			// 
			// tabIconSize
			// 
			this.tabIconSize.Controls.Add(this.checkHideDesktopIcons);
			this.tabIconSize.Controls.Add(this.groupIconSpacing);
			this.tabIconSize.Controls.Add(this.groupBoxIconSize);
			this.tabIconSize.Controls.Add(this.chkIconTitleWrap);
			this.tabIconSize.Controls.Add(this.buttonApplyIcons);
			this.tabIconSize.ImageIndex = 0;
			this.tabIconSize.Location = new System.Drawing.Point(4, 23);
			this.tabIconSize.Name = "tabIconSize";
			this.tabIconSize.Size = new System.Drawing.Size(312, 143);
			this.tabIconSize.TabIndex = 0;
			this.tabIconSize.Text = "Icons";
			this.tabIconSize.ToolTipText = "Change the icon size and spacing between them";
			this.tabIconSize.UseVisualStyleBackColor = true;
			// 
			// checkHideDesktopIcons
			// 
			this.checkHideDesktopIcons.Location = new System.Drawing.Point(8, 121);
			this.checkHideDesktopIcons.Name = "checkHideDesktopIcons";
			this.checkHideDesktopIcons.Size = new System.Drawing.Size(139, 16);
			this.checkHideDesktopIcons.TabIndex = 3;
			this.checkHideDesktopIcons.Text = "Hide Desktop Icons";
			// 
			// groupIconSpacing
			// 
			this.groupIconSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupIconSpacing.Controls.Add(this.labelHorizontal);
			this.groupIconSpacing.Controls.Add(this.numericUDSpacingHorizontal);
			this.groupIconSpacing.Controls.Add(this.labelVertical);
			this.groupIconSpacing.Controls.Add(this.numericUDSpacingVertical);
			this.groupIconSpacing.Location = new System.Drawing.Point(8, 56);
			this.groupIconSpacing.Name = "groupIconSpacing";
			this.groupIconSpacing.Size = new System.Drawing.Size(296, 48);
			this.groupIconSpacing.TabIndex = 1;
			this.groupIconSpacing.TabStop = false;
			this.groupIconSpacing.Text = "Desktop Icon Spacing";
			// 
			// labelHorizontal
			// 
			this.labelHorizontal.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelHorizontal.Location = new System.Drawing.Point(42, 20);
			this.labelHorizontal.Name = "labelHorizontal";
			this.labelHorizontal.Size = new System.Drawing.Size(59, 16);
			this.labelHorizontal.TabIndex = 0;
			this.labelHorizontal.Text = "Horizontal";
			this.labelHorizontal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUDSpacingHorizontal
			// 
			this.numericUDSpacingHorizontal.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.numericUDSpacingHorizontal.Location = new System.Drawing.Point(107, 18);
			this.numericUDSpacingHorizontal.Maximum = new decimal(new int[] {
																				99,
																				0,
																				0,
																				0});
			this.numericUDSpacingHorizontal.Minimum = new decimal(new int[] {
																				10,
																				0,
																				0,
																				0});
			this.numericUDSpacingHorizontal.Name = "numericUDSpacingHorizontal";
			this.numericUDSpacingHorizontal.Size = new System.Drawing.Size(40, 21);
			this.numericUDSpacingHorizontal.TabIndex = 1;
			this.numericUDSpacingHorizontal.Value = new decimal(new int[] {
																			  32,
																			  0,
																			  0,
																			  0});
			// 
			// labelVertical
			// 
			this.labelVertical.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelVertical.Location = new System.Drawing.Point(157, 20);
			this.labelVertical.Name = "labelVertical";
			this.labelVertical.Size = new System.Drawing.Size(45, 16);
			this.labelVertical.TabIndex = 2;
			this.labelVertical.Text = "Vertical";
			this.labelVertical.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// numericUDSpacingVertical
			// 
			this.numericUDSpacingVertical.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.numericUDSpacingVertical.Location = new System.Drawing.Point(208, 18);
			this.numericUDSpacingVertical.Maximum = new decimal(new int[] {
																			  99,
																			  0,
																			  0,
																			  0});
			this.numericUDSpacingVertical.Minimum = new decimal(new int[] {
																			  10,
																			  0,
																			  0,
																			  0});
			this.numericUDSpacingVertical.Name = "numericUDSpacingVertical";
			this.numericUDSpacingVertical.Size = new System.Drawing.Size(40, 21);
			this.numericUDSpacingVertical.TabIndex = 3;
			this.numericUDSpacingVertical.Value = new decimal(new int[] {
																			32,
																			0,
																			0,
																			0});
			// 
			// tabDesktopOptions
			// 
			this.tabDesktopOptions.Controls.Add(this.checkTimedRefresh);
			this.tabDesktopOptions.Controls.Add(this.groupIconBackground);
			this.tabDesktopOptions.Controls.Add(this.groupDesktopView);
			this.tabDesktopOptions.Controls.Add(this.btnApplyDesktopOptions);
			this.tabDesktopOptions.ImageIndex = 1;
			this.tabDesktopOptions.Location = new System.Drawing.Point(4, 23);
			this.tabDesktopOptions.Name = "tabDesktopOptions";
			this.tabDesktopOptions.Size = new System.Drawing.Size(312, 143);
			this.tabDesktopOptions.TabIndex = 1;
			this.tabDesktopOptions.Text = "Desktop";
			this.tabDesktopOptions.ToolTipText = "Change the default desktop view and make icon background transparent";
			this.tabDesktopOptions.UseVisualStyleBackColor = true;
			// 
			// checkTimedRefresh
			// 
			this.checkTimedRefresh.Location = new System.Drawing.Point(16, 113);
			this.checkTimedRefresh.Name = "checkTimedRefresh";
			this.checkTimedRefresh.Size = new System.Drawing.Size(130, 24);
			this.checkTimedRefresh.TabIndex = 2;
			this.checkTimedRefresh.Text = "Timed Refresh (5s)";
			// 
			// groupIconBackground
			// 
			this.groupIconBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupIconBackground.Controls.Add(this.radioDisableTransparent);
			this.groupIconBackground.Controls.Add(this.radioEnableTransparent);
			this.groupIconBackground.Controls.Add(this.checkEnableTransparentIcon);
			this.groupIconBackground.Location = new System.Drawing.Point(8, 56);
			this.groupIconBackground.Name = "groupIconBackground";
			this.groupIconBackground.Size = new System.Drawing.Size(296, 48);
			this.groupIconBackground.TabIndex = 1;
			this.groupIconBackground.TabStop = false;
			this.groupIconBackground.Text = "Desktop Icon\'s Background";
			// 
			// radioDisableTransparent
			// 
			this.radioDisableTransparent.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioDisableTransparent.Cursor = System.Windows.Forms.Cursors.Hand;
			this.radioDisableTransparent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioDisableTransparent.Location = new System.Drawing.Point(167, 18);
			this.radioDisableTransparent.Name = "radioDisableTransparent";
			this.radioDisableTransparent.Size = new System.Drawing.Size(91, 24);
			this.radioDisableTransparent.TabIndex = 2;
			this.radioDisableTransparent.Text = "Custom Color";
			this.radioDisableTransparent.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioDisableTransparent_Click);
			// 
			// radioEnableTransparent
			// 
			this.radioEnableTransparent.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioEnableTransparent.Location = new System.Drawing.Point(80, 17);
			this.radioEnableTransparent.Name = "radioEnableTransparent";
			this.radioEnableTransparent.Size = new System.Drawing.Size(89, 24);
			this.radioEnableTransparent.TabIndex = 1;
			this.radioEnableTransparent.Text = "Transparent";
			// 
			// checkEnableTransparentIcon
			// 
			this.checkEnableTransparentIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkEnableTransparentIcon.Location = new System.Drawing.Point(8, 16);
			this.checkEnableTransparentIcon.Name = "checkEnableTransparentIcon";
			this.checkEnableTransparentIcon.Size = new System.Drawing.Size(16, 26);
			this.checkEnableTransparentIcon.TabIndex = 0;
			// 
			// groupDesktopView
			// 
			this.groupDesktopView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupDesktopView.Controls.Add(this.radioTileView);
			this.groupDesktopView.Controls.Add(this.radioSmallIconView);
			this.groupDesktopView.Controls.Add(this.radioIconView);
			this.groupDesktopView.Controls.Add(this.checkEnableDesktopView);
			this.groupDesktopView.Location = new System.Drawing.Point(8, 8);
			this.groupDesktopView.Name = "groupDesktopView";
			this.groupDesktopView.Size = new System.Drawing.Size(296, 48);
			this.groupDesktopView.TabIndex = 0;
			this.groupDesktopView.TabStop = false;
			this.groupDesktopView.Text = "Desktop View Style";
			// 
			// radioTileView
			// 
			this.radioTileView.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioTileView.Location = new System.Drawing.Point(210, 16);
			this.radioTileView.Name = "radioTileView";
			this.radioTileView.Size = new System.Drawing.Size(48, 24);
			this.radioTileView.TabIndex = 3;
			this.radioTileView.Text = "Tile";
			// 
			// radioSmallIconView
			// 
			this.radioSmallIconView.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioSmallIconView.Location = new System.Drawing.Point(131, 16);
			this.radioSmallIconView.Name = "radioSmallIconView";
			this.radioSmallIconView.Size = new System.Drawing.Size(76, 24);
			this.radioSmallIconView.TabIndex = 2;
			this.radioSmallIconView.Text = "Small Icon";
			// 
			// radioIconView
			// 
			this.radioIconView.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.radioIconView.Location = new System.Drawing.Point(80, 16);
			this.radioIconView.Name = "radioIconView";
			this.radioIconView.Size = new System.Drawing.Size(48, 24);
			this.radioIconView.TabIndex = 1;
			this.radioIconView.Text = "Icon";
			// 
			// checkEnableDesktopView
			// 
			this.checkEnableDesktopView.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkEnableDesktopView.Location = new System.Drawing.Point(8, 16);
			this.checkEnableDesktopView.Name = "checkEnableDesktopView";
			this.checkEnableDesktopView.Size = new System.Drawing.Size(16, 24);
			this.checkEnableDesktopView.TabIndex = 0;
			// 
			// tabManifest
			// 
			this.tabManifest.Controls.Add(this.lblManifest);
			this.tabManifest.Controls.Add(this.buttonApplyManifest);
			this.tabManifest.Controls.Add(this.lstFiles);
			this.tabManifest.ImageIndex = 4;
			this.tabManifest.Location = new System.Drawing.Point(4, 23);
			this.tabManifest.Name = "tabManifest";
			this.tabManifest.Padding = new System.Windows.Forms.Padding(3);
			this.tabManifest.Size = new System.Drawing.Size(312, 143);
			this.tabManifest.TabIndex = 4;
			this.tabManifest.Text = "Manifest";
			this.tabManifest.ToolTipText = "Make old applications XP-style aware";
			this.tabManifest.UseVisualStyleBackColor = true;
			// 
			// lblManifest
			// 
			this.lblManifest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblManifest.AutoSize = true;
			this.lblManifest.Location = new System.Drawing.Point(6, 117);
			this.lblManifest.Name = "lblManifest";
			this.lblManifest.Size = new System.Drawing.Size(184, 13);
			this.lblManifest.TabIndex = 6;
			this.lblManifest.Text = "Drag or right-click to add applications";
			// 
			// lstFiles
			// 
			this.lstFiles.AllowDrop = true;
			this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.clmName});
			this.lstFiles.ContextMenuStrip = this.ctxtMenuManifest;
			this.lstFiles.GridLines = true;
			this.lstFiles.Location = new System.Drawing.Point(6, 6);
			this.lstFiles.Name = "lstFiles";
			this.lstFiles.Size = new System.Drawing.Size(300, 98);
			this.lstFiles.TabIndex = 4;
			this.lstFiles.UseCompatibleStateImageBehavior = false;
			this.lstFiles.View = System.Windows.Forms.View.Details;
			this.lstFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragEnter);
			this.lstFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstFiles_DragDrop);
			// 
			// clmName
			// 
			this.clmName.Text = "Path";
			this.clmName.Width = 290;
			// 
			// ctxtMenuManifest
			// 
			this.ctxtMenuManifest.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							  this.ctxtClear,
																							  this.ctxtClearAll,
																							  this.toolStripSeparator3,
																							  this.ctxtAdd});
			this.ctxtMenuManifest.Name = "ctxtReg";
			this.ctxtMenuManifest.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.ctxtMenuManifest.Size = new System.Drawing.Size(107, 76);
			// 
			// ctxtClear
			// 
			this.ctxtClear.Enabled = false;
			this.ctxtClear.Name = "ctxtClear";
			this.ctxtClear.ShowShortcutKeys = false;
			this.ctxtClear.Size = new System.Drawing.Size(106, 22);
			this.ctxtClear.Text = "Clear";
			this.ctxtClear.Click += new System.EventHandler(this.ctxtClear_Click);
			// 
			// ctxtClearAll
			// 
			this.ctxtClearAll.Enabled = false;
			this.ctxtClearAll.Name = "ctxtClearAll";
			this.ctxtClearAll.ShowShortcutKeys = false;
			this.ctxtClearAll.Size = new System.Drawing.Size(106, 22);
			this.ctxtClearAll.Text = "Clear All";
			this.ctxtClearAll.Click += new System.EventHandler(this.ctxtClearAll_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(103, 6);
			// 
			// ctxtAdd
			// 
			this.ctxtAdd.Name = "ctxtAdd";
			this.ctxtAdd.ShowShortcutKeys = false;
			this.ctxtAdd.Size = new System.Drawing.Size(106, 22);
			this.ctxtAdd.Text = "Add...";
			this.ctxtAdd.Click += new System.EventHandler(this.ctxtAdd_Click);
			// 
			// tabMisc
			// 
			this.tabMisc.Controls.Add(this.groupStartup);
			this.tabMisc.Controls.Add(this.groupSettings);
			this.tabMisc.Controls.Add(this.buttonApplyMisc);
			this.tabMisc.ImageIndex = 2;
			this.tabMisc.Location = new System.Drawing.Point(4, 23);
			this.tabMisc.Name = "tabMisc";
			this.tabMisc.Size = new System.Drawing.Size(312, 143);
			this.tabMisc.TabIndex = 2;
			this.tabMisc.Text = "Misc";
			this.tabMisc.ToolTipText = "Miscellaneous Options";
			this.tabMisc.UseVisualStyleBackColor = true;
			// 
			// groupStartup
			// 
			this.groupStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.groupStartup.Controls.Add(this.checkStartupXPizeReloader);
			this.groupStartup.Controls.Add(this.checkStartupXPizeSettings);
			this.groupStartup.Controls.Add(this.checkStartupTaskSwitchXP);
			this.groupStartup.Location = new System.Drawing.Point(8, 64);
			this.groupStartup.Name = "groupStartup";
			this.groupStartup.Size = new System.Drawing.Size(138, 73);
			this.groupStartup.TabIndex = 1;
			this.groupStartup.TabStop = false;
			this.groupStartup.Text = "Startup with Windows";
			// 
			// checkStartupXPizeReloader
			// 
			this.checkStartupXPizeReloader.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkStartupXPizeReloader.Location = new System.Drawing.Point(7, 35);
			this.checkStartupXPizeReloader.Name = "checkStartupXPizeReloader";
			this.checkStartupXPizeReloader.Size = new System.Drawing.Size(104, 16);
			this.checkStartupXPizeReloader.TabIndex = 2;
			this.checkStartupXPizeReloader.Text = "XPize Reloader";
			// 
			// checkStartupXPizeSettings
			// 
			this.checkStartupXPizeSettings.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkStartupXPizeSettings.Location = new System.Drawing.Point(7, 19);
			this.checkStartupXPizeSettings.Name = "checkStartupXPizeSettings";
			this.checkStartupXPizeSettings.Size = new System.Drawing.Size(106, 18);
			this.checkStartupXPizeSettings.TabIndex = 0;
			this.checkStartupXPizeSettings.Text = "XPize Settings";
			// 
			// checkStartupTaskSwitchXP
			// 
			this.checkStartupTaskSwitchXP.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.checkStartupTaskSwitchXP.Location = new System.Drawing.Point(7, 50);
			this.checkStartupTaskSwitchXP.Name = "checkStartupTaskSwitchXP";
			this.checkStartupTaskSwitchXP.Size = new System.Drawing.Size(104, 16);
			this.checkStartupTaskSwitchXP.TabIndex = 1;
			this.checkStartupTaskSwitchXP.Text = "TaskSwitchXP";
			// 
			// groupSettings
			// 
			this.groupSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupSettings.Controls.Add(this.linkSaveSettings);
			this.groupSettings.Controls.Add(this.linkLoadSettings);
			this.groupSettings.Controls.Add(this.checkSaveSettingsOnClose);
			this.groupSettings.Controls.Add(this.checkLoadSettingsOnStartup);
			this.groupSettings.Location = new System.Drawing.Point(8, 8);
			this.groupSettings.Name = "groupSettings";
			this.groupSettings.Size = new System.Drawing.Size(296, 56);
			this.groupSettings.TabIndex = 0;
			this.groupSettings.TabStop = false;
			this.groupSettings.Text = "Settings";
			// 
			// checkSaveSettingsOnClose
			// 
			this.checkSaveSettingsOnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkSaveSettingsOnClose.Location = new System.Drawing.Point(8, 32);
			this.checkSaveSettingsOnClose.Name = "checkSaveSettingsOnClose";
			this.checkSaveSettingsOnClose.Size = new System.Drawing.Size(192, 16);
			this.checkSaveSettingsOnClose.TabIndex = 1;
			this.checkSaveSettingsOnClose.Text = "Save on Close";
			// 
			// checkLoadSettingsOnStartup
			// 
			this.checkLoadSettingsOnStartup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.checkLoadSettingsOnStartup.Location = new System.Drawing.Point(8, 18);
			this.checkLoadSettingsOnStartup.Name = "checkLoadSettingsOnStartup";
			this.checkLoadSettingsOnStartup.Size = new System.Drawing.Size(192, 16);
			this.checkLoadSettingsOnStartup.TabIndex = 0;
			this.checkLoadSettingsOnStartup.Text = "Load on Startup";
			// 
			// tabInfo
			// 
			this.tabInfo.Controls.Add(this.lblVersion);
			this.tabInfo.Controls.Add(this.linkXPizeAuthor);
			this.tabInfo.Controls.Add(this.label2);
			this.tabInfo.Controls.Add(this.label1);
			this.tabInfo.Controls.Add(this.pictureXPize);
			this.tabInfo.Controls.Add(this.linkAuthor);
			this.tabInfo.Controls.Add(this.labelXPIZE);
			this.tabInfo.ImageIndex = 3;
			this.tabInfo.Location = new System.Drawing.Point(4, 23);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.Size = new System.Drawing.Size(312, 143);
			this.tabInfo.TabIndex = 3;
			this.tabInfo.Text = "Info";
			this.tabInfo.ToolTipText = "XPize Settings Info";
			this.tabInfo.UseVisualStyleBackColor = true;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.Location = new System.Drawing.Point(11, 38);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(81, 13);
			this.lblVersion.TabIndex = 7;
			this.lblVersion.Text = "Version 2.0.0.3";
			// 
			// linkXPizeAuthor
			// 
			this.linkXPizeAuthor.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkXPizeAuthor.AutoSize = true;
			this.linkXPizeAuthor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkXPizeAuthor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkXPizeAuthor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkXPizeAuthor.LinkColor = System.Drawing.Color.Blue;
			this.linkXPizeAuthor.Location = new System.Drawing.Point(11, 76);
			this.linkXPizeAuthor.Name = "linkXPizeAuthor";
			this.linkXPizeAuthor.Size = new System.Drawing.Size(35, 13);
			this.linkXPizeAuthor.TabIndex = 6;
			this.linkXPizeAuthor.TabStop = true;
			this.linkXPizeAuthor.Text = "ObteRio";
			this.linkXPizeAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkXPizeAuthor.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.linkXPizeAuthor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkXPizeAuthor_LinkClicked);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(139, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "XPize Settings programmer:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(74, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "XPize creator:";
			// 
			// linkAuthor
			// 
			this.linkAuthor.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkAuthor.AutoSize = true;
			this.linkAuthor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkAuthor.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkAuthor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkAuthor.LinkColor = System.Drawing.Color.Blue;
			this.linkAuthor.Location = new System.Drawing.Point(11, 114);
			this.linkAuthor.Name = "linkAuthor";
			this.linkAuthor.Size = new System.Drawing.Size(49, 13);
			this.linkAuthor.TabIndex = 3;
			this.linkAuthor.TabStop = true;
			this.linkAuthor.Text = "Zalmedor";
			this.linkAuthor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkAuthor.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(192)));
			this.linkAuthor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAuthor_LinkClicked);
			// 
			// labelXPIZE
			// 
			this.labelXPIZE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelXPIZE.AutoSize = true;
			this.labelXPIZE.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.labelXPIZE.Location = new System.Drawing.Point(3, 16);
			this.labelXPIZE.Name = "labelXPIZE";
			this.labelXPIZE.Size = new System.Drawing.Size(132, 19);
			this.labelXPIZE.TabIndex = 0;
			this.labelXPIZE.Text = " XPize Settings";
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenuTray;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "XPize Settings (double-click to Show)";
			this.notifyIcon.Visible = true;
			this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
			// 
			// contextMenuTray
			// 
			this.contextMenuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
																							 this.showToolStripMenuItem1,
																							 this.toolStripSeparator1,
																							 this.iconSizeToolStripMenuItem,
																							 this.desktopViewToolStripMenuItem,
																							 this.transparentIconsToolStripMenuItem,
																							 this.toolStripSeparator2,
																							 this.exitToolStripMenuItem});
			this.contextMenuTray.Name = "contextMenuTray";
			this.contextMenuTray.Size = new System.Drawing.Size(174, 126);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
			// 
			// timer
			// 
			this.timer.Enabled = true;
			this.timer.Interval = 5000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// buttonApplyIcons
			// 
			this.buttonApplyIcons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApplyIcons.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.apply));
			this.buttonApplyIcons.Location = new System.Drawing.Point(224, 112);
			this.buttonApplyIcons.Name = "buttonApplyIcons";
			this.buttonApplyIcons.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyIcons.TabIndex = 4;
			this.buttonApplyIcons.Text = "Apply";
			this.buttonApplyIcons.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonApplyIcons.Click += new System.EventHandler(this.buttonApplyIcons_Click);
			// 
			// btnApplyDesktopOptions
			// 
			this.btnApplyDesktopOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApplyDesktopOptions.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.apply));
			this.btnApplyDesktopOptions.Location = new System.Drawing.Point(224, 112);
			this.btnApplyDesktopOptions.Name = "btnApplyDesktopOptions";
			this.btnApplyDesktopOptions.Size = new System.Drawing.Size(80, 23);
			this.btnApplyDesktopOptions.TabIndex = 3;
			this.btnApplyDesktopOptions.Text = "Apply";
			this.btnApplyDesktopOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnApplyDesktopOptions.UseVisualStyleBackColor = true;
			this.btnApplyDesktopOptions.Click += new System.EventHandler(this.btnApplyDesktopOptions_Click);
			// 
			// buttonApplyManifest
			// 
			this.buttonApplyManifest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApplyManifest.Enabled = false;
			this.buttonApplyManifest.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.apply));
			this.buttonApplyManifest.Location = new System.Drawing.Point(224, 112);
			this.buttonApplyManifest.Name = "buttonApplyManifest";
			this.buttonApplyManifest.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyManifest.TabIndex = 5;
			this.buttonApplyManifest.Text = "Apply";
			this.buttonApplyManifest.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonApplyManifest.UseVisualStyleBackColor = true;
			this.buttonApplyManifest.Click += new System.EventHandler(this.buttonApplyManifest_Click);
			// 
			// linkSaveSettings
			// 
			this.linkSaveSettings.ActiveLinkColor = System.Drawing.SystemColors.MenuHighlight;
			this.linkSaveSettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.linkSaveSettings.ForeColor = System.Drawing.SystemColors.MenuText;
			this.linkSaveSettings.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.save));
			this.linkSaveSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkSaveSettings.LinkColor = System.Drawing.SystemColors.MenuText;
			this.linkSaveSettings.Location = new System.Drawing.Point(206, 32);
			this.linkSaveSettings.Name = "linkSaveSettings";
			this.linkSaveSettings.Size = new System.Drawing.Size(82, 16);
			this.linkSaveSettings.TabIndex = 3;
			this.linkSaveSettings.TabStop = true;
			this.linkSaveSettings.Text = "Save Now";
			this.linkSaveSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkSaveSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSaveSettings_LinkClicked);
			// 
			// linkLoadSettings
			// 
			this.linkLoadSettings.ActiveLinkColor = System.Drawing.SystemColors.MenuHighlight;
			this.linkLoadSettings.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.linkLoadSettings.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.load));
			this.linkLoadSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLoadSettings.LinkColor = System.Drawing.SystemColors.MenuText;
			this.linkLoadSettings.Location = new System.Drawing.Point(206, 16);
			this.linkLoadSettings.Name = "linkLoadSettings";
			this.linkLoadSettings.Size = new System.Drawing.Size(82, 16);
			this.linkLoadSettings.TabIndex = 2;
			this.linkLoadSettings.TabStop = true;
			this.linkLoadSettings.Text = "Load Now";
			this.linkLoadSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLoadSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLoadSettings_LinkClicked);
			// 
			// buttonApplyMisc
			// 
			this.buttonApplyMisc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonApplyMisc.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.apply));
			this.buttonApplyMisc.Location = new System.Drawing.Point(224, 112);
			this.buttonApplyMisc.Name = "buttonApplyMisc";
			this.buttonApplyMisc.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyMisc.TabIndex = 2;
			this.buttonApplyMisc.Text = "Apply";
			this.buttonApplyMisc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonApplyMisc.UseVisualStyleBackColor = true;
			this.buttonApplyMisc.Click += new System.EventHandler(this.buttonApplyMisc_Click);
			// 
			// pictureXPize
			// 
			this.pictureXPize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureXPize.Image = ((System.Drawing.Image)(resources.GetObject("pictureXPize.Image")));
			this.pictureXPize.Location = new System.Drawing.Point(227, 60);
			this.pictureXPize.Name = "pictureXPize";
			this.pictureXPize.Size = new System.Drawing.Size(72, 64);
			this.pictureXPize.TabIndex = 0;
			this.pictureXPize.TabStop = false;
			// 
			// showToolStripMenuItem1
			// 
			this.showToolStripMenuItem1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.showToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("showToolStripMenuItem1.Image")));
			this.showToolStripMenuItem1.Name = "showToolStripMenuItem1";
			this.showToolStripMenuItem1.Size = new System.Drawing.Size(173, 22);
			this.showToolStripMenuItem1.Text = "&Show";
			this.showToolStripMenuItem1.ToolTipText = "Restore XPize Settings";
			this.showToolStripMenuItem1.Click += new System.EventHandler(this.menuTrayShow_Click);
			// 
			// iconSizeToolStripMenuItem
			// 
			this.iconSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																											   this.icon32ToolStripMenuItem,
																											   this.icon48ToolStripMenuItem,
																											   this.icon64ToolStripMenuItem,
																											   this.icon96ToolStripMenuItem,
																											   this.icon128ToolStripMenuItem});
			this.iconSizeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("iconSizeToolStripMenuItem.Image")));
			this.iconSizeToolStripMenuItem.Name = "iconSizeToolStripMenuItem";
			this.iconSizeToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.iconSizeToolStripMenuItem.Text = "Icon Size";
			this.iconSizeToolStripMenuItem.ToolTipText = "Choose Desktop Icon Size";
			// 
			// icon32ToolStripMenuItem
			// 
			this.icon32ToolStripMenuItem.Name = "icon32ToolStripMenuItem";
			this.icon32ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.icon32ToolStripMenuItem.Text = "32";
			this.icon32ToolStripMenuItem.Click += new System.EventHandler(this.menuTrayIcon32_Click);
			// 
			// icon48ToolStripMenuItem
			// 
			this.icon48ToolStripMenuItem.Name = "icon48ToolStripMenuItem";
			this.icon48ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.icon48ToolStripMenuItem.Text = "48";
			this.icon48ToolStripMenuItem.Click += new System.EventHandler(this.menuTrayIcon48_Click);
			// 
			// icon64ToolStripMenuItem
			// 
			this.icon64ToolStripMenuItem.Name = "icon64ToolStripMenuItem";
			this.icon64ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.icon64ToolStripMenuItem.Text = "64";
			this.icon64ToolStripMenuItem.Click += new System.EventHandler(this.menuTrayIcon64_Click);
			// 
			// icon96ToolStripMenuItem
			// 
			this.icon96ToolStripMenuItem.Name = "icon96ToolStripMenuItem";
			this.icon96ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.icon96ToolStripMenuItem.Text = "96";
			this.icon96ToolStripMenuItem.Click += new System.EventHandler(this.menuTrayIcon96_Click);
			// 
			// icon128ToolStripMenuItem
			// 
			this.icon128ToolStripMenuItem.Name = "icon128ToolStripMenuItem";
			this.icon128ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.icon128ToolStripMenuItem.Text = "128";
			this.icon128ToolStripMenuItem.Click += new System.EventHandler(this.menuTrayIcon128_Click);
			// 
			// desktopViewToolStripMenuItem
			// 
			this.desktopViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																												  this.iconToolStripMenuItem,
																												  this.smallIconToolStripMenuItem,
																												  this.tileToolStripMenuItem});
			this.desktopViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("desktopViewToolStripMenuItem.Image")));
			this.desktopViewToolStripMenuItem.Name = "desktopViewToolStripMenuItem";
			this.desktopViewToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.desktopViewToolStripMenuItem.Text = "Desktop View";
			this.desktopViewToolStripMenuItem.ToolTipText = "Choose Desktop Icon Style";
			// 
			// iconToolStripMenuItem
			// 
			this.iconToolStripMenuItem.Name = "iconToolStripMenuItem";
			this.iconToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.iconToolStripMenuItem.Text = "Icon";
			this.iconToolStripMenuItem.Click += new System.EventHandler(this.menuTrayDesktopIcon_Click);
			// 
			// smallIconToolStripMenuItem
			// 
			this.smallIconToolStripMenuItem.Name = "smallIconToolStripMenuItem";
			this.smallIconToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.smallIconToolStripMenuItem.Text = "Small Icon";
			this.smallIconToolStripMenuItem.Click += new System.EventHandler(this.menuTrayDesktopSmallIcon_Click);
			// 
			// tileToolStripMenuItem
			// 
			this.tileToolStripMenuItem.Name = "tileToolStripMenuItem";
			this.tileToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.tileToolStripMenuItem.Text = "Tile";
			this.tileToolStripMenuItem.Click += new System.EventHandler(this.menuTrayDesktopTile_Click);
			// 
			// transparentIconsToolStripMenuItem
			// 
			this.transparentIconsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
																													   this.enableToolStripMenuItem,
																													   this.restoreToolStripMenuItem});
			this.transparentIconsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("transparentIconsToolStripMenuItem.Image")));
			this.transparentIconsToolStripMenuItem.Name = "transparentIconsToolStripMenuItem";
			this.transparentIconsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.transparentIconsToolStripMenuItem.Text = "Transparent Icons";
			this.transparentIconsToolStripMenuItem.ToolTipText = "Enable or Restore (Desktop Color) Transparent Icons";
			// 
			// enableToolStripMenuItem
			// 
			this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
			this.enableToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.enableToolStripMenuItem.Text = "Enable";
			this.enableToolStripMenuItem.Click += new System.EventHandler(this.menuTrayTransparentEnable_Click);
			// 
			// restoreToolStripMenuItem
			// 
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.restoreToolStripMenuItem.Text = "Restore";
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.menuTrayTransparentRestore_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Image = ((System.Drawing.Image)(XPizeSettings.Properties.Resources.apply));
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.ToolTipText = "Exit XPize Settings";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.menuTrayExit_Click);
			// 
			// XPize
			// 
			this.ClientSize = new System.Drawing.Size(344, 197);
			this.Controls.Add(this.tabXPize);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(352, 232);
			this.Name = "XPize";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XPize Settings";
			this.TopMost = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.ResizeBegin += new System.EventHandler(this.XPize_ResizeBegin);
			this.Resize += new System.EventHandler(this.XPize_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.XPize_Closing);
			this.ResizeEnd += new System.EventHandler(this.XPize_ResizeEnd);
			this.Load += new System.EventHandler(this.XPize_Load);
			this.groupBoxIconSize.ResumeLayout(false);
			this.tabXPize.ResumeLayout(false);
			this.tabIconSize.ResumeLayout(false);
			this.groupIconSpacing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUDSpacingHorizontal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUDSpacingVertical)).EndInit();
			this.tabDesktopOptions.ResumeLayout(false);
			this.groupIconBackground.ResumeLayout(false);
			this.groupDesktopView.ResumeLayout(false);
			this.tabManifest.ResumeLayout(false);
			this.tabManifest.PerformLayout();
			this.ctxtMenuManifest.ResumeLayout(false);
			this.tabMisc.ResumeLayout(false);
			this.groupStartup.ResumeLayout(false);
			this.groupSettings.ResumeLayout(false);
			this.tabInfo.ResumeLayout(false);
			this.tabInfo.PerformLayout();
			this.contextMenuTray.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureXPize)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Visual styles must be switched on before the first control is created, which happens
			// in the XPize constructor below.
			Application.EnableVisualStyles();
			Application.DoEvents();
			Application.Run(new XPize());
		}

		private void XPize_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A default object is made first so the LoadSettingsOnLoad tests further down work
				// even when no settings file exists.
				settings = new Settings();
				
				// The saved settings are applied only when the file was read and that file itself
				// asks to be loaded on startup.
				if (LoadSettings() && settings.LoadSettingsOnLoad)
				{
					setSettings();
				}

				RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics");

				try
				{
					if ((regKey != null) && (regKey.GetValue("Shell Icon Size") != null))
					{
						// The registry value is a string; a value of another type makes the cast
						// throw and the empty catch leaves the radios as they are. Unknown sizes
						// fall back to 32. Selecting a size radio also runs its CheckedChanged
						// handler, which resets the spacing boxes to that size's preset.
						switch ((string)regKey.GetValue("Shell Icon Size"))
						{
							case "32":
								radioSize32.Select();
								break;
							case "48":
								radioSize48.Select();
								break;
							case "64":
								radioSize64.Select();
								break;
							case "96":
								radioSize96.Select();
								break;
							case "128":
								radioSize128.Select();
								break;
							default:
								radioSize32.Select();
								break;
						}
					}
				}
				catch
				{
				}
				try
				{
					if ((regKey != null) && (regKey.GetValue("IconTitleWrap") != null))
					{
						// Only "1" and "0" change the checkbox; any other string leaves it at its
						// designer default.
						switch ((string)regKey.GetValue("IconTitleWrap"))
						{
							case "1":
								chkIconTitleWrap.Checked = true;
								break;
							case "0":
								chkIconTitleWrap.Checked = false;
								break;
						}
					}
				}
				catch
				{
				}
				try
				{

					RegistryKey regKey2 = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced");
					if ((regKey2 != null) && (regKey2.GetValue("HideIcons") != null))
					{
						// HideIcons is read as a DWORD; hideDesktopIcons writes it the same way,
						// so the cast matches values this program stored.
						int hide = (int)regKey2.GetValue("HideIcons");
						if (hide == 1)
							checkHideDesktopIcons.Checked = true;
					}
				}
				catch
				{
				}
				// Walks the window chain from the top-level window of class Progman, through its
				// SHELLDLL_DefView child, down to the SysListView32 that shows the desktop icons;
				// a zero at any step gives zero here.
				int desktop = API.FindWindowExA(API.FindWindowExA(API.FindWindowA("Progman", null), 0, "SHELLDLL_DefView", null), 0, "SysListView32", null);
				// Skipped when saved settings were loaded, because setSettings already chose these
				// radios and the live desktop may not match yet.
				if ((desktop != 0) && (!settings.LoadSettingsOnLoad))
				{
					// The reply is matched against the same view codes 0, 2 and 4 that
					// setDesktopView sends; any other value leaves the view radios unchanged.
					int desktopView = (int)API.SendMessage(desktop, 4239, 0, 0);
					switch (desktopView)
					{
						case 0:
							radioIconView.Select();
							break;
						case 2:
							radioSmallIconView.Select();
							break;
						case 4:
							radioTileView.Select();
							break;
					}
					// The all-ones reply is the value setTransparentIcons writes, so it is read as
					// transparent mode.
					uint colorRefHex = API.SendMessage(desktop, 4133, 0, 0);
					if (colorRefHex == 0xFFFFFFFF)
					{
						radioEnableTransparent.Select();
					}
					else
					{
						// Unpacks a colour laid out as 0x00BBGGRR: for 0x00336699 red = 0x99,
						// green = 0x66, blue = 0x33. This is the layout setIconBackgroundColor
						// builds when packing.
						radioDisableTransparent.ForeColor = Color.FromArgb((int) (colorRefHex & 0xFF), (int) (colorRefHex >> 8 & 0xFF), (int) (colorRefHex >> 16 & 0xFF));
						radioDisableTransparent.Select();
					}
				}
				RegistryKey regSetupKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
				if ((regSetupKey != null) && (regSetupKey.GetValue("TaskSwitchXP") != null))
				{
					checkStartupTaskSwitchXP.Checked = true;
				}
				if ((regSetupKey != null) && (regSetupKey.GetValue("XPize Reloader") != null))
				{
					checkStartupXPizeReloader.Checked = true;
				}
				// A Run entry for this program means it was started with Windows, so the window
				// keeps its designer state of minimized and the Resize handler hides it to the
				// tray; otherwise it is shown normally.
				if ((regSetupKey != null) && (regSetupKey.GetValue("XPizeSettings") != null))
				{
					checkStartupXPizeSettings.Checked = true;
				}
				else
				{
					this.WindowState = FormWindowState.Normal;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Error loading XPize Settings !\n\nException:\n" + ex.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void setTransparentIcons()
		{
			// White with full alpha packs to 0xFFFFFFFF in setIconBackgroundColor, the value
			// XPize_Load treats as transparent.
			setIconBackgroundColor(Color.FromArgb(255, 255, 255, 255), true);
		}

		private void setIconBackgroundColor(Color c, bool transparent)
		{
			try
			{
				uint color = 0x00000000;
				// The transparent form also packs alpha into the top byte; the opaque form leaves
				// it zero, so for opaque red (255,0,0) the value is 0x000000FF.
				if (transparent)
					color = (uint) c.A << 24 | (uint) c.B << 16 | (uint) c.G << 8 | (uint) c.R;
				else
					color = (uint) c.B << 16 | (uint) c.G << 8 | (uint) c.R;

				int desktop = API.FindWindowExA(API.FindWindowExA(API.FindWindowA("Progman", null), 0, "SHELLDLL_DefView", null), 0, "SysListView32", null);
				if (desktop != 0)
				{
					// The current colour is read first and the set and repaint are skipped when it
					// already matches, so the five-second timer does not repaint the desktop on
					// every tick.
					if (API.SendMessage(desktop, 4133, 0, 0) != color)
					{
						API.SendMessage(desktop, 4134, 0, color);
						// Invalidates the whole list view so the labels are redrawn with the new
						// background at once.
						API.InvalidateRect(desktop, 0, true);
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error setting icons background color !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void linkAuthor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the default mail client through the shell; a failure shows the address in
				// a message box instead.
				Process.Start("mailto:author@mail.example");
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error launching email program !\n\nSend email manually to author@mail.example", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Takes one of the view codes 0, 2 or 4 used throughout this form and sends it only when
		/// the desktop is not already in that view.
		/// </summary>
		private void setDesktopView(int view)
		{
			try
			{
				int desktop = API.FindWindowExA(API.FindWindowExA(API.FindWindowA("Progman", null), 0, "SHELLDLL_DefView", null), 0, "SysListView32", null);
				if (desktop != 0)
				{
					int desktopView = (int)API.SendMessage(desktop, 4239, 0, 0);
					if (desktopView != view)
						API.SendMessage(desktop, 4238, view, 0);
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error changing desktop view !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void setIconTitleWrap(string v)
		{
			try
			{
				// Opened writable. If the key is missing the call returns null, SetValue throws,
				// and the catch shows the error box.
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics", true);
				key.SetValue("IconTitleWrap", v);
				key.Close();
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error changing Icon Title Wrap setting !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void setIconSpacing(int h, int v)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics", true);
				// Both spacings are stored as strings in the converted form from
				// convertSpacingFriendToUgly, for example 32 in the box becomes "-1125".
				key.SetValue("IconSpacing", Convert.ToString(h));
				key.SetValue("IconVerticalspacing", Convert.ToString(v));
				key.Close();
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error changing desktop icon spacing !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Applies every Icons-tab setting in order: size, spacing, title wrap, then the hide flag.
		/// Each helper shows its own error box and returns, so one failure does not stop the later
		/// steps.
		/// </summary>
		private void buttonApplyIcons_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (radioSize32.Checked)
				{
					setIconSize(32);
				}
				else if (radioSize48.Checked)
				{
					setIconSize(48);
				}
				else if (radioSize64.Checked)
				{
					setIconSize(64);
				}
				else if (radioSize96.Checked)
				{
					setIconSize(96);
				}
				else if (radioSize128.Checked)
				{
					setIconSize(128);
				}
				int tmpH = convertSpacingFriendToUgly(numericUDSpacingHorizontal.Value);
				int tmpV = convertSpacingFriendToUgly(numericUDSpacingVertical.Value);
				setIconSpacing(tmpH, tmpV);
				if (chkIconTitleWrap.Checked)
				{
					setIconTitleWrap("1");
				}
				else
				{
					setIconTitleWrap("0");
				}
				hideDesktopIcons(checkHideDesktopIcons.Checked);
				// Spacing written to the registry is not broadcast here, which is why the dialog
				// offers a restart.
				DialogResult result = MessageBox.Show(this, "Do you want to reboot (recommended because you are changing icon spacing) ?", "Restart Windows", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					restartWindows();
					// Closing after requesting the restart still runs XPize_Closing, so settings
					// are saved first when Save on Close is checked.
					Close();
				}
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error applying changes !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void hideDesktopIcons(bool h)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced", true);
				// Passing an int stores a DWORD, the type XPize_Load expects when it reads
				// HideIcons back.
				key.SetValue("HideIcons", h ? 1 : 0);
				key.Close();
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error changing hide icons setting !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Asks for the shutdown privilege on this process's token, enables it, then calls
		/// ExitWindowsEx. Return values are not checked, so only a thrown exception (such as a
		/// failed P/Invoke) leads to the shutdown.exe path.
		/// </summary>
		private void restartWindows()
		{
			try
			{
				IntPtr hProcess = API.GetCurrentProcess();
				IntPtr hToken = IntPtr.Zero;
				API.OpenProcessToken(hProcess, 40, ref hToken);
				API.TokPriv1Luid TokenPrivToMess;
				TokenPrivToMess.Count = 1;
				TokenPrivToMess.Luid = 0;
				TokenPrivToMess.Attr = 2;
				API.LookupPrivilegeValue(null, "SeShutdownPrivilege", ref TokenPrivToMess.Luid);
				API.AdjustTokenPrivileges(hToken, false, ref TokenPrivToMess, 0, IntPtr.Zero, IntPtr.Zero);
				API.ExitWindowsEx(2, 0);
			}
			catch
			{
				Process proc = new Process();
				proc.StartInfo.FileName = "shutdown.exe";
				// -r restarts and -t 0 sets a zero-second delay. The call waits for shutdown.exe
				// to exit before returning to the caller.
				proc.StartInfo.Arguments = "-r -t 0";
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.CreateNoWindow = true;
				proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				proc.StartInfo.RedirectStandardOutput = false;
				proc.Start();
				proc.WaitForExit();
				proc.Close();
			}
		}

		private void setIconSize(int size)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics", true);
				// Defaults used when the key cannot be read. The current registry values then
				// replace them, so a size outside the switch rewrites the existing values
				// unchanged.
				string icon_size = "32", small_icon_size = "16", bpp = "32";
				try
				{
					if (key != null)
					{
						icon_size = (string)key.GetValue("Shell Icon Size");
						small_icon_size = (string)key.GetValue("Shell Small Icon Size");
						bpp = (string)key.GetValue("Shell Icon BPP");
					}
				}
				catch
				{
				}
				// Each listed size sets the large icon size and keeps the small icon at 16 and
				// colour depth at 32.
				switch (size)
				{
					case 32:
						icon_size = "32";
						small_icon_size = "16";
						bpp = "32";
						break;
					case 48:
						icon_size = "48";
						small_icon_size = "16";
						bpp = "32";
						break;
					case 64:
						icon_size = "64";
						small_icon_size = "16";
						bpp = "32";
						break;
					case 96:
						icon_size = "96";
						small_icon_size = "16";
						bpp = "32";
						break;
					case 128:
						icon_size = "128";
						small_icon_size = "16";
						bpp = "32";
						break;
				}
				// Values are written as strings, the type XPize_Load casts "Shell Icon Size" to
				// when reading it back.
				key.SetValue("Shell Icon Size", icon_size);
				key.SetValue("Shell Small Icon Size", small_icon_size);
				key.SetValue("Shell Icon BPP", bpp);
				key.Close();
				// apply -> setting
				API.SendMessage(0xffff, 0x001a, 0x002a, 0);
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error changing icon size !", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void XPize_Resize(object sender, System.EventArgs e)
		{
			// Minimizing hides the window completely; with ShowInTaskbar off, only the tray icon
			// remains.
			if (FormWindowState.Minimized == WindowState)
			{
				Hide();
			}
		}

		private void notifyIcon1_DoubleClick(object sender, System.EventArgs e)
		{
			// Show alone would leave a minimized window minimized, so the state is reset to Normal
			// before focusing.
			Show();
			WindowState = FormWindowState.Normal;
			Focus();
		}

		private void menuTrayShow_Click(object sender, System.EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Normal;
			Focus();
		}

		private void menuTrayExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuTrayIcon32_Click(object sender, System.EventArgs e)
		{
			// Applies the size at once, then moves the Icons-tab radio to match. Its
			// CheckedChanged handler also resets the spacing boxes, but spacing is not written
			// here.
			setIconSize(32);
			radioSize32.Select();
		}

		private void menuTrayIcon48_Click(object sender, System.EventArgs e)
		{
			setIconSize(48);
			radioSize48.Select();
		}

		private void menuTrayIcon64_Click(object sender, System.EventArgs e)
		{
			setIconSize(64);
			radioSize64.Select();
		}

		private void menuTrayIcon96_Click(object sender, System.EventArgs e)
		{
			setIconSize(96);
			radioSize96.Select();
		}

		private void menuTrayIcon128_Click(object sender, System.EventArgs e)
		{
			setIconSize(128);
			radioSize128.Select();
		}

		private void menuTrayDesktopIcon_Click(object sender, System.EventArgs e)
		{
			// Applies the view immediately and mirrors it on the Desktop tab so a later Apply or
			// timer tick keeps the same view.
			setDesktopView(0);
			radioIconView.Select();
		}

		private void menuTrayDesktopSmallIcon_Click(object sender, System.EventArgs e)
		{
			setDesktopView(2);
			radioSmallIconView.Select();
		}

		private void menuTrayDesktopTile_Click(object sender, System.EventArgs e)
		{
			setDesktopView(4);
			radioTileView.Select();
		}

		private void timer_Tick(object sender, System.EventArgs e)
		{
			if (checkTimedRefresh.Checked)
			{
				// Each part is reapplied only if its own checkbox is ticked. The helpers compare
				// before sending, so unchanged state costs one query per tick.
				if (checkEnableDesktopView.Checked)
				{
					changeDesktopView();
				}
				if (checkEnableTransparentIcon.Checked)
				{
					changeTransparent();
				}
			}
		}

		/// <summary>
		/// Used by the Apply button and applies both view and background, ignoring the per-option
		/// timer checkboxes.
		/// </summary>
		private void applyDesktopOptions()
		{
			changeDesktopView();
			changeTransparent();
		}

		private void changeTransparent()
		{
			// When neither radio is checked nothing is sent, leaving the desktop background as it
			// is.
			if (radioEnableTransparent.Checked)
			{
				setTransparentIcons();
			}
			else if (radioDisableTransparent.Checked)
			{
				// Sends the colour stored in the radio's ForeColor as opaque, with no alpha byte.
				setIconBackgroundColor(radioDisableTransparent.ForeColor, false);
			}
		}

		private void changeDesktopView()
		{
			// Maps the selected radio to view codes 0, 2 or 4; with none checked, nothing is sent.
			if (radioIconView.Checked)
			{
				setDesktopView(0);
			}
			else if (radioSmallIconView.Checked)
			{
				setDesktopView(2);
			}
			else if (radioTileView.Checked)
			{
				setDesktopView(4);
			}
		}

		private void btnApplyDesktopOptions_Click(object sender, System.EventArgs e)
		{
			applyDesktopOptions();
		}

		private void changeSpacingGUI(int h, int v)
		{
			numericUDSpacingHorizontal.Value = convertSpacingUglyToFriend(h);
			numericUDSpacingVertical.Value = convertSpacingUglyToFriend(v);
		}

		private decimal convertSpacingUglyToFriend(int s)
		{
			// Turns the stored registry value into the number shown in the spin boxes: -1125
			// becomes 1125 / 35.15625 = 32, and -1385 becomes about 39.4, rounded to 39.
			return (decimal) Math.Round(Math.Abs(s) / 35.15625);
		}

		private int convertSpacingFriendToUgly(decimal s)
		{
			// The inverse, always negative: 32 gives -1125 and 39 gives -1371.09, rounded to
			// -1371. This does not round-trip exactly to -1385.
			return (int) Math.Round(- (Math.Abs(s) * 35.15625M));
		}

		private void radioSize32_CheckedChanged(object sender, System.EventArgs e)
		{
			// Presets for each size, converted for display: -1125 shows 32, -1645 shows 47 and
			// -2165 shows 62. All fall within the spin boxes' 10 to 99 range.
			changeSpacingGUI(-1125, -1125);
		}

		private void radioSize48_CheckedChanged(object sender, System.EventArgs e)
		{
			changeSpacingGUI(-1385, -1385);
		}

		private void radioSize64_CheckedChanged(object sender, System.EventArgs e)
		{
			changeSpacingGUI(-1645, -1645);
		}

		private void radioSize96_CheckedChanged(object sender, System.EventArgs e)
		{
			changeSpacingGUI(-1905, -1905);
		}

		private void radioSize128_CheckedChanged(object sender, System.EventArgs e)
		{
			changeSpacingGUI(-2165, -2165);
		}

		private bool SaveSettings()
		{
			settings.TimedRefreshDesktopView = checkEnableDesktopView.Checked;
			settings.TimedRefreshTransparentIcons = checkEnableTransparentIcon.Checked;
			settings.TimedRefresh = checkTimedRefresh.Checked;
			settings.LoadSettingsOnLoad = checkLoadSettingsOnStartup.Checked;
			settings.SaveSettingsOnClose = checkSaveSettingsOnClose.Checked;

			// DesktopView keeps its previous value when no view radio is checked.
			if (radioIconView.Checked)
			{
				settings.DesktopView = 0;
			}
			else if (radioSmallIconView.Checked)
			{
				settings.DesktopView = 2;
			}
			else if (radioTileView.Checked)
			{
				settings.DesktopView = 4;
			}

			if (radioEnableTransparent.Checked)
			{
				settings.SetTransparentIcons = true;
			}
			else if (radioDisableTransparent.Checked)
			{
				settings.SetTransparentIcons = false;
			}

			// Outer window size, which setSettings writes back through Height and Width.
			settings.Width = this.Size.Width;
			settings.Height = this.Size.Height;

			// The file, e.g. "XPizeSettings.jdoe.dat", is kept in the program's folder, whatever the
			// working directory, one file per Windows user name.
			if (Save.SaveToFile(settings, Path.Combine(Application.StartupPath, "XPizeSettings." + Environment.UserName + ".dat")))
				return true;
			else
				return false;
		}

		private bool LoadSettings()
		{
			// Uses the same per-user file name as SaveSettings. A null result leaves the current
			// settings object in place and reports false.
			Settings set = Save.ReadFromFile(Path.Combine(Application.StartupPath, "XPizeSettings." + Environment.UserName + ".dat"));
			if (set != null)
			{
				settings = set;
				return true;
			}
			else
			{
				return false;
			}
		}

		private void setSettings()
		{
			// Fills the controls first and then applies to the desktop, because the apply helpers
			// read the radios.
			checkEnableDesktopView.Checked = settings.TimedRefreshDesktopView;
			checkEnableTransparentIcon.Checked = settings.TimedRefreshTransparentIcons;
			checkTimedRefresh.Checked = settings.TimedRefresh;
			checkLoadSettingsOnStartup.Checked = settings.LoadSettingsOnLoad;
			checkSaveSettingsOnClose.Checked = settings.SaveSettingsOnClose;
			switch (settings.DesktopView)
			{
				case 0:
					radioIconView.Select();
					break;
				case 2:
					radioSmallIconView.Select();
					break;
				case 4:
					radioTileView.Select();
					break;
			}
			setDesktopView(settings.DesktopView);
			if (settings.SetTransparentIcons)
			{
				radioEnableTransparent.Select();
				setTransparentIcons();
			}
			else
			{
				radioDisableTransparent.Select();
				// Only the on/off choice is stored, so a saved false restores the system desktop
				// colour rather than an earlier custom colour.
				restoreIconBackground();
			}
			this.Height = settings.Height;
			this.Width = settings.Width;
		}

		private void XPize_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (checkSaveSettingsOnClose.Checked)
			{
				// A failed save shows a message but does not cancel the close.
				if (SaveSettings() == false)
				{
					MessageBox.Show(this, "Error saving XPize settings !\n\nCheck disk space or write permissions on the XPize Settings current folder.", "Save Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		private void removeApplicationStartup(string name)
		{
			// Works on the per-user Run key. A missing key or value is a no-op, so removing twice
			// is harmless.
			RegistryKey regSetupKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
			if ((regSetupKey != null) && (regSetupKey.GetValue(name) != null))
			{
				regSetupKey.DeleteValue(name);
			}
			if (regSetupKey != null)
				regSetupKey.Close();
		}

		private void addApplicationStartup(string name, string path, string prms)
		{
			RegistryKey regSetupKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
			// An existing entry is left untouched, so a changed path is not written until the old
			// entry is removed. The value is the quoted path plus prms, for example
			// "C:\Tools\XPizeReloader.exe" /S when prms is " /S".
			if ((regSetupKey != null) && (regSetupKey.GetValue(name) == null))
			{
				regSetupKey.SetValue(name, "\"" + path + "\"" + prms);
			}
			if (regSetupKey != null)
				regSetupKey.Close();
		}

		private void menuTrayTransparentEnable_Click(object sender, System.EventArgs e)
		{
			setTransparentIcons();
			radioEnableTransparent.Select();
		}

		private void menuTrayTransparentRestore_Click(object sender, System.EventArgs e)
		{
			restoreIconBackground();
			radioDisableTransparent.Select();
		}

		private void restoreIconBackground()
		{
			radioDisableTransparent.ForeColor = SystemColors.Desktop;
			setIconBackgroundColor(SystemColors.Desktop, false);
		}

		private void changeIconBackground(Color c)
		{
			setIconBackgroundColor(c, false);
		}

		private void linkLoadSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (LoadSettings())
			{
				setSettings();
				MessageBox.Show(this, "XPize settings LOADED successfully", "Load Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show(this, "Error loading XPize settings !\n\nSettings file (XPizeSettings." + Environment.UserName + ".dat) not found in the XPize Settings folder.\n\nThis is normal if you haven't saved settings before.", "Load Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void linkSaveSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (SaveSettings())
			{
				MessageBox.Show(this, "XPize settings SAVED successfully\n\nPlaced in the current XPize Settings folder (XPizeSettings." + Environment.UserName + ".dat)", "Save Settings", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show(this, "Error saving XPize settings !\n\nCheck disk space or write permissions on the XPize Settings current folder.", "Save Settings", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void buttonApplyMisc_Click(object sender, System.EventArgs e)
		{
			if (checkStartupTaskSwitchXP.Checked) 
			{
				// The executable's location is taken from the default value of its App Paths key
				// under the machine hive.
				RegistryKey regAppPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\TaskSwitchXP.exe");
				// This placeholder never names a real file, so File.Exists fails and the user is
				// asked for a path when the lookup finds nothing.
				string TaskSwitchXPfile = "undefined";
				if ((regAppPath != null) && (regAppPath.GetValue("") != null)) 
				{
					try 
					{
						TaskSwitchXPfile = (string)regAppPath.GetValue(""); 
					} 
					catch 
					{
					}
				}
				if (regAppPath != null)
					regAppPath.Close();
				if (File.Exists(TaskSwitchXPfile)) 
				{
					addApplicationStartup("TaskSwitchXP", TaskSwitchXPfile, "");
				}
				else 
				{
					DialogResult res = MessageBox.Show(this, "TaskSwitchXP file not found. Do you want to provide a different path for TaskSwitchXP file?\n\nExpected file path:\n " + TaskSwitchXPfile, "File not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// If the user answers Yes but cancels the file dialog, nothing is added and
					// the checkbox stays checked.
					if (res == DialogResult.Yes) 
					{
						openFileDialog.Filter = "EXE file|*.exe";
						openFileDialog.FileName = "TaskSwitchXP.exe";
						DialogResult res2 = openFileDialog.ShowDialog(this);
						if (res2 == DialogResult.OK)
						{
							addApplicationStartup("TaskSwitchXP", openFileDialog.FileName, "");
						}
					}
					else
					{
						checkStartupTaskSwitchXP.Checked = false;
					}
				}
			}
			else 
			{
				removeApplicationStartup("TaskSwitchXP");
			}
			if (checkStartupXPizeSettings.Checked) 
			{
				addApplicationStartup("XPizeSettings", Application.ExecutablePath, "");
			}
			else 
			{
				removeApplicationStartup("XPizeSettings");
			}
			if (checkStartupXPizeReloader.Checked) 
			{
				// Expected under the Windows folder's xpize subfolder and registered with the "
				// /S" argument.
				string XPizeReloaderFile = Environment.GetEnvironmentVariable("windir") + "\\xpize\\XPizeReloader.exe";
				if (File.Exists(XPizeReloaderFile)) 
				{
					addApplicationStartup("XPize Reloader", XPizeReloaderFile, " /S");
				}
				else 
				{
					DialogResult res = MessageBox.Show(this, "XPize Reloader file not found. Do you want to provide a different path for XPize Reloader file?\n\nExpected file path:\n " + XPizeReloaderFile, "File not found", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (res == DialogResult.Yes) 
					{
						openFileDialog.Filter = "EXE file|*.exe";
						openFileDialog.FileName = "XPizeReloader.exe";
						DialogResult res2 = openFileDialog.ShowDialog(this);
						if (res2 == DialogResult.OK)
						{
							addApplicationStartup("XPize Reloader", openFileDialog.FileName, " /S");
						}
					}
					else
					{
						checkStartupXPizeReloader.Checked = false;
					}
				}
			}
			else 
			{
				removeApplicationStartup("XPize Reloader");
			}
		}

		private void transparentIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			setTransparentIcons();
		}

		private void radioDisableTransparent_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Opens the colour dialog on the current colour. Only OK changes it, and the new
			// colour is applied on the next Apply or timer tick.
			colorDialog.Color = radioDisableTransparent.ForeColor;
			DialogResult res = colorDialog.ShowDialog(this);
			if (res == DialogResult.OK)
			{
				radioDisableTransparent.ForeColor = colorDialog.Color;
			}
		}

		private void linkXPizeAuthor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start("http://creator.example/?page=contact");
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error launching external program !\n\nGo manually to http://creator.example/?page=contact", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void setAllButtonsStatus(bool status)
		{
			// The Apply button and both clear items are enabled together, so they all track
			// whether the list has entries.
			this.buttonApplyManifest.Enabled = status;
			this.ctxtClear.Enabled = status;
			this.ctxtClearAll.Enabled = status;
		}

		private void lstFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] FilesDrop = (string[])e.Data.GetData(DataFormats.FileDrop, false);

			foreach(string s in FilesDrop)
			{
				string extension = Path.GetExtension(s);

				// The comparison is case-sensitive, so a file ending in ".EXE" is skipped.
				if (extension == ".exe")
				{
					lstFiles.Items.Add(s);
					setAllButtonsStatus(true);
				}
			}
		}

		private void lstFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] FilesDrop = (string[])e.Data.GetData(DataFormats.FileDrop, false);

			if (FilesDrop == null)
				return;

			foreach (string s in FilesDrop)
			{
				string extension = Path.GetExtension(s);

				// The drop effect is set only when at least one dragged file has an ".exe"
				// extension; otherwise the event's default effect is left in place.
				if (extension == ".exe")
				{
					if (e.Data.GetDataPresent(DataFormats.FileDrop))
						e.Effect = DragDropEffects.All;
					else
						e.Effect = DragDropEffects.None;
				}
			}
		}

		private void buttonApplyManifest_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem addItem in lstFiles.Items)
			{
				try
				{
					string path = Path.GetDirectoryName(addItem.Text);
					string file = Path.GetFileName(addItem.Text);
					// Writes "<exe path>.manifest" next to the executable, for example
					// C:\Apps\old.exe gives C:\Apps\old.exe.manifest. An existing file of that
					// name is overwritten.
					StreamWriter manifest = new StreamWriter(path + "\\" + file + ".manifest");

					manifest.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
					manifest.WriteLine("");
					manifest.WriteLine("<assembly xmlns=\"urn:schemas-microsoft-com:asm.v1\" manifestVersion=\"1.0\">");
					manifest.WriteLine("");
					manifest.WriteLine("<assemblyIdentity");
					manifest.WriteLine("");
					manifest.WriteLine("    version=\"1.0.0.0\"");
					manifest.WriteLine("");
					manifest.WriteLine("    processorArchitecture=\"X86\"");
					manifest.WriteLine("");
					manifest.WriteLine("    name=\"CompanyName.ProductName.YourApp\"");
					manifest.WriteLine("");
					manifest.WriteLine("    type=\"win32\"");
					manifest.WriteLine("");
					manifest.WriteLine("/>");
					manifest.WriteLine("");
					manifest.WriteLine("<description>Your application description here.</description>");
					manifest.WriteLine("");
					manifest.WriteLine("<dependency>");
					manifest.WriteLine("");
					manifest.WriteLine("<dependentAssembly>");
					manifest.WriteLine("");
					manifest.WriteLine("        <assemblyIdentity");
					manifest.WriteLine("");
					manifest.WriteLine("            type=\"win32\"");
					manifest.WriteLine("");
					manifest.WriteLine("            name=\"Microsoft.Windows.Common-Controls\"");
					manifest.WriteLine("");
					manifest.WriteLine("            version=\"6.0.0.0\"");
					manifest.WriteLine("");
					manifest.WriteLine("            processorArchitecture=\"X86\"");
					manifest.WriteLine("");
					manifest.WriteLine("            publicKeyToken=\"6595b64144ccf1df\"");
					manifest.WriteLine("");
					manifest.WriteLine("            language=\"*\"");
					manifest.WriteLine("");
					manifest.WriteLine("        />");
					manifest.WriteLine("");
					manifest.WriteLine("    </dependentAssembly>");
					manifest.WriteLine("");
					manifest.WriteLine("</dependency>");
					manifest.WriteLine("");
					manifest.Write("</assembly>");
					
					manifest.Close();
				}
				catch (Exception)
				{
					// A failure on one item is reported and the loop goes on with the next path.
					MessageBox.Show(this, "Application path is inaccessible!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			// The list is emptied after every attempt, including ones that failed.
			setAllButtonsStatus(false);
			lstFiles.Items.Clear();
		}

		private void ctxtAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fileDialog = new OpenFileDialog();

			fileDialog.InitialDirectory = "C:\\";
			fileDialog.Multiselect = true;
			fileDialog.Filter = "Executable Files (*.exe)|*.exe";
			fileDialog.Title = "Select Application";	

			// Every returned name is added without checking its extension or whether it is already
			// listed.
			if (fileDialog.ShowDialog() != DialogResult.Cancel)
			{
					foreach(string s in fileDialog.FileNames)
					{
						lstFiles.Items.Add(s);
					}
					setAllButtonsStatus(true);
			}
			fileDialog.Dispose();
		}

		private void ctxtClear_Click(object sender, System.EventArgs e)
		{
			if(this.lstFiles.SelectedItems.Count > 0)
			{
				// Walks from the last item to the first so that removing an item does not shift
				// the indexes still to be visited: with three items and the middle one selected,
				// indexes 2, 1 and 0 are checked and only index 1 is removed.
				for(int index = this.lstFiles.Items.Count; index > 0; index--)
				{
					if (lstFiles.Items[(index - 1)].Selected)
						lstFiles.Items[(index - 1)].Remove();

					if(lstFiles.Items.Count == 1)
						ctxtClearAll.Enabled = false;
				}			
			}

			// Runs whether or not anything was selected, disabling all buttons once the list is
			// empty.
			if(lstFiles.Items.Count == 0)
				setAllButtonsStatus(false);
		}

		private void ctxtClearAll_Click(object sender, System.EventArgs e)
		{
			lstFiles.Items.Clear();
			setAllButtonsStatus(false);
		}

		private void XPize_ResizeBegin(object sender, System.EventArgs e)
		{
			// Halves opacity while the user drags the window edge.
			this.Opacity = 0.50;
		}

		private void XPize_ResizeEnd(object sender, System.EventArgs e)
		{
			// Opacity values above 1.0 are clamped, so 100 restores a fully opaque window.
			this.Opacity = 100;
		}
	}
}
