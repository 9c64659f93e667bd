/*
 * Lets the user pick a font face and size for three panes, each with a live preview box.
 * Initialize takes the shared Settings object from the service container and fills each pane's
 * size and name combos, selecting the stored values. Any change in a combo rebuilds that pane's
 * preview font from both combos' text. Save parses the combo text back into the same Settings
 * object, so Initialize must run first.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using qualenex.SnippetCompiler.Configuration;

#endregion

namespace qualenex.SnippetCompiler.Controls.Options {
  internal class FontsControl : UserControl, ISettingsControl {
    #region Private member variables

    /// <summary>
    /// Set only in Initialize; Save writes through this reference.
    /// </summary>
    private Settings _settings;

    private GroupBox themedGroupBox2;
    private ComboBox cmbEditorFontName;
    private TextBox txtEditorSample;
    private ComboBox cmbEditorFontSize;
    private GroupBox themedGroupBox3;
    private ComboBox cmbOutputFontName;
    private ComboBox cmbOutputFontSize;
    private TextBox txtOutputSample;
    private GroupBox themedGroupBox4;
    private ComboBox cmbErrorFontSize;
    private ComboBox cmbErrorFontName;
    private TextBox txtErrorSample;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private Container components;

    #endregion

    /// <summary>
    /// Installed families are read once when the control is built, and the three name combos share
    /// this list.
    /// </summary>
    FontFamily[] _fontFamilies = FontFamily.Families;

    public FontsControl() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.themedGroupBox2 = new System.Windows.Forms.GroupBox();
      this.cmbEditorFontName = new System.Windows.Forms.ComboBox();
      this.txtEditorSample = new System.Windows.Forms.TextBox();
      this.cmbEditorFontSize = new System.Windows.Forms.ComboBox();
      this.themedGroupBox3 = new System.Windows.Forms.GroupBox();
      this.cmbOutputFontName = new System.Windows.Forms.ComboBox();
      this.cmbOutputFontSize = new System.Windows.Forms.ComboBox();
      this.txtOutputSample = new System.Windows.Forms.TextBox();
      this.themedGroupBox4 = new System.Windows.Forms.GroupBox();
      this.cmbErrorFontSize = new System.Windows.Forms.ComboBox();
      this.cmbErrorFontName = new System.Windows.Forms.ComboBox();
      this.txtErrorSample = new System.Windows.Forms.TextBox();
      this.themedGroupBox2.SuspendLayout();
      this.themedGroupBox3.SuspendLayout();
      this.themedGroupBox4.SuspendLayout();
      this.SuspendLayout();
      // 
      // themedGroupBox2
      // 
      this.themedGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.themedGroupBox2.Controls.Add(this.cmbEditorFontName);
      this.themedGroupBox2.Controls.Add(this.txtEditorSample);
      this.themedGroupBox2.Controls.Add(this.cmbEditorFontSize);
      this.themedGroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.themedGroupBox2.Location = new System.Drawing.Point(0, 0);
      this.themedGroupBox2.Name = "themedGroupBox2";
      this.themedGroupBox2.Size = new System.Drawing.Size(276, 84);
      this.themedGroupBox2.TabIndex = 3;
      this.themedGroupBox2.TabStop = false;
      this.themedGroupBox2.Text = "Code editor";
      // 
      // cmbEditorFontName
      // 
      this.cmbEditorFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbEditorFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEditorFontName.Location = new System.Drawing.Point(12, 20);
      this.cmbEditorFontName.Name = "cmbEditorFontName";
      this.cmbEditorFontName.Size = new System.Drawing.Size(192, 21);
      this.cmbEditorFontName.TabIndex = 0;
      this.cmbEditorFontName.SelectedIndexChanged += new EventHandler(UpdateEditorSample);
      // 
      // txtEditorSample
      // 
      this.txtEditorSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtEditorSample.Location = new System.Drawing.Point(12, 52);
      this.txtEditorSample.Name = "txtEditorSample";
      this.txtEditorSample.Size = new System.Drawing.Size(252, 20);
      this.txtEditorSample.TabIndex = 2;
      this.txtEditorSample.Text = "Sample";
      // 
      // cmbEditorFontSize
      // 
      this.cmbEditorFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbEditorFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbEditorFontSize.Location = new System.Drawing.Point(212, 20);
      this.cmbEditorFontSize.Name = "cmbEditorFontSize";
      this.cmbEditorFontSize.Size = new System.Drawing.Size(52, 21);
      this.cmbEditorFontSize.TabIndex = 1;
      this.cmbEditorFontSize.Tag = "";
      this.cmbEditorFontSize.SelectedIndexChanged += new EventHandler(UpdateEditorSample);
      // 
      // themedGroupBox3
      // 
      this.themedGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.themedGroupBox3.Controls.Add(this.cmbOutputFontName);
      this.themedGroupBox3.Controls.Add(this.cmbOutputFontSize);
      this.themedGroupBox3.Controls.Add(this.txtOutputSample);
      this.themedGroupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.themedGroupBox3.Location = new System.Drawing.Point(0, 92);
      this.themedGroupBox3.Name = "themedGroupBox3";
      this.themedGroupBox3.Size = new System.Drawing.Size(276, 84);
      this.themedGroupBox3.TabIndex = 4;
      this.themedGroupBox3.TabStop = false;
      this.themedGroupBox3.Text = "Output window";
      // 
      // cmbOutputFontName
      // 
      this.cmbOutputFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbOutputFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbOutputFontName.Location = new System.Drawing.Point(12, 20);
      this.cmbOutputFontName.Name = "cmbOutputFontName";
      this.cmbOutputFontName.Size = new System.Drawing.Size(192, 21);
      this.cmbOutputFontName.TabIndex = 0;
      this.cmbOutputFontName.SelectedIndexChanged += new EventHandler(UpdateOutputSample);
      // 
      // cmbOutputFontSize
      // 
      this.cmbOutputFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbOutputFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbOutputFontSize.Location = new System.Drawing.Point(212, 20);
      this.cmbOutputFontSize.Name = "cmbOutputFontSize";
      this.cmbOutputFontSize.Size = new System.Drawing.Size(52, 21);
      this.cmbOutputFontSize.TabIndex = 1;
      this.cmbOutputFontSize.Tag = "";
      this.cmbOutputFontSize.SelectedIndexChanged += new EventHandler(UpdateOutputSample);
      // 
      // txtOutputSample
      // 
      this.txtOutputSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtOutputSample.Location = new System.Drawing.Point(12, 52);
      this.txtOutputSample.Name = "txtOutputSample";
      this.txtOutputSample.Size = new System.Drawing.Size(252, 20);
      this.txtOutputSample.TabIndex = 2;
      this.txtOutputSample.Text = "Sample";
      // 
      // themedGroupBox4
      // 
      this.themedGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.themedGroupBox4.Controls.Add(this.cmbErrorFontSize);
      this.themedGroupBox4.Controls.Add(this.cmbErrorFontName);
      this.themedGroupBox4.Controls.Add(this.txtErrorSample);
      this.themedGroupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.themedGroupBox4.Location = new System.Drawing.Point(0, 184);
      this.themedGroupBox4.Name = "themedGroupBox4";
      this.themedGroupBox4.Size = new System.Drawing.Size(276, 84);
      this.themedGroupBox4.TabIndex = 5;
      this.themedGroupBox4.TabStop = false;
      this.themedGroupBox4.Text = "Error window";
      // 
      // cmbErrorFontSize
      // 
      this.cmbErrorFontSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbErrorFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbErrorFontSize.Location = new System.Drawing.Point(212, 20);
      this.cmbErrorFontSize.Name = "cmbErrorFontSize";
      this.cmbErrorFontSize.Size = new System.Drawing.Size(52, 21);
      this.cmbErrorFontSize.TabIndex = 1;
      this.cmbErrorFontSize.Tag = "";
      this.cmbErrorFontSize.SelectedIndexChanged += new EventHandler(UpdateErrorSample);
      // 
      // cmbErrorFontName
      // 
      this.cmbErrorFontName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbErrorFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbErrorFontName.Location = new System.Drawing.Point(12, 20);
      this.cmbErrorFontName.Name = "cmbErrorFontName";
      this.cmbErrorFontName.Size = new System.Drawing.Size(192, 21);
      this.cmbErrorFontName.TabIndex = 0;
      this.cmbErrorFontName.SelectedIndexChanged += new EventHandler(UpdateErrorSample);
      // 
      // txtErrorSample
      // 
      this.txtErrorSample.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtErrorSample.Location = new System.Drawing.Point(12, 52);
      this.txtErrorSample.Name = "txtErrorSample";
      this.txtErrorSample.Size = new System.Drawing.Size(252, 20);
      this.txtErrorSample.TabIndex = 2;
      this.txtErrorSample.Text = "Sample";
      // 
      // FontsControl
      // 
      this.Controls.Add(this.themedGroupBox2);
      this.Controls.Add(this.themedGroupBox3);
      this.Controls.Add(this.themedGroupBox4);
      this.Name = "FontsControl";
      this.Size = new System.Drawing.Size(280, 272);
      this.themedGroupBox2.ResumeLayout(false);
      this.themedGroupBox3.ResumeLayout(false);
      this.themedGroupBox4.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Adds the whole numbers 6 to 30 and selects the one equal to the stored size. A fractional
    /// size such as 10.5 matches none, so nothing is selected and the combo's Text stays empty.
    /// Setting SelectedIndex raises SelectedIndexChanged, so the preview handler runs here too.
    /// </summary>
    private void PopulateFontSizeCombo(ComboBox combo, float size) {
      for (int i = 6; i <= 30; i++) {
        int idx = combo.Items.Add(i);
        if (i == size) {
          combo.SelectedIndex = idx;
        }
      }
    }

    /// <summary>
    /// The name match is exact and case-sensitive. A stored face that is not installed leaves the
    /// combo with no selection.
    /// </summary>
    private void PopulateFontNameCombo(ComboBox combo, string name) {
      foreach (FontFamily f in _fontFamilies) {
        int idx = combo.Items.Add(f.Name);
        if (f.Name == name) {
          combo.SelectedIndex = idx;
        }
      }
    }

    /// <summary>
    /// Both combos' text goes into the Font constructor. An empty size makes float.Parse throw, and
    /// a failed font creation throws too. Either error is shown in a message box, and the preview
    /// keeps its previous font.
    /// </summary>
    private void UpdateEditorSample(object sender, EventArgs e) {
      try {
        txtEditorSample.Font = new Font(cmbEditorFontName.Text, float.Parse(cmbEditorFontSize.Text));
      }
      catch (Exception ex) {
        string message = string.Format("An error occurred while creating the font '{0}'. Please pick another.\n\n{1}", 
          cmbEditorFontName.Text, ex.Message);
        MessageBox.Show(message, "Font Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void UpdateOutputSample(object sender, EventArgs e) {
      try {
        txtOutputSample.Font = new Font(cmbOutputFontName.Text, float.Parse(cmbOutputFontSize.Text));
      }
      catch (Exception ex) {
        string message = string.Format("An error occurred while creating the font '{0}'. Please pick another.\n\n{1}",
          cmbOutputFontName.Text, ex.Message);
        MessageBox.Show(message, "Font Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void UpdateErrorSample(object sender, EventArgs e) {
      try {
        txtErrorSample.Font = new Font(cmbErrorFontName.Text, float.Parse(cmbErrorFontSize.Text));
      }
      catch (Exception ex) {
        string message = string.Format("An error occurred while creating the font '{0}'. Please pick another.\n\n{1}",
          cmbErrorFontName.Text, ex.Message);
        MessageBox.Show(message, "Font Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Sizes are filled before names. So preview handlers fired by the size selection run while the
    /// name combos are still empty.
    /// </summary>
    public void Initialize(ServiceContainer serviceContainer) {
      _settings = (Settings)serviceContainer.GetService(typeof(Settings));
      PopulateFontSizeCombo(cmbEditorFontSize, _settings.EditorFontSize);
      PopulateFontSizeCombo(cmbOutputFontSize, _settings.OutputFontSize);
      PopulateFontSizeCombo(cmbErrorFontSize, _settings.ErrorFontSize );
      PopulateFontNameCombo(cmbEditorFontName, _settings.EditorFontName);
      PopulateFontNameCombo(cmbErrorFontName, _settings.ErrorFontName);
      PopulateFontNameCombo(cmbOutputFontName, _settings.OutputFontName);
    }
    /// <summary>
    /// The size items are ints whose Text parses as a float, e.g. "12" becomes 12f. An unselected
    /// combo has empty Text, and the stored value is then kept.
    /// </summary>
    public void Save() {
      if (cmbEditorFontName.Text.Length > 0) _settings.EditorFontName = cmbEditorFontName.Text;
      if (cmbEditorFontSize.Text.Length > 0) _settings.EditorFontSize = float.Parse(cmbEditorFontSize.Text);
      if (cmbErrorFontName.Text.Length > 0) _settings.ErrorFontName = cmbErrorFontName.Text;
      if (cmbErrorFontSize.Text.Length > 0) _settings.ErrorFontSize = float.Parse(cmbErrorFontSize.Text);
      if (cmbOutputFontName.Text.Length > 0) _settings.OutputFontName = cmbOutputFontName.Text;
      if (cmbOutputFontSize.Text.Length > 0) _settings.OutputFontSize = float.Parse(cmbOutputFontSize.Text);
    }
  }
}
