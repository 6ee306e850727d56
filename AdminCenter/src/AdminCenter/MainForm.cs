/*
 * Runs the main window of the administration center. The constructor builds the designer controls
 * and sets the window title from the branded product name and the driver version. It then
 * discovers plugins and passes the plugins returned for a null parent to the category tab bar,
 * along with the plugin menu panel and the client area panel. On first showing, the form activates
 * itself, signals the splash screen through a named event, and checks the command line for a
 * single "/ap" switch. WndProc turns a child left click, arriving while the form is inactive, into
 * a synthesized click when the cursor is over a raised panel.
 */
namespace AdminCenter
{
  using System;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Threading;

  using WelviVik.Controls;
  using WelviVik.Logging;
  using WelviVik.Settings;
  using WelviVik.Localization;
  using WelviVik.Driver;
  using WelviVik;
  using WELVIVO;

  /// <summary>
  ///  Main window of the administration center.
  /// </summary>
  public class mainForm : Form, UsbNotification.IUsbDeviceChangeHandler
  {
    #region WinAPI

    /// <summary>
    /// Win32 input call used by WndProc to synthesize a mouse click; the 109 warning is suppressed
    /// around the declaration.
    /// </summary>
    [System.Runtime.InteropServices.DllImport( "user32.dll" )]
    #pragma warning disable 109
    public static extern void mouse_event( uint dwFlags, uint dx, uint dy, uint cButtons, uint dwExtraInfo );
    #pragma warning restore 109

    #endregion

    #region Constants

    private const int DELTA_WIDTH_RAISED_PANEL_MAIN_PLUGIN_CDEF_PANEL = 19;

    // mouse related constants
    private const int MOUSEEVENTF_LEFTDOWN = 0x2;
    private const int MOUSEEVENTF_LEFTUP   = 0x4;
    private const int MOUSEEVENTF_RIGHTDOWN = 0x8;
    private const int MOUSEEVENTF_RIGHTUP  = 0x10;

    /// <summary>
    /// Message ID checked in WndProc; for this message the WParam carries the child event that
    /// caused the notification.
    /// </summary>
    private const int WM_PARENTNOTIFY = 0x0210;
    /// <summary>
    /// Compared against the WParam of WM_PARENTNOTIFY to detect a left button press in a child
    /// window.
    /// </summary>
    private const int WM_LBUTTONDOWN = 0x0201;

    #endregion

    #region Members

    /// <summary>
    /// Set by _OnShown so the splash screen is signalled at most once, even if Shown were raised
    /// again.
    /// </summary>
    private bool isSplashScreenClosed_;

    /// <summary>
    /// Full command line as returned by Environment.GetCommandLineArgs, with index 0 holding the
    /// program path.
    /// </summary>
    private string[] cmdArgs;

    /// <summary>
    /// Client area position captured right after InitializeComponent, so it reflects the designer
    /// value (170, 40) before any later layout changes.
    /// </summary>
    readonly Point panelPluginClientAreaOriginalLocation;

    #endregion

    #region Implementation
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    #pragma warning disable 414, 169
    private System.ComponentModel.IContainer components ;
    #pragma warning restore 414, 169

    /// <summary>
    /// Receives the discovered plugins and the two panels in the constructor, and fills them when
    /// categories are chosen.
    /// </summary>
    private ActionTabBar     categoryTabBar;
    private ContextMenuStrip contextMenuStrip;
    private ACToolStripMenuItem rediscoverPluginsToolStripMenuItem;
    private ACToolStripMenuItem writeDefaultPluginConfigurationsToolStripMenuItem;
    private RaisedPanel  raisedPanelCategory;
    private Panel        panelSeparator1;
    private RaisedPanel  raisedPanelPluginMenu;
    private Panel        panelPluginClientArea;
    

    public mainForm()
    {
      var log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        #region Form settings based on localized texts
        // Set after InitializeComponent, which overwrites the designer's fixed title; moving this
        // above that call would lose the branded title.
        this.Text       = CommonTranslationTexts.Instance.BrandedProductName + 
                          " v" + 
                          PrinterDriver.GetDriverVersion();
         this.panelPluginClientAreaOriginalLocation = this.panelPluginClientArea.Location;

        #endregion

        // Discovery must run before GetChildPlugins, or the tab bar would be filled from an
        // undiscovered plugin set.
        Globals.PluginManagerV2Instance.DiscoverPlugins();
        this.categoryTabBar.SetPlugins( Globals.PluginManagerV2Instance.GetChildPlugins( null ), this.panelPluginClientArea, this.raisedPanelPluginMenu );
        this._InitializeStatusBar();

      }  // using
    }  // mainForm

    #region Methods


    #region Menu Event Handlers

    /// <summary>
    /// Handler for Write Default Plugin Configurations menu item click.
    /// </summary>
    private void _OnMenuWriteDefaultPluginConfigurations_Click( object sender, EventArgs e )
    {			
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
      }
    }  // _OnMenuWriteDefaultPluginConfigurations_Click

    /// <summary>
    /// Handler for Rediscover Plugins menu item click.
    /// </summary>
    private void _OnMenuRediscoverPlugins_Click( object sender, EventArgs e )
    {	
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        // Repeats the constructor's discovery; the tab bar is not refilled here.
        Globals.PluginManagerV2Instance.DiscoverPlugins();
      }
    }  // _OnMenuRediscoverPlugins_Click

    #endregion

    /// <summary>
    /// Raised when the form is about to be displayed the first time.
    /// </summary>
    private void _OnShown( object sender, System.EventArgs e )
    {
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        // Guards the one-time activation and splash close.
        if( isSplashScreenClosed_ == false )
        {
          this.isSplashScreenClosed_ = true;
          // Activation comes before the splash signal so the main window takes focus as the splash
          // disappears.
          this.Activate();
          this._CloseSplashScreen();
        }

        // Process command line arguments, if any are passed
        cmdArgs = Environment.GetCommandLineArgs();
        // Length 2 means exactly one user argument; for example "AdminCenter.exe /AP" gives
        // cmdArgs[1] == "/AP", which matches through IsEqualNoCase.
        if( cmdArgs.Length == 2 )
        {
          if( StringTools.IsEqualNoCase( cmdArgs[ 1 ], "/ap" ) )
          {
            this._ExecuteAddProductionLineCommand();
          } // /ap
        }  // 2 command line arguments
      }  // using
    }  // _OnShown

    /// <summary>
    ///  Closes the splash screen form.
    /// </summary>
    private void _CloseSplashScreen()
    {
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        // Signal to close the splash screen
        using(var closeSplashScreenEvent = new EventWaitHandle(false,
          EventResetMode.ManualReset,
          "CloseSplashScreenEventAdminCenterStarter"))
        {
          log.svLogInfo( "Signal to close the splash screen..." );
          // The event is manual reset, so once set it stays signalled for any waiter that opened
          // the same name "CloseSplashScreenEventAdminCenterStarter"; the name must match on both
          // sides.
          closeSplashScreenEvent.Set(); // will signal the splashscreen thread to close it!
          closeSplashScreenEvent.Close();
        }
      }  // using
    }  // _CloseSplashScreen

    /// <summary>
    ///  LOCAL Process the command /ap "Add Production Line".
    /// </summary>
    /// <remarks>
    ///  STUB for now, not supported yet
    /// </remarks>
    private void _ExecuteAddProductionLineCommand()
    {
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
      }
    }  // _ExecuteAddProductionLineCommand

    /// <summary>
    ///  Initializes the status bar.
    /// </summary>
    private void _InitializeStatusBar()
    {			
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        #region Initialize the statusbar
        // The status bar is attached to this form through its constructor, and no field keeps a
        // reference to it.
        var status = new ACStatusBar( this );
        status.StatusText = "Ready";
        status.Visible = false; // Hide the status bar for now
        #endregion
      }  // using
    }  // _InitializeStatusBar

    /// <summary>
    ///  Prepares the plugin client area for the printer groups layout.
    /// </summary>
    private void _SetPrinterGroupsLayout()
    {			
      SvLog log = new SvLog( System.Reflection.MethodBase.GetCurrentMethod() );
      using( log.svLogScope() )
      {
        this.panelPluginClientArea.SuspendLayout();
      }  // using
    }  // _SetPrinterGroupsLayout

    /// <summary>
    ///  Handles main form Load event
    /// </summary>
    private void _OnLoad( object sender, EventArgs e )
    {
    }  // _OnLoad


    #endregion

    #endregion Implementation


    #region Code generated by the Designer
    /// <summary>
    /// Part of UsbNotification.IUsbDeviceChangeHandler; an added device has no effect on this form.
    /// </summary>
    public void DeviceAdded()
    {
    }

    /// <summary>
    /// Part of the same interface; a removed device has no effect on this form.
    /// </summary>
    public void DeviceRemoved()
    {
    }

    protected override void WndProc( ref Message m )
    {
      if( m.Msg == WM_PARENTNOTIFY )
      {
        // Fires when a child control reports a left button press.
        if( m.WParam.ToInt32() == WM_LBUTTONDOWN )
        {
          // Only acts when the form is not active, so a click that merely activates the window is
          // passed on as a real click.
          if( Form.ActiveForm != this )
          {
            // if the mouse was clicked in a pseudo-editable field
            // then it should be handled as if the parent form got activated first
            // We simulate this sending a mouse click to the underlying panel
            Point localPos = this.PointToClient( Cursor.Position );
            // GetChildAtPoint looks only at the form's direct children, such as
            // raisedPanelCategory and raisedPanelPluginMenu, and not at controls nested inside
            // them.
            var childControl = this.GetChildAtPoint( localPos );
            if( childControl is RaisedPanel )
            {
              // found a field which then should be activated by the mouse click;
              // simulate a mouse click
              mouse_event( MOUSEEVENTF_LEFTDOWN | MOUSEEVENTF_LEFTUP, (uint)localPos.X, (uint)localPos.Y, 0, 0 );
            }
          }
        }
      }
      // Every message, including the handled one, still goes through normal processing.
      base.WndProc( ref m );
    }

    /// <summary>
    ///  Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          // Disposes components registered in the container, such as contextMenuStrip, which was
          // created with it.
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager( typeof( mainForm ) );
      contextMenuStrip = new System.Windows.Forms.ContextMenuStrip( components );
      rediscoverPluginsToolStripMenuItem = new ACToolStripMenuItem();
      writeDefaultPluginConfigurationsToolStripMenuItem = new ACToolStripMenuItem();
      panelSeparator1 = new System.Windows.Forms.Panel();
      raisedPanelCategory = new RaisedPanel();
      categoryTabBar = new ActionTabBar();
      raisedPanelPluginMenu = new RaisedPanel();
      panelPluginClientArea = new System.Windows.Forms.Panel();
      contextMenuStrip.SuspendLayout();
      raisedPanelCategory.SuspendLayout();
      this.SuspendLayout();
      //
      // contextMenuStrip
      //
      contextMenuStrip.Name = "contextMenuStrip";
      contextMenuStrip.Size = new System.Drawing.Size(256, 48);
      //
      // rediscoverPluginsToolStripMenuItem
      //
      rediscoverPluginsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      rediscoverPluginsToolStripMenuItem.Enabled = false;
      rediscoverPluginsToolStripMenuItem.Name = "rediscoverPluginsToolStripMenuItem";
      rediscoverPluginsToolStripMenuItem.ShowShortcutKeys = false;
      rediscoverPluginsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
      rediscoverPluginsToolStripMenuItem.Text = "Rediscover Plugins";
      rediscoverPluginsToolStripMenuItem.Click += new System.EventHandler(this._OnMenuRediscoverPlugins_Click);
      //
      // writeDefaultPluginConfigurationsToolStripMenuItem
      //
      writeDefaultPluginConfigurationsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      writeDefaultPluginConfigurationsToolStripMenuItem.Enabled = false;
      writeDefaultPluginConfigurationsToolStripMenuItem.Name = "writeDefaultPluginConfigurationsToolStripMenuItem";
      writeDefaultPluginConfigurationsToolStripMenuItem.ShowShortcutKeys = false;
      writeDefaultPluginConfigurationsToolStripMenuItem.Size = new System.Drawing.Size(255, 22);
      writeDefaultPluginConfigurationsToolStripMenuItem.Text = "Write Default Plugin Configurations";
      writeDefaultPluginConfigurationsToolStripMenuItem.Click += new System.EventHandler(this._OnMenuWriteDefaultPluginConfigurations_Click);
      //
      // panelSeparator1
      //
      panelSeparator1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      panelSeparator1.Location = new System.Drawing.Point(4, 35);
      panelSeparator1.Name = "panelSeparator1";
			panelSeparator1.Size = new Size( 923, 3 );
      panelSeparator1.TabIndex = 0;
      //
      // raisedPanelCategory
      //
      raisedPanelCategory.AutoSize = true;
      raisedPanelCategory.Controls.Add( categoryTabBar );
      raisedPanelCategory.Dock = System.Windows.Forms.DockStyle.Top;
      raisedPanelCategory.Location = new System.Drawing.Point(5, 5);
      raisedPanelCategory.Name = "raisedPanelCategory";
			raisedPanelCategory.Padding = new Padding( 1 );
			raisedPanelCategory.Size = new Size( 924, 27 );
      raisedPanelCategory.TabIndex = 0;
      //
      // categoryTabBar
      //
      categoryTabBar.AllowMerge = false;
      categoryTabBar.Dock = System.Windows.Forms.DockStyle.Fill;
      categoryTabBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      categoryTabBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      categoryTabBar.Location = new System.Drawing.Point(1, 1);
      categoryTabBar.Margin = new System.Windows.Forms.Padding(3);
      categoryTabBar.Name = "categoryTabBar";
			categoryTabBar.Padding = new Padding( 0 );
      categoryTabBar.ShowItemToolTips = false;
      categoryTabBar.Size = new System.Drawing.Size(922, 25);
      categoryTabBar.TabIndex = 0;
      categoryTabBar.Text = "Category";
      //
      // raisedPanelPluginMenu
      //
      raisedPanelPluginMenu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      raisedPanelPluginMenu.Location = new System.Drawing.Point(4, 40);
      raisedPanelPluginMenu.Name = "raisedPanelPluginMenu";
			raisedPanelPluginMenu.Size = new Size( 164, 671 );
      raisedPanelPluginMenu.TabIndex = 0;
      //
      // panelPluginClientArea
      //
      panelPluginClientArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      panelPluginClientArea.Location = new System.Drawing.Point(170, 40);
      panelPluginClientArea.Name = "panelPluginClientArea";
			panelPluginClientArea.Size = new System.Drawing.Size(759, 674);
      panelPluginClientArea.TabIndex = 0;
      //
      // mainForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new Size( 934, 722 );
      this.Controls.Add( this.raisedPanelCategory );
      this.Controls.Add( this.raisedPanelPluginMenu );
      this.Controls.Add( this.panelPluginClientArea );
      this.Controls.Add( this.panelSeparator1 );
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(930, 760);
      this.Name = "mainForm";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "EDISecure Administration Center";
      this.Load += new System.EventHandler(this._OnLoad);
      this.Shown += new System.EventHandler(this._OnShown);
      contextMenuStrip.ResumeLayout(false);
      raisedPanelCategory.ResumeLayout(false);
      raisedPanelCategory.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
    #endregion
    // Tooltip for labelDevices
    private static LocalizationBinding toolTipLabelDevices = Localizer.Instance.CreateStaticTextBinding("Define all hardware devices for a production line.\nOnly supported production line types can be selected.\nIt is mandatory to define minimum one production line.");
    // Tooltip for labelProductionLines
    private static LocalizationBinding toolTipLabelProductionLines = Localizer.Instance.CreateStaticTextBinding("Define a group of one ore more production lines.\nProduction Jobs will be dispatched to the members of the group.\nOnly one production line type is allowed within a group.\nIt is mandatory to define minimum one group.");
  }  // mainForm
}  // namespace AdminCenter
