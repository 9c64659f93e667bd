/*
 * Base fixed-size dialog, centred on its parent, with a 32-pixel icon control in its top-left
 * corner. On load it copies the main window's icon into that control, but it skips this in design
 * mode so the designer never reads the service registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Services;

namespace qualenex.SnippetCompiler.Forms
{
	public class BaseInfoForm : System.Windows.Forms.Form
	{
		private qualenex.SnippetCompiler.Controls.HighColorIcon icon;
		private System.ComponentModel.Container components = null;

		public BaseInfoForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if(!DesignMode)
			{
				// The registered IApplication must be a MainForm, or the cast throws; if no
				// application is registered, reading Icon fails on null.
				icon.Icon = ((MainForm) ServiceManager.Application).Icon;
			}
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
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseInfoForm));
			this.icon = new qualenex.SnippetCompiler.Controls.HighColorIcon();
			this.SuspendLayout();
			// 
			// icon
			// 
			this.icon.Location = new System.Drawing.Point(16, 16);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(32, 32);
			this.icon.TabIndex = 0;
			// 
			// BaseInfoForm
			// 
			this.ClientSize = new System.Drawing.Size(282, 116);
			this.Controls.Add(this.icon);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseInfoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
