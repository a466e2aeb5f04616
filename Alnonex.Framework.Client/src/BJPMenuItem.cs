/*
 * Menu item add-in that, when clicked, replaces the open document with the one loaded under the
 * name "BJP" through the injected add-in container.
 */
using System;
using System.Resources;
using System.ComponentModel;

using System.Windows.Forms;
using Alnonex.Framework.AddIn;
using Alnonex.Framework.AddIn.WinForms;
using Alnonex.Framework.IoC;
using Alnonex.Framework.UIFrame;
using Alnonex.Framework.EvviTor;

namespace Alnonex.Framework.Client
{
	/// <summary>
	/// BJPMenuItem 的摘要说明。
	/// </summary>
	[AddInToolStripItem("BJPan")]
	public class BJPMenuItem : hsToolStripMenuItem
	{
		/// <summary>
		/// 必需的设计器变量
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public BJPMenuItem()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Adds itself to the given container before building its own components.
		/// </summary>
		public BJPMenuItem(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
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
		
		/// <summary>
		/// Has the event-handler signature so it can be attached to an event, and it routes into
		/// the overridden OnClick.
		/// </summary>
		public void OnClick(object sender, System.EventArgs e)
		{
			this.OnClick(e);
		}
		
		protected override void OnClick(System.EventArgs e)
		{
			// Raises Click first, then closes the current document, loads "BJP" and reloads; the
			// container must have been injected before any click.
			base.OnClick (e);
			addInContainer.CloseDocument();
			addInContainer.LoadDocument("BJP");	
			addInContainer.ReloadDocument();
		}
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			components = new System.ComponentModel.Container();
			// The item has no image; its text names what it opens, the quote board.
			this.Text = "报价牌";
		}
		#endregion
	}
}
