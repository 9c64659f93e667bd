/*
 * Settings page for the C# compiler options. Initialize loads the stored options into two
 * checkboxes, and Save writes the checkbox states back through the option setters. Changes reach
 * the settings only when the host calls Save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Controls;
using qualenex.SnippetCompiler.Services;
using System.ComponentModel.Design;
using qualenex.SnippetCompiler.Configuration;

namespace qualenex.SnippetCompiler.Languages
{
	public class CSharpOptionsControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		private CSharpOptions _options;
		private System.Windows.Forms.CheckBox _createXmlDocumentationCheckBox;
		private System.Windows.Forms.CheckBox _allowUnsafeCodeBlocksCheckBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Requires an ISettingsManager from the container, because the cast result is used without
		/// a check.
		/// </summary>
		public void Initialize(ServiceContainer serviceContainer)
		{
			ISettingsManager settingsManager = (ISettingsManager)serviceContainer.GetService(typeof(ISettingsManager));
			// Reads the settings stored under CSharpLanguage.Guid in the section "Languages.C#".
			_options = new CSharpOptions(settingsManager.GetSettings(CSharpLanguage.Guid, "Languages.C#"));
			_createXmlDocumentationCheckBox.Checked = _options.CreateXmlDocumentation;
			_allowUnsafeCodeBlocksCheckBox.Checked = _options.AllowUnsafeCodeBlocks;
		}

		/// <summary>
		/// _options exists only after Initialize, so Save must not run before it.
		/// </summary>
		public void Save()
		{
			_options.CreateXmlDocumentation = _createXmlDocumentationCheckBox.Checked;
			_options.AllowUnsafeCodeBlocks = _allowUnsafeCodeBlocksCheckBox.Checked;
		}

		public CSharpOptionsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is null unless the designer adds non-control components.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._createXmlDocumentationCheckBox = new System.Windows.Forms.CheckBox();
            this._allowUnsafeCodeBlocksCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _createXmlDocumentationCheckBox
            // 
            this._createXmlDocumentationCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._createXmlDocumentationCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._createXmlDocumentationCheckBox.Location = new System.Drawing.Point(0, 4);
            this._createXmlDocumentationCheckBox.Name = "_createXmlDocumentationCheckBox";
            this._createXmlDocumentationCheckBox.Size = new System.Drawing.Size(275, 16);
            this._createXmlDocumentationCheckBox.TabIndex = 0;
            this._createXmlDocumentationCheckBox.Text = "Create XML Documentation";
            // 
            // _allowUnsafeCodeBlocksCheckBox
            // 
            this._allowUnsafeCodeBlocksCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._allowUnsafeCodeBlocksCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._allowUnsafeCodeBlocksCheckBox.Location = new System.Drawing.Point(0, 64);
            this._allowUnsafeCodeBlocksCheckBox.Name = "_allowUnsafeCodeBlocksCheckBox";
            this._allowUnsafeCodeBlocksCheckBox.Size = new System.Drawing.Size(316, 16);
            this._allowUnsafeCodeBlocksCheckBox.TabIndex = 0;
            this._allowUnsafeCodeBlocksCheckBox.Text = "Allow Unsafe Code Blocks";
            this._allowUnsafeCodeBlocksCheckBox.CheckedChanged += new System.EventHandler(this._allowUnsafeCodeBlocksCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(300, 32);
            this.label2.TabIndex = 1;
            this.label2.Text = "Allows code that uses the unsafe keyword to compile.";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 32);
            this.label1.TabIndex = 2;
            this.label1.Text = "Allows you to place documentation comments in an XML file.";

            // 
            // CSharpOptionsControl
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this._createXmlDocumentationCheckBox);
            this.Controls.Add(this._allowUnsafeCodeBlocksCheckBox);
            this.Controls.Add(this.label2);
            this.Name = "CSharpOptionsControl";
            this.Size = new System.Drawing.Size(326, 124);
            this.ResumeLayout(false);

        }
		#endregion

		private void _allowUnsafeCodeBlocksCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
