/*
 * Shows the signed-in operator code in a status-bar label and can centre a short message in it
 * with space padding, which is cleared again after two seconds. The injected Communication setter
 * registers the item with the add-in work item and appends the operator code to the resource text.
 * setText rebuilds the whole text from the communication identity, so that setter must have run
 * first. Showing a message starts clearInfo's timer, whose tick calls setText again with an empty
 * message, which does not restart the timer.
 */
using System;
using System.Threading;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.MVP.WinForms;
using Alnonex.Framework.Communication;
using Alnonex.Framework.IoC;
using Alnonex.Framework.UIFrame;

namespace Alnonex.Framework.AddIns
{
	[AddInToolStripItem("UserInfo")]
	public class UserInfoToolStripItem : ToolStripStatusLabel
	{
		private System.ComponentModel.IContainer components = null;
		
		private ICommunication communication;
		
		public UserInfoToolStripItem()
		{
			InitializeComponent();
		}

		[Dependency]
		public ICommunication Communication
		{
			set
			{
				communication = value;
				AddInController.AddInWorkItem.Items.Add(this, "UserInfoToolStripItem");
				if(communication.DBFactory.Identity !=null)
				{
					// The base text comes from resources applied in InitializeComponent, and the
					// operator code is appended to it.
					this.Text = string.Format(this.Text + "{0}", communication.DBFactory.Identity.OperCode);
				}
			}
		}
		
		private IAddInContainer addInContainer;
		[Dependency]
		public IAddInContainer AddInContainer
		{
			set
			{
				addInContainer = value;
			}
		}
		public void setText(int width, string str)
		{
			string info = "当前用户:";
			if (communication.DBFactory.Identity != null)
			{
				info += communication.DBFactory.Identity.OperCode;
			}
			// The pad length grows by about one space per 4.6 pixels of width and is trimmed
			// further below 1300, 1200 and 1100; for example, width 1250 gives 271, minus 2 for
			// being under 1300, so 269.
			int spaceCount = (int)(width / 4.6);
			if (width < 1300)
			{
				spaceCount -= 2;
			}
			if (width < 1200)
			{
				spaceCount -= 3;
			}
			if (width < 1100)
			{
				spaceCount -= 4;
			}
			if (str == "")
			{
				for (int i = 0; i < spaceCount; i++)
					info += " ";
			}
			else
			{
				// Each message character counts as three spaces, and the rest is split with any
				// odd space placed after; for example, 269 minus 6 for two characters leaves 263,
				// giving 131 before and 132 after. A negative count adds no padding because the
				// loops never run.
				spaceCount -= 3 * str.Length;
				int spacesBefore = 0;
				int spacesAfter = 0;
				if (spaceCount % 2 == 0)
				{
					spacesBefore = spaceCount / 2;
				}
				else
				{
					spacesBefore = (spaceCount - 1) / 2;
				}
				spacesAfter = spaceCount - spacesBefore;
				for (int i = 0; i < spacesBefore; i++)
					info += " ";
				info += str;
				for (int i = 0; i < spacesAfter; i++)
					info += " ";
			}
			this.Text = info;
			if (str != "")
			{
				clearInfo(width);
			}
		}
		private System.Windows.Forms.Timer clearTimer;
		private int clearWidth;
		private void clearInfo(int width)
		{
			// After two seconds on the UI thread, rebuilds the label with the same width
			// and no message. A newer message restarts the wait.
			if (clearTimer == null)
			{
				clearTimer = new System.Windows.Forms.Timer();
				clearTimer.Interval = 2000;
				clearTimer.Tick += (s, e) =>
				{
					clearTimer.Stop();
					setText(clearWidth, "");
				};
			}
			clearTimer.Stop();
			clearWidth = width;
			clearTimer.Start();
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(clearTimer != null)
				{
					clearTimer.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInfoToolStripItem));
			this.BackColor = System.Drawing.Color.Transparent;
			this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(100)))), ((int)(((byte)(148)))));
			resources.ApplyResources(this, "$this");
		}
		#endregion
	}
}
