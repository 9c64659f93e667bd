/*
 * Shows one rule of the current job in a tabbed dialog, lets the user edit it, and steps through
 * the job's rules one at a time. On load, DataBind sorts the job's rules and binds the read-only
 * history and statistics boxes to them. A CurrencyManager over that list then marks the current
 * rule, and readRuleData copies that rule into the editable controls. Edits to exceptions and test
 * cases are first staged in working copies: ruleExceptionsList, the structs held in lstTest item
 * tags, and deletedTestCase. checkAndSave later validates, reruns the tests and writes everything
 * back before asking the application to save. While Apply is enabled, Back and Next stay disabled,
 * so unsaved changes are never carried onto another rule. Unregistered copies get read-only
 * controls and store only the enabled flag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CYVETO.CodeAuditor.Business;
using CYVETO.CodeAuditor.Business.Rules;
using CYVETO.CodeAuditor.Common;
using CYVETO.CodeAuditor.REWizard;
using CYVETO.Framework.WindowsUI;
using System.IO;
using System.CodeDom.Compiler;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using Path = System.IO.Path;

namespace CYVETO.CodeAuditor.WindowsUI
{
    /// <summary>
    /// Dialog for one rule. The owner must be a Form04RulesForm, because Back and Next cast Owner
    /// to it. Before showing the dialog, the owner sets JobRulePosition to an index in the sorted
    /// rule list.
    /// </summary>
    public class Form04RulesEditRuleForm : CYVETO.Framework.WindowsUI.BaseForm
    {
        #region declaration

        /// <summary>
        /// Position manager over jobRules, taken from BindingContext in Load. Its Current is the
        /// rule on screen and its Position selects it. Every method that reads Current depends on
        /// Load having run first.
        /// </summary>
        private CurrencyManager m_Cm;

        /// <summary>
        /// Raised by typing in text boxes and by staged list changes. DataValidation runs its
        /// checks only while this is true. Only a successful checkAndSave clears it.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// The current job's rule list as returned by Job.JobRules. It is sorted in place, and the
        /// bindings, navigation bounds and owner focus indexes all refer to that sorted order.
        /// </summary>
        private List<JobRule> jobRules;

        /// <summary>
        /// Path of the temporary source file while the external snippet editor runs. While it is
        /// non-empty, a second click on the editor button launches nothing. The exit handler sets
        /// it back to empty.
        /// </summary>
        private string snippetFilePath;

        /// <summary>
        /// Set by the Reset button. saveRuleData zeroes the stored counters only when this is true,
        /// so a reset the user never applies changes nothing.
        /// </summary>
        private bool hasResetStatistics;

        /// <summary>
        /// True while readRuleData fills the controls from the rule. dirtyForm then ignores the
        /// change events those assignments raise, so loading a rule never enables Apply.
        /// </summary>
        private bool shouldNotHandleDirtyForm;

        /// <summary>
        /// Becomes true the first time the Search tab is shown and is never reset. Until then,
        /// change events from the search-tab controls do not enable Apply.
        /// </summary>
        private bool isSecondTabActived;

        /// <summary>
        /// Tracks whether the test list has already been refreshed for this rule. Back and Next
        /// reset it, so the first visit to the Test Cases tab after navigating runs the tests
        /// again. While it is false, check changes neither mark tests modified nor enable Apply.
        /// </summary>
        private bool isTestTabActivated;

        /// <summary>
        /// Set by a left double-click on the test list. ItemCheck can then undo the check toggle
        /// that the double-click would cause, because a double-click is meant to open the test
        /// editor.
        /// </summary>
        private bool isDoubleClick;

        #endregion

        #region constructor

        /// <summary>
        /// Fills the four enum combo boxes from DisplayConverter lists, using Value as the value
        /// and DisplayName as the text. Other methods convert between SelectedIndex and these enums
        /// by plain casts. Each list must therefore keep its enum's order with values counting up
        /// from zero.
        /// </summary>
        public Form04RulesEditRuleForm()
        {
            InitializeComponent();
            // The replace box starts empty, so the empty-replacement hint logic sees a known state
            // before any rule is read.
            this.txtReplace.Text = "";


            checkWhatComboBox.DataSource = DisplayConverter.Convert<RegexSearchType>();
            checkWhatComboBox.ValueMember = "Value";
            checkWhatComboBox.DisplayMember = "DisplayName";

            cboProjectType.DataSource = DisplayConverter.Convert<ProjectType>();
            cboProjectType.ValueMember = "Value";
            cboProjectType.DisplayMember = "DisplayName";

            cboProjectLanguage.DataSource = DisplayConverter.Convert<ProjectLanguage>();
            cboProjectLanguage.ValueMember = "Value";
            cboProjectLanguage.DisplayMember = "DisplayName";

            cboProjectVersion.DataSource = DisplayConverter.Convert<ProjectVersion>();
            cboProjectVersion.ValueMember = "Value";
            cboProjectVersion.DisplayMember = "DisplayName";

            // The Replace tab icon is set in code as well as being the designer's InitialImage, so
            // the picture box actually displays it.
            this.picReplace.Image = CYVETO.CodeAuditor.WindowsUI.Properties.Resources.replace48;
        }

        #endregion

        #region Property

        /// <summary>
        /// Working copies of the current rule's exceptions. Entries that are not deleted line up by
        /// index with the rows of exceptionListView. Deletion markers are always appended at the
        /// end, and new entries are inserted before them, so a row index still picks the right
        /// entry.
        /// </summary>
        private ArrayList ruleExceptionsList = new ArrayList();

        /// <summary>
        /// Value type. To edit an entry, a new struct replaces the old one in the list. The flags
        /// tell saveExceptionList whether to update, delete or create the stored exception. New
        /// entries keep ExceptionId at its default of zero.
        /// </summary>
        private struct tempRuleException
        {
            public int CanSearchIn;
            public int ExceptionId;
            public string ExceptionName;
            public string SearchString;
            public bool ShouldExist;
            public bool IsNew;
            public bool IsDeleted;
            public bool IsModified;
        }

        /// <summary>
        /// Test cases removed from the list that already existed in storage. Cases added in this
        /// session and then deleted are never recorded here, because nothing stored needs deleting.
        /// </summary>
        private ArrayList deletedTestCase = new ArrayList();

        /// <summary>
        /// Stored in the Tag of each lstTest item. Because it is a struct, any flag change must be
        /// written back to the Tag, or the change is lost. RuleTestID is only meaningful for cases
        /// loaded from storage.
        /// </summary>
        private struct TestCaseItem
        {
            public string TestCaseName;
            public string TestCase;
            public bool ShouldPass;
            public bool isModified;
            public bool isNew;
            public int RuleTestID;
        }

        /// <summary>
        /// -1 means the caller chose no rule. Load then skips positioning, reading and navigation
        /// setup.
        /// </summary>
        private int jobRulePosition = -1;

        /// <summary>
        /// Rule is at selectedindex=jobRulePosition in job.Jobrules ListView 
        /// </summary>
        public int JobRulePosition
        {
            set { jobRulePosition = value; }
            get { return jobRulePosition; }
        }

        /// <summary>
        /// Cleared by readRuleData while it sets shouldExistComboBox. The handler then does not
        /// recompute the replace controls from a half-loaded rule.
        /// </summary>
        private bool shouldTriggerComboBoxEvent = true;

        #endregion

        #region DataBinding and DataValidation

        /// <summary>
        /// Databinding using jobrule object
        /// </summary>
        private void DataBind()
        {
            // Binds only the history and statistics boxes. These follow the currency position
            // automatically, while the editable controls are filled by hand in readRuleData.
            Job currentJob = Job.GetCurrentJob();
            // Get temp copy of all JobRules
            jobRules = currentJob.JobRules;

            // This sort fixes the order that Back, Next and FocusOnRuleByIndex rely on.
            jobRules.Sort(JobRuleComparer.Ordinal);

            // With no rules there is nothing to bind, and the rule-type list stays unset. Load
            // still takes a CurrencyManager over the empty list.
            if (jobRules.Count == 0) return;

            // The dotted member path binds through each JobRule's RuleData object, so moving the
            // currency position shows the new rule's values without extra code.
            ChangeBinding(createdByTextBox.DataBindings, "Text", jobRules, "RuleData.EmpCreated");
            ChangeBinding(lastUpdatedByTextBox.DataBindings, "Text", jobRules, "RuleData.EmpUpdated");
            ChangeBinding(dateCreatedTextBox.DataBindings, "Text", jobRules, "RuleData.DateCreated");
            ChangeBinding(dateLastUpdatedTextBox.DataBindings, "Text", jobRules, "RuleData.DateUpdated");

            ChangeBinding(totalFileScannedTextBox.DataBindings, "Text", jobRules, "RuleData.TotalFileScanned");
            // The total time is bound through a Format handler, so the box shows a clock string
            // instead of the raw millisecond count.
            ChangeBinding(totalTimeTakenTextBox.DataBindings, "Text", jobRules, "RuleData.TotalTimeTaken", new ConvertEventHandler(Convert2DateTime));

            // The rule-type list is attached here rather than in the constructor. readRuleData
            // then selects the entry by value, not by index.
            cboRuleType.DataSource = DisplayConverter.Convert<RuleType>();
            cboRuleType.ValueMember = "Value";
            cboRuleType.DisplayMember = "DisplayName";
        }

        /// <summary>
        /// Format handler that turns a millisecond total into "hh:mm:ss (hh:mm:ss)" text. The first
        /// three constructor arguments are always zero. Whole seconds and the millisecond remainder
        /// build the TimeSpan. Example: 3723400 gives 3723 s and 400 ms, so the box shows "01:02:03
        /// (hh:mm:ss)".
        /// </summary>
        private void Convert2DateTime(object sender, ConvertEventArgs cevent)
        {
            int sec = 0;
            int min = 0;
            int hour = 0;

            int strMili = (int)cevent.Value;
            TimeSpan ts = new TimeSpan(hour / 24, min / 60, sec / 60, Math.Abs(strMili / 1000), (int)Math.IEEERemainder(strMili, 1000));
            cevent.Value = String.Format("{0}:{1}:{2}{3}", ((int)ts.TotalHours).ToString().PadLeft(2, '0'), ts.Minutes.ToString().PadLeft(2, '0'), ts.Seconds.ToString().PadLeft(2, '0'), " (hh:mm:ss)");
        }

        /// <summary>
        /// Copies the current rule into every editable control, sets which buttons apply to its
        /// rule kind, and reloads the exception and test lists. Both the initial load and
        /// navigation call it.
        /// </summary>
        private void readRuleData()
        {
            JobRule jobRule = (JobRule)m_Cm.Current;

            // Must be set before any control is assigned. Otherwise each assignment would reach
            // dirtyForm and enable Apply.
            shouldNotHandleDirtyForm = true;

            enabledCheckBox.Checked = jobRule.IsEnabled;
            ruleNameTextBox.Text = jobRule.RuleData.RuleName;
            ruleUrlTextBox.Text = jobRule.RuleData.RuleUrl;
            notesTextBox.Text = jobRule.RuleData.Notes;
            fileFilterComboBox.Text = jobRule.RuleData.FileFilter;
            // Replace box and its note follow the check box's current state for now. For regex
            // rules the check box is set further down, and its CheckedChanged handler updates them
            // again.
            txtReplace.Enabled = label7.Enabled = chkShouldReplace.Checked;
            // Buttons that only some rule kinds use are reset here, and each branch below enables
            // the ones it needs. This way nothing stays enabled from the previously shown rule.
            chkShouldReplace.Enabled = false;
            editRegexButton.Enabled = false;
            validateHtmlOptionsButton.Enabled = validateHtmlOptionsButton.Visible = false;
            // Project settings are selected by index, which relies on the combo lists matching
            // enum order.
            cboProjectType.SelectedIndex = (int)jobRule.RuleData.ProjectType;
            cboProjectLanguage.SelectedIndex = (int)jobRule.RuleData.ProjectLanguage;
            cboProjectVersion.SelectedIndex = (int)jobRule.RuleData.ProjectVersion;
            cboRuleType.SelectedValue = (RuleType)jobRule.RuleData.RuleRow.RuleType;

            // Regex rules, including wildcard rules, which take this branch too. These get
            // should-exist, search-type, replacement, test cases and exceptions.
            if (jobRule.RuleData is RegexRule)
            {
                RegexRule rule = (RegexRule)jobRule.RuleData;
                chkShouldReplace.Enabled = !rule.ShouldExist;
                searchForTextBox.Text = rule.SearchString;
                searchForTextBox.Enabled = true;

                // Suppresses shouldExistComboBox_SelectedIndexChanged so that it does not enable
                // or disable replacement before ShouldReplace is loaded two lines later.
                shouldTriggerComboBoxEvent = false;
                // Index 0 is "Should Exist" and index 1 is "Should Not Exist", matching the
                // designer items.
                shouldExistComboBox.SelectedIndex = rule.ShouldExist ? 0 : 1;
                shouldTriggerComboBoxEvent = true;

                checkWhatComboBox.SelectedIndex = (int)rule.SearchType;
                txtReplace.Text = rule.ReplaceString;
                chkShouldReplace.Checked = rule.ShouldReplace;
                shouldExistComboBox_SelectedIndexChanged(null, null);
                shouldExistComboBox.Visible = true;
                checkWhatComboBox.Visible = true;
                btnAddTestCase.Enabled = true;
                addExceptionButton.Enabled = true;

                // Wildcard rules share the regex branch but do not get the regex wizard button.
                if (!(jobRule.RuleData is WildcardRule))
                {
                    editRegexButton.Enabled = true;
                }

            }
            else if (jobRule.RuleData is SnippetRule)
            {
                SnippetRule rule = (SnippetRule)jobRule.RuleData;
                chkShouldReplace.Enabled = false;
                searchForTextBox.Text = rule.SourceCode;
                searchForTextBox.Enabled = true;
                txtReplace.Text = String.Empty;
                chkShouldReplace.Checked = false;
                shouldExistComboBox.Visible = false;
                checkWhatComboBox.Visible = false;
                editRegexButton.Enabled = true;
                btnAddTestCase.Enabled = false;
                addExceptionButton.Enabled = true;
            }
            else if (jobRule.RuleData is XmlValidateRule)
            {
                validateHtmlOptionsButton.Enabled = validateHtmlOptionsButton.Visible = true;
                searchForTextBox.Text = String.Empty;
                searchForTextBox.Enabled = false;
                chkShouldReplace.Enabled = false;
                txtReplace.Text = String.Empty;
                chkShouldReplace.Checked = false;
                shouldExistComboBox.Visible = false;
                checkWhatComboBox.Visible = false;
                editRegexButton.Enabled = false;
                btnAddTestCase.Enabled = false;
                addExceptionButton.Enabled = false;

            }
            else
            {
                searchForTextBox.Enabled = true;

            }

            // Reloading from the rule throws away any exception or test edits staged for the
            // previous rule.
            loadExceptionList();
            fillExceptionListView();

            loadRuleTestList();

            // Cleared only after every control is filled, so later user edits count as changes
            // again.
            shouldNotHandleDirtyForm = false;
        }

        /// <summary>
        /// Checks the edited fields only when isDirty is set. It marks each problem with the error
        /// provider and shows all of them in one message box. Returns false if anything failed.
        /// </summary>
        private bool DataValidation()
        {
            bool valid = true;
            JobRule jobRule = (JobRule)m_Cm.Current;

            // Error lines are appended to this header. It is shown only when valid ends up false.
            string ErrorString = "There are a few errors in this form:" + Environment.NewLine + Environment.NewLine;

            if (isDirty)
            {
                // A disabled filter box is skipped. checkAndSave clears its text, and an empty
                // filter is allowed in that state.
                if (fileFilterComboBox.Enabled && fileFilterComboBox.Text == String.Empty)
                {
                    errorp.SetError(fileFilterComboBox, "File Filter cannot be empty.");
                    ErrorString += "* File Filter cannot be empty." + Environment.NewLine;
                    valid = false;
                }
                else
                {
                    errorp.SetError(fileFilterComboBox, "");
                }

                // Snippet source is written into the rule and compiled here. Any non-warning
                // compiler error blocks the save and is reported with its line number.
                if (jobRule.RuleData is SnippetRule)
                {
                    SnippetRule rule = (SnippetRule)jobRule.RuleData;
                    string appliedSource = rule.SourceCode;
                    rule.SourceCode = searchForTextBox.Text;
                    CompilerResults cr;
                    try
                    {
                        cr = rule.Compile();
                    }
                    finally
                    {
                        rule.SourceCode = appliedSource;
                    }
                    string error = string.Empty;
                    foreach (CompilerError err in cr.Errors)
                    {
                        // Warnings never block saving. Only errors are listed.
                        if (err.IsWarning) continue;

                        error += "Line " + err.Line + ": " + err.ErrorText + Environment.NewLine;
                        ErrorString += "* Line " + err.Line + ": " + err.ErrorText + Environment.NewLine;
                    }

                    if (error.Length > 0)
                    {
                        errorp.SetError(searchForTextBox, error);
                        valid = false;
                    }
                }

                // An empty pattern is an error only for regex and wildcard rules. Snippet source
                // emptiness is left to the compiler check above.
                if (searchForTextBox.Text.Length == 0)
                {
                    if (jobRule.RuleData is RegexRule || jobRule.RuleData is WildcardRule)
                    {
                        errorp.SetError(searchForTextBox, "The regular expression pattern cannot be empty.");
                        ErrorString += "* Search pattern cannot be empty." + Environment.NewLine;
                        valid = false;
                    }
                }

                // The pattern error is cleared only when every check passed, so an error set by
                // the snippet or empty-pattern check stays visible.
                if (valid)
                {
                    errorp.SetError(searchForTextBox, "");
                }
            }

            if (!valid)
                MessageBoxHelper.ShowError(null, ErrorString);

            return valid;
        }

        /// <summary>
        /// Validates, then copies the controls into the current rule and asks the application to
        /// save. A registered copy writes every field and applies the staged exception and test
        /// changes. An unregistered copy writes only the enabled flag. Returns false only when
        /// validation fails.
        /// </summary>
        private bool saveRuleData()
        {
            if (!DataValidation())
                return false;

            JobRule jobRule = (JobRule)m_Cm.Current;

            if (CodeAuditorApplication.Instance.IsRegistered)
            {
                jobRule.IsEnabled = enabledCheckBox.Checked;
                jobRule.RuleData.RuleName = ruleNameTextBox.Text;
                jobRule.RuleData.RuleUrl = ruleUrlTextBox.Text;
                jobRule.RuleData.Notes = notesTextBox.Text;
                jobRule.RuleData.FileFilter = fileFilterComboBox.Text;

                // The updater is stored as "user/machine", taken from the current Windows session.
                string empUpdated = Environment.UserName + "/" + Environment.MachineName;
                jobRule.RuleData.EmpUpdated = empUpdated;
                jobRule.RuleData.DateUpdated = DateTime.Now;

                // The project type is stored by casting the selected index, the reverse of the
                // cast in readRuleData.
                jobRule.RuleData.ProjectType = (ProjectType)cboProjectType.SelectedIndex;

                // For every project type other than these five, language and version are forced
                // back to their first entry. This keeps the stored rule consistent with the
                // disabled combos set in cboProjectType_SelectedIndexChanged. Keep both lists of
                // types in sync.
                if ((ProjectType)cboProjectType.SelectedIndex != ProjectType.All
                    && (ProjectType)cboProjectType.SelectedIndex != ProjectType.AllNet
                    && (ProjectType)cboProjectType.SelectedIndex != ProjectType.WindowsForm
                    && (ProjectType)cboProjectType.SelectedIndex != ProjectType.WebForm
                    && (ProjectType)cboProjectType.SelectedIndex != ProjectType.ASPNetUpgrade)
                {
                    cboProjectLanguage.SelectedIndex = 0;
                    cboProjectVersion.SelectedIndex = 0;
                }

                jobRule.RuleData.ProjectLanguage = (ProjectLanguage)cboProjectLanguage.SelectedIndex;
                jobRule.RuleData.ProjectVersion = (ProjectVersion)cboProjectVersion.SelectedIndex;

                // Only regex-based rules carry the should-exist, search-type and replacement
                // settings. Snippet rules store just their source.
                if (jobRule.RuleData is RegexRule)
                {
                    RegexRule rule = (RegexRule)jobRule.RuleData;
                    rule.SearchString = searchForTextBox.Text;
                    // Index 0 is "Should Exist", so any other selection stores ShouldExist as
                    // false.
                    rule.ShouldExist = (shouldExistComboBox.SelectedIndex == 0);
                    rule.SearchType = (RegexSearchType)checkWhatComboBox.SelectedIndex;
                    rule.ReplaceString = txtReplace.Text;
                    rule.ShouldReplace = chkShouldReplace.Checked;
                }
                else if (jobRule.RuleData is SnippetRule)
                {
                    SnippetRule rule = (SnippetRule)jobRule.RuleData;
                    rule.SourceCode = searchForTextBox.Text;
                }

                // Statistics are zeroed only here, when the save goes through. The flag is then
                // cleared so the next save keeps new counts.
                if (hasResetStatistics)
                {
                    jobRule.RuleData.TotalFileScanned = 0;
                    jobRule.RuleData.TotalTimeTaken = 0;
                    hasResetStatistics = false;
                }


                // Staged exception and test changes are written only on a registered save. The
                // exception reload at the end of saveExceptionList resets its flags.
                saveExceptionList();
                saveRuleTestList();
            }
            else
            {
                jobRule.IsEnabled = enabledCheckBox.Checked;
            }

            // Runs on both branches, so an unregistered enable toggle is saved as well.
            CodeAuditorApplication.Instance.TrySave();


            return true;

        }

        #endregion

        #region databindinghelper

        /// <summary>
        /// Replace existing databinding in the control with a given object
        /// </summary>
        /// <param name="bindings">the binding collection to be manipulated</param>
        /// <param name="propertyName">the name of the control's property to be updated</param>
        /// <param name="dataSource">the new object to use as the data source</param>
        /// <param name="dataMember">the name of the new data source's property to be displayed</param>
        /// <returns>the new binding</returns>
        protected Binding ChangeBinding(ControlBindingsCollection bindings, string propertyName, object dataSource, string dataMember)
        {
            // Binds without format or parse handlers.
            return ChangeBinding(bindings, propertyName, dataSource, dataMember, null, null);
        }

        /// <summary>
        /// Binds with a format handler only, used to display converted values such as the time
        /// total.
        /// </summary>
        protected Binding ChangeBinding(ControlBindingsCollection bindings, string propertyName, object dataSource, string dataMember, ConvertEventHandler cevent)
        {
            return ChangeBinding(bindings, propertyName, dataSource, dataMember, cevent, null);
        }

        /// <summary>
        /// Any existing binding on the same property is removed first. A ControlBindingsCollection
        /// rejects a second binding to one property, so without this DataBind could not be called
        /// again. Returns the binding that was added.
        /// </summary>
        protected Binding ChangeBinding(ControlBindingsCollection bindings, string propertyName, object dataSource, string dataMember, ConvertEventHandler eFormat, ConvertEventHandler eParse)
        {
            Binding b = bindings[propertyName];
            if (b != null)
            {
                bindings.Remove(b);
            }

            b = new Binding(propertyName, dataSource, dataMember);
            if (eFormat != null)
                b.Format += eFormat;

            if (eParse != null)
                b.Parse += eParse;

            bindings.Add(b);
            return b;
        }

        #endregion

        #region Control events

        private void ruleUrlTextBox_TextChanged(object sender, EventArgs e)
        {
            isDirty = true;

            if (ruleUrlTextBox.Text.StartsWith("http://") || ruleUrlTextBox.Text.StartsWith("https://") || ruleUrlTextBox.Text.StartsWith("www."))
            {
                btnOpenUrl.Enabled = true;
            }
            else
            {
                btnOpenUrl.Enabled = false;
            }
        }

        /// <summary>
        /// Rule under the currency position. Valid only after Load has created m_Cm.
        /// </summary>
        protected JobRule CurrentJobRule
        {
            get
            {
                return (JobRule)m_Cm.Current;
            }
        }

        /// <summary>
        /// Rule data of the current job rule. Its runtime type decides which editor the "..."
        /// button opens.
        /// </summary>
        protected Rule CurrentRule
        {
            get
            {
                return this.CurrentJobRule.RuleData;
            }
        }

        /// <summary>
        /// For regex rules, opens the regex wizard on the current pattern and takes its result only
        /// in a registered copy. For snippet rules, writes the source to a temporary file and runs
        /// the external snippet editor on it, disabling this form until that process exits.
        /// </summary>
        private void editRegexButton_Click(object sender, EventArgs e)
        {
            if (this.CurrentRule is RegexRule)
            {
                RegularExpressionWizardForm fRegEx = new RegularExpressionWizardForm(searchForTextBox.Text);
                fRegEx.ShowInTaskbar = false;

                if (fRegEx.ShowDialog() == DialogResult.OK)
                {
                    if (CodeAuditorApplication.Instance.IsRegistered)
                    {
                        searchForTextBox.Text = fRegEx.RegEx;
                    }
                }
            }
            else if (this.CurrentRule is SnippetRule)
            {
                // A non-empty path means an editor is already running for this form, so nothing
                // more is started.
                if (this.snippetFilePath == null || this.snippetFilePath.Length == 0)
                {
                    SnippetRule rule = (SnippetRule)CurrentRule;
                    string ext = "";

                    // The file extension follows the snippet language: ".vb" or ".cs". Any other
                    // language gets no real extension.
                    switch (rule.Language)
                    {
                        case SnippetLanguage.VisualBasic:
                            ext = ".vb";
                            break;

                        case SnippetLanguage.CSharp:
                            ext = ".cs";
                            break;
                    }

                    // A random name in the user's temp folder keeps separate editing sessions from
                    // sharing one file.
                    this.snippetFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                    this.snippetFilePath = Path.ChangeExtension(this.snippetFilePath, ext);

                    File.WriteAllText(this.snippetFilePath, searchForTextBox.Text);
                    string dir = Path.Combine(Application.StartupPath, "SnippetCompiler");
                    string path = Path.Combine(dir, "SnippetCompiler.exe");
                    Process p = new Process();
                    p.StartInfo.FileName = path;
                    // The path is wrapped in quotes so that temp folders containing spaces reach
                    // the editor as one argument.
                    p.StartInfo.Arguments = '"' + this.snippetFilePath + '"';
                    p.StartInfo.WorkingDirectory = dir;
                    // EnableRaisingEvents must be true, or the Exited handler never runs and the
                    // form would stay disabled.
                    p.EnableRaisingEvents = true;
                    p.Exited += new EventHandler(snippetCompilerProcess_Exited);
                    this.Enabled = false;
                    p.Start();
                }
            }
        }

        /// <summary>
        /// Runs when the snippet editor exits. It reads the edited file back into the pattern box
        /// (registered copies only), clears the path so the editor can be launched again, and
        /// re-enables the form.
        /// </summary>
        private void snippetCompilerProcess_Exited(object sender, EventArgs e)
        {
            // Exited is raised off the UI thread, so the handler re-enters itself through Invoke
            // before touching any control.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(snippetCompilerProcess_Exited), sender, e);
                return;
            }

            if (CodeAuditorApplication.Instance.IsRegistered)
            {
                searchForTextBox.Text = File.ReadAllText(this.snippetFilePath);
            }

            File.Delete(this.snippetFilePath);
            Process finishedProcess = sender as Process;
            if (finishedProcess != null)
            {
                finishedProcess.Dispose();
            }

            this.snippetFilePath = String.Empty;

            this.Enabled = true;
            this.Activate();
        }

        /// <summary>
        /// Opens the HTML validation options dialog modally over this form. Nothing from it is read
        /// back here.
        /// </summary>
        private void validateHtmlOptionsButton_Click(object sender, EventArgs e)
        {
            Form04RulesValidateHTMLForm fValidateHTML = new Form04RulesValidateHTMLForm();
            fValidateHTML.ShowInTaskbar = false;
            fValidateHTML.ShowDialog(this);
        }

        /// <summary>
        /// When the pattern box loses focus, tries to compile its text as a Regex. If that fails,
        /// the user is asked whether to fix it. Yes cancels the focus change and shows an error
        /// icon; No lets the invalid pattern stand. An empty box is always accepted.
        /// </summary>
        private void searchForTextBox_Validating(object sender, CancelEventArgs e)
        {
            errorp.SetError(searchForTextBox, string.Empty);

            if (searchForTextBox.Text.Length == 0)
                return;

            try
            {
                new Regex(GetSearchRegexPattern());
            }
            catch (ArgumentException)
            {
                if (MessageBox.Show(this, string.Format("The regular expression pattern is invalid.{0}{1}{0}{0}Do you want to correct it?", Environment.NewLine, searchForTextBox.Text),
                   Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                   MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    errorp.SetError(searchForTextBox, "The regular expression pattern is invalid.");
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The file filter applies to every search type except the one at index 2. When disabled,
        /// checkAndSave clears the filter text before saving.
        /// </summary>
        private void checkWhatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            fileFilterComboBox.Enabled = (checkWhatComboBox.SelectedIndex != 2);
        }

        /// <summary>
        /// Asks for confirmation, then shows zeros and sets hasResetStatistics. The stored counters
        /// change only when the rule is saved, and Apply is enabled so that can happen.
        /// </summary>
        private void resetStatisticsButton_Click(object sender, EventArgs e)
        {
            string message = "This will reset the statistic for this rule back to zero. " + Environment.NewLine +
                             "Do you want to continue?";

            if (MessageBox.Show(this, message, Application.ProductName + " " + new Version(Application.ProductVersion).ToString(2),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                totalFileScannedTextBox.Text = "0";
                totalTimeTakenTextBox.Text = "00:00:00 (hh:mm:ss)";
                hasResetStatistics = true;
                applyButton.Enabled = true;
            }
        }

        #endregion

        #region rule exception

        /// <summary>
        /// Rebuilds the working exception list from the rule's stored exceptions, with all flags
        /// cleared. Staged edits are lost, which is why saveExceptionList calls it only after
        /// applying them.
        /// </summary>
        private void loadExceptionList()
        {
            ruleExceptionsList.Clear();
            JobRule currentRule = (JobRule)m_Cm.Current;
            tempRuleException ex;

            foreach (RuleException exception in currentRule.RuleData.Exceptions)
            {
                ex = new tempRuleException();
                ex.CanSearchIn = exception.CanSearchIn;
                ex.ExceptionId = exception.ExceptionId;
                ex.ExceptionName = exception.ExceptionName;
                ex.SearchString = exception.SearchString;
                ex.ShouldExist = exception.ShouldExist;
                ruleExceptionsList.Add(ex);
            }
        }

        /// <summary>
        /// Lists the name of every working exception not marked deleted. The row order therefore
        /// matches the non-deleted prefix of ruleExceptionsList.
        /// </summary>
        private void fillExceptionListView()
        {
            this.exceptionListView.Items.Clear();
            foreach (tempRuleException exception in ruleExceptionsList)
            {
                if (!exception.IsDeleted)
                {
                    this.exceptionListView.Items.Add(exception.ExceptionName);
                }
            }
        }

        /// <summary>
        /// Applies the staged exceptions to the rule in three passes: first modified entries, found
        /// by ExceptionId, then deletions, then creation of new entries. It then reloads the
        /// working list so the new entries pick up their stored ids.
        /// </summary>
        private void saveExceptionList()
        {
            JobRule currentRule = (JobRule)m_Cm.Current;
            RuleException ex;

            foreach (tempRuleException exception in ruleExceptionsList)
            {
                // Modified entries overwrite every stored exception whose id matches. Name, search
                // string, scope and should-exist are all copied.
                if (exception.IsModified)
                {
                    foreach (RuleException modifiedException in currentRule.RuleData.Exceptions)
                    {
                        if (modifiedException.ExceptionId == exception.ExceptionId)
                        {
                            modifiedException.CanSearchIn = exception.CanSearchIn;
                            modifiedException.ExceptionName = exception.ExceptionName;
                            modifiedException.SearchString = exception.SearchString;
                            modifiedException.ShouldExist = exception.ShouldExist;
                        }
                    }
                }
            }

            // Deletion markers carry only an id. Every stored exception with that id has Delete
            // called on it.
            foreach (tempRuleException exception in ruleExceptionsList)
            {
                if (exception.IsDeleted)
                {
                    foreach (RuleException deletedException in currentRule.RuleData.Exceptions)
                    {
                        if (deletedException.ExceptionId == exception.ExceptionId)
                        {
                            deletedException.Delete();
                        }
                    }
                }
            }

            // New exceptions are created only after the update and delete passes, so their default
            // id of zero is never used to match anything in those passes.
            foreach (tempRuleException exception in ruleExceptionsList)
            {
                if (exception.IsNew)
                {
                    ex = RuleException.CreateNew(currentRule.RuleData);
                    ex.CanSearchIn = exception.CanSearchIn;
                    ex.ExceptionName = exception.ExceptionName;
                    ex.SearchString = exception.SearchString;
                    ex.ShouldExist = exception.ShouldExist;
                }
            }

            loadExceptionList();
        }

        /// <summary>
        /// Double-clicking a row opens the same editor as the Edit button.
        /// </summary>
        private void exceptionListView_DoubleClick(object sender, EventArgs e)
        {
            editException();
        }

        /// <summary>
        /// Edit and Delete apply only to a selected exception, so they follow the selection.
        /// </summary>
        private void exceptionListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.exceptionListView.SelectedItems.Count != 0)
            {
                this.editExceptionButton.Enabled = true;
                this.deleteExceptionButton.Enabled = true;
            }
            else
            {
                this.editExceptionButton.Enabled = false;
                this.deleteExceptionButton.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the exception editor in add mode. On OK it stages a new working entry, adds its
        /// row and enables Apply. Cancel changes nothing.
        /// </summary>
        private void addExceptionButton_Click(object sender, EventArgs e)
        {
            using (Form04RulesEditExceptionForm fEditException = new Form04RulesEditExceptionForm(ExceptionFormUse.AddException))
            {

                fEditException.ShowInTaskbar = false;
                fEditException.ShowDialog(this);
                if (fEditException.DialogResult == DialogResult.OK)
                {
                    isDirty = true;
                    tempRuleException newEx = new tempRuleException();
                    newEx.CanSearchIn = fEditException.CanSearchIn;
                    newEx.ExceptionName = fEditException.ExceptionName;
                    newEx.SearchString = fEditException.SearchString;
                    newEx.ShouldExist = fEditException.ShouldExist;
                    newEx.IsNew = true;

                    // The entry is inserted at the current row count rather than appended. This
                    // places it before any trailing deletion markers, so row index and list index
                    // stay aligned.
                    this.ruleExceptionsList.Insert(this.exceptionListView.Items.Count, newEx);
                    this.exceptionListView.Items.Add(fEditException.ExceptionName);
                    applyButton.Enabled = true;
                }
            }


        }

        private void editExceptionButton_Click(object sender, EventArgs e)
        {
            editException();
        }

        /// <summary>
        /// Opens the selected exception in the editor. On OK it replaces the working entry with a
        /// copy flagged as modified that keeps the original id. Does nothing when no row is
        /// selected.
        /// </summary>
        private void editException()
        {
            if (this.exceptionListView.SelectedItems.Count == 0)
            {
                return;
            }

            using (Form04RulesEditExceptionForm fEditException = new Form04RulesEditExceptionForm(ExceptionFormUse.EditException))
            {
                // The selected row's index picks the working entry, relying on rows matching the
                // non-deleted prefix of the list.
                tempRuleException re = (tempRuleException)ruleExceptionsList[this.exceptionListView.SelectedItems[0].Index];

                fEditException.CanSearchIn = re.CanSearchIn;
                fEditException.ExceptionName = re.ExceptionName;
                fEditException.SearchString = re.SearchString;
                fEditException.ShouldExist = re.ShouldExist;

                fEditException.ShowInTaskbar = false;
                fEditException.ShowDialog(this);
                if (fEditException.DialogResult == DialogResult.OK)
                {
                    isDirty = true;
                    tempRuleException newEx = new tempRuleException();

                    newEx.ExceptionId = re.ExceptionId;
                    newEx.CanSearchIn = fEditException.CanSearchIn;
                    newEx.ExceptionName = fEditException.ExceptionName;
                    newEx.SearchString = fEditException.SearchString;
                    newEx.ShouldExist = fEditException.ShouldExist;
                    newEx.IsNew = re.IsNew;
                    newEx.IsModified = !re.IsNew;


                    // The new copy is inserted at the row's index, which pushes the old entry down
                    // by one. Remove then drops the old value, so the list length and alignment
                    // are unchanged.
                    this.exceptionListView.SelectedItems[0].Text = newEx.ExceptionName;
                    ruleExceptionsList.Insert(this.exceptionListView.SelectedItems[0].Index, newEx);
                    ruleExceptionsList.Remove(re);
                    applyButton.Enabled = true;
                }
            }


        }

        /// <summary>
        /// Replaces the selected working entry with a deletion marker that holds only its id, then
        /// rebuilds the row list. The marker is appended at the end, so the remaining rows stay
        /// aligned with the list.
        /// </summary>
        private void deleteExceptionButton_Click(object sender, EventArgs e)
        {
            if (this.exceptionListView.SelectedItems.Count == 0)
            {
                return;
            }

            tempRuleException re = (tempRuleException)ruleExceptionsList[this.exceptionListView.SelectedItems[0].Index];

            tempRuleException newEx = new tempRuleException();
            newEx.ExceptionId = re.ExceptionId;
            newEx.IsDeleted = true;
            ruleExceptionsList.Add(newEx);

            ruleExceptionsList.Remove(re);

            fillExceptionListView();

            this.editExceptionButton.Enabled = false;
            this.deleteExceptionButton.Enabled = false;
            applyButton.Enabled = true;
            isDirty = true;
        }

        #endregion

        #region Navigation
        /// <summary>
        /// Controlls Shows and hides Back and Next buttons
        /// </summary>
        private void controlBackNextButtons()
        {
            // Back and Next are both disabled when there is only one rule, or while Apply shows
            // unsaved changes. Otherwise they are enabled by position. For example, with 5 rules,
            // position 0 disables only Back and position 4 disables only Next.
            if (jobRules.Count == 1 || applyButton.Enabled)
            {
                this.backButton.Enabled = false;
                this.nextButton.Enabled = false;
                return;
            }

            if (m_Cm.Position == 0)
            {
                this.backButton.Enabled = false;
            }
            else
            {
                this.backButton.Enabled = true;
            }

            if (m_Cm.Position == jobRules.Count - 1)
            {
                this.nextButton.Enabled = false;
            }
            else
            {
                this.nextButton.Enabled = true;
            }
        }

        /// <summary>
        /// Moves to the previous rule. Apply is disabled before controlBackNextButtons runs so
        /// navigation is re-enabled. The tests are marked for a fresh run, the rule is read, and
        /// the owner highlights the same index. This path always discards unsaved edits, which is
        /// why Back and Next are disabled while Apply is on.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            m_Cm.Position--;
            this.applyButton.Enabled = false;
            controlBackNextButtons();
            this.isTestTabActivated = false;
            JobRules_PositionChanged();
            ((Form04RulesForm)this.Owner).FocusOnRuleByIndex(m_Cm.Position);
        }

        /// <summary>
        /// Same as Back, moving one position forward.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            m_Cm.Position++;
            this.applyButton.Enabled = false;
            controlBackNextButtons();
            this.isTestTabActivated = false;
            JobRules_PositionChanged();
            ((Form04RulesForm)this.Owner).FocusOnRuleByIndex(m_Cm.Position);
        }

        #endregion

        #region Save

        /// <summary>
        /// Save sequence used by Apply and OK, in this order: check the file filter (or clear it if
        /// disabled), rerun the enabled test cases against the edited pattern, then write the rule.
        /// Any failure returns false and leaves Apply enabled. Success clears isDirty and disables
        /// Apply, which also re-enables navigation.
        /// </summary>
        private bool checkAndSave()
        {
            if (fileFilterComboBox.Enabled)
            {
                if (!checkFileFilter())
                {
                    return false;
                }
            }
            else
            {
                // A disabled filter is saved as an empty string, not as whatever text it held
                // before.
                fileFilterComboBox.Text = string.Empty;
            }

            // Any enabled failing test blocks the save, even when the tests were never refreshed
            // on screen.
            if (!RefreshTestCases())
            {
                MessageBoxHelper.ShowWarning(
                    this,
                    "One or more test cases failed." + Environment.NewLine +
                    @"Please fix the regular expression or test cases." + Environment.NewLine +
                    Environment.NewLine +
                    "Your changes have not been saved.");
                return false;

            }

            if (!saveRuleData())
            {
                return false;
            }


            isDirty = false;
            this.applyButton.Enabled = false;
            return true;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            checkAndSave();
        }

        /// <summary>
        /// Controlls Shows and hides Back and Next buttons when Apply button enabled changes
        /// </summary>
        private void btnApply_EnabledChanged(object sender, EventArgs e)
        {
            controlBackNextButtons();
        }

        /// <summary>
        /// Saves first only when Apply is enabled. If that save fails, the dialog stays open so the
        /// user can fix the problem.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool closeForm = true;

            if (applyButton.Enabled)
            {
                closeForm = checkAndSave();
            }

            if (closeForm)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without writing any staged changes. Changes already written by Apply stay in the
        /// rule.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region form control events

        /// <summary>
        /// In an unregistered copy, retitles the dialog and makes every editing control read-only
        /// or disabled. The enabled check box stays usable. It must run after anything that
        /// re-enables controls, so both Load and the enabled-box handler call it last.
        /// </summary>
        private void disableEditIfTrial()
        {
            if (!CodeAuditorApplication.Instance.IsRegistered)
            {
                this.Text = "View Rule - CYVETO Code Auditor";
                ruleNameTextBox.ReadOnly = true;
                cboRuleType.Enabled = false;
                ruleUrlTextBox.ReadOnly = true;
                notesTextBox.ReadOnly = true;

                cboProjectType.Enabled = false;
                cboProjectLanguage.Enabled = false;
                cboProjectVersion.Enabled = false;

                fileFilterComboBox.Enabled = false;
                searchForTextBox.ReadOnly = true;
                shouldExistComboBox.Enabled = false;

                checkWhatComboBox.Enabled = false;

                chkShouldReplace.Enabled = false;
                txtReplace.ReadOnly = true;

                exceptionListView.Enabled = false;
                addExceptionButton.Enabled = false;
                editExceptionButton.Enabled = false;
                deleteExceptionButton.Enabled = false;
            }
        }

        /// <summary>
        /// Adds the two-part version to the title, fixes the minimum size to the designer size,
        /// binds the rule list and gets its CurrencyManager. If a position was given, it reads that
        /// rule. Only after that are the dirty-tracking handlers attached and the trial
        /// restrictions applied.
        /// </summary>
        private void Form04RulesEditRuleForm_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " " + new Version(Application.ProductVersion).ToString(2);
            this.MinimumSize = this.Size;

            lblTotalTimeTaken.Text = "Total Time Taken:";
            DataBind();
            // BindingContext hands back the same manager the DataBind bindings use, because both
            // look up the same list object. Moving Position therefore updates the bound boxes as
            // well.
            m_Cm = this.BindingContext[jobRules] as CurrencyManager;

            if (jobRulePosition != -1)
            {
                m_Cm.Position = jobRulePosition;
                readRuleData();
                controlBackNextButtons();
            }

            // Attached after the first read, so filling the first rule can never enable Apply.
            // Later reads rely on shouldNotHandleDirtyForm instead.
            dirtyFormEventHandler();

            disableEditIfTrial();

            // Called directly to show the icon for the loaded rule type. The handler reads only
            // the combo box, so null arguments are fine.
            cboRuleType_SelectedIndexChanged(null, null);

            // When an editable, non-empty replacement exists, the dialog opens on the Replace tab
            // with the cursor in it.
            if (txtReplace.Enabled && !txtReplace.ReadOnly && txtReplace.Text != string.Empty)
            {
                this.ruleTabControl.SelectTab("tabReplace");
                this.txtReplace.Focus();
            }
        }

        /// <summary>
        /// Routes every editable field's change event to dirtyForm, alongside the handlers the
        /// designer already attached. Load calls it only once, so each control gets a single
        /// subscription.
        /// </summary>
        private void dirtyFormEventHandler()
        {
            this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.dirtyForm);
            this.ruleNameTextBox.TextChanged += new System.EventHandler(this.dirtyForm);
            this.ruleUrlTextBox.TextChanged += new System.EventHandler(this.dirtyForm);
            this.notesTextBox.TextChanged += new System.EventHandler(this.dirtyForm);
            this.searchForTextBox.TextChanged += new System.EventHandler(this.dirtyForm);
            this.cboProjectType.SelectedIndexChanged += new System.EventHandler(this.dirtyForm);
            this.cboProjectLanguage.SelectedIndexChanged += new System.EventHandler(this.dirtyForm);
            this.cboProjectVersion.SelectedIndexChanged += new System.EventHandler(this.dirtyForm);
            this.fileFilterComboBox.TextChanged += new System.EventHandler(this.dirtyForm);
            this.shouldExistComboBox.SelectedIndexChanged += new System.EventHandler(this.dirtyForm);
            this.checkWhatComboBox.SelectedIndexChanged += new System.EventHandler(this.dirtyForm);
            this.txtReplace.TextChanged += new System.EventHandler(this.dirtyForm);
            this.chkShouldReplace.CheckedChanged += new System.EventHandler(this.dirtyForm);

        }



        /// <summary>
        /// Enables Apply for a user edit. Events raised while a rule is being loaded are ignored.
        /// </summary>
        private void dirtyForm(object sender, EventArgs e)
        {
            if (shouldNotHandleDirtyForm)
            {
                return;
            }

            Control c = sender as Control;

            // Until the Search tab has been shown, events from its controls do not count as edits.
            if (c == fileFilterComboBox || c == shouldExistComboBox || c == searchForTextBox || c == checkWhatComboBox)
            {
                if (!isSecondTabActived)
                {
                    return;
                }
            }

            applyButton.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Remembers when the Search tab has been seen. On the first visit to the Test Cases tab
        /// for each rule, runs all enabled tests, enables Edit and Delete if the rule has stored
        /// tests, and selects the first row.
        /// </summary>
        private void ruleTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ruleTabControl.SelectedTab == this.tabSearch)
            {
                this.isSecondTabActived = true;
            }

            if (ruleTabControl.SelectedTab == this.tabTestCase)
            {
                if (!this.isTestTabActivated)
                {
                    // PerformClick goes through the Refresh handler, so this refresh behaves
                    // exactly like the user pressing Refresh.
                    this.btnRefreshTestCases.PerformClick();
                    this.isTestTabActivated = true;

                    JobRule currentRule = (JobRule)m_Cm.Current;
                    // The count comes from stored tests, not from the list view, so staged
                    // additions do not affect it.
                    int count = RuleTest.GetRuleTestList(currentRule.RuleData.RuleRow).Length;
                    this.btnEditTestCase.Enabled = count != 0;
                    this.btnDeleteTestCase.Enabled = count != 0;
                    if (count != 0)
                    {
                        this.lstTest.Items[0].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called directly by Back and Next rather than by a currency event. It reads the new rule
        /// and disables Apply last.
        /// </summary>
        private void JobRules_PositionChanged()
        {
            readRuleData();
            applyButton.Enabled = false;
        }

        private void searchForTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole pattern in the multiline search box.
            if (e.Control && e.KeyCode == Keys.A)
            {
                searchForTextBox.SelectAll();
            }
        }

        /// <summary>
        /// Splits the filter on semicolons and commas, dropping empty pieces. For example,
        /// "*.cs;;*.vb," gives "*.cs" and "*.vb", while ";" gives nothing and is rejected with
        /// focus moved back to the box. If any piece trims to "*.*", the user's answer decides the
        /// result at once.
        /// </summary>
        private bool checkFileFilter()
        {
            string[] strings = fileFilterComboBox.Text.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);

            if (strings.Length == 0)
            {
                MessageBoxHelper.ShowError(this, "The file filter cannot be empty.");
                fileFilterComboBox.Focus();
                return false;
            }

            foreach (string fileFilter in strings)
            {
                if (fileFilter.Trim() == "*.*")
                {
                    if (MessageBoxHelper.ShowQuestion(this,
                                                      "The file filter contains *.*, this rule will run on all files (including non-text files, eg: *.exe and *.dll), and it can be very slow." + Environment.NewLine +
                                                      "Do you want to continue saving this rule?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The condition assigns Checked to both the replace box and its note, then branches on
        /// that value. The empty-replacement hint shows only when replacing is on and the text is
        /// empty.
        /// </summary>
        private void chkShouldReplace_CheckedChanged(object sender, EventArgs e)
        {
            if (txtReplace.Enabled = label7.Enabled = chkShouldReplace.Checked)
            {
                if (txtReplace.Text == string.Empty)
                {
                    lblEmptyString.Visible = true;
                }
                else
                {
                    lblEmptyString.Visible = false;
                }
            }
            else
            {
                lblEmptyString.Visible = false;
            }
        }

        /// <summary>
        /// Marks the form dirty and shows the empty-replacement hint whenever the replacement text
        /// is empty.
        /// </summary>
        private void txtReplace_TextChanged(object sender, EventArgs e)
        {
            this.isDirty = true;

            if (txtReplace.Text == string.Empty)
            {
                lblEmptyString.Visible = true;
            }
            else
            {
                lblEmptyString.Visible = false;
            }
        }

        #region Test

        /// <summary>
        /// Rebuilds the test list from the rule's stored tests. This also clears the designer's
        /// placeholder item. Each row holds a blank status column, name, content and expected
        /// result, and its Tag holds a TestCaseItem with no flags set.
        /// </summary>
        private void loadRuleTestList()
        {
            this.lstTest.Items.Clear();
            JobRule currentRule = (JobRule)m_Cm.Current;
            TestCaseItem tci;
            ListViewItem lvi;
            foreach (RuleTest t in RuleTest.GetRuleTestList(currentRule.RuleData.RuleRow))
            {
                tci = new TestCaseItem();
                tci.TestCaseName = t.TestCaseName;
                tci.TestCase = t.TestCase;
                tci.ShouldPass = t.ShouldPass;
                tci.RuleTestID = t.RuleTestID;
                lvi = new ListViewItem(new string[] { 
                                                   string.Empty,
                                                   t.TestCaseName,
                                                   t.TestCase,
                                                   t.ShouldPass.ToString()
                                                  });
                // Checked is set before the item joins the list, so no ItemCheck event fires while
                // loading.
                lvi.Checked = t.Enabled;
                this.lstTest.Items.Add(lvi);
                lvi.Tag = tci;
            }
        }

        /// <summary>
        /// Writes the staged test cases to storage. New rows create stored tests, and modified rows
        /// update the stored test with the same id, including the enabled state from the check box.
        /// Both flags are then cleared in the row's Tag. Finally, recorded deletions are removed by
        /// id.
        /// </summary>
        private void saveRuleTestList()
        {
            JobRule currentRule = (JobRule)m_Cm.Current;
            RuleTest[] testArr = RuleTest.GetRuleTestList(currentRule.RuleData.RuleRow);
            TestCaseItem tci;
            RuleTest item;
            foreach (ListViewItem litem in this.lstTest.Items)
            {
                tci = (TestCaseItem)litem.Tag;
                if (tci.isNew)
                {
                    item = RuleTest.CreateNew(currentRule.RuleData);
                    item.ShouldPass = tci.ShouldPass;
                    item.TestCase = tci.TestCase;
                    item.TestCaseName = tci.TestCaseName;
                    item.Enabled = litem.Checked;
                    tci.RuleTestID = item.RuleTestID;
                }
                if (tci.isModified)
                {
                    foreach (RuleTest tt in testArr)
                    {
                        if (tt.RuleTestID == tci.RuleTestID)
                        {
                            tt.ShouldPass = tci.ShouldPass;
                            tt.TestCase = tci.TestCase;
                            tt.TestCaseName = tci.TestCaseName;
                            tt.Enabled = litem.Checked;
                        }
                    }
                }
                // The struct copy is changed locally, so it must be written back to the Tag or the
                // flags would stay set.
                if (tci.isNew || tci.isModified)
                {
                    tci.isNew = false;
                    tci.isModified = false;
                    litem.Tag = tci;
                }
            }
            foreach (TestCaseItem i in this.deletedTestCase)
            {
                foreach (RuleTest t in RuleTest.GetRuleTestList(currentRule.RuleData.RuleRow))
                {
                    // Only the first stored test with a matching id is deleted.
                    if (t != null && t.RuleTestID == i.RuleTestID)
                    {
                        t.Delete();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs every checked test against the edited pattern and returns false if any fails.
        /// Unchecked rows are rebuilt without a status image and greyed out, and they never affect
        /// the result.
        /// </summary>
        private bool RefreshTestCases()
        {
            bool allTestPassed = true;
            foreach (ListViewItem litem in lstTest.Items)
            {
                if (!litem.Checked)
                {
                    TestCaseItem c = (TestCaseItem)litem.Tag;
                    int index = litem.Index;
                    // Unchecked rows are replaced with fresh items, which drops any old pass or
                    // fail image but keeps the Tag.
                    lstTest.Items[index] = new ListViewItem(
                                                        new string[] { 
                                                                       string.Empty,
                                                                       c.TestCaseName,
                                                                       c.TestCase,
                                                                       c.ShouldPass.ToString()});
                    lstTest.Items[index].Tag = c;
                    lstTest.Items[index].ForeColor = Color.DarkGray;
                }
                else
                {
                    TestCaseItem t = (TestCaseItem)litem.Tag;
                    // Index 0 ("Should Exist") maps to isMatch true. Any other selection maps to
                    // false.
                    int shouldExist = (shouldExistComboBox.SelectedIndex != 0 ? 0 : 1);
                    bool isMatch = (shouldExist == 1 ? true : false);
                    bool testResult = RegexCommon.testRegex(t.TestCase, GetSearchRegexPattern());

                    // Image 0 means the outcome matched expectations and image 1 means it did not.
                    // With "Should Exist" and ShouldPass true, a found match gives 0. With "Should
                    // Not Exist", the same case gives 0 only when nothing matches. ShouldPass
                    // false inverts both.
                    litem.ImageIndex = (t.ShouldPass ^ (isMatch ^ testResult) ? 0 : 1);
                    if (litem.ImageIndex == 1) allTestPassed = false;
                    litem.ForeColor = SystemColors.WindowText;
                }
            }
            return allTestPassed;
        }

        private void btnRefreshTestCases_Click(object sender, EventArgs e)
        {
            RefreshTestCases();
        }

        /// <summary>
        /// Opens the test editor seeded with the current search pattern. Any result other than
        /// Cancel stages a new, checked test case at the end of the list and selects it.
        /// </summary>
        private void btnAddTestCase_Click(object sender, EventArgs e)
        {
            using (TestSampleForm mdlg = new TestSampleForm(GetSearchRegexPattern()))
            {
                mdlg.ShowInTaskbar = false;
                mdlg.ShowDialog(this);
                if (mdlg.DialogResult != DialogResult.Cancel)
                {
                    isDirty = true;
                    TestCaseItem tci = new TestCaseItem();
                    tci.TestCase = mdlg.txtExample.Text;
                    tci.TestCaseName = mdlg.txtCaseName.Text;
                    tci.ShouldPass = mdlg.shouldPass;
                    tci.isNew = true;

                    ListViewItem lvi = new ListViewItem(new string[] { 
                                                  string.Empty,
                                                  tci.TestCaseName,
                                                  tci.TestCase,
                                                  tci.ShouldPass.ToString()});

                    // Checked is set before the item is added, so adding it raises no ItemCheck
                    // event.
                    lvi.Checked = true;
                    lvi.Tag = tci;

                    lstTest.Items.Add(lvi);

                    applyButton.Enabled = true;
                    
                    btnEditTestCase.Enabled = true;
                    btnDeleteTestCase.Enabled = true;

                    lstTest.Items[lstTest.Items.Count - 1].Selected = true;
                    lstTest.Items[lstTest.Items.Count - 1].EnsureVisible();
                }
            }
        }

        private void btnEditTestCase_Click(object sender, EventArgs e)
        {
            editTestCase();
        }

        /// <summary>
        /// Returns the pattern that tests run against. Wildcard text is converted with
        /// WildcardRule.FormatRegexPattern, and any other text is returned unchanged.
        /// </summary>
        private string GetSearchRegexPattern()
        {
            string search = this.searchForTextBox.Text;
            JobRule cj = (JobRule)m_Cm.Current;
            if (cj.RuleData is WildcardRule)
            {
                search = WildcardRule.FormatRegexPattern(search);
            }

            return search;
        }

        /// <summary>
        /// Edits the selected test case in the test editor. Stored cases become modified, while new
        /// ones stay new and are later created with the edited values. The row is rebuilt with its
        /// old check state and colour restored, and its status image is cleared until the next
        /// refresh.
        /// </summary>
        private void editTestCase()
        {
            ListView.SelectedIndexCollection sic = this.lstTest.SelectedIndices;
            if (sic.Count > 0)
            {
                int sIndex = sic[0];
                TestCaseItem tci = (TestCaseItem)lstTest.Items[sIndex].Tag;
                using (TestSampleForm mdlg = new TestSampleForm(GetSearchRegexPattern()))
                {
                    mdlg.txtExample.Text = tci.TestCase;
                    mdlg.txtCaseName.Text = tci.TestCaseName;
                    mdlg.shouldPass = tci.ShouldPass;
                    mdlg.ShowInTaskbar = false;
                    mdlg.ShowDialog(this);
                    if (mdlg.DialogResult != DialogResult.Cancel)
                    {
                        isDirty = true;
                        tci.TestCase = mdlg.txtExample.Text;
                        tci.TestCaseName = mdlg.txtCaseName.Text;
                        tci.ShouldPass = mdlg.shouldPass;
                        // Stored cases need an update. New ones need no flag, because saving
                        // creates them with the current values.
                        if (!tci.isNew) tci.isModified = true;

                        bool oldChecked = lstTest.Items[sIndex].Checked;
                        Color oldForeColor = lstTest.Items[sIndex].ForeColor;
                        lstTest.Items[sIndex] = new ListViewItem(
                                                new string[] { 
                                                               string.Empty,
                                                               tci.TestCaseName,
                                                               tci.TestCase,
                                                               tci.ShouldPass.ToString()});
                        lstTest.Items[sIndex].Tag = tci;
                        // Restoring Checked on a row already in the list can raise ItemCheck. That
                        // handler then marks the row modified and enables Apply, which is
                        // consistent with the edit just made.
                        lstTest.Items[sIndex].Checked = oldChecked;
                        lstTest.Items[sIndex].ForeColor = oldForeColor;
                        applyButton.Enabled = true;
                    }
                }
                lstTest.Items[sIndex].Selected = true;
                lstTest.Items[sIndex].EnsureVisible();
            }
        }

        /// <summary>
        /// Removes the selected test row. Its id is kept for deletion only if it came from storage.
        /// Selection moves to the first row, and Edit and Delete are disabled when the list is
        /// empty.
        /// </summary>
        private void btnDeleteTestCase_Click(object sender, EventArgs e)
        {
            ListView.SelectedIndexCollection sic = this.lstTest.SelectedIndices;
            if (sic.Count > 0)
            {
                int sIndex = sic[0];
                TestCaseItem tci = (TestCaseItem)lstTest.Items[sIndex].Tag;
                if (!tci.isNew)
                {
                    deletedTestCase.Add(tci);
                }
                lstTest.Items.RemoveAt(sIndex);

                applyButton.Enabled = true;
                isDirty = true;

                if (lstTest.Items.Count > 0)
                {
                    lstTest.Items[0].Selected = true;
                }

                btnEditTestCase.Enabled = lstTest.Items.Count != 0;
                btnDeleteTestCase.Enabled = lstTest.Items.Count != 0;
            }
        }

        #endregion

        /// <summary>
        /// Shows or clears the empty-filter icon when focus leaves the box. It never cancels the
        /// focus change. Blocking is left to the save checks.
        /// </summary>
        private void fileFilterComboBox_Validating(object sender, CancelEventArgs e)
        {
            if (fileFilterComboBox.Enabled && fileFilterComboBox.Text == String.Empty)
            {
                errorp.SetError(fileFilterComboBox, "File Filter cannot be empty.");
                return;
            }
            else
            {
                errorp.SetError(fileFilterComboBox, "");
            }
        }

        /// <summary>
        /// Typing in the notes counts as an edit for DataValidation.
        /// </summary>
        private void notesTextBox_TextChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }

        /// <summary>
        /// Filter edits count as changes, so DataValidation checks the filter.
        /// </summary>
        private void fileFilterComboBox_TextChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }


        /// <summary>
        /// Pattern edits count as changes, so DataValidation checks the pattern.
        /// </summary>
        private void searchForTextBox_TextChanged(object sender, EventArgs e)
        {
            this.isDirty = true;
        }

        private void lstTest_DoubleClick(object sender, EventArgs e)
        {
            editTestCase();
        }

        /// <summary>
        /// Records a left double-click so the check toggle it causes can be undone in
        /// lstTest_ItemCheck.
        /// </summary>
        private void lstTest_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks >= 2)
                {
                    isDoubleClick = true;
                }
            }
        }

        /// <summary>
        /// Any check change counts as an edit for DataValidation.
        /// </summary>
        private void lstTest_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            this.isDirty = true;
        }

        /// <summary>
        /// Runs before a row's check state changes. After a double-click, it restores the old state
        /// and Apply. Once the test tab is active, it marks stored cases modified and enables
        /// Apply. It always greys disabled rows and restores normal colour for enabled ones.
        /// </summary>
        private void lstTest_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (isDoubleClick)
            {
                bool currentEnable = applyButton.Enabled;
                // Setting NewValue back to CurrentValue cancels the toggle the double-click
                // caused.
                e.NewValue = e.CurrentValue;
                isDoubleClick = false;
                applyButton.Enabled = currentEnable;
                return;
            }

            // Only after the test tab has been activated do check changes mark stored cases
            // modified. This keeps list loading from flagging anything.
            if (this.isTestTabActivated)
            {
                TestCaseItem tci = (TestCaseItem)lstTest.Items[e.Index].Tag;
                if (!tci.isNew)
                {
                    tci.isModified = true;
                    lstTest.Items[e.Index].Tag = tci;
                }
            }
            if (e.NewValue == CheckState.Checked)
            {
                lstTest.Items[e.Index].ForeColor = SystemColors.WindowText;
            }
            else
            {
                lstTest.Items[e.Index].ForeColor = Color.DarkGray;
            }


            if (isTestTabActivated)
            {
                applyButton.Enabled = true;
            }
        }

        /// <summary>
        /// Clicking the hint puts the cursor in the replacement box.
        /// </summary>
        private void lblEmptyString_Click(object sender, EventArgs e)
        {
            this.txtReplace.Focus();
        }

        /// <summary>
        /// Replacing is available only in "Should Not Exist" mode (index 1). Switching modes
        /// recomputes the check box and text box, and shows the empty hint when the text is empty
        /// and editable.
        /// </summary>
        private void shouldExistComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.shouldTriggerComboBoxEvent)
            {
                chkShouldReplace.Enabled = shouldExistComboBox.SelectedIndex == 1;
                txtReplace.Enabled = chkShouldReplace.Checked && shouldExistComboBox.SelectedIndex == 1;

                if (string.IsNullOrEmpty(txtReplace.Text))
                {
                    lblEmptyString.Visible = txtReplace.Enabled;
                }
            }
        }

        /// <summary>
        /// Language and version apply only to these five project types. Any other type disables
        /// both combos, matching the reset in saveRuleData.
        /// </summary>
        private void cboProjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((ProjectType)cboProjectType.SelectedIndex == ProjectType.All
                || (ProjectType)cboProjectType.SelectedIndex == ProjectType.AllNet
                || (ProjectType)cboProjectType.SelectedIndex == ProjectType.WindowsForm
                || (ProjectType)cboProjectType.SelectedIndex == ProjectType.WebForm
                || (ProjectType)cboProjectType.SelectedIndex == ProjectType.ASPNetUpgrade)
            {
                this.cboProjectLanguage.Enabled = true;
                this.cboProjectVersion.Enabled = true;
            }
            else
            {
                this.cboProjectLanguage.Enabled = false;
                this.cboProjectVersion.Enabled = false;
            }
        }

        /// <summary>
        /// Removes the error icon when the filter box is disabled, because a disabled filter is
        /// never checked.
        /// </summary>
        private void fileFilterComboBox_EnabledChanged(object sender, EventArgs e)
        {
            if (!fileFilterComboBox.Enabled)
            {
                errorp.SetError(fileFilterComboBox, "");
            }
        }

        /// <summary>
        /// SelectedValue is not a RuleType while the combo is being bound or has no selection. In
        /// those cases the icon is left alone.
        /// </summary>
        private void cboRuleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(cboRuleType.SelectedValue is RuleType))
            {
                return;
            }

            this.picRuleType.Image = Common.RuleTypeImageBig((RuleType)cboRuleType.SelectedValue);
        }

        /// <summary>
        /// Opens the rule feedback page in the default browser.
        /// </summary>
        private void lnkKB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Common.Open("http://kb.vendor.example/KB/KB.aspx?KBID=Q1683629");
        }

        /// <summary>
        /// Unchecking Enabled disables all tabs and the name box. The trial restrictions are then
        /// re-applied, so enabling the rule never unlocks editing in an unregistered copy.
        /// </summary>
        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ruleTabControl.Enabled = ruleNameTextBox.Enabled = enabledCheckBox.Checked;
            disableEditIfTrial();
        }

        /// <summary>
        /// Opens the rule URL with the shell. Windows error 2 (not found) and error 5 (access
        /// denied) get their own messages. Other shell errors are caught without any message.
        /// </summary>
        private void btnOpenUrl_Click(object sender, EventArgs e)
        {
            try
            {
                Common.Open(ruleUrlTextBox.Text);
            }
            catch (System.ComponentModel.Win32Exception win32Exception)
            {
                if (win32Exception.NativeErrorCode == 2)
                {
                    MessageBoxHelper.ShowError(this, "There was an error while trying to open system default Internet browser.");
                }
                else if (win32Exception.NativeErrorCode == 5)
                {
                    MessageBoxHelper.ShowError(this, "You do not have permission to open system default Internet browser.");
                }
            }
        }
        
        #region form layout

        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TextBox notesTextBox;
        private System.Windows.Forms.TextBox ruleNameTextBox;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.Label lblRuleName;
        private System.Windows.Forms.TabPage tabSearch;
        private System.Windows.Forms.ComboBox fileFilterComboBox;
        private System.Windows.Forms.Label lblSearchString;
        private System.Windows.Forms.Label lblFileFilter;
        private System.Windows.Forms.ComboBox shouldExistComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox totalTimeTakenTextBox;
        private System.Windows.Forms.TextBox totalFileScannedTextBox;
        private System.Windows.Forms.Label lblTotalTimeTaken;
        private System.Windows.Forms.Label lblTotalFileScanned;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TextBox lastUpdatedByTextBox;
        private System.Windows.Forms.TextBox dateLastUpdatedTextBox;
        private System.Windows.Forms.TextBox dateCreatedTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCreated;
        private System.Windows.Forms.TextBox createdByTextBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox ruleUrlTextBox;
        private System.Windows.Forms.Button editRegexButton;
        private System.Windows.Forms.Button validateHtmlOptionsButton;
        private System.Windows.Forms.Button resetStatisticsButton;
        private System.Windows.Forms.TabPage statisticsTabPage5;
        private System.Windows.Forms.TabPage ruleExceptionsTabPage3;
        private System.Windows.Forms.Button addExceptionButton;
        private System.Windows.Forms.Button deleteExceptionButton;
        private System.Windows.Forms.Button editExceptionButton;
        private System.Windows.Forms.TextBox searchForTextBox;
        /// <summary>
        /// Error provider that shows the validation icons beside the filter and pattern boxes. It
        /// is configured never to blink.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorp;
        private System.Windows.Forms.ComboBox checkWhatComboBox;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.TabControl ruleTabControl;
        private System.Windows.Forms.ColumnHeader exceptionNameColumnHeader;
        private System.Windows.Forms.ListView exceptionListView;
        private System.Windows.Forms.Label lblStatistics;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.TabPage tabReplace;
        private System.Windows.Forms.TextBox txtReplace;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chkShouldReplace;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblEmptyString;
        private System.Windows.Forms.TabPage tabTestCase;
        private System.Windows.Forms.Button btnAddTestCase;
        private System.Windows.Forms.Button btnEditTestCase;
        private System.Windows.Forms.Button btnDeleteTestCase;
        private System.Windows.Forms.Button btnRefreshTestCases;
        /// <summary>
        /// Test case list. The check box of each row is the test's enabled flag, and the small
        /// image is the last pass (0) or fail (1) result from imageListTest.
        /// </summary>
        private System.Windows.Forms.ListView lstTest;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colCases;
        private System.Windows.Forms.ImageList imageListTest;
        private System.Windows.Forms.ColumnHeader colShouldPass;
        private CYVETO.Framework.WindowsUI.TipLabel tipLabel1;
        private System.Windows.Forms.ColumnHeader colEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cboProjectVersion;
        private System.Windows.Forms.ComboBox cboProjectLanguage;
        private System.Windows.Forms.ComboBox cboProjectType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblRuleType;
        private System.Windows.Forms.ComboBox cboRuleType;
        private System.Windows.Forms.PictureBox picRuleType;
        private System.Windows.Forms.LinkLabel lnkKB;
        private System.Windows.Forms.PictureBox picReplace;
        private System.Windows.Forms.Button btnOpenUrl;

        /// <summary>
        /// Disposes the designer components container, which holds the error provider and image
        /// list, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout and event wiring. Handlers attached here run alongside those
        /// added in dirtyFormEventHandler. The placeholder test item created here is removed by
        /// loadRuleTestList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form04RulesEditRuleForm));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("test", 0);
            this.ruleTabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.btnOpenUrl = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cboProjectType = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cboProjectVersion = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboProjectLanguage = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ruleUrlTextBox = new System.Windows.Forms.TextBox();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.tabSearch = new System.Windows.Forms.TabPage();
            this.tipLabel1 = new CYVETO.Framework.WindowsUI.TipLabel();
            this.checkWhatComboBox = new System.Windows.Forms.ComboBox();
            this.lblRuleType = new System.Windows.Forms.Label();
            this.validateHtmlOptionsButton = new System.Windows.Forms.Button();
            this.cboRuleType = new System.Windows.Forms.ComboBox();
            this.fileFilterComboBox = new System.Windows.Forms.ComboBox();
            this.lblSearchString = new System.Windows.Forms.Label();
            this.searchForTextBox = new System.Windows.Forms.TextBox();
            this.lblFileFilter = new System.Windows.Forms.Label();
            this.editRegexButton = new System.Windows.Forms.Button();
            this.shouldExistComboBox = new System.Windows.Forms.ComboBox();
            this.tabReplace = new System.Windows.Forms.TabPage();
            this.picReplace = new System.Windows.Forms.PictureBox();
            this.lblEmptyString = new System.Windows.Forms.Label();
            this.chkShouldReplace = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.tabTestCase = new System.Windows.Forms.TabPage();
            this.btnRefreshTestCases = new System.Windows.Forms.Button();
            this.btnDeleteTestCase = new System.Windows.Forms.Button();
            this.btnEditTestCase = new System.Windows.Forms.Button();
            this.btnAddTestCase = new System.Windows.Forms.Button();
            this.lstTest = new System.Windows.Forms.ListView();
            this.colEnabled = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colCases = new System.Windows.Forms.ColumnHeader();
            this.colShouldPass = new System.Windows.Forms.ColumnHeader();
            this.imageListTest = new System.Windows.Forms.ImageList(this.components);
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.lblHistory = new System.Windows.Forms.Label();
            this.lastUpdatedByTextBox = new System.Windows.Forms.TextBox();
            this.dateLastUpdatedTextBox = new System.Windows.Forms.TextBox();
            this.dateCreatedTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblCreated = new System.Windows.Forms.Label();
            this.createdByTextBox = new System.Windows.Forms.TextBox();
            this.statisticsTabPage5 = new System.Windows.Forms.TabPage();
            this.lblStatistics = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.resetStatisticsButton = new System.Windows.Forms.Button();
            this.totalTimeTakenTextBox = new System.Windows.Forms.TextBox();
            this.totalFileScannedTextBox = new System.Windows.Forms.TextBox();
            this.lblTotalTimeTaken = new System.Windows.Forms.Label();
            this.lblTotalFileScanned = new System.Windows.Forms.Label();
            this.ruleExceptionsTabPage3 = new System.Windows.Forms.TabPage();
            this.exceptionListView = new System.Windows.Forms.ListView();
            this.exceptionNameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.addExceptionButton = new System.Windows.Forms.Button();
            this.deleteExceptionButton = new System.Windows.Forms.Button();
            this.editExceptionButton = new System.Windows.Forms.Button();
            this.ruleNameTextBox = new System.Windows.Forms.TextBox();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.lblRuleName = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.errorp = new System.Windows.Forms.ErrorProvider(this.components);
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.lnkKB = new System.Windows.Forms.LinkLabel();
            this.picRuleType = new System.Windows.Forms.PictureBox();
            this.ruleTabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabSearch.SuspendLayout();
            this.tabReplace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReplace)).BeginInit();
            this.tabTestCase.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.statisticsTabPage5.SuspendLayout();
            this.ruleExceptionsTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRuleType)).BeginInit();
            this.SuspendLayout();
            // 
            // ruleTabControl
            // 
            this.ruleTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleTabControl.Controls.Add(this.tabGeneral);
            this.ruleTabControl.Controls.Add(this.tabSearch);
            this.ruleTabControl.Controls.Add(this.tabReplace);
            this.ruleTabControl.Controls.Add(this.tabTestCase);
            this.ruleTabControl.Controls.Add(this.tabPage4);
            this.ruleTabControl.Controls.Add(this.statisticsTabPage5);
            this.ruleTabControl.Controls.Add(this.ruleExceptionsTabPage3);
            this.ruleTabControl.Location = new System.Drawing.Point(16, 58);
            this.ruleTabControl.Name = "ruleTabControl";
            this.ruleTabControl.SelectedIndex = 0;
            this.ruleTabControl.Size = new System.Drawing.Size(483, 268);
            this.ruleTabControl.TabIndex = 5;
            this.ruleTabControl.SelectedIndexChanged += new System.EventHandler(this.ruleTabControl_SelectedIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.btnOpenUrl);
            this.tabGeneral.Controls.Add(this.tableLayoutPanel1);
            this.tabGeneral.Controls.Add(this.lblNotes);
            this.tabGeneral.Controls.Add(this.label3);
            this.tabGeneral.Controls.Add(this.ruleUrlTextBox);
            this.tabGeneral.Controls.Add(this.notesTextBox);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(475, 242);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // btnOpenUrl
            // 
            this.btnOpenUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenUrl.Image = CYVETO.CodeAuditor.WindowsUI.Properties.Resources.OpenUrl;
            this.btnOpenUrl.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenUrl.Location = new System.Drawing.Point(392, 10);
            this.btnOpenUrl.Name = "btnOpenUrl";
            this.btnOpenUrl.Size = new System.Drawing.Size(75, 23);
            this.btnOpenUrl.TabIndex = 123;
            this.btnOpenUrl.Text = "      &Open...";
            this.btnOpenUrl.UseVisualStyleBackColor = true;
            this.btnOpenUrl.Click += new System.EventHandler(this.btnOpenUrl_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cboProjectType, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboProjectVersion, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboProjectLanguage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 191);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(465, 47);
            this.tableLayoutPanel1.TabIndex = 122;
            // 
            // cboProjectType
            // 
            this.cboProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.cboProjectType, 3);
            this.cboProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectType.FormattingEnabled = true;
            this.cboProjectType.Location = new System.Drawing.Point(69, 3);
            this.cboProjectType.Name = "cboProjectType";
            this.cboProjectType.Size = new System.Drawing.Size(393, 21);
            this.cboProjectType.TabIndex = 117;
            this.cboProjectType.SelectedIndexChanged += new System.EventHandler(this.cboProjectType_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Location = new System.Drawing.Point(3, 7);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 16);
            this.label8.TabIndex = 116;
            this.label8.Text = "&Type:";
            // 
            // cboProjectVersion
            // 
            this.cboProjectVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjectVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectVersion.FormattingEnabled = true;
            this.cboProjectVersion.Location = new System.Drawing.Point(301, 26);
            this.cboProjectVersion.Name = "cboProjectVersion";
            this.cboProjectVersion.Size = new System.Drawing.Size(161, 21);
            this.cboProjectVersion.TabIndex = 121;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(235, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 16);
            this.label1.TabIndex = 120;
            this.label1.Text = "&Version:";
            // 
            // cboProjectLanguage
            // 
            this.cboProjectLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboProjectLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProjectLanguage.FormattingEnabled = true;
            this.cboProjectLanguage.Location = new System.Drawing.Point(69, 26);
            this.cboProjectLanguage.Name = "cboProjectLanguage";
            this.cboProjectLanguage.Size = new System.Drawing.Size(160, 21);
            this.cboProjectLanguage.TabIndex = 119;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.Location = new System.Drawing.Point(3, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 16);
            this.label6.TabIndex = 118;
            this.label6.Text = "&Language:";
            // 
            // lblNotes
            // 
            this.lblNotes.Location = new System.Drawing.Point(9, 43);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(40, 16);
            this.lblNotes.TabIndex = 14;
            this.lblNotes.Text = "Notes:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 18);
            this.label3.TabIndex = 13;
            this.label3.Text = "Rule URL:";
            // 
            // ruleUrlTextBox
            // 
            this.ruleUrlTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleUrlTextBox.Location = new System.Drawing.Point(76, 11);
            this.ruleUrlTextBox.Name = "ruleUrlTextBox";
            this.ruleUrlTextBox.Size = new System.Drawing.Size(303, 21);
            this.ruleUrlTextBox.TabIndex = 6;
            this.ruleUrlTextBox.TextChanged += new System.EventHandler(this.ruleUrlTextBox_TextChanged);
            // 
            // notesTextBox
            // 
            this.notesTextBox.AcceptsReturn = true;
            this.notesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.notesTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.notesTextBox.Location = new System.Drawing.Point(75, 40);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.notesTextBox.Size = new System.Drawing.Size(392, 145);
            this.notesTextBox.TabIndex = 15;
            this.notesTextBox.TextChanged += new System.EventHandler(this.notesTextBox_TextChanged);
            // 
            // tabSearch
            // 
            this.tabSearch.Controls.Add(this.tipLabel1);
            this.tabSearch.Controls.Add(this.checkWhatComboBox);
            this.tabSearch.Controls.Add(this.lblRuleType);
            this.tabSearch.Controls.Add(this.validateHtmlOptionsButton);
            this.tabSearch.Controls.Add(this.cboRuleType);
            this.tabSearch.Controls.Add(this.fileFilterComboBox);
            this.tabSearch.Controls.Add(this.lblSearchString);
            this.tabSearch.Controls.Add(this.searchForTextBox);
            this.tabSearch.Controls.Add(this.lblFileFilter);
            this.tabSearch.Controls.Add(this.editRegexButton);
            this.tabSearch.Controls.Add(this.shouldExistComboBox);
            this.tabSearch.Location = new System.Drawing.Point(4, 22);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Size = new System.Drawing.Size(475, 242);
            this.tabSearch.TabIndex = 5;
            this.tabSearch.Text = "Search";
            this.tabSearch.UseVisualStyleBackColor = true;
            this.tabSearch.Visible = false;
            // 
            // tipLabel1
            // 
            this.tipLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tipLabel1.Image = ((System.Drawing.Image)(resources.GetObject("tipLabel1.Image")));
            this.tipLabel1.Location = new System.Drawing.Point(443, 39);
            this.tipLabel1.Name = "tipLabel1";
            this.tipLabel1.Size = new System.Drawing.Size(23, 22);
            this.tipLabel1.TabIndex = 105;
            this.tipLabel1.Tip = "You can separate different file names with semi-colon (;) or commas (,).";
            // 
            // checkWhatComboBox
            // 
            this.checkWhatComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkWhatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkWhatComboBox.Location = new System.Drawing.Point(176, 204);
            this.checkWhatComboBox.Name = "checkWhatComboBox";
            this.checkWhatComboBox.Size = new System.Drawing.Size(251, 21);
            this.checkWhatComboBox.TabIndex = 21;
            this.checkWhatComboBox.SelectedIndexChanged += new System.EventHandler(this.checkWhatComboBox_SelectedIndexChanged);
            // 
            // lblRuleType
            // 
            this.lblRuleType.Location = new System.Drawing.Point(6, 11);
            this.lblRuleType.Name = "lblRuleType";
            this.lblRuleType.Size = new System.Drawing.Size(35, 18);
            this.lblRuleType.TabIndex = 147;
            this.lblRuleType.Text = "Type:";
            this.lblRuleType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // validateHtmlOptionsButton
            // 
            this.validateHtmlOptionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.validateHtmlOptionsButton.BackColor = System.Drawing.Color.Yellow;
            this.validateHtmlOptionsButton.Location = new System.Drawing.Point(446, 204);
            this.validateHtmlOptionsButton.Name = "validateHtmlOptionsButton";
            this.validateHtmlOptionsButton.Size = new System.Drawing.Size(27, 23);
            this.validateHtmlOptionsButton.TabIndex = 20;
            this.validateHtmlOptionsButton.Text = "...";
            this.validateHtmlOptionsButton.UseVisualStyleBackColor = false;
            this.validateHtmlOptionsButton.Visible = false;
            this.validateHtmlOptionsButton.Click += new System.EventHandler(this.validateHtmlOptionsButton_Click);
            // 
            // cboRuleType
            // 
            this.cboRuleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleType.Enabled = false;
            this.cboRuleType.FormattingEnabled = true;
            this.cboRuleType.Location = new System.Drawing.Point(64, 13);
            this.cboRuleType.Name = "cboRuleType";
            this.cboRuleType.Size = new System.Drawing.Size(236, 21);
            this.cboRuleType.TabIndex = 146;
            this.cboRuleType.SelectedIndexChanged += new System.EventHandler(this.cboRuleType_SelectedIndexChanged);
            // 
            // fileFilterComboBox
            // 
            this.fileFilterComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileFilterComboBox.Items.AddRange(new object[] {
            "*.ascx;*.asp;*.aspx;*.htm;*.html",
            "*.asp;*.aspx;*.htm;*.html",
            "*.cs",
            "*.js",
            "*.vb",
            "*.txt",
            "*.xml;*.xhtml;",
            "*.iss",
            "*.css",
            "*.xsl",
            "*.sql",
            "*.vbproj",
            "*.csproj",
            "*.wse",
            "*.java",
            "*.jsp",
            "*.ini"});
            this.fileFilterComboBox.Location = new System.Drawing.Point(64, 40);
            this.fileFilterComboBox.Name = "fileFilterComboBox";
            this.fileFilterComboBox.Size = new System.Drawing.Size(363, 21);
            this.fileFilterComboBox.TabIndex = 13;
            this.fileFilterComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.fileFilterComboBox_Validating);
            this.fileFilterComboBox.EnabledChanged += new System.EventHandler(this.fileFilterComboBox_EnabledChanged);
            this.fileFilterComboBox.TextChanged += new System.EventHandler(this.fileFilterComboBox_TextChanged);
            // 
            // lblSearchString
            // 
            this.lblSearchString.Location = new System.Drawing.Point(8, 71);
            this.lblSearchString.Name = "lblSearchString";
            this.lblSearchString.Size = new System.Drawing.Size(50, 32);
            this.lblSearchString.TabIndex = 15;
            this.lblSearchString.Text = "Search pattern:";
            // 
            // searchForTextBox
            // 
            this.searchForTextBox.AcceptsReturn = true;
            this.searchForTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.searchForTextBox.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchForTextBox.Location = new System.Drawing.Point(64, 71);
            this.searchForTextBox.Multiline = true;
            this.searchForTextBox.Name = "searchForTextBox";
            this.searchForTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.searchForTextBox.Size = new System.Drawing.Size(363, 124);
            this.searchForTextBox.TabIndex = 16;
            this.searchForTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.searchForTextBox_Validating);
            this.searchForTextBox.TextChanged += new System.EventHandler(this.searchForTextBox_TextChanged);
            this.searchForTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchForTextBox_KeyDown);
            // 
            // lblFileFilter
            // 
            this.lblFileFilter.Location = new System.Drawing.Point(6, 41);
            this.lblFileFilter.Name = "lblFileFilter";
            this.lblFileFilter.Size = new System.Drawing.Size(56, 18);
            this.lblFileFilter.TabIndex = 12;
            this.lblFileFilter.Text = "File Filter:";
            // 
            // editRegexButton
            // 
            this.editRegexButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editRegexButton.Location = new System.Drawing.Point(445, 71);
            this.editRegexButton.Name = "editRegexButton";
            this.editRegexButton.Size = new System.Drawing.Size(27, 23);
            this.editRegexButton.TabIndex = 17;
            this.editRegexButton.Text = "...";
            this.editRegexButton.Click += new System.EventHandler(this.editRegexButton_Click);
            // 
            // shouldExistComboBox
            // 
            this.shouldExistComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.shouldExistComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.shouldExistComboBox.Items.AddRange(new object[] {
            "Should Exist",
            "Should Not Exist"});
            this.shouldExistComboBox.Location = new System.Drawing.Point(64, 204);
            this.shouldExistComboBox.Name = "shouldExistComboBox";
            this.shouldExistComboBox.Size = new System.Drawing.Size(112, 21);
            this.shouldExistComboBox.TabIndex = 18;
            this.shouldExistComboBox.SelectedIndexChanged += new System.EventHandler(this.shouldExistComboBox_SelectedIndexChanged);
            // 
            // tabReplace
            // 
            this.tabReplace.Controls.Add(this.picReplace);
            this.tabReplace.Controls.Add(this.lblEmptyString);
            this.tabReplace.Controls.Add(this.chkShouldReplace);
            this.tabReplace.Controls.Add(this.label7);
            this.tabReplace.Controls.Add(this.txtReplace);
            this.tabReplace.Location = new System.Drawing.Point(4, 22);
            this.tabReplace.Name = "tabReplace";
            this.tabReplace.Size = new System.Drawing.Size(475, 242);
            this.tabReplace.TabIndex = 6;
            this.tabReplace.Text = "Replace";
            this.tabReplace.UseVisualStyleBackColor = true;
            // 
            // picReplace
            // 
            this.picReplace.Enabled = false;
            this.picReplace.InitialImage = CYVETO.CodeAuditor.WindowsUI.Properties.Resources.replace48;
            this.picReplace.Location = new System.Drawing.Point(8, 6);
            this.picReplace.Margin = new System.Windows.Forms.Padding(0);
            this.picReplace.Name = "picReplace";
            this.picReplace.Size = new System.Drawing.Size(30, 30);
            this.picReplace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picReplace.TabIndex = 150;
            this.picReplace.TabStop = false;
            // 
            // lblEmptyString
            // 
            this.lblEmptyString.AutoSize = true;
            this.lblEmptyString.BackColor = System.Drawing.Color.White;
            this.lblEmptyString.Location = new System.Drawing.Point(115, 100);
            this.lblEmptyString.Name = "lblEmptyString";
            this.lblEmptyString.Size = new System.Drawing.Size(240, 13);
            this.lblEmptyString.TabIndex = 13;
            this.lblEmptyString.Text = "You are replacing your search with empty string.";
            this.lblEmptyString.Visible = false;
            this.lblEmptyString.Click += new System.EventHandler(this.lblEmptyString_Click);
            // 
            // chkShouldReplace
            // 
            this.chkShouldReplace.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShouldReplace.Location = new System.Drawing.Point(57, 9);
            this.chkShouldReplace.Name = "chkShouldReplace";
            this.chkShouldReplace.Size = new System.Drawing.Size(160, 24);
            this.chkShouldReplace.TabIndex = 12;
            this.chkShouldReplace.Text = "&Replacement Text:";
            this.chkShouldReplace.CheckedChanged += new System.EventHandler(this.chkShouldReplace_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Location = new System.Drawing.Point(8, 212);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(456, 16);
            this.label7.TabIndex = 11;
            this.label7.Text = "Note: You can use the explicit group in the Search string to replace. eg. ${GroupName}";
            // 
            // txtReplace
            // 
            this.txtReplace.AcceptsReturn = true;
            this.txtReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReplace.Location = new System.Drawing.Point(8, 44);
            this.txtReplace.Multiline = true;
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(459, 156);
            this.txtReplace.TabIndex = 0;
            this.txtReplace.TextChanged += new System.EventHandler(this.txtReplace_TextChanged);
            // 
            // tabTestCase
            // 
            this.tabTestCase.Controls.Add(this.btnRefreshTestCases);
            this.tabTestCase.Controls.Add(this.btnDeleteTestCase);
            this.tabTestCase.Controls.Add(this.btnEditTestCase);
            this.tabTestCase.Controls.Add(this.btnAddTestCase);
            this.tabTestCase.Controls.Add(this.lstTest);
            this.tabTestCase.Location = new System.Drawing.Point(4, 22);
            this.tabTestCase.Name = "tabTestCase";
            this.tabTestCase.Size = new System.Drawing.Size(475, 242);
            this.tabTestCase.TabIndex = 7;
            this.tabTestCase.Text = "Test Cases";
            this.tabTestCase.UseVisualStyleBackColor = true;
            // 
            // btnRefreshTestCases
            // 
            this.btnRefreshTestCases.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefreshTestCases.Location = new System.Drawing.Point(16, 212);
            this.btnRefreshTestCases.Name = "btnRefreshTestCases";
            this.btnRefreshTestCases.Size = new System.Drawing.Size(75, 23);
            this.btnRefreshTestCases.TabIndex = 4;
            this.btnRefreshTestCases.Text = "&Refresh";
            this.btnRefreshTestCases.Click += new System.EventHandler(this.btnRefreshTestCases_Click);
            // 
            // btnDeleteTestCase
            // 
            this.btnDeleteTestCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteTestCase.Location = new System.Drawing.Point(395, 212);
            this.btnDeleteTestCase.Name = "btnDeleteTestCase";
            this.btnDeleteTestCase.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteTestCase.TabIndex = 3;
            this.btnDeleteTestCase.Text = "&Delete";
            this.btnDeleteTestCase.Click += new System.EventHandler(this.btnDeleteTestCase_Click);
            // 
            // btnEditTestCase
            // 
            this.btnEditTestCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditTestCase.Location = new System.Drawing.Point(315, 212);
            this.btnEditTestCase.Name = "btnEditTestCase";
            this.btnEditTestCase.Size = new System.Drawing.Size(75, 23);
            this.btnEditTestCase.TabIndex = 2;
            this.btnEditTestCase.Text = "&Edit...";
            this.btnEditTestCase.Click += new System.EventHandler(this.btnEditTestCase_Click);
            // 
            // btnAddTestCase
            // 
            this.btnAddTestCase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddTestCase.Location = new System.Drawing.Point(235, 212);
            this.btnAddTestCase.Name = "btnAddTestCase";
            this.btnAddTestCase.Size = new System.Drawing.Size(75, 23);
            this.btnAddTestCase.TabIndex = 1;
            this.btnAddTestCase.Text = "&Add...";
            this.btnAddTestCase.Click += new System.EventHandler(this.btnAddTestCase_Click);
            // 
            // lstTest
            // 
            this.lstTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTest.CheckBoxes = true;
            this.lstTest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colEnabled,
            this.colName,
            this.colCases,
            this.colShouldPass});
            this.lstTest.FullRowSelect = true;
            this.lstTest.GridLines = true;
            this.lstTest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstTest.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            this.lstTest.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.lstTest.Location = new System.Drawing.Point(16, 10);
            this.lstTest.MultiSelect = false;
            this.lstTest.Name = "lstTest";
            this.lstTest.Size = new System.Drawing.Size(451, 195);
            this.lstTest.SmallImageList = this.imageListTest;
            this.lstTest.TabIndex = 0;
            this.lstTest.UseCompatibleStateImageBehavior = false;
            this.lstTest.View = System.Windows.Forms.View.Details;
            this.lstTest.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstTest_ItemChecked);
            this.lstTest.DoubleClick += new System.EventHandler(this.lstTest_DoubleClick);
            this.lstTest.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstTest_ItemCheck);
            this.lstTest.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstTest_MouseDown);
            // 
            // colEnabled
            // 
            this.colEnabled.Text = "";
            this.colEnabled.Width = 40;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 129;
            // 
            // colCases
            // 
            this.colCases.Text = "Content";
            this.colCases.Width = 154;
            // 
            // colShouldPass
            // 
            this.colShouldPass.Text = "Should Pass/Fail";
            this.colShouldPass.Width = 94;
            // 
            // imageListTest
            // 
            this.imageListTest.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTest.ImageStream")));
            this.imageListTest.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTest.Images.SetKeyName(0, "");
            this.imageListTest.Images.SetKeyName(1, "");
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.lblHistory);
            this.tabPage4.Controls.Add(this.lastUpdatedByTextBox);
            this.tabPage4.Controls.Add(this.dateLastUpdatedTextBox);
            this.tabPage4.Controls.Add(this.dateCreatedTextBox);
            this.tabPage4.Controls.Add(this.label4);
            this.tabPage4.Controls.Add(this.lblCreated);
            this.tabPage4.Controls.Add(this.createdByTextBox);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(475, 242);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Change History";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Visible = false;
            // 
            // lblHistory
            // 
            this.lblHistory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHistory.Location = new System.Drawing.Point(8, 8);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Size = new System.Drawing.Size(56, 16);
            this.lblHistory.TabIndex = 8;
            this.lblHistory.Text = "History:";
            // 
            // lastUpdatedByTextBox
            // 
            this.lastUpdatedByTextBox.Location = new System.Drawing.Point(123, 51);
            this.lastUpdatedByTextBox.Name = "lastUpdatedByTextBox";
            this.lastUpdatedByTextBox.ReadOnly = true;
            this.lastUpdatedByTextBox.Size = new System.Drawing.Size(142, 21);
            this.lastUpdatedByTextBox.TabIndex = 3;
            // 
            // dateLastUpdatedTextBox
            // 
            this.dateLastUpdatedTextBox.Location = new System.Drawing.Point(271, 51);
            this.dateLastUpdatedTextBox.Name = "dateLastUpdatedTextBox";
            this.dateLastUpdatedTextBox.ReadOnly = true;
            this.dateLastUpdatedTextBox.Size = new System.Drawing.Size(146, 21);
            this.dateLastUpdatedTextBox.TabIndex = 7;
            // 
            // dateCreatedTextBox
            // 
            this.dateCreatedTextBox.Location = new System.Drawing.Point(271, 19);
            this.dateCreatedTextBox.Name = "dateCreatedTextBox";
            this.dateCreatedTextBox.ReadOnly = true;
            this.dateCreatedTextBox.Size = new System.Drawing.Size(146, 21);
            this.dateCreatedTextBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Last Updated By:";
            // 
            // lblCreated
            // 
            this.lblCreated.AutoSize = true;
            this.lblCreated.Location = new System.Drawing.Point(8, 22);
            this.lblCreated.Name = "lblCreated";
            this.lblCreated.Size = new System.Drawing.Size(65, 13);
            this.lblCreated.TabIndex = 4;
            this.lblCreated.Text = "Created By:";
            // 
            // createdByTextBox
            // 
            this.createdByTextBox.AllowDrop = true;
            this.createdByTextBox.Location = new System.Drawing.Point(123, 19);
            this.createdByTextBox.Name = "createdByTextBox";
            this.createdByTextBox.ReadOnly = true;
            this.createdByTextBox.Size = new System.Drawing.Size(142, 21);
            this.createdByTextBox.TabIndex = 2;
            // 
            // statisticsTabPage5
            // 
            this.statisticsTabPage5.Controls.Add(this.lblStatistics);
            this.statisticsTabPage5.Controls.Add(this.label5);
            this.statisticsTabPage5.Controls.Add(this.resetStatisticsButton);
            this.statisticsTabPage5.Controls.Add(this.totalTimeTakenTextBox);
            this.statisticsTabPage5.Controls.Add(this.totalFileScannedTextBox);
            this.statisticsTabPage5.Controls.Add(this.lblTotalTimeTaken);
            this.statisticsTabPage5.Controls.Add(this.lblTotalFileScanned);
            this.statisticsTabPage5.Location = new System.Drawing.Point(4, 22);
            this.statisticsTabPage5.Name = "statisticsTabPage5";
            this.statisticsTabPage5.Size = new System.Drawing.Size(475, 242);
            this.statisticsTabPage5.TabIndex = 4;
            this.statisticsTabPage5.Text = "Statistics";
            this.statisticsTabPage5.UseVisualStyleBackColor = true;
            this.statisticsTabPage5.Visible = false;
            // 
            // lblStatistics
            // 
            this.lblStatistics.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatistics.Location = new System.Drawing.Point(8, 8);
            this.lblStatistics.Name = "lblStatistics";
            this.lblStatistics.Size = new System.Drawing.Size(64, 16);
            this.lblStatistics.TabIndex = 7;
            this.lblStatistics.Text = "Statistics:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(344, 32);
            this.label5.TabIndex = 6;
            this.label5.Text = "Statistics are useful when debugging slow regular expressions.";
            // 
            // resetStatisticsButton
            // 
            this.resetStatisticsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.resetStatisticsButton.Location = new System.Drawing.Point(386, 96);
            this.resetStatisticsButton.Name = "resetStatisticsButton";
            this.resetStatisticsButton.Size = new System.Drawing.Size(75, 23);
            this.resetStatisticsButton.TabIndex = 4;
            this.resetStatisticsButton.Text = "&Reset";
            this.resetStatisticsButton.Click += new System.EventHandler(this.resetStatisticsButton_Click);
            // 
            // totalTimeTakenTextBox
            // 
            this.totalTimeTakenTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.totalTimeTakenTextBox.Location = new System.Drawing.Point(136, 96);
            this.totalTimeTakenTextBox.Name = "totalTimeTakenTextBox";
            this.totalTimeTakenTextBox.ReadOnly = true;
            this.totalTimeTakenTextBox.Size = new System.Drawing.Size(235, 21);
            this.totalTimeTakenTextBox.TabIndex = 3;
            this.totalTimeTakenTextBox.Text = "0";
            this.totalTimeTakenTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // totalFileScannedTextBox
            // 
            this.totalFileScannedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.totalFileScannedTextBox.Location = new System.Drawing.Point(136, 64);
            this.totalFileScannedTextBox.Name = "totalFileScannedTextBox";
            this.totalFileScannedTextBox.ReadOnly = true;
            this.totalFileScannedTextBox.Size = new System.Drawing.Size(235, 21);
            this.totalFileScannedTextBox.TabIndex = 2;
            this.totalFileScannedTextBox.Text = "0";
            this.totalFileScannedTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblTotalTimeTaken
            // 
            this.lblTotalTimeTaken.Location = new System.Drawing.Point(24, 96);
            this.lblTotalTimeTaken.Name = "lblTotalTimeTaken";
            this.lblTotalTimeTaken.Size = new System.Drawing.Size(128, 16);
            this.lblTotalTimeTaken.TabIndex = 1;
            this.lblTotalTimeTaken.Text = "Total Time Taken:";
            // 
            // lblTotalFileScanned
            // 
            this.lblTotalFileScanned.Location = new System.Drawing.Point(24, 64);
            this.lblTotalFileScanned.Name = "lblTotalFileScanned";
            this.lblTotalFileScanned.Size = new System.Drawing.Size(128, 23);
            this.lblTotalFileScanned.TabIndex = 0;
            this.lblTotalFileScanned.Text = "Total Files Scanned:";
            // 
            // ruleExceptionsTabPage3
            // 
            this.ruleExceptionsTabPage3.Controls.Add(this.exceptionListView);
            this.ruleExceptionsTabPage3.Controls.Add(this.label2);
            this.ruleExceptionsTabPage3.Controls.Add(this.addExceptionButton);
            this.ruleExceptionsTabPage3.Controls.Add(this.deleteExceptionButton);
            this.ruleExceptionsTabPage3.Controls.Add(this.editExceptionButton);
            this.ruleExceptionsTabPage3.Location = new System.Drawing.Point(4, 22);
            this.ruleExceptionsTabPage3.Name = "ruleExceptionsTabPage3";
            this.ruleExceptionsTabPage3.Size = new System.Drawing.Size(475, 242);
            this.ruleExceptionsTabPage3.TabIndex = 2;
            this.ruleExceptionsTabPage3.Text = "Rule Exceptions";
            this.ruleExceptionsTabPage3.UseVisualStyleBackColor = true;
            this.ruleExceptionsTabPage3.Visible = false;
            // 
            // exceptionListView
            // 
            this.exceptionListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.exceptionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.exceptionNameColumnHeader});
            this.exceptionListView.FullRowSelect = true;
            this.exceptionListView.GridLines = true;
            this.exceptionListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.exceptionListView.HideSelection = false;
            this.exceptionListView.Location = new System.Drawing.Point(8, 24);
            this.exceptionListView.MultiSelect = false;
            this.exceptionListView.Name = "exceptionListView";
            this.exceptionListView.Size = new System.Drawing.Size(379, 204);
            this.exceptionListView.TabIndex = 6;
            this.exceptionListView.UseCompatibleStateImageBehavior = false;
            this.exceptionListView.View = System.Windows.Forms.View.Details;
            this.exceptionListView.DoubleClick += new System.EventHandler(this.exceptionListView_DoubleClick);
            this.exceptionListView.SelectedIndexChanged += new System.EventHandler(this.exceptionListView_SelectedIndexChanged);
            // 
            // exceptionNameColumnHeader
            // 
            this.exceptionNameColumnHeader.Text = "Exception Name";
            this.exceptionNameColumnHeader.Width = 329;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(10, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(216, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Rule Exceptions:";
            // 
            // addExceptionButton
            // 
            this.addExceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addExceptionButton.Location = new System.Drawing.Point(396, 24);
            this.addExceptionButton.Name = "addExceptionButton";
            this.addExceptionButton.Size = new System.Drawing.Size(75, 23);
            this.addExceptionButton.TabIndex = 2;
            this.addExceptionButton.Text = "&Add...";
            this.addExceptionButton.Click += new System.EventHandler(this.addExceptionButton_Click);
            // 
            // deleteExceptionButton
            // 
            this.deleteExceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteExceptionButton.Enabled = false;
            this.deleteExceptionButton.Location = new System.Drawing.Point(396, 88);
            this.deleteExceptionButton.Name = "deleteExceptionButton";
            this.deleteExceptionButton.Size = new System.Drawing.Size(75, 23);
            this.deleteExceptionButton.TabIndex = 4;
            this.deleteExceptionButton.Text = "&Delete";
            this.deleteExceptionButton.Click += new System.EventHandler(this.deleteExceptionButton_Click);
            // 
            // editExceptionButton
            // 
            this.editExceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.editExceptionButton.Enabled = false;
            this.editExceptionButton.Location = new System.Drawing.Point(396, 56);
            this.editExceptionButton.Name = "editExceptionButton";
            this.editExceptionButton.Size = new System.Drawing.Size(75, 23);
            this.editExceptionButton.TabIndex = 3;
            this.editExceptionButton.Text = "&Edit...";
            this.editExceptionButton.Click += new System.EventHandler(this.editExceptionButton_Click);
            // 
            // ruleNameTextBox
            // 
            this.ruleNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ruleNameTextBox.Location = new System.Drawing.Point(97, 7);
            this.ruleNameTextBox.MaxLength = 255;
            this.ruleNameTextBox.Name = "ruleNameTextBox";
            this.ruleNameTextBox.Size = new System.Drawing.Size(396, 21);
            this.ruleNameTextBox.TabIndex = 2;
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.Location = new System.Drawing.Point(97, 36);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(72, 19);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "&Enabled";
            this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
            // 
            // lblRuleName
            // 
            this.lblRuleName.Location = new System.Drawing.Point(61, 7);
            this.lblRuleName.Name = "lblRuleName";
            this.lblRuleName.Size = new System.Drawing.Size(35, 18);
            this.lblRuleName.TabIndex = 1;
            this.lblRuleName.Text = "Name";
            this.lblRuleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(263, 352);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(343, 352);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // errorp
            // 
            this.errorp.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorp.ContainerControl = this;
            // 
            // backButton
            // 
            this.backButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.backButton.Location = new System.Drawing.Point(16, 352);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(75, 23);
            this.backButton.TabIndex = 20;
            this.backButton.Text = "< &Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nextButton.Location = new System.Drawing.Point(96, 352);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(75, 23);
            this.nextButton.TabIndex = 19;
            this.nextButton.Text = "&Next >";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(425, 352);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 21;
            this.applyButton.Text = "&Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            this.applyButton.EnabledChanged += new System.EventHandler(this.btnApply_EnabledChanged);
            // 
            // lnkKB
            // 
            this.lnkKB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkKB.AutoSize = true;
            this.lnkKB.Location = new System.Drawing.Point(17, 329);
            this.lnkKB.Name = "lnkKB";
            this.lnkKB.Size = new System.Drawing.Size(245, 13);
            this.lnkKB.TabIndex = 150;
            this.lnkKB.TabStop = true;
            this.lnkKB.Text = "Do you think this rule is incorrect? Tell us about it.";
            this.lnkKB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkKB_LinkClicked);
            // 
            // picRuleType
            // 
            this.picRuleType.Enabled = false;
            this.picRuleType.InitialImage = CYVETO.CodeAuditor.WindowsUI.Properties.Resources.regex48;
            this.picRuleType.Location = new System.Drawing.Point(16, 10);
            this.picRuleType.Margin = new System.Windows.Forms.Padding(0);
            this.picRuleType.Name = "picRuleType";
            this.picRuleType.Size = new System.Drawing.Size(39, 39);
            this.picRuleType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picRuleType.TabIndex = 149;
            this.picRuleType.TabStop = false;
            // 
            // Form04RulesEditRuleForm
            // 
            // Not scaled by font (AutoScaleBaseSize 5, 14): Mono would widen the controls in the
            // tab pages twice, by the font and again by their anchors, past the tabs' edge.
            this.ClientSize = new System.Drawing.Size(515, 382);
            this.Controls.Add(this.lnkKB);
            this.Controls.Add(this.picRuleType);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.ruleTabControl);
            this.Controls.Add(this.enabledCheckBox);
            this.Controls.Add(this.lblRuleName);
            this.Controls.Add(this.ruleNameTextBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form04RulesEditRuleForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Rule - CYVETO Code Auditor";
            this.Load += new System.EventHandler(this.Form04RulesEditRuleForm_Load);
            this.ruleTabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabSearch.ResumeLayout(false);
            this.tabSearch.PerformLayout();
            this.tabReplace.ResumeLayout(false);
            this.tabReplace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReplace)).EndInit();
            this.tabTestCase.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.statisticsTabPage5.ResumeLayout(false);
            this.statisticsTabPage5.PerformLayout();
            this.ruleExceptionsTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRuleType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
