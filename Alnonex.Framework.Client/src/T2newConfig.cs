/*
 * Shows a borderless WinForms dialog that edits the connection settings of a shared
 * T2Configuration and maintains the H5 market server list kept in h5sdk.xml. The constructor fills
 * the T2 tab from the configuration object, lists the license files, and drops the H5 tab when
 * AddIn.config turns H5 off. On OK the address fields are validated and the address is pushed onto
 * the server list. Only if SettingChanged finds a difference are the controls written back into
 * the same configuration object and into a hidden crl.xml record file. Each H5 button loads
 * h5sdk.xml, edits it, saves it at once and rebuilds the list view. The speed test builds
 * endpoints from that file and sorts the global success results by delay.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using Alnonex.Framework.EvviTor;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.Communication;
using alnonex.t2sdk;
using Alnonex.Framework.Client.Properties;
using Alnonex.H5.SDK;

namespace Alnonex.Framework.Client
{
	/// <summary>
	/// Callers construct the dialog with their configuration object, show it modally, and then read
	/// cfgResult, IsT2Update and IsH5Update to learn what was saved.
	/// </summary>
	public class T2newConfig : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound on the entries kept in cboSvrlist; AddServer and ReadConfigFromFile drop
		/// entries past it, so with the default 10 an eleventh address pushes out the last one.
		/// </summary>
		private int severListCount = 10;
		private string currentDirectory = Application.StartupPath;
		private string licenseDir = "license";
		/// <summary>
		/// Replaced in the constructor by the startup path, "/" and t2Config.LicenseDir; license
		/// files are listed from, copied to and deleted from this folder.
		/// </summary>
		private string licenseFullDir = Application.StartupPath + @"/license/";
		/// <summary>
		/// The same object the caller passed in, so SaveSettings changes the caller's configuration
		/// directly rather than a copy.
		/// </summary>
		public T2Configuration t2Config;
		/// <summary>
		/// Stays None until OK saves a change (OK) or Cancel is pressed (Cancel); closing the
		/// window with the caption label leaves it None.
		/// </summary>
		public DialogResult cfgResult = DialogResult.None;
		/// <summary>
		/// Set by the constructor to crl.xml in the startup directory; between uses the file
		/// carries the Hidden and System attributes.
		/// </summary>
		private string cfgRecordFile = null;
		/// <summary>
		/// mouseOff and leftFlag carry the drag state for moving the borderless window: the negated
		/// click point and whether the left button is down.
		/// </summary>
		private Point mouseOff;
		private bool leftFlag;
		/// <summary>
		/// Reads AddIn.config from the startup folder once, when the static instance is created on
		/// first use, and answers whether the H5 tab should be shown.
		/// </summary>
		internal class AddInH5Config
		{
			private static AddInH5Config instance = new AddInH5Config();
			private string filePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "AddIn.config");
			private XmlDocument xml = null;
			private AddInH5Config()
			{
				try
				{
					this.xml = new XmlDocument();
					// A null resolver stops XmlDocument from fetching external DTDs or entities
					// while loading.
					this.xml.XmlResolver = null;
					this.xml.Load(this.filePath);
				}
				finally
				{
				}
			}
			internal static T2newConfig.AddInH5Config Instance
			{
				get
				{
					return T2newConfig.AddInH5Config.instance;
				}
			}
			private XmlNode Root
			{
				get
				{
					if (this.xml != null)
					{
						return this.xml.SelectSingleNode("AddIn");
					}
					return null;
				}
			}
			/// <summary>
			/// Defaults to true: only an H5 element under the AddIn root whose content, lowercased,
			/// is exactly "false" turns H5 off, so "False" hides the tab while "0" or an empty
			/// element keeps it.
			/// </summary>
			internal bool IsH5
			{
				get
				{
					XmlNode root = this.Root;
					bool result;
					if (root == null)
					{
						result = true;
					}
					else
					{
						XmlNode xmlNode = root.SelectSingleNode("H5");
						if (xmlNode == null)
						{
							result = true;
						}
						else
						{
							string text = System.Convert.ToString(xmlNode.InnerXml).ToLower();
							if (text == "false")
							{
								result = false;
							}
							else
							{
								result = true;
							}
						}
					}
					return result;
				}
			}
		}
		private ToolTip toolTip1;
		private SplitContainer splitContainer1;
		private TabControl tabT2Config;
		private TabPage tpT2;
		private GroupBox grpProxySetting;
		private CheckBox chkUseProxy;
		private ComboBox cboProxyType;
		private TextBox txtProxyPwd;
		private TextBox txtProxyPort;
		private TextBox txtProxyUsername;
		private TextBox txtProxyIP;
		private Label lblProxyType;
		private Label lblProxyPwd;
		private Label lblProxyPort;
		private Label lblProxyUsername;
		private Label lblProxyIp;
		private GroupBox grpBasicSetting;
		private Button btnDeleteAddr;
		public TextBox txtIP;
		private Label lblIP;
		private Label lblServerList;
		private ComboBox cboSvrlist;
		private TabPage tpH5;
		private GroupBox groupBox1;
		private NumericUpDown nupdTimeout;
		private NumericUpDown nupdInterval;
		private Label lblTimeout;
		private Label lblInterval;
		private CheckBox chkAutoReconnect;
		private Button btnCancel;
		private Button btnOK;
		private Button btnDeleteLicense;
		private Label label1;
		private ComboBox cboLicenseFile;
		private Button btnAddNewLicense;
		private Button btnAddServer;
		private Button btnTest;
		public TextBox txtPort;
		private Label lblPort;
		private TreeView tvH5;
		private ImageList imageList1;
		private Panel pnlTop;
		private ListView lvH5;
		private Button btnNew;
		private Button btnUpdate;
		private Button btnDelete;
		private Button btnDefault;
		private Label lblH5;
		private Panel pnlMain;
		private Panel pnlSettings;
		private GroupBox groupBox2;
		private TextBox txtPwd;
		private TextBox txtUser;
		private Label label4;
		private Label label5;
		private GroupBox groupBox3;
		private RadioButton rbSocket5;
		private RadioButton rbSocket4;
		private RadioButton rbHttp;
		private TextBox txtProxyH5Port;
		private TextBox txtProxyAddr;
		private Label label2;
		private Label label3;
		private Button btnTestProxy;
		private CheckBox ckbPath;
		private CheckBox ckbProxy;
		private CheckBox ckbFast;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Button VelocimetryBtn;
		private Label label6;
		private Label label7;
		private hsLabel hsLabel11;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Endpoints rebuilt by initH5XML from h5sdk.xml and handed to the speed test.
		/// </summary>
		private List<Endpoint> lList = new List<Endpoint>();
		/// <summary>
		/// serverChanged and licenseChanged force SettingChanged to report a change even when every
		/// field equals the stored configuration, covering list edits and an overwritten license
		/// file of the same name.
		/// </summary>
		private bool serverChanged = false;
		private bool licenseChanged = false;
		/// <summary>
		/// Set by btnOK_Click only when changed settings were written back; callers read it after
		/// the dialog closes.
		/// </summary>
		public bool IsT2Update = false;
		/// <summary>
		/// Market nodes cached by GetH5List; tabT2Config_SelectedIndexChanged loads them only while
		/// this is still null.
		/// </summary>
		private XmlNodeList nodes = null;
		/// <summary>
		/// Set by the H5 buttons whenever h5sdk.xml has been rewritten.
		/// </summary>
		public bool IsH5Update = false;
		private ListViewItem defaultItem = null;
		/// <summary>
		/// Both helpers show a message box titled with Resources.Prompt and return the button the
		/// user pressed.
		/// </summary>
		private static DialogResult ShowTipsYesNo(string message)
		{
			return MessageBox.Show(message, Resources.Prompt, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
		}
		private static DialogResult ShowTips(string message)
		{
			return MessageBox.Show(message, Resources.Prompt, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		public int SeverListCount
		{
			get
			{
				return this.severListCount;
			}
			set
			{
				this.severListCount = value;
			}
		}
		public string ConfigRecordFile
		{
			get
			{
				return this.cfgRecordFile;
			}
			set
			{
				this.cfgRecordFile = value;
			}
		}
		public T2Configuration T2Config
		{
			get
			{
				return this.t2Config;
			}
			set
			{
				this.t2Config = value;
			}
		}
		/// <summary>
		/// Order matters here: controls exist only after InitializeComponent, the validity handlers
		/// are attached before the fields are filled so the loaded values are coloured, and
		/// t2Config must be stored before ReadConfigFromFile and ReadLicenseFiles read it.
		/// </summary>
		public T2newConfig(ref T2Configuration t2config)
		{
			this.InitializeComponent();
			this.txtIP.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
			this.txtPort.TextChanged += new System.EventHandler(this.txtPort_TextChanged);
			this.txtProxyIP.TextChanged += new System.EventHandler(this.txtProxyIP_TextChanged);
			this.txtProxyPort.TextChanged += new System.EventHandler(this.txtProxyPort_TextChanged);
			this.t2Config = t2config;
			// The record file is rooted at the startup directory rather than the process working
			// directory.
			this.cfgRecordFile = this.currentDirectory + "/crl.xml";
			this.licenseDir = this.t2Config.LicenseDir;
			this.licenseFullDir = Application.StartupPath + "/" + this.licenseDir;
			this.cboSvrlist.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboLicenseFile.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ReadConfigFromFile();
			this.ReadLicenseFiles();
			// Removing tpH5 leaves the T2 tab as the only page.
			bool isH = T2newConfig.AddInH5Config.Instance.IsH5;
			if (!isH)
			{
				this.tabT2Config.TabPages.Remove(this.tpH5);
			}
			this.toolTip1.UseFading = true;
			this.toolTip1.UseAnimation = true;
			// Selecting the first tree node fires AfterSelect, which goes through
			// tvH5_NodeMouseClick to InitListView; the lines below then set up the same panel
			// layout and the "0x1" market list directly.
			this.tvH5.SelectedNode = this.tvH5.Nodes[0];
			this.lblH5.Text = "行情";
			this.pnlSettings.Visible = false;
			this.pnlMain.Visible = true;
			this.pnlMain.Location = new System.Drawing.Point(108, 35);
			this.pnlMain.Height = 251;
			List<List<string>> lists = this.GetH5ListByMarket("0x1");
			this.InitH5List(lists);
			// A global isFileOrNo of 2 also stops SaveSettings and ServerIsAvailable from using
			// the license file name, so the license controls have no effect in that mode.
			if (AddIns_Global_View.GlobalData.isFileOrNo == 2)
			{
				this.btnAddNewLicense.Enabled = false;
			}
			else
			{
				this.btnAddNewLicense.Enabled = true;
			}
		}
		/// <summary>
		/// With a license folder set, the combo lists bare file names of every *.dat file in it.
		/// The folder must exist, since Directory.GetFiles throws otherwise and nothing here
		/// catches that. Without a folder, only the configured LicenseFile path is listed, and only
		/// if that file exists.
		/// </summary>
		private void ReadLicenseFiles()
		{
			this.cboLicenseFile.Items.Clear();
			if (!string.IsNullOrEmpty(this.licenseDir))
			{
				string[] files = Directory.GetFiles(this.licenseFullDir, "*.dat");
				FileInfo fi = null;
				string[] array = files;
				for (int i = 0; i < array.Length; i++)
				{
					string file = array[i];
					fi = new FileInfo(file);
					this.cboLicenseFile.Items.Add(fi.Name);
					fi = null;
				}
			}
			else
			{
				if (!string.IsNullOrEmpty(this.t2Config.LicenseFile) && File.Exists(this.t2Config.LicenseFile))
				{
					this.cboLicenseFile.Items.Add(this.t2Config.LicenseFile);
				}
			}
			// Shows the configured file name, which ties the combo text back to
			// t2Config.LicenseFile for SettingChanged.
			this.cboLicenseFile.Text = this.t2Config.LicenseFile;
		}
		/// <summary>
		/// Writes a fresh record file from config; a null config falls through to the fixed
		/// defaults of the other overload. The element names match the XPaths that SaveConfigToFile
		/// and the readers use, and the whole Server string is stored as a single server element.
		/// </summary>
		private void CreateConfigRecordFile(T2Configuration config)
		{
			string errorMessage = "";
			if (config == null)
			{
				try
				{
					this.CreateConfigRecordFile();
					return;
				}
				catch (System.Exception ex)
				{
					errorMessage = ex.ToString();
					return;
				}
			}
			HSXmlWriter writer = new HSXmlWriter();
			writer.AddXmlDeclaration("1.0", "GBK");
			writer.AddXmlRootNode("T2ConfigRecord");
			writer.AddXmlAtrribute("note", "金融基础件2.0通讯配置记录文件");
			writer.AddSubXmlNode("t2sdk");
			writer.AddSubXmlNode("serverlist");
			writer.AddSubXmlNode("server", config.Server);
			writer.MoveToNode("//T2ConfigRecord//t2sdk//serverlist", 0);
			string ip = string.Empty;
			string port = string.Empty;
			int pos = config.Server.IndexOf(':');
			if (pos > 0)
			{
				ip = config.Server.Substring(0, pos);
				port = config.Server.Substring(pos + 1);
			}
			writer.AddSibXmlNode("lastIP", ip);
			writer.AddSibXmlNode("lastPort", port);
			writer.AddSibXmlNode("auto_reconnect", (config.AutoReconnect == 1) ? "1" : "0");
			writer.AddSibXmlNode("auto_reconnect_interval", config.AutoReconnectInterval.ToString());
			writer.AddSibXmlNode("auto_reconnect_timeout", config.AutoReconnectTimeout.ToString());
			writer.MoveToNode("//T2ConfigRecord//t2sdk", 0);
			writer.AddSibXmlNode("proxy");
			writer.AddSubXmlNode("proxyType", config.ProxyType);
			writer.AddSibXmlNode("proxyIP", config.ProxyServer);
			writer.AddSibXmlNode("proxyPort", config.ProxyPort.ToString());
			writer.AddSibXmlNode("proxyUserame", config.ProxyUsername);
			try
			{
				// The old file is removed before writing, and SetFileSHAttribute marks the new one
				// Hidden and System again afterwards.
				if (File.Exists(this.ConfigRecordFile))
				{
					File.Delete(this.ConfigRecordFile);
				}
			}
			catch (System.Exception ex)
			{
				errorMessage = ex.ToString();
				return;
			}
			writer.Save(this.ConfigRecordFile);
			this.SetFileSHAttribute();
		}
		private void CreateConfigRecordFile()
		{
			HSXmlWriter writer = new HSXmlWriter();
			writer.AddXmlDeclaration("1.0", "GBK");
			writer.AddXmlRootNode("T2ConfigRecord");
			writer.AddXmlAtrribute("note", "金融基础件2.0通讯配置记录文件");
			writer.AddSubXmlNode("t2sdk");
			writer.AddSubXmlNode("serverlist");
			writer.AddSibXmlNode("lastIP", "127.0.0.1");
			writer.AddSibXmlNode("lastPort", (8001).ToString());
			writer.AddSibXmlNode("auto_reconnect", (1).ToString());
			writer.AddSibXmlNode("auto_reconnect_interval", (5000).ToString());
			writer.AddSibXmlNode("auto_reconnect_timeout", (3000).ToString());
			writer.MoveToNode("//T2ConfigRecord//t2sdk", 0);
			writer.AddSibXmlNode("proxy");
			writer.AddSubXmlNode("proxyType", "");
			writer.AddSibXmlNode("proxyServer", "127.0.0.1");
			writer.AddSibXmlNode("proxyPort", (9001).ToString());
			writer.AddSibXmlNode("proxyUserame", "guest");
			string errorMessage = "";
			try
			{
				if (File.Exists(this.ConfigRecordFile))
				{
					File.Delete(this.ConfigRecordFile);
				}
			}
			catch (System.Exception ex)
			{
				errorMessage = ex.ToString();
				return;
			}
			writer.Save(this.ConfigRecordFile);
			this.SetFileSHAttribute();
		}
		/// <summary>
		/// Every method that reads or writes the record file sets it to Normal first and calls this
		/// afterwards, so the file is hidden whenever it is not in use.
		/// </summary>
		private void SetFileSHAttribute()
		{
			File.SetAttributes(this.ConfigRecordFile, FileAttributes.Hidden | FileAttributes.System);
		}
		/// <summary>
		/// Fills the T2 tab with the server list taken from the record file's server elements, and
		/// the remaining fields from t2config. When t2config is null, ReadConfigFromFile is called
		/// instead.
		/// </summary>
		private void InitConfigInfos(T2Configuration t2config)
		{
			if (t2config == null)
			{
				this.ReadConfigFromFile();
				return;
			}
			HSXmlReader reader = new HSXmlReader();
			if (!File.Exists(this.cfgRecordFile))
			{
				try
				{
					this.CreateConfigRecordFile(this.t2Config);
				}
				catch
				{
					return;
				}
			}
			try
			{
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Normal);
				reader.Load(this.cfgRecordFile);
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Hidden | FileAttributes.System);
				this.cboSvrlist.Items.Clear();
				XmlNodeList nList = reader.GetXmlNodeList("//T2ConfigRecord//t2sdk//serverlist//server");
				if (nList != null)
				{
					int size = nList.Count;
					// With more entries than the limit, only the last SeverListCount are shown in
					// file order: for 12 entries and a limit of 10, i runs 10 down to 1 and picks
					// indices 2 through 11.
					if (size <= this.SeverListCount)
					{
						foreach (XmlNode n in nList)
						{
							if (n.InnerText.Length != 0)
							{
								this.cboSvrlist.Items.Add(n.InnerText);
							}
						}
					}
					else
					{
						XmlNode n = null;
						int i = this.SeverListCount;
						while (i > 0)
						{
							n = nList[size - i];
							if (n.InnerText.Length != 0)
							{
								this.cboSvrlist.Items.Add(n.InnerText);
							}
							i--;
						}
					}
				}
				if (this.cboSvrlist.Items.Count > 0)
				{
					// Selecting index 0 fires cboSvrlist_SelectedIndexChanged, which fills txtIP
					// and txtPort from that entry; the lines below then overwrite them with lastIP
					// and lastPort, and with t2Config.Server when that parses as a valid IPv4
					// address and port.
					this.cboSvrlist.SelectedIndex = 0;
				}
				this.txtIP.Text = reader.GetInnerText("//T2ConfigRecord//t2sdk//lastIP");
				this.txtPort.Text = reader.GetInnerText("//T2ConfigRecord//t2sdk//lastPort");
				string server = t2Config.Server;
				if (server.Length > 0 && server.Contains(":"))
				{
					int indexSplit = this.t2Config.Server.IndexOf(":");
					string ip = this.t2Config.Server.Substring(0, indexSplit);
					string port = this.t2Config.Server.Substring(indexSplit + 1);
					if ((this.IsIpv4Address(ip) && this.IsIpPort(port)))
					{
						this.txtIP.Text = ip;
						this.txtPort.Text = port;
					}
				}
				// With the DropDownList style, this text selects the list entry equal to ip:port
				// if one exists.
				this.cboSvrlist.Text = this.txtIP.Text + ":" + this.txtPort.Text;
			}
			catch (System.Exception)
			{
				return;
			}
			// The enable handler is bound to the checkbox's Click event, not CheckedChanged, so
			// after setting Checked in code it has to be called by hand to enable or disable the
			// numeric fields.
			this.chkAutoReconnect.Checked = (t2config.AutoReconnect > 0);
			this.chkAutoReconnect_CheckedChanged(null, null);
			try
			{
				// NumericUpDown rejects values outside its range (interval 2000 to 60000, timeout
				// 1000 to 10000), so a stored interval of 500 falls back to 2000 here.
				this.nupdInterval.Value = System.Convert.ToDecimal(t2config.AutoReconnectInterval);
			}
			catch
			{
				this.nupdInterval.Value = 2000m;
			}
			try
			{
				this.nupdTimeout.Value = System.Convert.ToDecimal(t2config.AutoReconnectTimeout);
			}
			catch
			{
				this.nupdTimeout.Value = 3000m;
			}
			string proxyType = t2config.ProxyType;
			// An empty proxy type means the proxy is off and the type combo shows its first entry.
			if (proxyType.Length == 0)
			{
				this.cboProxyType.SelectedIndex = 0;
				this.chkUseProxy.Checked = false;
			}
			else
			{
				this.cboProxyType.SelectedIndex = this.GetProxyTypeIndex(proxyType);
				this.chkUseProxy.Checked = true;
			}
			this.txtProxyIP.Text = t2config.ProxyServer;
			this.txtProxyPort.Text = t2config.ProxyPort.ToString();
			this.txtProxyUsername.Text = t2config.ProxyUsername;
			this.txtProxyPwd.Text = t2config.ProxyPassword;
		}
		/// <summary>
		/// Follows the same steps as ReadConfigFromFile, but the reconnect and proxy values come
		/// from the record file instead of from t2Config. Missing interval or timeout text becomes
		/// "2000" or "3000", and any failure while reading rewrites the record file from t2Config.
		/// </summary>
		private void ReadConfigFromFile_abolished20140401202129()
		{
			string errorMessage = "";
			HSXmlReader reader = new HSXmlReader();
			if (!File.Exists(this.cfgRecordFile))
			{
				try
				{
					this.CreateConfigRecordFile(this.t2Config);
				}
				catch (System.Exception ex)
				{
					errorMessage = ex.ToString();
					return;
				}
			}
			try
			{
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Normal);
				reader.Load(this.cfgRecordFile);
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Hidden | FileAttributes.System);
			}
			catch (System.Exception ex)
			{
				errorMessage = ex.ToString();
				return;
			}
			try
			{
				this.cboSvrlist.Items.Clear();
				XmlNodeList nList = reader.GetXmlNodeList("//T2ConfigRecord//t2sdk//serverlist//server");
				if (nList != null)
				{
					int size = nList.Count;
					if (size <= this.SeverListCount)
					{
						foreach (XmlNode n in nList)
						{
							if (n.InnerText.Length != 0)
							{
								this.cboSvrlist.Items.Add(n.InnerText);
							}
						}
					}
					else
					{
						XmlNode n = null;
						int i = this.SeverListCount;
						while (i > 0)
						{
							n = nList[size - i];
							if (n.InnerText.Length != 0)
							{
								this.cboSvrlist.Items.Add(n.InnerText);
							}
							i--;
						}
					}
				}
				if (this.cboSvrlist.Items.Count > 0)
				{
					this.cboSvrlist.SelectedIndex = 0;
				}
				this.txtIP.Text = reader.GetInnerText("//T2ConfigRecord//t2sdk//lastIP");
				this.txtPort.Text = reader.GetInnerText("//T2ConfigRecord//t2sdk//lastPort");
				string server = t2Config.Server;
				if (server.Length > 0 && server.Contains(":"))
				{
					int indexSplit = this.t2Config.Server.IndexOf(":");
					string ip = this.t2Config.Server.Substring(0, indexSplit);
					string port = this.t2Config.Server.Substring(indexSplit + 1);
					if ((this.IsIpv4Address(ip) && this.IsIpPort(port)))
					{
						this.txtIP.Text = ip;
						this.txtPort.Text = port;
					}
				}
				this.cboSvrlist.Text = this.txtIP.Text + ":" + this.txtPort.Text;
				this.chkAutoReconnect.Checked = (reader.GetInnerText("//T2ConfigRecord//t2sdk//auto_reconnect") != "0");
				this.chkAutoReconnect_CheckedChanged(null, null);
				string nuidUserInfo = reader.GetInnerText("//T2ConfigRecord//t2sdk//auto_reconnect_interval");
				if (nuidUserInfo.Length == 0)
				{
					nuidUserInfo = "2000";
				}
				try
				{
					this.nupdInterval.Value = System.Convert.ToDecimal(nuidUserInfo);
				}
				catch
				{
					this.nupdInterval.Value = 2000m;
				}
				nuidUserInfo = reader.GetInnerText("//T2ConfigRecord//t2sdk//auto_reconnect_timeout");
				if (nuidUserInfo.Length == 0)
				{
					nuidUserInfo = "3000";
				}
				try
				{
					this.nupdTimeout.Value = System.Convert.ToDecimal(nuidUserInfo);
				}
				catch
				{
					this.nupdTimeout.Value = 3000m;
				}
				nuidUserInfo = reader.GetInnerText("//T2ConfigRecord//proxy//proxyType");
				if (nuidUserInfo.Length == 0)
				{
					this.cboProxyType.SelectedIndex = 0;
					// The checkbox is set to the opposite value first so that CheckedChanged fires
					// on the second assignment even when the box already holds the target value;
					// this keeps the proxy fields' Enabled state in step.
					this.chkUseProxy.Checked = true;
					this.chkUseProxy.Checked = false;
				}
				else
				{
					this.cboProxyType.SelectedIndex = this.GetProxyTypeIndex(nuidUserInfo);
					this.chkUseProxy.Checked = false;
					this.chkUseProxy.Checked = true;
				}
				this.txtProxyIP.Text = reader.GetInnerText("//T2ConfigRecord//proxy//proxyIP");
				this.txtProxyPort.Text = reader.GetInnerText("//T2ConfigRecord//proxy//proxyPort");
				this.txtProxyUsername.Text = reader.GetInnerText("//T2ConfigRecord//proxy//proxyUserame");
			}
			catch (System.Exception)
			{
				this.CreateConfigRecordFile(this.t2Config);
			}
		}
		/// <summary>
		/// Loads the record file, so a missing file is created first and an unreadable one stops
		/// the method. Every value shown afterwards comes from t2Config. Server may hold several
		/// addresses joined by ';', and the first one drives the IP and port fields.
		/// </summary>
		private void ReadConfigFromFile()
		{
			string errorMessage = "";
			HSXmlReader reader = new HSXmlReader();
			if (!File.Exists(this.cfgRecordFile))
			{
				try
				{
					this.CreateConfigRecordFile(this.t2Config);
				}
				catch (System.Exception ex)
				{
					errorMessage = ex.ToString();
					return;
				}
			}
			try
			{
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Normal);
				reader.Load(this.cfgRecordFile);
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Hidden | FileAttributes.System);
			}
			catch (System.Exception ex)
			{
				errorMessage = ex.ToString();
				return;
			}
			try
			{
				string server = t2Config.Server;
				string valueStr = server;
				// Split always returns at least one element, so valueStr becomes the text before
				// the first ';'; "a:1;b:2" gives "a:1".
				string[] allstr = server.Split(new char[]
				{
					';'
				});
				if (allstr.Length >= 1)
				{
					valueStr = allstr[0];
				}
				int i = 0;
				if (valueStr.Length > 0 && valueStr.Contains(":"))
				{
					i = valueStr.IndexOf(":");
					string ip = valueStr.Substring(0, i);
					string port = valueStr.Substring(i + 1);
					if ((this.IsIpv4Address(ip) && this.IsIpPort(port)))
					{
						this.txtIP.Text = ip;
						this.txtPort.Text = port;
					}
				}
				this.cboSvrlist.Items.Clear();
				// Each entry is inserted at the front, which reverses the order and skips blanks
				// and duplicates. Past the limit, the entry at position SeverListCount is dropped:
				// with a limit of 2, "a;b;c" ends as c, b.
				for (int ai = 0; ai < allstr.Length; ai++)
				{
					if (allstr[ai] != "" && !this.cboSvrlist.Items.Contains(allstr[ai]))
					{
						this.cboSvrlist.Items.Insert(0, allstr[ai]);
						if (this.cboSvrlist.Items.Count > this.SeverListCount)
						{
							this.cboSvrlist.Items.RemoveAt(this.SeverListCount);
						}
					}
				}
				if (this.cboSvrlist.Items.Count > 0)
				{
					// Selects the first configured address if it survived the trimming, else the
					// top entry; the selection refills txtIP and txtPort through
					// SelectedIndexChanged.
					i = this.cboSvrlist.Items.IndexOf(valueStr);
					if (i >= 0)
					{
						this.cboSvrlist.SelectedIndex = i;
					}
					else
					{
						this.cboSvrlist.SelectedIndex = 0;
					}
				}
				this.chkAutoReconnect.Checked = (t2Config.AutoReconnect == 1);
				this.chkAutoReconnect_CheckedChanged(null, null);
				try
				{
					this.nupdInterval.Value = System.Convert.ToDecimal(t2Config.AutoReconnectInterval);
				}
				catch
				{
					this.nupdInterval.Value = 2000m;
				}
				try
				{
					this.nupdTimeout.Value = System.Convert.ToDecimal(t2Config.AutoReconnectTimeout);
				}
				catch
				{
					this.nupdTimeout.Value = 3000m;
				}
				valueStr = t2Config.ProxyType;
				if (valueStr.Length == 0)
				{
					this.cboProxyType.SelectedIndex = 0;
					this.chkUseProxy.Checked = true;
					this.chkUseProxy.Checked = false;
				}
				else
				{
					this.cboProxyType.SelectedIndex = this.GetProxyTypeIndex(valueStr);
					this.chkUseProxy.Checked = false;
					this.chkUseProxy.Checked = true;
				}
				this.txtProxyIP.Text = t2Config.ProxyServer;
				this.txtProxyPort.Text = t2Config.ProxyPort.ToString();
				this.txtProxyUsername.Text = t2Config.ProxyUsername;
				this.txtProxyPwd.Text = t2Config.ProxyPassword;
			}
			catch (System.Exception)
			{
				this.CreateConfigRecordFile(this.t2Config);
			}
		}
		/// <summary>
		/// Rewrites the record file in place. The server list is replaced by the combo entries in
		/// their displayed order, and the other elements are updated from the controls. The proxy
		/// address, port and user are stored even when the proxy is off; only the type is emptied.
		/// No element holds the proxy password.
		/// </summary>
		private void SaveConfigToFile()
		{
			HSXmlWriter writer = new HSXmlWriter();
			try
			{
				File.SetAttributes(this.ConfigRecordFile, FileAttributes.Normal);
				writer.Load(this.cfgRecordFile);
				writer.RemoveChild("//T2ConfigRecord//t2sdk//serverlist", 0);
				writer.MoveToNode("//T2ConfigRecord//t2sdk", 0);
				writer.AddSubXmlNode("serverlist");
				foreach (string server in this.cboSvrlist.Items)
				{
					writer.MoveToNode("//T2ConfigRecord//t2sdk//serverlist", 0);
					writer.AddSubXmlNode("server", server);
				}
				writer.UpdateInnertext("//T2ConfigRecord//t2sdk//lastIP", this.txtIP.Text);
				writer.UpdateInnertext("//T2ConfigRecord//t2sdk//lastPort", this.txtPort.Text);
				writer.UpdateInnertext("//T2ConfigRecord//t2sdk//auto_reconnect", this.chkAutoReconnect.Checked ? "1" : "0");
				writer.UpdateInnertext("//T2ConfigRecord//t2sdk//auto_reconnect_interval", this.nupdInterval.Value.ToString());
				writer.UpdateInnertext("//T2ConfigRecord//t2sdk//auto_reconnect_timeout", this.nupdTimeout.Value.ToString());
				if (this.chkUseProxy.Checked)
				{
					writer.UpdateInnertext("//T2ConfigRecord//proxy//proxyType", this.GetProxyType(this.cboProxyType.Text));
				}
				else
				{
					writer.UpdateInnertext("//T2ConfigRecord//proxy//proxyType", "");
				}
				writer.UpdateInnertext("//T2ConfigRecord//proxy//proxyIP", this.txtProxyIP.Text);
				writer.UpdateInnertext("//T2ConfigRecord//proxy//proxyPort", this.txtProxyPort.Text);
				writer.UpdateInnertext("//T2ConfigRecord//proxy//proxyUserame", this.txtProxyUsername.Text);
				writer.Save(this.ConfigRecordFile);
				this.SetFileSHAttribute();
			}
			catch (System.Exception)
			{
				// btnOK_Click calls this after SaveSettings, so the fallback rebuilds the record
				// from the values just saved.
				this.CreateConfigRecordFile(this.T2Config);
			}
		}
		/// <summary>
		/// Removes the chosen address from the list only. The record file and t2Config change when
		/// OK later saves, because serverChanged forces SettingChanged to report a change.
		/// </summary>
		private void btnDeleteAddr_Click(object sender, System.EventArgs e)
		{
			int selected = this.cboSvrlist.SelectedIndex;
			if (selected < 0)
			{
				return;
			}
			try
			{
				this.cboSvrlist.Items.RemoveAt(selected);
				this.serverChanged = true;
				MessageBox.Show("删除成功！");
			}
			catch (System.Exception ex)
			{
				string Msg = ex.ToString();
				return;
			}
			if (this.cboSvrlist.Items.Count > 0)
			{
				this.cboSvrlist.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// A new address goes to the top and becomes the selection; an address already listed is
		/// left where it is and does not set serverChanged. When the list grows past the limit, the
		/// bottom entry is removed: with 10 entries and a limit of 10, the eleventh insert drops
		/// the oldest.
		/// </summary>
		private void AddServer(string serverAddress)
		{
			if (!this.cboSvrlist.Items.Contains(serverAddress))
			{
				this.cboSvrlist.Items.Insert(0, serverAddress);
				this.serverChanged = true;
				if (this.cboSvrlist.Items.Count > 0)
				{
					this.cboSvrlist.SelectedIndex = 0;
				}
				if (this.cboSvrlist.Items.Count > this.severListCount)
				{
					this.cboSvrlist.Items.RemoveAt(this.cboSvrlist.Items.Count - 1);
				}
			}
		}
		/// <summary>
		/// Returns a resource error text or null. The server IP and port are required and must be
		/// valid. The proxy IP and port may be empty but must be valid when filled, whether or not
		/// the proxy is enabled.
		/// </summary>
		private string CheckControlValue()
		{
			if ("" == this.txtIP.Text || !this.IsIpv4Address(this.txtIP.Text) || "" == this.txtPort.Text || !this.IsIpPort(this.txtPort.Text))
			{
				return Resources.mbTextSeverError;
			}
			if (("" != this.txtProxyIP.Text && !this.IsIpv4Address(this.txtProxyIP.Text)) || ("" != this.txtProxyPort.Text && !this.IsIpPort(this.txtProxyPort.Text)))
			{
				return Resources.mbTextProxySeverError;
			}
			return null;
		}
		/// <summary>
		/// The dialog closes with OK even when nothing changed; only cfgResult and IsT2Update tell
		/// the caller whether anything was saved.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string errMsg;
			if ((errMsg = this.CheckControlValue()) != null)
			{
				MessageBox.Show(errMsg, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			string server = this.txtIP.Text + ":" + this.txtPort.Text;
			// Validation runs first, so only a valid address reaches the server list.
			this.AddServer(server);
			if (this.SettingChanged(this.t2Config))
			{
				this.IsT2Update = true;
				// SaveSettings must come before SaveConfigToFile, because the file's fallback path
				// writes from T2Config.
				this.SaveSettings(this.T2Config);
				this.SaveConfigToFile();
				this.cfgResult = DialogResult.OK;
			}
			base.DialogResult = DialogResult.OK;
		}
		/// <summary>
		/// Returns true at the first difference between the controls and t2config, in this order:
		/// server list edits, address, auto-reconnect flag, interval and timeout (only while
		/// auto-reconnect is checked), license file, then the proxy fields or a leftover proxy
		/// type.
		/// </summary>
		private bool SettingChanged(T2Configuration t2config)
		{
			if (this.serverChanged)
			{
				return true;
			}
			string server = this.txtIP.Text + ":" + this.txtPort.Text;
			string newServer = server;
			// The single ip:port is compared with the whole Server string, so a stored list such
			// as "a:1;b:2" differs from "a:1" and always counts as a change.
			if (server != "" && newServer != t2config.Server)
			{
				return true;
			}
			// Only the low bit of AutoReconnect is compared with the checkbox: a stored 1 with the
			// box unchecked gives true XOR false, which is a change.
			if ((t2config.AutoReconnect & 1) != 0 ^ this.chkAutoReconnect.Checked)
			{
				return true;
			}
			if (this.chkAutoReconnect.Checked)
			{
				if ((int)this.nupdInterval.Value != t2Config.AutoReconnectInterval)
				{
					return true;
				}
				if ((int)this.nupdTimeout.Value != t2Config.AutoReconnectTimeout)
				{
					return true;
				}
			}
			string fileName = this.cboLicenseFile.Text;
			if (!fileName.Equals(t2config.LicenseFile) || this.licenseChanged)
			{
				return true;
			}
			// With the proxy on, each proxy field is compared; the type is compared after
			// GetProxyType turns the combo text into its code.
			if (this.chkUseProxy.Checked)
			{
				try
				{
					if (this.cboProxyType.Items.Count > 0)
					{
						server = this.cboProxyType.Items[this.cboProxyType.SelectedIndex].ToString();
						if (server != "" && t2config.ProxyType != this.GetProxyType(server))
						{
							return true;
						}
					}
				}
				catch
				{
				}
				server = this.txtProxyIP.Text;
				if (!t2config.ProxyServer.Equals(server))
				{
					return true;
				}
				server = this.txtProxyPort.Text;
				if ((int)t2config.ProxyPort != System.Convert.ToInt32(server))
				{
					return true;
				}
				server = this.txtProxyUsername.Text;
				if (!t2config.ProxyUsername.Equals(server))
				{
					return true;
				}
				server = this.txtProxyPwd.Text;
				if (!t2config.ProxyPassword.Equals(server))
				{
					return true;
				}
			}
			else
			{
				// With the proxy off, any stored proxy type means the proxy has to be switched off
				// in the configuration.
				if (t2Config.ProxyType.Length > 0)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Moves newStr to the front of a ';' separated list, dropping its exact copies: "a;b;c"
		/// with "b" builds "a;c;", then "b;a;c;", and returns "b;a;c" once the trailing ';' is cut.
		/// </summary>
		private string valueChange(string allStr, string newStr)
		{
			string[] bb = allStr.Split(new char[]
			{
				';'
			});
			string t2ServerStr = "";
			for (int i = 0; i < bb.Length; i++)
			{
				if (!bb[i].Equals(newStr))
				{
					t2ServerStr = t2ServerStr + bb[i] + ";";
				}
			}
			t2ServerStr = newStr + ";" + t2ServerStr;
			return t2ServerStr.Substring(0, t2ServerStr.Length - 1);
		}
		/// <summary>
		/// Writes the control values into t2config. A multi-address Server is reordered when its
		/// text contains the current address; otherwise it is replaced by that address alone.
		/// </summary>
		private void SaveSettings(T2Configuration t2config)
		{
			string server = this.txtIP.Text + ":" + this.txtPort.Text;
			string newServer = t2config.Server;
			if (newServer.Contains(";"))
			{
				if (newServer.Contains(server))
				{
					t2config.Server = this.valueChange(newServer, server);
				}
				else
				{
					if (server != ":")
					{
						t2config.Server = server;
					}
				}
			}
			else
			{
				if (server != ":")
				{
					t2config.Server = server;
				}
			}
			// Interval and timeout are written only while auto-reconnect is on; when it is off,
			// the stored values are kept.
			if (this.chkAutoReconnect.Checked)
			{
				t2config.AutoReconnect = 1;
				t2config.AutoReconnectInterval = (uint)this.nupdInterval.Value;
				t2config.AutoReconnectTimeout = (uint)this.nupdTimeout.Value;
			}
			else
			{
				t2config.AutoReconnect = 0;
			}
			if (!(AddIns_Global_View.GlobalData.isFileOrNo == 2))
			{
				t2config.LicenseFile = this.cboLicenseFile.Text;
			}
			if (this.chkUseProxy.Checked)
			{
				try
				{
					if (this.cboProxyType.Items.Count > 0)
					{
						server = this.cboProxyType.Items[this.cboProxyType.SelectedIndex].ToString();
						if (server != "")
						{
							t2config.ProxyType = this.GetProxyType(server);
						}
					}
				}
				catch
				{
				}
				server = this.txtProxyIP.Text;
				t2config.ProxyServer = server;
				server = this.txtProxyPort.Text;
				// Convert.ToInt32 needs a numeric port here; CheckControlValue only checks the
				// proxy port when it is not empty.
				t2config.ProxyPort = System.Convert.ToInt32(server);
				server = this.txtProxyUsername.Text;
				t2config.ProxyUsername = server;
				server = this.txtProxyPwd.Text;
				t2config.ProxyPassword = server;
				return;
			}
			// Only the type is cleared when the proxy is off; address, port and credentials keep
			// their old values. From btnOK_Click, t2Config and the parameter are the same object.
			this.t2Config.ProxyType = "";
		}
		/// <summary>
		/// Maps English or Chinese display text to a level code; unknown text gives "none".
		/// </summary>
		private string GetSafeLevel(string description)
		{
			switch (description)
			{
			case "none":
			case "不加密":
				return "none";
			case "pwd":
			case "通信密码":
				return "pwd";
			case "SSL":
			case "SSL加密":
				return "ssl";
			default:
				return "none";
			}
		}
		/// <summary>
		/// Accepts codes or display text in either case form and returns "http", "socks4" or
		/// "socks5"; any other text is returned unchanged.
		/// </summary>
		private string GetProxyType(string description)
		{
			switch (description)
			{
			case "http":
			case "HTTP":
			case "HTTP 代理":
				return "http";
			case "SOCKS4":
			case "socks4":
			case "SOCKS4 代理":
				return "socks4";
			case "SOCKS5":
			case "socks5":
			case "SOCKS5 代理":
				return "socks5";
			}
			return description;
		}
		/// <summary>
		/// Gives the cboProxyType position for a stored code; unknown codes share position 0 with
		/// "http".
		/// </summary>
		private int GetProxyTypeIndex(string proxyType)
		{
			switch (proxyType)
			{
			case "http":
				return 0;
			case "socks4":
				return 1;
			case "socks5":
				return 2;
			default:
				return 0;
			}
		}
		private int GetSafeLevelIndex(string safelevel)
		{
			switch (safelevel)
			{
			case "none":
				return 0;
			case "pwd":
				return 1;
			case "ssl":
				return 2;
			default:
				return 0;
			}
		}
		private bool IsIpv4Address(string ipAddress)
		{
			Regex reg = new Regex(@"^(?:(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(?:25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))$");
			return reg.IsMatch(ipAddress);
		}
		/// <summary>
		/// Accepts "0", 1 to 9999, 10000 to 59999, and five-digit numbers starting with 6 whose
		/// next digits fit the ranges 0-5, 0-5, 0-3 and 0-5. So 65535 passes, while 60036 and "080"
		/// fail.
		/// </summary>
		private bool IsIpPort(string port)
		{
			Regex reg = new Regex(@"^(?:6[0-5][0-5][0-3][0-5]|[1-5]\d{4}|[1-9]\d{0,3}|0)$");
			return reg.IsMatch(port);
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.cfgResult = DialogResult.Cancel;
			base.DialogResult = this.cfgResult;
		}
		private void control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		private void cboSvrlist_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int selectedIndex = this.cboSvrlist.SelectedIndex;
			if (selectedIndex >= 0)
			{
				string server = (string)this.cboSvrlist.Items[selectedIndex];
				int iPos = server.IndexOf(":");
				string ip = server.Substring(0, iPos);
				string port = server.Substring(iPos + 1);
				this.txtIP.Text = ip;
				this.txtPort.Text = port;
			}
		}
		/// <summary>
		/// Bound to the checkbox's Click event and also called directly after code sets Checked;
		/// the numeric fields are editable only while auto-reconnect is on.
		/// </summary>
		private void chkAutoReconnect_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.chkAutoReconnect.Checked)
			{
				this.nupdInterval.Enabled = true;
				this.nupdTimeout.Enabled = true;
				return;
			}
			this.nupdInterval.Enabled = false;
			this.nupdTimeout.Enabled = false;
		}
		/// <summary>
		/// Each of these four handlers paints its field red while the text fails validation; an
		/// empty field is red too.
		/// </summary>
		private void txtIP_TextChanged(object sender, System.EventArgs e)
		{
			this.txtIP.ForeColor = System.Drawing.Color.Black;
			if (!this.IsIpv4Address(this.txtIP.Text))
			{
				this.txtIP.ForeColor = System.Drawing.Color.Red;
			}
		}
		private void txtPort_TextChanged(object sender, System.EventArgs e)
		{
			this.txtPort.ForeColor = System.Drawing.Color.Black;
			if (!this.IsIpPort(this.txtPort.Text))
			{
				this.txtPort.ForeColor = System.Drawing.Color.Red;
			}
		}
		private void txtProxyIP_TextChanged(object sender, System.EventArgs e)
		{
			this.txtProxyIP.ForeColor = System.Drawing.Color.Black;
			if (!this.IsIpv4Address(this.txtProxyIP.Text))
			{
				this.txtProxyIP.ForeColor = System.Drawing.Color.Red;
			}
		}
		private void txtProxyPort_TextChanged(object sender, System.EventArgs e)
		{
			this.txtProxyPort.ForeColor = System.Drawing.Color.Black;
			if (!this.IsIpPort(this.txtProxyPort.Text))
			{
				this.txtProxyPort.ForeColor = System.Drawing.Color.Red;
			}
		}
		/// <summary>
		/// Marks the sending text box red when its text is not an integer or is below 1000.
		/// </summary>
		private void txtFuncionID_TextChanged(object sender, System.EventArgs e)
		{
			TextBox txt = sender as TextBox;
			txt.ForeColor = System.Drawing.Color.Black;
			try
			{
				int nVal = System.Convert.ToInt32(txt.Text);
				if (nVal < 1000)
				{
					txt.ForeColor = System.Drawing.Color.Red;
				}
			}
			catch
			{
				txt.ForeColor = System.Drawing.Color.Red;
			}
		}
		/// <summary>
		/// Rounds a value that is not a multiple of 1024 up to the next one: 1500 shifts to 1, back
		/// to 1024, plus 1024 gives 2048. Setting Value fires this handler again, but 2048 divides
		/// evenly, so it stops there.
		/// </summary>
		private void nupdPiecesize_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown num = sender as NumericUpDown;
			if (num != null)
			{
				if (num.Value % 1024m != 0m)
				{
					uint val = System.Convert.ToUInt32(num.Value);
					val >>= 10;
					val <<= 10;
					num.Value = val + 1024u;
				}
			}
		}
		/// <summary>
		/// Builds a temporary T2 configuration from the current IP and port fields and the global
		/// license number. It adds the license file when isFileOrNo is not 2, plus language and
		/// security settings from T2Config, then tries one connection with the 3000u argument. A
		/// return of 0 means success; any other code is turned into text by GetErrorMsg. The
		/// connection and configuration are disposed in both cases.
		/// </summary>
		private bool ServerIsAvailable(string hostname, int port, out string errorInfo)
		{
			errorInfo = "";
			bool result = false;
			CT2Configinterface config = new CT2Configinterface();
			config.SetString("t2sdk", "servers", this.txtIP.Text + ":" + this.txtPort.Text);
			config.SetString("t2sdk", "license_no", AddIns_Global_View.GlobalData.license_no);
			if (!(AddIns_Global_View.GlobalData.isFileOrNo == 2))
			{
				config.SetString("t2sdk", "license_file", this.cboLicenseFile.Text);
			}
			config.SetInt("t2sdk", "lang", T2Config.Lang);
			config.SetString("safe", "safe_level", T2Config.SafeLevel);
			config.SetString("safe", "client_id", T2Config.ClientId);
			config.SetString("safe", "comm_pwd", T2Config.CommPwd);
			config.SetString("safe", "cert_file", T2Config.CertFile);
			config.SetString("safe", "cert_pwd", T2Config.CertPwd);
			CT2Connection conn = new CT2Connection(config);
			conn.Create(null);
			int ret = conn.Connect(3000u);
			if (ret == 0)
			{
				result = true;
			}
			else
			{
				errorInfo = conn.GetErrorMsg(ret);
			}
			conn.Dispose();
			config.Dispose();
			return result;
		}
		/// <summary>
		/// Runs the connection test on the UI thread behind a wait cursor, then reports the error
		/// text or the tested address.
		/// </summary>
		private void btnTest_Click(object sender, System.EventArgs e)
		{
			string errInfo = string.Empty;
			string connDescription = string.Format("{0}:{1}", this.txtIP.Text, this.txtPort.Text);
			System.Windows.Forms.Cursor bkCursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;
			if (!this.ServerIsAvailable(this.txtIP.Text, System.Convert.ToInt32(this.txtPort.Text), out errInfo))
			{
				errInfo = string.Format("{0}\r\n{1}", Resources.t2CfgFormTestConnectError, errInfo);
				MessageBox.Show(errInfo, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				errInfo = string.Format("{0}\r\n{1}", Resources.t2CfgFormTestConnectSuccess, connDescription);
				MessageBox.Show(errInfo, Resources.Prompt, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			this.Cursor = bkCursor;
		}
		/// <summary>
		/// Copies the chosen .dat file into the license folder unless it is already there;
		/// overwriting an existing file needs confirmation. The file name then moves to the top of
		/// the combo and is selected. Errors from the dialog or the copy are swallowed, and the
		/// combo stays as it was.
		/// </summary>
		private void btnAddNewLicense_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog fileDialog = new OpenFileDialog();
				fileDialog.Filter = "T2许可证文件|*.dat";
				fileDialog.Multiselect = false;
				DialogResult rdg = fileDialog.ShowDialog();
				if (rdg != DialogResult.OK)
				{
					return;
				}
				string sourceFileName = fileDialog.FileName;
				string destFileName = this.licenseFullDir + fileDialog.SafeFileName;
				if (!sourceFileName.Equals(destFileName))
				{
					if (File.Exists(destFileName))
					{
						if (MessageBox.Show(Resources.t2TargetFileIsExitst, Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
						{
							return;
						}
						// Only an overwrite needs this flag: a new file name already differs from
						// t2Config.LicenseFile once it is selected, so SettingChanged sees it
						// anyway.
						this.licenseChanged = true;
					}
					File.Copy(sourceFileName, destFileName, true);
				}
				if (!this.cboLicenseFile.Items.Contains(fileDialog.SafeFileName))
				{
					this.cboLicenseFile.Items.Insert(0, fileDialog.SafeFileName);
				}
				else
				{
					this.cboLicenseFile.Items.Remove(fileDialog.SafeFileName);
					this.cboLicenseFile.Items.Insert(0, fileDialog.SafeFileName);
				}
				this.cboLicenseFile.SelectedIndex = 0;
			}
			catch
			{
			}
		}
		/// <summary>
		/// The file is deleted from disk as soon as the user confirms, so pressing Cancel on the
		/// dialog afterwards does not bring it back.
		/// </summary>
		private void btnDeleteLicense_Click(object sender, System.EventArgs e)
		{
			if (this.cboLicenseFile.SelectedIndex < 0)
			{
				return;
			}
			string fileName = this.cboLicenseFile.Text;
			if (MessageBox.Show(string.Format(Resources.t2DeleteLicenseFile, fileName), Resources.Warning, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
			{
				return;
			}
			File.Delete(this.licenseFullDir + fileName);
			this.cboLicenseFile.Items.Remove(fileName);
			if (this.cboLicenseFile.Items.Count > 0)
			{
				this.cboLicenseFile.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Enables the proxy fields and type combo together with the checkbox; a call without a
		/// CheckBox sender does nothing.
		/// </summary>
		private void chkUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox chkUsed = sender as CheckBox;
			if (chkUsed == null)
			{
				return;
			}
			if (chkUsed.Checked)
			{
				this.txtProxyIP.Enabled = true;
				this.txtProxyPort.Enabled = true;
				this.txtProxyPwd.Enabled = true;
				this.txtProxyUsername.Enabled = true;
				this.cboProxyType.Enabled = true;
				return;
			}
			this.txtProxyIP.Enabled = false;
			this.txtProxyPort.Enabled = false;
			this.txtProxyPwd.Enabled = false;
			this.txtProxyUsername.Enabled = false;
			this.cboProxyType.Enabled = false;
		}
		/// <summary>
		/// Adds the address only when both IP and port are valid; otherwise nothing happens and no
		/// message is shown.
		/// </summary>
		private void btnAddServer_Click(object sender, System.EventArgs e)
		{
			if (this.IsIpv4Address(this.txtIP.Text) && this.IsIpPort(this.txtPort.Text))
			{
				this.AddServer(this.txtIP.Text + ":" + this.txtPort.Text);
				MessageBox.Show("成功添加到服务器列表中！");
			}
		}
		/// <summary>
		/// Switches the H5 page according to the tree node's Tag. The two quote tags reload the
		/// list for market "0x1" or "0x2". The futures tag only shows the list panel, keeping
		/// whatever rows it already holds. The advanced tag shows the settings panel.
		/// </summary>
		private void InitListView(TreeNode treeNode)
		{
			if (treeNode == null)
			{
				return;
			}
			string mode = System.Convert.ToString(treeNode.Tag);
			switch (mode)
			{
			case "行情":
			{
				this.lblH5.Text = treeNode.Text;
				this.pnlSettings.Visible = false;
				this.pnlMain.Visible = true;
				this.pnlMain.Location = new System.Drawing.Point(108, 35);
				this.pnlMain.Height = 251;
				List<List<string>> lists = this.GetH5ListByMarket("0x1");
				this.InitH5List(lists);
				return;
			}
			case "L2行情":
			{
				this.lblH5.Text = treeNode.Text;
				this.pnlSettings.Visible = false;
				this.pnlMain.Visible = true;
				this.pnlMain.Location = new System.Drawing.Point(108, 35);
				this.pnlMain.Height = 251;
				List<List<string>> lists = this.GetH5ListByMarket("0x2");
				this.InitH5List(lists);
				return;
			}
			case "期货":
			{
				this.lblH5.Text = treeNode.Text;
				this.pnlSettings.Visible = false;
				this.pnlMain.Visible = true;
				this.pnlMain.Location = new System.Drawing.Point(108, 35);
				this.pnlMain.Height = 251;
				return;
			}
			case "高级设置":
			{
				this.lblH5.Text = treeNode.Text;
				this.pnlMain.Visible = false;
				this.pnlSettings.Visible = true;
				this.pnlSettings.Location = new System.Drawing.Point(108, 35);
				this.pnlSettings.Height = 251;
				// If this changes the checkbox, ckbFast_CheckedChanged runs and writes the value
				// back to QuoteinfoSet.xml.
				this.ckbFast.Checked = AddIns_Global_View.QuoteinfoXml.isVelocimetry;
				return;
			}
			}
		}
		/// <summary>
		/// Only nodes that carry a Tag switch the page; the cursor is restored even if InitListView
		/// throws.
		/// </summary>
		private void tvH5_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (e.Node.Tag != null)
				{
					this.InitListView(e.Node);
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		/// <summary>
		/// Loads the market nodes once, when nothing is cached yet, then reselects the first tree
		/// node, which refreshes the H5 page through AfterSelect.
		/// </summary>
		private void tabT2Config_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.tabT2Config.SelectedIndex == 1)
			{
				if (this.nodes == null)
				{
					this.GetH5List();
				}
				this.tvH5.SelectedNode = this.tvH5.Nodes[0];
			}
		}
		/// <summary>
		/// Selection by keyboard or by code takes the same path as a mouse click.
		/// </summary>
		private void tvH5_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.tvH5_NodeMouseClick(this.tvH5, new TreeNodeMouseClickEventArgs(e.Node, MouseButtons.Left, 1, 1, 1));
		}
		/// <summary>
		/// The relative name "h5sdk.xml" is resolved against the process working directory, not the
		/// startup path used for AddIn.config and crl.xml. On failure the error is logged, null is
		/// returned, and nodes keeps its previous value.
		/// </summary>
		private XmlNodeList GetH5List()
		{
			try
			{
				HSXmlReader reader = new HSXmlReader();
				reader.Load("h5sdk.xml");
				this.nodes = reader.GetXmlNodeList("supportmkt//market");
				return this.nodes;
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
			return null;
		}
		/// <summary>
		/// Always rereads h5sdk.xml. It returns one row per server element of every market whose
		/// mkttype contains the given text: name, IP, port, then the market's mkttype. The result
		/// is null when the file could not be read and an empty list when no market matches. The
		/// test is on substrings, so "0x1" also matches a mkttype of "0x12".
		/// </summary>
		private List<List<string>> GetH5ListByMarket(string market)
		{
			this.GetH5List();
			List<string> list = null;
			List<List<string>> lists = null;
			if (this.nodes != null)
			{
				lists = new List<List<string>>();
				foreach (XmlNode node in this.nodes)
				{
					if (node.Attributes["mkttype"].Value.Contains(market))
					{
						foreach (XmlNode node2 in node)
						{
							list = new List<string>();
							list.Add(node2.Attributes["svrname"].Value);
							list.Add(node2.Attributes["svrip"].Value);
							list.Add(node2.Attributes["svrport"].Value);
							list.Add(node.Attributes["mkttype"].Value);
							lists.Add(list);
						}
					}
				}
			}
			return lists;
		}
		/// <summary>
		/// Gives the market code for the selected tree node: "0x1" when nothing is selected, null
		/// for an unknown tag, in which case the New and Update buttons do nothing.
		/// </summary>
		private string GetSelectedMarketTypeSign()
		{
			string marketType = "";
			if (this.tvH5.SelectedNode == null)
			{
				marketType = "0x1";
			}
			else
			{
				switch (System.Convert.ToString(this.tvH5.SelectedNode.Tag))
				{
				case "行情":
					marketType = "0x1";
					break;
				case "L2行情":
					marketType = "0x2";
					break;
				case "高级设置":
					marketType = "0x3";
					break;
				default:
					return null;
				}
			}
			return marketType;
		}
		/// <summary>
		/// Each row's own text stays empty, so the four values land in subitems 1 to 4 and
		/// btnDelete reads the name from SubItems[1]. Only the first row gets image 0, which marks
		/// the server stored first as the default.
		/// </summary>
		private void InitH5List(List<List<string>> lists)
		{
			this.lvH5.Items.Clear();
			if (lists != null)
			{
				foreach (List<string> list in lists)
				{
					ListViewItem item = new ListViewItem();
					item.Tag = list;
					item.SubItems.AddRange(list.ToArray());
					this.lvH5.Items.Add(item);
				}
				if (this.lvH5.Items.Count > 0)
				{
					this.lvH5.Items[0].ImageIndex = 0;
				}
			}
		}
		/// <summary>
		/// Moves the server whose svrname matches the focused row to the front of the first market
		/// element in h5sdk.xml, whatever tree node is selected. InitListView then rereads the
		/// file, so the chosen row ends up first with the default icon.
		/// </summary>
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvH5.FocusedItem != null)
				{
					if (this.lvH5.FocusedItem.Tag != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load("h5sdk.xml");
						XmlNode node1 = doc.SelectSingleNode("supportmkt//market");
						if (node1 != null)
						{
							foreach (XmlNode node in node1)
							{
								if (node.Attributes["svrname"].InnerText == ((List<string>)this.lvH5.FocusedItem.Tag)[0])
								{
									this.IsH5Update = true;
									XmlNode n = node.CloneNode(true);
									node1.RemoveChild(node);
									node1.InsertBefore(n, node1.ChildNodes[0]);
									doc.Save("h5sdk.xml");
								}
							}
							this.defaultItem = this.lvH5.FocusedItem;
							foreach (ListViewItem item in this.lvH5.Items)
							{
								item.ImageIndex = -1;
							}
							this.lvH5.FocusedItem.ImageIndex = 0;
							this.InitListView(this.tvH5.SelectedNode);
						}
					}
					this.ClearSelectedListViewItem();
				}
				else
				{
					T2newConfig.ShowTips(Resources.h5PleaseSelectOneItem);
				}
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// Clears the focus and every selection, so the next button press needs a fresh choice.
		/// </summary>
		private void ClearSelectedListViewItem()
		{
			if (this.lvH5.FocusedItem != null)
			{
				this.lvH5.FocusedItem.Focused = false;
				this.lvH5.FocusedItem = null;
			}
			foreach (ListViewItem item in this.lvH5.Items)
			{
				item.Selected = false;
			}
		}
		/// <summary>
		/// Asks H5AddrForm for a new server and shows it at the end of the list. It is then written
		/// as a new svraddr under the first child of supportmkt, since the loop stops after the
		/// first node.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				string marketType = this.GetSelectedMarketTypeSign();
				if (marketType == null)
				{
					return;
				}
				H5AddrForm form = new H5AddrForm(marketType);
				if (form.ShowDialog().Equals(DialogResult.OK))
				{
					this.IsH5Update = true;
					ListViewItem item = new ListViewItem();
					item.Tag = form.ListItem;
					item.SubItems.AddRange(form.ListItem.ToArray());
					this.lvH5.Items.Add(item);
					this.ClearSelectedListViewItem();
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.Load("h5sdk.xml");
					XmlNodeList list = doc.SelectSingleNode("supportmkt").ChildNodes;
					foreach (XmlNode node in list)
					{
						XmlElement element = (XmlElement)node;
						XmlNodeList sublist = element.ChildNodes;
						XmlElement e1 = doc.CreateElement("svraddr");
						e1.SetAttribute("svrip", form.ListItem[1]);
						e1.SetAttribute("svrport", form.ListItem[2]);
						e1.SetAttribute("svrname", form.ListItem[0]);
						node.AppendChild(e1);
						break;
					}
					doc.Save("h5sdk.xml");
				}
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// Edits the server whose svrname matches the focused row, looking only in the first child
		/// of supportmkt. The stored name, IP and port are replaced with the form's values, and the
		/// list is rebuilt from the file.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvH5.FocusedItem != null)
				{
					if (this.lvH5.FocusedItem.Tag != null)
					{
						int index = this.lvH5.FocusedItem.Index;
						string marketType = this.GetSelectedMarketTypeSign();
						if (marketType == null)
						{
							return;
						}
						H5AddrForm form = new H5AddrForm(marketType, (List<string>)this.lvH5.FocusedItem.Tag);
						if (form.ShowDialog().Equals(DialogResult.OK))
						{
							ListViewItem item = new ListViewItem();
							item.Tag = form.ListItem;
							XmlDocument doc = new XmlDocument();
							doc.XmlResolver = null;
							doc.Load("h5sdk.xml");
							XmlNodeList list = doc.SelectSingleNode("supportmkt").ChildNodes;
							foreach (XmlNode node in list)
							{
								XmlNodeList sublist = node.ChildNodes;
								foreach (XmlNode subNode in sublist)
								{
									XmlElement subElement = (XmlElement)subNode;
									if (subElement.GetAttribute("svrname") == ((List<string>)this.lvH5.FocusedItem.Tag)[0])
									{
										subNode.Attributes["svrip"].Value = form.ListItem[1];
										subNode.Attributes["svrport"].Value = form.ListItem[2];
										subNode.Attributes["svrname"].Value = form.ListItem[0];
										doc.Save("h5sdk.xml");
										break;
									}
								}
								break;
							}
							this.InitListView(this.tvH5.SelectedNode);
						}
					}
					this.ClearSelectedListViewItem();
				}
				else
				{
					T2newConfig.ShowTips(Resources.h5PleaseSelectOneItem);
				}
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// Removes the focused server from the first market element after a yes/no prompt that
		/// shows its name. The last remaining server there cannot be removed.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.lvH5.FocusedItem != null)
				{
					if (T2newConfig.ShowTipsYesNo(string.Format(Resources.h5DeleteServerPrompt, this.lvH5.FocusedItem.SubItems[1].Text)) == DialogResult.Yes && this.lvH5.FocusedItem.Tag != null)
					{
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load("h5sdk.xml");
						XmlNode node1 = doc.SelectSingleNode("supportmkt//market");
						int num = node1.ChildNodes.Count;
						if (num <= 1)
						{
							MessageBox.Show("删除失败，服务器配置不能为空！");
							return;
						}
						if (node1 != null)
						{
							foreach (XmlNode node in node1)
							{
								if (node.Attributes["svrname"].InnerText == ((List<string>)this.lvH5.FocusedItem.Tag)[0])
								{
									this.IsH5Update = true;
									node1.RemoveChild(node);
									doc.Save("h5sdk.xml");
									this.lvH5.Items.RemoveAt(this.lvH5.FocusedItem.Index);
								}
							}
							this.InitListView(this.tvH5.SelectedNode);
						}
					}
					this.ClearSelectedListViewItem();
				}
				else
				{
					T2newConfig.ShowTips(Resources.h5PleaseSelectOneItem);
				}
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// Rebuilds lList and the global marketTypes, ipList and portList from h5sdk.xml, ignoring
		/// comments; the global lists are cleared only when all four lists already hold entries.
		/// Each market's mktname becomes UserData bytes in the system default code page, and its
		/// mkttype is read as hex after a two-character prefix, so "0x2" gives 2. Each child
		/// element becomes one Endpoint with that UserData, its IP and its port; the global IP and
		/// port lists skip values they already hold.
		/// </summary>
		private void initH5XML()
		{
			try
			{
				uint i = 0u;
				XmlDocument xmlDoc = new XmlDocument();
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.IgnoreComments = true;
				XmlReader reader = XmlReader.Create("h5sdk.xml", settings);
				xmlDoc.Load(reader);
				if (AddIns_Global_View.GlobalData.marketTypes.Count != 0 && AddIns_Global_View.GlobalData.ipList.Count != 0 && AddIns_Global_View.GlobalData.portList.Count != 0 && this.lList.Count != 0)
				{
					AddIns_Global_View.GlobalData.marketTypes.Clear();
					AddIns_Global_View.GlobalData.ipList.Clear();
					AddIns_Global_View.GlobalData.portList.Clear();
					this.lList.Clear();
				}
				foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
				{
					i += 1u;
					Endpoint e = new Endpoint();
					foreach (XmlAttribute xNode in node.Attributes)
					{
						if (xNode.Name == "mktname")
						{
							e.UserData = Encoding.Default.GetBytes(xNode.Value);
						}
						else
						{
							if (xNode.Name == "mkttype")
							{
								AddIns_Global_View.GlobalData.marketTypes.Add(int.Parse(xNode.Value.Substring(2, xNode.Value.Length - 2), System.Globalization.NumberStyles.HexNumber));
							}
						}
					}
					foreach (XmlNode xmlNode in node.ChildNodes)
					{
						Endpoint ep = new Endpoint();
						ep.UserData = e.UserData;
						foreach (XmlAttribute xNode in xmlNode.Attributes)
						{
							if (xNode.Name == "svrip")
							{
								ep.IP = xNode.Value;
								if (!AddIns_Global_View.GlobalData.ipList.Contains(xNode.Value))
								{
									AddIns_Global_View.GlobalData.ipList.Add(xNode.Value);
								}
							}
							else
							{
								if (xNode.Name == "svrport")
								{
									ep.Port = (ushort)System.Convert.ToInt32(xNode.Value);
									if (!AddIns_Global_View.GlobalData.portList.Contains(System.Convert.ToUInt16(xNode.Value)))
									{
										AddIns_Global_View.GlobalData.portList.Add(System.Convert.ToUInt16(xNode.Value));
									}
								}
							}
						}
						this.lList.Add(ep);
					}
				}
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// Starts a speed test over lList with the static VelocityData handlers and blocks for 6
		/// seconds, plus 2 more if velocityflag is still false. Then it sorts SucceedData by
		/// delayload, smallest first, so the first entry is the fastest server.
		/// </summary>
		private void velocimetryTest()
		{
			IH5SdkAdapter velocityObj = H5SDK.CreateH5SdkAdapter("xxx-xxx-xxx", "yyy-yyy-yyy", null, null, true);
			IVelocimetry velo = velocityObj.CreateVelocimetry();
			velo.OnSucceedEvent += new OnVelocimetrySucceedEventHandler(VelocityData.speedTest_OnSucceedEvent);
			velo.OnFailEvent += new OnVelocimetryFailEventHandler(VelocityData.speedTest_OnFailEvent);
			velo.OnCompleteEvent += new OnVelocimetryCompleteEventHandler(VelocityData.speedTest_OnCompleteEvent);
			// Earlier results are cleared only when both the success and failure lists hold
			// entries.
			if (VelocityData.SucceedData.Count != 0 && VelocityData.FailData.Count != 0)
			{
				VelocityData.SucceedData.Clear();
				VelocityData.FailData.Clear();
			}
			velo.Start(this.lList, 1000);
			System.Threading.Thread.Sleep(6000);
			if (!VelocityData.velocityflag)
			{
				System.Threading.Thread.Sleep(2000);
			}
			if (VelocityData.SucceedData.Count != 1)
			{
				VelocityData.SucceedData.Sort(delegate(SucceedResult a, SucceedResult b)
				{
					if (a.delayload > b.delayload)
					{
						return 1;
					}
					if (a.delayload == b.delayload)
					{
						return 0;
					}
					return -1;
				});
			}
		}
		/// <summary>
		/// Keeps the global flag and QuoteinfoSet.xml in step with the checkbox.
		/// </summary>
		private void ckbFast_CheckedChanged(object sender, System.EventArgs e)
		{
			AddIns_Global_View.QuoteinfoXml.isVelocimetry = this.ckbFast.Checked;
			this.editQuoteSet();
		}
		/// <summary>
		/// Sets the value attribute of the show element in QuoteinfoSet.xml to "1" or "0" from the
		/// global flag; when the file is missing, nothing is written.
		/// </summary>
		public void editQuoteSet()
		{
			string path = Application.StartupPath + "//QuoteinfoSet.xml";
			if (!File.Exists(path))
			{
				return;
			}
			XmlDocument docXml = new XmlDocument();
			docXml.XmlResolver = null;
			docXml.Load(path);
			XmlNode xn = docXml.SelectSingleNode("show");
			foreach (XmlAttribute xNode in xn.Attributes)
			{
				if (xNode.Name == "value")
				{
					xNode.Value = this.changeBoolToStr(AddIns_Global_View.QuoteinfoXml.isVelocimetry);
				}
			}
			docXml.Save(path);
		}
		public string changeBoolToStr(bool value)
		{
			if (value)
			{
				return "1";
			}
			return "0";
		}
		/// <summary>
		/// Clears earlier success results, then runs the speed test through LoadingWaitingUtility:
		/// it waits 2 seconds, rebuilds the endpoints, runs the test and shows the results in
		/// VelocimetryForm. The catch here only sees exceptions thrown by the Show call itself.
		/// </summary>
		private void VelocimetryBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (VelocityData.SucceedData.Count > 0)
				{
					VelocityData.SucceedData.Clear();
				}
				LoadingWaitingUtility.Show(this.pnlSettings, delegate(LoadingWaitingTaskInfo<object> o)
				{
					o.DisplayMessage = "测速中，请等待...";
					System.Threading.Thread.Sleep(2000);
					this.initH5XML();
					this.velocimetryTest();
					VelocimetryForm form = new VelocimetryForm();
					form.ShowDialog();
				}, null, "测速中，请等待...", true, false, null);
			}
			catch (System.Exception ex)
			{
				AddIns_Global_View.H5sdkLog.h5log.WriteLogFile(ex.ToString());
			}
		}
		/// <summary>
		/// ControlPaint.DrawBorder takes the left, top, right and bottom edges in that order. The
		/// first pass draws a 1-pixel outer frame in the global back colour, the second a light
		/// band 7 pixels wide with a 35-pixel top strip, and the third a 1-pixel grey frame around
		/// the content area starting at (7, 34).
		/// </summary>
		private void T2newConfig_Paint(object sender, PaintEventArgs e)
		{
			Rectangle r = new Rectangle(0, 0, this.Width, this.Height);
			ControlPaint.DrawBorder(e.Graphics, r, AddIns_Global_View.GlobalData.backColor, 1, ButtonBorderStyle.Solid, AddIns_Global_View.GlobalData.backColor, 1, ButtonBorderStyle.Solid, AddIns_Global_View.GlobalData.backColor, 1, ButtonBorderStyle.Solid, AddIns_Global_View.GlobalData.backColor, 1, ButtonBorderStyle.Solid);
			Rectangle r2 = new Rectangle(1, 1, this.Width - 2, this.Height - 2);
			ControlPaint.DrawBorder(e.Graphics, r2, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 35, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid, Color.FromArgb(248, 248, 248), 7, ButtonBorderStyle.Solid);
			Rectangle r3 = new Rectangle(7, 34, this.Width - 15, this.Height - 47);
			ControlPaint.DrawBorder(e.Graphics, r3, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid, Color.FromArgb(206, 206, 206), 1, ButtonBorderStyle.Solid);
		}
		/// <summary>
		/// With no system border, label7 and label6 act as the close and minimize buttons.
		/// </summary>
		private void label7_Click(object sender, EventArgs e)
		{
			base.Close();
		}
		private void label6_Click(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}
		/// <summary>
		/// While the left button is held, the new top-left corner is the cursor position shifted by
		/// the negated click point. A press at (50, 10) with the cursor at screen (450, 310) moves
		/// the form to (400, 300).
		/// </summary>
		private void T2newConfig_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.leftFlag)
			{
				Point mouseSet = Control.MousePosition;
				mouseSet.Offset(this.mouseOff.X, this.mouseOff.Y);
				base.Location = mouseSet;
			}
		}
		private void T2newConfig_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.leftFlag)
			{
				this.leftFlag = false;
			}
		}
		/// <summary>
		/// Stores the negated click position so MouseMove keeps the same point of the form under
		/// the cursor.
		/// </summary>
		private void T2newConfig_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.mouseOff = new Point(-e.X, -e.Y);
				this.leftFlag = true;
			}
		}
		private void T2newConfig_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Disposes the designer container, which holds the tool tip and image list, before the
		/// base form cleans up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls from the form's resources. tpH5 is added before tpT2. The interval
		/// range is 2000 to 60000 and the timeout range 1000 to 10000, both in steps of 500. The
		/// auto-reconnect handler is bound to Click, and the tree view gets its two root nodes from
		/// resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(T2newConfig));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabT2Config = new System.Windows.Forms.TabControl();
			this.tpH5 = new System.Windows.Forms.TabPage();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lvH5 = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnNew = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.tvH5 = new System.Windows.Forms.TreeView();
			this.pnlSettings = new System.Windows.Forms.Panel();
			this.VelocimetryBtn = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rbSocket5 = new System.Windows.Forms.RadioButton();
			this.rbSocket4 = new System.Windows.Forms.RadioButton();
			this.rbHttp = new System.Windows.Forms.RadioButton();
			this.txtProxyH5Port = new System.Windows.Forms.TextBox();
			this.txtProxyAddr = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnTestProxy = new System.Windows.Forms.Button();
			this.ckbPath = new System.Windows.Forms.CheckBox();
			this.ckbProxy = new System.Windows.Forms.CheckBox();
			this.ckbFast = new System.Windows.Forms.CheckBox();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lblH5 = new System.Windows.Forms.Label();
			this.tpT2 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.nupdTimeout = new System.Windows.Forms.NumericUpDown();
			this.nupdInterval = new System.Windows.Forms.NumericUpDown();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.lblInterval = new System.Windows.Forms.Label();
			this.chkAutoReconnect = new System.Windows.Forms.CheckBox();
			this.grpProxySetting = new System.Windows.Forms.GroupBox();
			this.chkUseProxy = new System.Windows.Forms.CheckBox();
			this.cboProxyType = new System.Windows.Forms.ComboBox();
			this.txtProxyPwd = new System.Windows.Forms.TextBox();
			this.txtProxyPort = new System.Windows.Forms.TextBox();
			this.txtProxyUsername = new System.Windows.Forms.TextBox();
			this.txtProxyIP = new System.Windows.Forms.TextBox();
			this.lblProxyType = new System.Windows.Forms.Label();
			this.lblProxyPwd = new System.Windows.Forms.Label();
			this.lblProxyPort = new System.Windows.Forms.Label();
			this.lblProxyUsername = new System.Windows.Forms.Label();
			this.lblProxyIp = new System.Windows.Forms.Label();
			this.grpBasicSetting = new System.Windows.Forms.GroupBox();
			this.btnAddServer = new System.Windows.Forms.Button();
			this.btnTest = new System.Windows.Forms.Button();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.btnAddNewLicense = new System.Windows.Forms.Button();
			this.btnDeleteLicense = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cboLicenseFile = new System.Windows.Forms.ComboBox();
			this.btnDeleteAddr = new System.Windows.Forms.Button();
			this.txtIP = new System.Windows.Forms.TextBox();
			this.lblIP = new System.Windows.Forms.Label();
			this.lblServerList = new System.Windows.Forms.Label();
			this.cboSvrlist = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.hsLabel11 = new Alnonex.Framework.EvviTor.hsLabel();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabT2Config.SuspendLayout();
			this.tpH5.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlSettings.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.tpT2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nupdInterval)).BeginInit();
			this.grpProxySetting.SuspendLayout();
			this.grpBasicSetting.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.tabT2Config);
			this.splitContainer1.Panel2.Controls.Add(this.btnCancel);
			this.splitContainer1.Panel2.Controls.Add(this.btnOK);
			this.tabT2Config.Controls.Add(this.tpH5);
			this.tabT2Config.Controls.Add(this.tpT2);
			resources.ApplyResources(this.tabT2Config, "tabT2Config");
			this.tabT2Config.Multiline = true;
			this.tabT2Config.Name = "tabT2Config";
			this.tabT2Config.SelectedIndex = 0;
			this.tabT2Config.SelectedIndexChanged += new System.EventHandler(this.tabT2Config_SelectedIndexChanged);
			this.tpH5.BackColor = System.Drawing.Color.White;
			this.tpH5.Controls.Add(this.pnlMain);
			this.tpH5.Controls.Add(this.tvH5);
			this.tpH5.Controls.Add(this.pnlSettings);
			this.tpH5.Controls.Add(this.pnlTop);
			resources.ApplyResources(this.tpH5, "tpH5");
			this.tpH5.Name = "tpH5";
			this.pnlMain.Controls.Add(this.lvH5);
			this.pnlMain.Controls.Add(this.btnNew);
			this.pnlMain.Controls.Add(this.btnDefault);
			this.pnlMain.Controls.Add(this.btnUpdate);
			this.pnlMain.Controls.Add(this.btnDelete);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			this.lvH5.BackColor = System.Drawing.Color.White;
			this.lvH5.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.columnHeader4,
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3
			});
			resources.ApplyResources(this.lvH5, "lvH5");
			this.lvH5.FullRowSelect = true;
			this.lvH5.GridLines = true;
			this.lvH5.MultiSelect = false;
			this.lvH5.Name = "lvH5";
			this.lvH5.SmallImageList = this.imageList1;
			this.lvH5.UseCompatibleStateImageBehavior = false;
			this.lvH5.View = System.Windows.Forms.View.Details;
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Button_Computer.png");
			this.imageList1.Images.SetKeyName(1, "Button_Query.png");
			this.imageList1.Images.SetKeyName(2, "Button_QueryMac.png");
			this.imageList1.Images.SetKeyName(3, "button_QueryToEnd.png");
			resources.ApplyResources(this.btnNew, "btnNew");
			this.btnNew.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnNew.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnNew.Name = "btnNew";
			this.toolTip1.SetToolTip(this.btnNew, resources.GetString("btnNew.ToolTip"));
			this.btnNew.UseVisualStyleBackColor = false;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			resources.ApplyResources(this.btnDefault, "btnDefault");
			this.btnDefault.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnDefault.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnDefault.Name = "btnDefault";
			this.toolTip1.SetToolTip(this.btnDefault, resources.GetString("btnDefault.ToolTip"));
			this.btnDefault.UseVisualStyleBackColor = false;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnUpdate.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnUpdate.Name = "btnUpdate";
			this.toolTip1.SetToolTip(this.btnUpdate, resources.GetString("btnUpdate.ToolTip"));
			this.btnUpdate.UseVisualStyleBackColor = false;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnDelete.Name = "btnDelete";
			this.toolTip1.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			resources.ApplyResources(this.tvH5, "tvH5");
			this.tvH5.ImageList = this.imageList1;
			this.tvH5.ItemHeight = 23;
			this.tvH5.Name = "tvH5";
			this.tvH5.Nodes.AddRange(new System.Windows.Forms.TreeNode[]
			{
				(System.Windows.Forms.TreeNode)resources.GetObject("tvH5.Nodes"),
				(System.Windows.Forms.TreeNode)resources.GetObject("tvH5.Nodes1")
			});
			this.tvH5.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvH5_AfterSelect);
			this.tvH5.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvH5_NodeMouseClick);
			this.pnlSettings.Controls.Add(this.VelocimetryBtn);
			this.pnlSettings.Controls.Add(this.groupBox2);
			this.pnlSettings.Controls.Add(this.ckbFast);
			resources.ApplyResources(this.pnlSettings, "pnlSettings");
			this.pnlSettings.Name = "pnlSettings";
			this.VelocimetryBtn.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.VelocimetryBtn.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.VelocimetryBtn, "VelocimetryBtn");
			this.VelocimetryBtn.Name = "VelocimetryBtn";
			this.VelocimetryBtn.UseVisualStyleBackColor = false;
			this.VelocimetryBtn.Click += new System.EventHandler(this.VelocimetryBtn_Click);
			this.groupBox2.Controls.Add(this.txtPwd);
			this.groupBox2.Controls.Add(this.txtUser);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.groupBox3);
			this.groupBox2.Controls.Add(this.txtProxyH5Port);
			this.groupBox2.Controls.Add(this.txtProxyAddr);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.btnTestProxy);
			this.groupBox2.Controls.Add(this.ckbPath);
			this.groupBox2.Controls.Add(this.ckbProxy);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			resources.ApplyResources(this.txtPwd, "txtPwd");
			this.txtPwd.Name = "txtPwd";
			resources.ApplyResources(this.txtUser, "txtUser");
			this.txtUser.Name = "txtUser";
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.groupBox3.Controls.Add(this.rbSocket5);
			this.groupBox3.Controls.Add(this.rbSocket4);
			this.groupBox3.Controls.Add(this.rbHttp);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			resources.ApplyResources(this.rbSocket5, "rbSocket5");
			this.rbSocket5.Name = "rbSocket5";
			this.rbSocket5.TabStop = true;
			this.rbSocket5.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rbSocket4, "rbSocket4");
			this.rbSocket4.Name = "rbSocket4";
			this.rbSocket4.TabStop = true;
			this.rbSocket4.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.rbHttp, "rbHttp");
			this.rbHttp.Name = "rbHttp";
			this.rbHttp.TabStop = true;
			this.rbHttp.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.txtProxyH5Port, "txtProxyH5Port");
			this.txtProxyH5Port.Name = "txtProxyH5Port";
			resources.ApplyResources(this.txtProxyAddr, "txtProxyAddr");
			this.txtProxyAddr.Name = "txtProxyAddr";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.btnTestProxy.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnTestProxy.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.btnTestProxy, "btnTestProxy");
			this.btnTestProxy.Name = "btnTestProxy";
			this.toolTip1.SetToolTip(this.btnTestProxy, resources.GetString("btnTestProxy.ToolTip"));
			this.btnTestProxy.UseVisualStyleBackColor = false;
			resources.ApplyResources(this.ckbPath, "ckbPath");
			this.ckbPath.Name = "ckbPath";
			this.ckbPath.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.ckbProxy, "ckbProxy");
			this.ckbProxy.Name = "ckbProxy";
			this.ckbProxy.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.ckbFast, "ckbFast");
			this.ckbFast.BackColor = System.Drawing.Color.White;
			this.ckbFast.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.ckbFast.Name = "ckbFast";
			this.ckbFast.UseVisualStyleBackColor = false;
			this.ckbFast.CheckedChanged += new System.EventHandler(this.ckbFast_CheckedChanged);
			this.pnlTop.Controls.Add(this.lblH5);
			resources.ApplyResources(this.pnlTop, "pnlTop");
			this.pnlTop.Name = "pnlTop";
			resources.ApplyResources(this.lblH5, "lblH5");
			this.lblH5.Name = "lblH5";
			this.tpT2.BackColor = System.Drawing.Color.White;
			this.tpT2.Controls.Add(this.groupBox1);
			this.tpT2.Controls.Add(this.grpProxySetting);
			this.tpT2.Controls.Add(this.grpBasicSetting);
			resources.ApplyResources(this.tpT2, "tpT2");
			this.tpT2.Name = "tpT2";
			this.groupBox1.Controls.Add(this.nupdTimeout);
			this.groupBox1.Controls.Add(this.nupdInterval);
			this.groupBox1.Controls.Add(this.lblTimeout);
			this.groupBox1.Controls.Add(this.lblInterval);
			this.groupBox1.Controls.Add(this.chkAutoReconnect);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.nupdTimeout.Increment = new decimal(new int[]
			{
				500,
				0,
				0,
				0
			});
			resources.ApplyResources(this.nupdTimeout, "nupdTimeout");
			this.nupdTimeout.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.nupdTimeout.Minimum = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.nupdTimeout.Name = "nupdTimeout";
			this.toolTip1.SetToolTip(this.nupdTimeout, resources.GetString("nupdTimeout.ToolTip"));
			this.nupdTimeout.Value = new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			});
			this.nupdInterval.Increment = new decimal(new int[]
			{
				500,
				0,
				0,
				0
			});
			resources.ApplyResources(this.nupdInterval, "nupdInterval");
			this.nupdInterval.Maximum = new decimal(new int[]
			{
				60000,
				0,
				0,
				0
			});
			this.nupdInterval.Minimum = new decimal(new int[]
			{
				2000,
				0,
				0,
				0
			});
			this.nupdInterval.Name = "nupdInterval";
			this.toolTip1.SetToolTip(this.nupdInterval, resources.GetString("nupdInterval.ToolTip"));
			this.nupdInterval.Value = new decimal(new int[]
			{
				2000,
				0,
				0,
				0
			});
			resources.ApplyResources(this.lblTimeout, "lblTimeout");
			this.lblTimeout.Name = "lblTimeout";
			resources.ApplyResources(this.lblInterval, "lblInterval");
			this.lblInterval.Name = "lblInterval";
			resources.ApplyResources(this.chkAutoReconnect, "chkAutoReconnect");
			this.chkAutoReconnect.Name = "chkAutoReconnect";
			this.toolTip1.SetToolTip(this.chkAutoReconnect, resources.GetString("chkAutoReconnect.ToolTip"));
			this.chkAutoReconnect.UseVisualStyleBackColor = true;
			this.chkAutoReconnect.Click += new System.EventHandler(this.chkAutoReconnect_CheckedChanged);
			this.grpProxySetting.Controls.Add(this.chkUseProxy);
			this.grpProxySetting.Controls.Add(this.cboProxyType);
			this.grpProxySetting.Controls.Add(this.txtProxyPwd);
			this.grpProxySetting.Controls.Add(this.txtProxyPort);
			this.grpProxySetting.Controls.Add(this.txtProxyUsername);
			this.grpProxySetting.Controls.Add(this.txtProxyIP);
			this.grpProxySetting.Controls.Add(this.lblProxyType);
			this.grpProxySetting.Controls.Add(this.lblProxyPwd);
			this.grpProxySetting.Controls.Add(this.lblProxyPort);
			this.grpProxySetting.Controls.Add(this.lblProxyUsername);
			this.grpProxySetting.Controls.Add(this.lblProxyIp);
			resources.ApplyResources(this.grpProxySetting, "grpProxySetting");
			this.grpProxySetting.Name = "grpProxySetting";
			this.grpProxySetting.TabStop = false;
			resources.ApplyResources(this.chkUseProxy, "chkUseProxy");
			this.chkUseProxy.Name = "chkUseProxy";
			this.chkUseProxy.UseVisualStyleBackColor = true;
			this.chkUseProxy.CheckedChanged += new System.EventHandler(this.chkUseProxy_CheckedChanged);
			this.cboProxyType.FormattingEnabled = true;
			this.cboProxyType.Items.AddRange(new object[]
			{
				resources.GetString("cboProxyType.Items"),
				resources.GetString("cboProxyType.Items1"),
				resources.GetString("cboProxyType.Items2")
			});
			resources.ApplyResources(this.cboProxyType, "cboProxyType");
			this.cboProxyType.Name = "cboProxyType";
			this.toolTip1.SetToolTip(this.cboProxyType, resources.GetString("cboProxyType.ToolTip"));
			resources.ApplyResources(this.txtProxyPwd, "txtProxyPwd");
			this.txtProxyPwd.Name = "txtProxyPwd";
			resources.ApplyResources(this.txtProxyPort, "txtProxyPort");
			this.txtProxyPort.Name = "txtProxyPort";
			resources.ApplyResources(this.txtProxyUsername, "txtProxyUsername");
			this.txtProxyUsername.Name = "txtProxyUsername";
			resources.ApplyResources(this.txtProxyIP, "txtProxyIP");
			this.txtProxyIP.Name = "txtProxyIP";
			resources.ApplyResources(this.lblProxyType, "lblProxyType");
			this.lblProxyType.Name = "lblProxyType";
			resources.ApplyResources(this.lblProxyPwd, "lblProxyPwd");
			this.lblProxyPwd.Name = "lblProxyPwd";
			resources.ApplyResources(this.lblProxyPort, "lblProxyPort");
			this.lblProxyPort.Name = "lblProxyPort";
			resources.ApplyResources(this.lblProxyUsername, "lblProxyUsername");
			this.lblProxyUsername.Name = "lblProxyUsername";
			resources.ApplyResources(this.lblProxyIp, "lblProxyIp");
			this.lblProxyIp.Name = "lblProxyIp";
			this.grpBasicSetting.Controls.Add(this.btnAddServer);
			this.grpBasicSetting.Controls.Add(this.btnTest);
			this.grpBasicSetting.Controls.Add(this.txtPort);
			this.grpBasicSetting.Controls.Add(this.lblPort);
			this.grpBasicSetting.Controls.Add(this.btnAddNewLicense);
			this.grpBasicSetting.Controls.Add(this.btnDeleteLicense);
			this.grpBasicSetting.Controls.Add(this.label1);
			this.grpBasicSetting.Controls.Add(this.cboLicenseFile);
			this.grpBasicSetting.Controls.Add(this.btnDeleteAddr);
			this.grpBasicSetting.Controls.Add(this.txtIP);
			this.grpBasicSetting.Controls.Add(this.lblIP);
			this.grpBasicSetting.Controls.Add(this.lblServerList);
			this.grpBasicSetting.Controls.Add(this.cboSvrlist);
			resources.ApplyResources(this.grpBasicSetting, "grpBasicSetting");
			this.grpBasicSetting.Name = "grpBasicSetting";
			this.grpBasicSetting.TabStop = false;
			this.btnAddServer.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnAddServer.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.btnAddServer, "btnAddServer");
			this.btnAddServer.Name = "btnAddServer";
			this.toolTip1.SetToolTip(this.btnAddServer, resources.GetString("btnAddServer.ToolTip"));
			this.btnAddServer.UseVisualStyleBackColor = false;
			this.btnAddServer.Click += new System.EventHandler(this.btnAddServer_Click);
			this.btnTest.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnTest.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.btnTest, "btnTest");
			this.btnTest.Name = "btnTest";
			this.toolTip1.SetToolTip(this.btnTest, resources.GetString("btnTest.ToolTip"));
			this.btnTest.UseVisualStyleBackColor = false;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			resources.ApplyResources(this.txtPort, "txtPort");
			this.txtPort.Name = "txtPort";
			this.toolTip1.SetToolTip(this.txtPort, resources.GetString("txtPort.ToolTip"));
			resources.ApplyResources(this.lblPort, "lblPort");
			this.lblPort.Name = "lblPort";
			this.btnAddNewLicense.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			resources.ApplyResources(this.btnAddNewLicense, "btnAddNewLicense");
			this.btnAddNewLicense.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnAddNewLicense.Name = "btnAddNewLicense";
			this.toolTip1.SetToolTip(this.btnAddNewLicense, resources.GetString("btnAddNewLicense.ToolTip"));
			this.btnAddNewLicense.UseVisualStyleBackColor = false;
			this.btnAddNewLicense.Click += new System.EventHandler(this.btnAddNewLicense_Click);
			this.btnDeleteLicense.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			resources.ApplyResources(this.btnDeleteLicense, "btnDeleteLicense");
			this.btnDeleteLicense.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnDeleteLicense.Name = "btnDeleteLicense";
			this.toolTip1.SetToolTip(this.btnDeleteLicense, resources.GetString("btnDeleteLicense.ToolTip"));
			this.btnDeleteLicense.UseVisualStyleBackColor = false;
			this.btnDeleteLicense.Click += new System.EventHandler(this.btnDeleteLicense_Click);
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.cboLicenseFile.FormattingEnabled = true;
			this.cboLicenseFile.Items.AddRange(new object[]
			{
				resources.GetString("cboLicenseFile.Items")
			});
			resources.ApplyResources(this.cboLicenseFile, "cboLicenseFile");
			this.cboLicenseFile.Name = "cboLicenseFile";
			this.toolTip1.SetToolTip(this.cboLicenseFile, resources.GetString("cboLicenseFile.ToolTip"));
			this.btnDeleteAddr.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			resources.ApplyResources(this.btnDeleteAddr, "btnDeleteAddr");
			this.btnDeleteAddr.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.btnDeleteAddr.Name = "btnDeleteAddr";
			this.toolTip1.SetToolTip(this.btnDeleteAddr, resources.GetString("btnDeleteAddr.ToolTip"));
			this.btnDeleteAddr.UseVisualStyleBackColor = false;
			this.btnDeleteAddr.Click += new System.EventHandler(this.btnDeleteAddr_Click);
			resources.ApplyResources(this.txtIP, "txtIP");
			this.txtIP.Name = "txtIP";
			this.toolTip1.SetToolTip(this.txtIP, resources.GetString("txtIP.ToolTip"));
			resources.ApplyResources(this.lblIP, "lblIP");
			this.lblIP.Name = "lblIP";
			resources.ApplyResources(this.lblServerList, "lblServerList");
			this.lblServerList.Name = "lblServerList";
			this.cboSvrlist.FormattingEnabled = true;
			this.cboSvrlist.Items.AddRange(new object[]
			{
				resources.GetString("cboSvrlist.Items"),
				resources.GetString("cboSvrlist.Items1"),
				resources.GetString("cboSvrlist.Items2"),
				resources.GetString("cboSvrlist.Items3")
			});
			resources.ApplyResources(this.cboSvrlist, "cboSvrlist");
			this.cboSvrlist.Name = "cboSvrlist";
			this.toolTip1.SetToolTip(this.cboSvrlist, resources.GetString("cboSvrlist.ToolTip"));
			this.cboSvrlist.SelectedIndexChanged += new System.EventHandler(this.cboSvrlist_SelectedIndexChanged);
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
			this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.White;
			this.label6.Image = global::Alnonex.Framework.Client.Properties.Resources.min;
			this.label6.Name = "label6";
			this.label6.Click += new System.EventHandler(this.label6_Click);
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Image = global::Alnonex.Framework.Client.Properties.Resources.close;
			this.label7.Name = "label7";
			this.label7.Click += new System.EventHandler(this.label7_Click);
			resources.ApplyResources(this.hsLabel11, "hsLabel11");
			this.hsLabel11.Name = "hsLabel11";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			base.Controls.Add(this.hsLabel11);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.splitContainer1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "T2newConfig";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.Load += new System.EventHandler(this.T2newConfig_Load);
			base.Paint += new System.Windows.Forms.PaintEventHandler(this.T2newConfig_Paint);
			base.MouseDown += new System.Windows.Forms.MouseEventHandler(this.T2newConfig_MouseDown);
			base.MouseMove += new System.Windows.Forms.MouseEventHandler(this.T2newConfig_MouseMove);
			base.MouseUp += new System.Windows.Forms.MouseEventHandler(this.T2newConfig_MouseUp);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tabT2Config.ResumeLayout(false);
			this.tpH5.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlSettings.ResumeLayout(false);
			this.pnlSettings.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.tpT2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nupdTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nupdInterval)).EndInit();
			this.grpProxySetting.ResumeLayout(false);
			this.grpProxySetting.PerformLayout();
			this.grpBasicSetting.ResumeLayout(false);
			this.grpBasicSetting.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
