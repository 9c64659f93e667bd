/*
 * Settings page for the Visual Basic compiler options. The host calls Initialize, which loads the
 * stored options and copies them into three checkboxes. Save copies the checkbox states back
 * through the option setters. Nothing is written to settings until Save runs.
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
	public class VisualBasicOptionsControl : System.Windows.Forms.UserControl, ISettingsControl
	{
		private VisualBasicOptions _options;
		private System.Windows.Forms.CheckBox _optionExplicitCheckBox;
		private System.Windows.Forms.CheckBox _optionStrictCheckBox;
		private System.Windows.Forms.CheckBox _optionCompareBinaryCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label themedLabel1;
		private System.Windows.Forms.Label themedLabel2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The service container must supply an ISettingsManager, because the cast result is used
		/// without a check.
		/// </summary>
		public void Initialize(ServiceContainer serviceContainer)
		{
			ISettingsManager settingsManager = (ISettingsManager)serviceContainer.GetService(typeof(ISettingsManager));
			// Loads the settings under VisualBasicLanguage.Guid and the section "Languages.Visual
			// Basic". The control edits only the options stored under that identity and section.
			_options = new VisualBasicOptions(settingsManager.GetSettings(VisualBasicLanguage.Guid, "Languages.Visual Basic"));
			_optionExplicitCheckBox.Checked = _options.OptionExplicit;
			_optionCompareBinaryCheckBox.Checked = _options.OptionCompareBinary;
			_optionStrictCheckBox.Checked = _options.OptionStrict;
		}

		/// <summary>
		/// _options is created only in Initialize, so Save must not run before Initialize.
		/// </summary>
		public void Save()
		{
			_options.OptionExplicit = _optionExplicitCheckBox.Checked;
			_options.OptionCompareBinary = _optionCompareBinaryCheckBox.Checked;
			_options.OptionStrict = _optionStrictCheckBox.Checked;
		}

		public VisualBasicOptionsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer adds non-control components, so the null
			// check is what keeps Dispose from failing.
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
            this._optionExplicitCheckBox = new System.Windows.Forms.CheckBox();
            this._optionStrictCheckBox = new System.Windows.Forms.CheckBox();
            this._optionCompareBinaryCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.themedLabel1 = new System.Windows.Forms.Label();
            this.themedLabel2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _optionExplicitCheckBox
            // 
            this._optionExplicitCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._optionExplicitCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._optionExplicitCheckBox.Location = new System.Drawing.Point(0, 4);
            this._optionExplicitCheckBox.Name = "_optionExplicitCheckBox";
            this._optionExplicitCheckBox.Size = new System.Drawing.Size(164, 16);
            this._optionExplicitCheckBox.TabIndex = 0;
            this._optionExplicitCheckBox.Text = "Option Explicit";
            // 
            // _optionStrictCheckBox
            // 
            this._optionStrictCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._optionStrictCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._optionStrictCheckBox.Location = new System.Drawing.Point(0, 60);
            this._optionStrictCheckBox.Name = "_optionStrictCheckBox";
            this._optionStrictCheckBox.Size = new System.Drawing.Size(164, 16);
            this._optionStrictCheckBox.TabIndex = 0;
            this._optionStrictCheckBox.Text = "Option Strict";
            // 
            // _optionCompareBinaryCheckBox
            // 
            this._optionCompareBinaryCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._optionCompareBinaryCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._optionCompareBinaryCheckBox.Location = new System.Drawing.Point(0, 144);
            this._optionCompareBinaryCheckBox.Name = "_optionCompareBinaryCheckBox";
            this._optionCompareBinaryCheckBox.Size = new System.Drawing.Size(148, 16);
            this._optionCompareBinaryCheckBox.TabIndex = 1;
            this._optionCompareBinaryCheckBox.Text = "Option Compare Binary";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(304, 88);
            this.label1.TabIndex = 2;
            this.label1.Text = "Determines the semantics of string comparisons. String comparisons are carried ou" +
                "t either using binary comparisons (in which the binary Unicode value of each chara" +
                "cter is compared) or text comparisons (in which the lexical meaning of each chara" +
                "cter is compared using the current culture).";

            // 
            // themedLabel1
            // 
            this.themedLabel1.Location = new System.Drawing.Point(16, 80);
            this.themedLabel1.Name = "themedLabel1";
            this.themedLabel1.Size = new System.Drawing.Size(304, 56);
            this.themedLabel1.TabIndex = 2;
            this.themedLabel1.Text = "Determines whether conversions and operations on Object are governed by strict or" +
                " permissive type semantics and whether types are implicitly typed as Object if no" +
                " As clause is specified. ";

            // 
            // themedLabel2
            // 
            this.themedLabel2.Location = new System.Drawing.Point(16, 24);
            this.themedLabel2.Name = "themedLabel2";
            this.themedLabel2.Size = new System.Drawing.Size(304, 28);
            this.themedLabel2.TabIndex = 2;
            this.themedLabel2.Text = "Determines whether local variables may be implicitly declared. ";

            // 
            // VisualBasicOptionsControl
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this._optionExplicitCheckBox);
            this.Controls.Add(this._optionStrictCheckBox);
            this.Controls.Add(this._optionCompareBinaryCheckBox);
            this.Controls.Add(this.themedLabel1);
            this.Controls.Add(this.themedLabel2);
            this.Name = "VisualBasicOptionsControl";
            this.Size = new System.Drawing.Size(326, 260);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
