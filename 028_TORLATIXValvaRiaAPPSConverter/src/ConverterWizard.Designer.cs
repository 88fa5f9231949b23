namespace TORLATIX.ValvaRia.APPS.Converter
{
  partial class ConverterWizard
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panSource;
    public System.Windows.Forms.TextBox textSourceProject;
    private System.Windows.Forms.Button buttonSourceMediaPath;
    public System.Windows.Forms.TextBox textSourceMediaPath;
    private System.Windows.Forms.Label labelSourceMediaPath;
    private System.Windows.Forms.Button buttonSourceProject;
    private System.Windows.Forms.Label labelSourceProject;
    private System.Windows.Forms.Label labelMappingFile;
    private System.Windows.Forms.Button buttonMappingFile;
    private System.Windows.Forms.Label labelSimQuota;
    public System.Windows.Forms.CheckBox checkCreateObjectHistory;
    public System.Windows.Forms.TextBox textSimQuota;
    public System.Windows.Forms.CheckBox checkSimulate;
    private System.Windows.Forms.GroupBox groupBoxProjectInfo;
    public System.Windows.Forms.TextBox textSourceDate;
    private System.Windows.Forms.Label labelDate;
    public System.Windows.Forms.TextBox textSourceDescription;
    private System.Windows.Forms.Label labelDescription;
    public System.Windows.Forms.TextBox textSourceLanguage;
    private System.Windows.Forms.Label labelLanguage;
    public System.Windows.Forms.TextBox textSourceName;
    private System.Windows.Forms.Label labelName;
    private System.Windows.Forms.Panel panOptions;
    private System.Windows.Forms.GroupBox groupBoxOverrideCatalog;
    public System.Windows.Forms.TextBox textSourceCatalog3;
    public TORLATIX.Core.UI.AdvancedCombo comboNewLatTemplate;
    private System.Windows.Forms.Label labelCatalog3;
    private System.Windows.Forms.Label labelNewLatTemplate;
    public System.Windows.Forms.TextBox textSourceCatalog2;
    public System.Windows.Forms.TextBox textSourceCatalog1;
    private System.Windows.Forms.Label labelCatalog2;
    public TORLATIX.Core.UI.AdvancedCombo comboNewLatCatalog;
    private System.Windows.Forms.Label labelCatalog1;
    private System.Windows.Forms.Label labelNewLatCatalog;
    public TORLATIX.Core.UI.AdvancedCombo comboNewNodTemplate;
    private System.Windows.Forms.Label labelNewNodTemplate;
    public TORLATIX.Core.UI.AdvancedCombo comboNewNodCatalog;
    private System.Windows.Forms.Label labelNewNodCatalog;
    public TORLATIX.Core.UI.AdvancedCombo comboNewSecTemplate;
    private System.Windows.Forms.Label labelNewSecTemplate;
    public TORLATIX.Core.UI.AdvancedCombo comboNewSecCatalog;
    private System.Windows.Forms.Label labelNewSecCatalog;
    private System.Windows.Forms.Panel panTarget;
    public TORLATIX.Data.UI.LoginProperties loginProperties;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.ErrorProvider errorProvider;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    private System.Windows.Forms.ToolTip toolTip;
    public System.Windows.Forms.TextBox textSourceTemplate3;
    private System.Windows.Forms.Label labelTemplate3;
    public System.Windows.Forms.TextBox textSourceTemplate2;
    private System.Windows.Forms.Label labelTemplate2;
    public System.Windows.Forms.TextBox textSourceTemplate1;
    private System.Windows.Forms.Label labelTemplate1;
    private System.Windows.Forms.ComboBox comboMappingFile;
    private System.Windows.Forms.Button buttonServerProject;

    #region Vom Windows Form-Designer generierter Code
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panSource = new System.Windows.Forms.Panel();
      this.buttonServerProject = new System.Windows.Forms.Button();
      this.comboMappingFile = new System.Windows.Forms.ComboBox();
      this.groupBoxProjectInfo = new System.Windows.Forms.GroupBox();
      this.textSourceDate = new System.Windows.Forms.TextBox();
      this.labelDate = new System.Windows.Forms.Label();
      this.textSourceDescription = new System.Windows.Forms.TextBox();
      this.labelDescription = new System.Windows.Forms.Label();
      this.textSourceLanguage = new System.Windows.Forms.TextBox();
      this.labelLanguage = new System.Windows.Forms.Label();
      this.textSourceName = new System.Windows.Forms.TextBox();
      this.labelName = new System.Windows.Forms.Label();
      this.labelSimQuota = new System.Windows.Forms.Label();
      this.checkCreateObjectHistory = new System.Windows.Forms.CheckBox();
      this.textSimQuota = new System.Windows.Forms.TextBox();
      this.checkSimulate = new System.Windows.Forms.CheckBox();
      this.labelMappingFile = new System.Windows.Forms.Label();
      this.buttonMappingFile = new System.Windows.Forms.Button();
      this.textSourceProject = new System.Windows.Forms.TextBox();
      this.buttonSourceMediaPath = new System.Windows.Forms.Button();
      this.textSourceMediaPath = new System.Windows.Forms.TextBox();
      this.labelSourceMediaPath = new System.Windows.Forms.Label();
      this.buttonSourceProject = new System.Windows.Forms.Button();
      this.labelSourceProject = new System.Windows.Forms.Label();
      this.panOptions = new System.Windows.Forms.Panel();
      this.groupBoxOverrideCatalog = new System.Windows.Forms.GroupBox();
      this.textSourceTemplate3 = new System.Windows.Forms.TextBox();
      this.labelTemplate3 = new System.Windows.Forms.Label();
      this.textSourceTemplate2 = new System.Windows.Forms.TextBox();
      this.labelTemplate2 = new System.Windows.Forms.Label();
      this.textSourceTemplate1 = new System.Windows.Forms.TextBox();
      this.labelTemplate1 = new System.Windows.Forms.Label();
      this.textSourceCatalog3 = new System.Windows.Forms.TextBox();
      this.comboNewLatTemplate = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelCatalog3 = new System.Windows.Forms.Label();
      this.labelNewLatTemplate = new System.Windows.Forms.Label();
      this.textSourceCatalog2 = new System.Windows.Forms.TextBox();
      this.textSourceCatalog1 = new System.Windows.Forms.TextBox();
      this.labelCatalog2 = new System.Windows.Forms.Label();
      this.comboNewLatCatalog = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelCatalog1 = new System.Windows.Forms.Label();
      this.labelNewLatCatalog = new System.Windows.Forms.Label();
      this.comboNewNodTemplate = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelNewNodTemplate = new System.Windows.Forms.Label();
      this.comboNewNodCatalog = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelNewNodCatalog = new System.Windows.Forms.Label();
      this.comboNewSecTemplate = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelNewSecTemplate = new System.Windows.Forms.Label();
      this.comboNewSecCatalog = new TORLATIX.Core.UI.AdvancedCombo();
      this.labelNewSecCatalog = new System.Windows.Forms.Label();
      this.panTarget = new System.Windows.Forms.Panel();
      this.loginProperties = new TORLATIX.Data.UI.LoginProperties();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panSource.SuspendLayout();
      this.groupBoxProjectInfo.SuspendLayout();
      this.panOptions.SuspendLayout();
      this.groupBoxOverrideCatalog.SuspendLayout();
      this.panTarget.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // panSource
      // 
      this.panSource.Controls.Add(this.buttonServerProject);
      this.panSource.Controls.Add(this.comboMappingFile);
      this.panSource.Controls.Add(this.groupBoxProjectInfo);
      this.panSource.Controls.Add(this.labelSimQuota);
      this.panSource.Controls.Add(this.checkCreateObjectHistory);
      this.panSource.Controls.Add(this.textSimQuota);
      this.panSource.Controls.Add(this.checkSimulate);
      this.panSource.Controls.Add(this.labelMappingFile);
      this.panSource.Controls.Add(this.buttonMappingFile);
      this.panSource.Controls.Add(this.textSourceProject);
      this.panSource.Controls.Add(this.buttonSourceMediaPath);
      this.panSource.Controls.Add(this.textSourceMediaPath);
      this.panSource.Controls.Add(this.labelSourceMediaPath);
      this.panSource.Controls.Add(this.buttonSourceProject);
      this.panSource.Controls.Add(this.labelSourceProject);
      this.panSource.Location = new System.Drawing.Point(0, 0);
      this.panSource.Name = "panSource";
      this.panSource.Size = new System.Drawing.Size(784, 472);
      this.panSource.TabIndex = 4;
      this.panSource.Visible = false;
      // 
      // buttonServerProject
      // 
      this.buttonServerProject.Location = new System.Drawing.Point(736, 16);
      this.buttonServerProject.Name = "buttonServerProject";
      this.buttonServerProject.Size = new System.Drawing.Size(40, 40);
      this.buttonServerProject.TabIndex = 3;
      this.buttonServerProject.UseVisualStyleBackColor = true;
      this.buttonServerProject.Visible = false;
      this.buttonServerProject.Click += new System.EventHandler(this.buttonServerProject_Click);
      this.buttonServerProject.MouseHover += new System.EventHandler(this.button_MouseHover);
      // 
      // comboMappingFile
      // 
      this.comboMappingFile.DisplayMember = "Text";
      this.comboMappingFile.Enabled = false;
      this.comboMappingFile.FormattingEnabled = true;
      this.comboMappingFile.Location = new System.Drawing.Point(8, 128);
      this.comboMappingFile.Name = "comboMappingFile";
      this.comboMappingFile.Size = new System.Drawing.Size(664, 21);
      this.comboMappingFile.TabIndex = 8;
      this.comboMappingFile.ValueMember = "Path";
      this.comboMappingFile.SelectedIndexChanged += new System.EventHandler(this.comboMappingFile_SelectedIndexChanged);
      this.comboMappingFile.Validated += new System.EventHandler(this.comboMappingFile_Validated);
      // 
      // groupBoxProjectInfo
      // 
      this.groupBoxProjectInfo.Controls.Add(this.textSourceDate);
      this.groupBoxProjectInfo.Controls.Add(this.labelDate);
      this.groupBoxProjectInfo.Controls.Add(this.textSourceDescription);
      this.groupBoxProjectInfo.Controls.Add(this.labelDescription);
      this.groupBoxProjectInfo.Controls.Add(this.textSourceLanguage);
      this.groupBoxProjectInfo.Controls.Add(this.labelLanguage);
      this.groupBoxProjectInfo.Controls.Add(this.textSourceName);
      this.groupBoxProjectInfo.Controls.Add(this.labelName);
      this.groupBoxProjectInfo.Location = new System.Drawing.Point(8, 288);
      this.groupBoxProjectInfo.Name = "groupBoxProjectInfo";
      this.groupBoxProjectInfo.Size = new System.Drawing.Size(688, 136);
      this.groupBoxProjectInfo.TabIndex = 14;
      this.groupBoxProjectInfo.TabStop = false;
      this.groupBoxProjectInfo.Text = "Source Project Info";
      this.groupBoxProjectInfo.Visible = false;
      // 
      // textSourceDate
      // 
      this.textSourceDate.Enabled = false;
      this.textSourceDate.Location = new System.Drawing.Point(176, 72);
      this.textSourceDate.Name = "textSourceDate";
      this.textSourceDate.Size = new System.Drawing.Size(504, 20);
      this.textSourceDate.TabIndex = 7;
      // 
      // labelDate
      // 
      this.labelDate.AutoSize = true;
      this.labelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDate.Location = new System.Drawing.Point(16, 72);
      this.labelDate.Name = "labelDate";
      this.labelDate.Size = new System.Drawing.Size(38, 13);
      this.labelDate.TabIndex = 6;
      this.labelDate.Text = "Date:";
      // 
      // textSourceDescription
      // 
      this.textSourceDescription.Enabled = false;
      this.textSourceDescription.Location = new System.Drawing.Point(176, 96);
      this.textSourceDescription.Multiline = true;
      this.textSourceDescription.Name = "textSourceDescription";
      this.textSourceDescription.Size = new System.Drawing.Size(504, 24);
      this.textSourceDescription.TabIndex = 17;
      // 
      // labelDescription
      // 
      this.labelDescription.AutoSize = true;
      this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelDescription.Location = new System.Drawing.Point(16, 96);
      this.labelDescription.Name = "labelDescription";
      this.labelDescription.Size = new System.Drawing.Size(75, 13);
      this.labelDescription.TabIndex = 16;
      this.labelDescription.Text = "Description:";
      // 
      // textSourceLanguage
      // 
      this.textSourceLanguage.Enabled = false;
      this.textSourceLanguage.Location = new System.Drawing.Point(176, 48);
      this.textSourceLanguage.Name = "textSourceLanguage";
      this.textSourceLanguage.Size = new System.Drawing.Size(504, 20);
      this.textSourceLanguage.TabIndex = 3;
      // 
      // labelLanguage
      // 
      this.labelLanguage.AutoSize = true;
      this.labelLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelLanguage.Location = new System.Drawing.Point(16, 48);
      this.labelLanguage.Name = "labelLanguage";
      this.labelLanguage.Size = new System.Drawing.Size(67, 13);
      this.labelLanguage.TabIndex = 2;
      this.labelLanguage.Text = "Language:";
      // 
      // textSourceName
      // 
      this.textSourceName.Enabled = false;
      this.textSourceName.Location = new System.Drawing.Point(176, 24);
      this.textSourceName.Name = "textSourceName";
      this.textSourceName.Size = new System.Drawing.Size(504, 20);
      this.textSourceName.TabIndex = 1;
      // 
      // labelName
      // 
      this.labelName.AutoSize = true;
      this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelName.Location = new System.Drawing.Point(16, 24);
      this.labelName.Name = "labelName";
      this.labelName.Size = new System.Drawing.Size(43, 13);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "Name:";
      // 
      // labelSimQuota
      // 
      this.labelSimQuota.AutoSize = true;
      this.labelSimQuota.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSimQuota.Location = new System.Drawing.Point(8, 240);
      this.labelSimQuota.Name = "labelSimQuota";
      this.labelSimQuota.Size = new System.Drawing.Size(45, 13);
      this.labelSimQuota.TabIndex = 12;
      this.labelSimQuota.Text = "Quota:";
      this.labelSimQuota.Visible = false;
      // 
      // checkCreateObjectHistory
      // 
      this.checkCreateObjectHistory.AutoSize = true;
      this.checkCreateObjectHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkCreateObjectHistory.Location = new System.Drawing.Point(8, 192);
      this.checkCreateObjectHistory.Name = "checkCreateObjectHistory";
      this.checkCreateObjectHistory.Size = new System.Drawing.Size(147, 17);
      this.checkCreateObjectHistory.TabIndex = 10;
      this.checkCreateObjectHistory.Text = "Create Object History";
      this.checkCreateObjectHistory.UseVisualStyleBackColor = true;
      this.checkCreateObjectHistory.Visible = false;
      // 
      // textSimQuota
      // 
      this.textSimQuota.Enabled = false;
      this.textSimQuota.Location = new System.Drawing.Point(184, 240);
      this.textSimQuota.Name = "textSimQuota";
      this.textSimQuota.Size = new System.Drawing.Size(144, 20);
      this.textSimQuota.TabIndex = 13;
      this.textSimQuota.Text = "10";
      this.textSimQuota.Visible = false;
      // 
      // checkSimulate
      // 
      this.checkSimulate.AutoSize = true;
      this.checkSimulate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.checkSimulate.Location = new System.Drawing.Point(8, 216);
      this.checkSimulate.Name = "checkSimulate";
      this.checkSimulate.Size = new System.Drawing.Size(143, 17);
      this.checkSimulate.TabIndex = 11;
      this.checkSimulate.Text = "Simulate Converting!";
      this.checkSimulate.UseVisualStyleBackColor = true;
      this.checkSimulate.Visible = false;
      // 
      // labelMappingFile
      // 
      this.labelMappingFile.AutoSize = true;
      this.labelMappingFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelMappingFile.Location = new System.Drawing.Point(8, 112);
      this.labelMappingFile.Name = "labelMappingFile";
      this.labelMappingFile.Size = new System.Drawing.Size(87, 13);
      this.labelMappingFile.TabIndex = 7;
      this.labelMappingFile.Text = "Mapping File: ";
      // 
      // buttonMappingFile
      // 
      this.buttonMappingFile.Enabled = false;
      this.buttonMappingFile.Location = new System.Drawing.Point(688, 120);
      this.buttonMappingFile.Name = "buttonMappingFile";
      this.buttonMappingFile.Size = new System.Drawing.Size(40, 40);
      this.buttonMappingFile.TabIndex = 9;
      this.buttonMappingFile.UseVisualStyleBackColor = true;
      this.buttonMappingFile.Click += new System.EventHandler(this.buttonMappingFile_Click);
      this.buttonMappingFile.MouseHover += new System.EventHandler(this.button_MouseHover);
      // 
      // textSourceProject
      // 
      this.textSourceProject.BackColor = System.Drawing.SystemColors.Window;
      this.textSourceProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textSourceProject.Location = new System.Drawing.Point(8, 24);
      this.textSourceProject.Name = "textSourceProject";
      this.textSourceProject.Size = new System.Drawing.Size(664, 21);
      this.textSourceProject.TabIndex = 1;
      this.textSourceProject.Validated += new System.EventHandler(this.textSourceProject_Validated);
      // 
      // buttonSourceMediaPath
      // 
      this.buttonSourceMediaPath.Location = new System.Drawing.Point(688, 64);
      this.buttonSourceMediaPath.Name = "buttonSourceMediaPath";
      this.buttonSourceMediaPath.Size = new System.Drawing.Size(40, 40);
      this.buttonSourceMediaPath.TabIndex = 6;
      this.buttonSourceMediaPath.UseVisualStyleBackColor = true;
      this.buttonSourceMediaPath.Visible = false;
      this.buttonSourceMediaPath.Click += new System.EventHandler(this.buttonSourceMediaPath_Click);
      this.buttonSourceMediaPath.MouseHover += new System.EventHandler(this.button_MouseHover);
      // 
      // textSourceMediaPath
      // 
      this.textSourceMediaPath.BackColor = System.Drawing.SystemColors.Window;
      this.textSourceMediaPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textSourceMediaPath.Location = new System.Drawing.Point(8, 72);
      this.textSourceMediaPath.Name = "textSourceMediaPath";
      this.textSourceMediaPath.Size = new System.Drawing.Size(664, 21);
      this.textSourceMediaPath.TabIndex = 5;
      this.textSourceMediaPath.Visible = false;
      this.textSourceMediaPath.Validated += new System.EventHandler(this.textSourceMediaPath_Validated);
      // 
      // labelSourceMediaPath
      // 
      this.labelSourceMediaPath.AutoSize = true;
      this.labelSourceMediaPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSourceMediaPath.Location = new System.Drawing.Point(8, 56);
      this.labelSourceMediaPath.Name = "labelSourceMediaPath";
      this.labelSourceMediaPath.Size = new System.Drawing.Size(143, 13);
      this.labelSourceMediaPath.TabIndex = 4;
      this.labelSourceMediaPath.Text = "Source Media File Path:";
      this.labelSourceMediaPath.Visible = false;
      // 
      // buttonSourceProject
      // 
      this.buttonSourceProject.Location = new System.Drawing.Point(688, 16);
      this.buttonSourceProject.Name = "buttonSourceProject";
      this.buttonSourceProject.Size = new System.Drawing.Size(40, 40);
      this.buttonSourceProject.TabIndex = 2;
      this.buttonSourceProject.UseVisualStyleBackColor = true;
      this.buttonSourceProject.Click += new System.EventHandler(this.buttonSourceProject_Click);
      this.buttonSourceProject.MouseHover += new System.EventHandler(this.button_MouseHover);
      // 
      // labelSourceProject
      // 
      this.labelSourceProject.AutoSize = true;
      this.labelSourceProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelSourceProject.Location = new System.Drawing.Point(8, 8);
      this.labelSourceProject.Name = "labelSourceProject";
      this.labelSourceProject.Size = new System.Drawing.Size(177, 13);
      this.labelSourceProject.TabIndex = 0;
      this.labelSourceProject.Text = "Source Project Database File:";
      // 
      // panOptions
      // 
      this.panOptions.Controls.Add(this.groupBoxOverrideCatalog);
      this.panOptions.Location = new System.Drawing.Point(0, 0);
      this.panOptions.Name = "panOptions";
      this.panOptions.Size = new System.Drawing.Size(784, 472);
      this.panOptions.TabIndex = 5;
      // 
      // groupBoxOverrideCatalog
      // 
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceTemplate3);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelTemplate3);
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceTemplate2);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelTemplate2);
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceTemplate1);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelTemplate1);
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceCatalog3);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewLatTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelCatalog3);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewLatTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceCatalog2);
      this.groupBoxOverrideCatalog.Controls.Add(this.textSourceCatalog1);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelCatalog2);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewLatCatalog);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelCatalog1);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewLatCatalog);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewNodTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewNodTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewNodCatalog);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewNodCatalog);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewSecTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewSecTemplate);
      this.groupBoxOverrideCatalog.Controls.Add(this.comboNewSecCatalog);
      this.groupBoxOverrideCatalog.Controls.Add(this.labelNewSecCatalog);
      this.groupBoxOverrideCatalog.Location = new System.Drawing.Point(8, 8);
      this.groupBoxOverrideCatalog.Name = "groupBoxOverrideCatalog";
      this.groupBoxOverrideCatalog.Size = new System.Drawing.Size(752, 272);
      this.groupBoxOverrideCatalog.TabIndex = 1;
      this.groupBoxOverrideCatalog.TabStop = false;
      this.groupBoxOverrideCatalog.Text = "Override Catalog and Template Mapping";
      // 
      // textSourceTemplate3
      // 
      this.textSourceTemplate3.Enabled = false;
      this.textSourceTemplate3.Location = new System.Drawing.Point(384, 200);
      this.textSourceTemplate3.Name = "textSourceTemplate3";
      this.textSourceTemplate3.Size = new System.Drawing.Size(352, 20);
      this.textSourceTemplate3.TabIndex = 35;
      // 
      // labelTemplate3
      // 
      this.labelTemplate3.AutoSize = true;
      this.labelTemplate3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTemplate3.Location = new System.Drawing.Point(384, 184);
      this.labelTemplate3.Name = "labelTemplate3";
      this.labelTemplate3.Size = new System.Drawing.Size(129, 13);
      this.labelTemplate3.TabIndex = 34;
      this.labelTemplate3.Text = "Old Lateral Template:";
      // 
      // textSourceTemplate2
      // 
      this.textSourceTemplate2.Enabled = false;
      this.textSourceTemplate2.Location = new System.Drawing.Point(384, 120);
      this.textSourceTemplate2.Name = "textSourceTemplate2";
      this.textSourceTemplate2.Size = new System.Drawing.Size(352, 20);
      this.textSourceTemplate2.TabIndex = 33;
      // 
      // labelTemplate2
      // 
      this.labelTemplate2.AutoSize = true;
      this.labelTemplate2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTemplate2.Location = new System.Drawing.Point(384, 104);
      this.labelTemplate2.Name = "labelTemplate2";
      this.labelTemplate2.Size = new System.Drawing.Size(120, 13);
      this.labelTemplate2.TabIndex = 32;
      this.labelTemplate2.Text = "Old Node Template:";
      // 
      // textSourceTemplate1
      // 
      this.textSourceTemplate1.Enabled = false;
      this.textSourceTemplate1.Location = new System.Drawing.Point(384, 40);
      this.textSourceTemplate1.Name = "textSourceTemplate1";
      this.textSourceTemplate1.Size = new System.Drawing.Size(352, 20);
      this.textSourceTemplate1.TabIndex = 31;
      // 
      // labelTemplate1
      // 
      this.labelTemplate1.AutoSize = true;
      this.labelTemplate1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelTemplate1.Location = new System.Drawing.Point(384, 24);
      this.labelTemplate1.Name = "labelTemplate1";
      this.labelTemplate1.Size = new System.Drawing.Size(133, 13);
      this.labelTemplate1.TabIndex = 30;
      this.labelTemplate1.Text = "Old Section Template:";
      // 
      // textSourceCatalog3
      // 
      this.textSourceCatalog3.Enabled = false;
      this.textSourceCatalog3.Location = new System.Drawing.Point(8, 200);
      this.textSourceCatalog3.Name = "textSourceCatalog3";
      this.textSourceCatalog3.Size = new System.Drawing.Size(352, 20);
      this.textSourceCatalog3.TabIndex = 29;
      // 
      // comboNewLatTemplate
      // 
      this.comboNewLatTemplate.DisplayMember = "Display";
      this.comboNewLatTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewLatTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewLatTemplate.FormattingEnabled = true;
      this.comboNewLatTemplate.ImageList = null;
      this.comboNewLatTemplate.Location = new System.Drawing.Point(384, 240);
      this.comboNewLatTemplate.Name = "comboNewLatTemplate";
      this.comboNewLatTemplate.SelectedDisplay = "";
      this.comboNewLatTemplate.Size = new System.Drawing.Size(352, 21);
      this.comboNewLatTemplate.TabIndex = 11;
      this.comboNewLatTemplate.TextSyncInProgress = false;
      this.comboNewLatTemplate.ValueMember = "Value";
      // 
      // labelCatalog3
      // 
      this.labelCatalog3.AutoSize = true;
      this.labelCatalog3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCatalog3.Location = new System.Drawing.Point(8, 184);
      this.labelCatalog3.Name = "labelCatalog3";
      this.labelCatalog3.Size = new System.Drawing.Size(97, 13);
      this.labelCatalog3.TabIndex = 28;
      this.labelCatalog3.Text = "Lateral Catalog:";
      // 
      // labelNewLatTemplate
      // 
      this.labelNewLatTemplate.AutoSize = true;
      this.labelNewLatTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewLatTemplate.Location = new System.Drawing.Point(384, 224);
      this.labelNewLatTemplate.Name = "labelNewLatTemplate";
      this.labelNewLatTemplate.Size = new System.Drawing.Size(135, 13);
      this.labelNewLatTemplate.TabIndex = 10;
      this.labelNewLatTemplate.Text = "New Lateral Template:";
      // 
      // textSourceCatalog2
      // 
      this.textSourceCatalog2.Enabled = false;
      this.textSourceCatalog2.Location = new System.Drawing.Point(8, 120);
      this.textSourceCatalog2.Name = "textSourceCatalog2";
      this.textSourceCatalog2.Size = new System.Drawing.Size(352, 20);
      this.textSourceCatalog2.TabIndex = 27;
      // 
      // textSourceCatalog1
      // 
      this.textSourceCatalog1.Enabled = false;
      this.textSourceCatalog1.Location = new System.Drawing.Point(8, 40);
      this.textSourceCatalog1.Name = "textSourceCatalog1";
      this.textSourceCatalog1.Size = new System.Drawing.Size(352, 20);
      this.textSourceCatalog1.TabIndex = 25;
      // 
      // labelCatalog2
      // 
      this.labelCatalog2.AutoSize = true;
      this.labelCatalog2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCatalog2.Location = new System.Drawing.Point(8, 104);
      this.labelCatalog2.Name = "labelCatalog2";
      this.labelCatalog2.Size = new System.Drawing.Size(88, 13);
      this.labelCatalog2.TabIndex = 26;
      this.labelCatalog2.Text = "Node Catalog:";
      // 
      // comboNewLatCatalog
      // 
      this.comboNewLatCatalog.DisplayMember = "Display";
      this.comboNewLatCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewLatCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewLatCatalog.FormattingEnabled = true;
      this.comboNewLatCatalog.ImageList = null;
      this.comboNewLatCatalog.Location = new System.Drawing.Point(8, 240);
      this.comboNewLatCatalog.Name = "comboNewLatCatalog";
      this.comboNewLatCatalog.SelectedDisplay = "";
      this.comboNewLatCatalog.Size = new System.Drawing.Size(352, 21);
      this.comboNewLatCatalog.TabIndex = 9;
      this.comboNewLatCatalog.TextSyncInProgress = false;
      this.comboNewLatCatalog.ValueMember = "Value";
      this.comboNewLatCatalog.SelectedIndexChanged += new System.EventHandler(this.comboNewCatalog_SelectedIndexChanged);
      // 
      // labelCatalog1
      // 
      this.labelCatalog1.AutoSize = true;
      this.labelCatalog1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelCatalog1.Location = new System.Drawing.Point(8, 24);
      this.labelCatalog1.Name = "labelCatalog1";
      this.labelCatalog1.Size = new System.Drawing.Size(101, 13);
      this.labelCatalog1.TabIndex = 24;
      this.labelCatalog1.Text = "Section Catalog:";
      // 
      // labelNewLatCatalog
      // 
      this.labelNewLatCatalog.AutoSize = true;
      this.labelNewLatCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewLatCatalog.Location = new System.Drawing.Point(8, 224);
      this.labelNewLatCatalog.Name = "labelNewLatCatalog";
      this.labelNewLatCatalog.Size = new System.Drawing.Size(126, 13);
      this.labelNewLatCatalog.TabIndex = 8;
      this.labelNewLatCatalog.Text = "New Lateral Catalog:";
      // 
      // comboNewNodTemplate
      // 
      this.comboNewNodTemplate.DisplayMember = "Display";
      this.comboNewNodTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewNodTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewNodTemplate.FormattingEnabled = true;
      this.comboNewNodTemplate.ImageList = null;
      this.comboNewNodTemplate.Location = new System.Drawing.Point(384, 160);
      this.comboNewNodTemplate.Name = "comboNewNodTemplate";
      this.comboNewNodTemplate.SelectedDisplay = "";
      this.comboNewNodTemplate.Size = new System.Drawing.Size(352, 21);
      this.comboNewNodTemplate.TabIndex = 7;
      this.comboNewNodTemplate.TextSyncInProgress = false;
      this.comboNewNodTemplate.ValueMember = "Value";
      // 
      // labelNewNodTemplate
      // 
      this.labelNewNodTemplate.AutoSize = true;
      this.labelNewNodTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewNodTemplate.Location = new System.Drawing.Point(384, 144);
      this.labelNewNodTemplate.Name = "labelNewNodTemplate";
      this.labelNewNodTemplate.Size = new System.Drawing.Size(126, 13);
      this.labelNewNodTemplate.TabIndex = 6;
      this.labelNewNodTemplate.Text = "New Node Template:";
      // 
      // comboNewNodCatalog
      // 
      this.comboNewNodCatalog.DisplayMember = "Display";
      this.comboNewNodCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewNodCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewNodCatalog.FormattingEnabled = true;
      this.comboNewNodCatalog.ImageList = null;
      this.comboNewNodCatalog.Location = new System.Drawing.Point(8, 160);
      this.comboNewNodCatalog.Name = "comboNewNodCatalog";
      this.comboNewNodCatalog.SelectedDisplay = "";
      this.comboNewNodCatalog.Size = new System.Drawing.Size(352, 21);
      this.comboNewNodCatalog.TabIndex = 5;
      this.comboNewNodCatalog.TextSyncInProgress = false;
      this.comboNewNodCatalog.ValueMember = "Value";
      this.comboNewNodCatalog.SelectedIndexChanged += new System.EventHandler(this.comboNewCatalog_SelectedIndexChanged);
      // 
      // labelNewNodCatalog
      // 
      this.labelNewNodCatalog.AutoSize = true;
      this.labelNewNodCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewNodCatalog.Location = new System.Drawing.Point(8, 144);
      this.labelNewNodCatalog.Name = "labelNewNodCatalog";
      this.labelNewNodCatalog.Size = new System.Drawing.Size(117, 13);
      this.labelNewNodCatalog.TabIndex = 4;
      this.labelNewNodCatalog.Text = "New Node Catalog:";
      // 
      // comboNewSecTemplate
      // 
      this.comboNewSecTemplate.DisplayMember = "Display";
      this.comboNewSecTemplate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewSecTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewSecTemplate.FormattingEnabled = true;
      this.comboNewSecTemplate.ImageList = null;
      this.comboNewSecTemplate.Location = new System.Drawing.Point(384, 80);
      this.comboNewSecTemplate.Name = "comboNewSecTemplate";
      this.comboNewSecTemplate.SelectedDisplay = "";
      this.comboNewSecTemplate.Size = new System.Drawing.Size(352, 21);
      this.comboNewSecTemplate.TabIndex = 3;
      this.comboNewSecTemplate.TextSyncInProgress = false;
      this.comboNewSecTemplate.ValueMember = "Value";
      // 
      // labelNewSecTemplate
      // 
      this.labelNewSecTemplate.AutoSize = true;
      this.labelNewSecTemplate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewSecTemplate.Location = new System.Drawing.Point(384, 64);
      this.labelNewSecTemplate.Name = "labelNewSecTemplate";
      this.labelNewSecTemplate.Size = new System.Drawing.Size(139, 13);
      this.labelNewSecTemplate.TabIndex = 2;
      this.labelNewSecTemplate.Text = "New Section Template:";
      // 
      // comboNewSecCatalog
      // 
      this.comboNewSecCatalog.DisplayMember = "Display";
      this.comboNewSecCatalog.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.comboNewSecCatalog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboNewSecCatalog.FormattingEnabled = true;
      this.comboNewSecCatalog.ImageList = null;
      this.comboNewSecCatalog.Location = new System.Drawing.Point(8, 80);
      this.comboNewSecCatalog.Name = "comboNewSecCatalog";
      this.comboNewSecCatalog.SelectedDisplay = "";
      this.comboNewSecCatalog.Size = new System.Drawing.Size(352, 21);
      this.comboNewSecCatalog.TabIndex = 1;
      this.comboNewSecCatalog.TextSyncInProgress = false;
      this.comboNewSecCatalog.ValueMember = "Value";
      this.comboNewSecCatalog.SelectedIndexChanged += new System.EventHandler(this.comboNewCatalog_SelectedIndexChanged);
      // 
      // labelNewSecCatalog
      // 
      this.labelNewSecCatalog.AutoSize = true;
      this.labelNewSecCatalog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.labelNewSecCatalog.Location = new System.Drawing.Point(8, 64);
      this.labelNewSecCatalog.Name = "labelNewSecCatalog";
      this.labelNewSecCatalog.Size = new System.Drawing.Size(130, 13);
      this.labelNewSecCatalog.TabIndex = 0;
      this.labelNewSecCatalog.Text = "New Section Catalog:";
      // 
      // panTarget
      // 
      this.panTarget.Controls.Add(this.loginProperties);
      this.panTarget.Location = new System.Drawing.Point(0, 0);
      this.panTarget.Name = "panTarget";
      this.panTarget.Size = new System.Drawing.Size(784, 472);
      this.panTarget.TabIndex = 6;
      // 
      // loginProperties
      // 
      this.loginProperties.AdvancedList_SelectedIndexChanged = null;
      this.loginProperties.Dock = System.Windows.Forms.DockStyle.Fill;
      this.loginProperties.Location = new System.Drawing.Point(0, 0);
      this.loginProperties.Margin = new System.Windows.Forms.Padding(0);
      this.loginProperties.Name = "loginProperties";
      this.loginProperties.OnDatabaseTypeChanged = null;
      this.loginProperties.OnServerOrPathChanged = null;
      this.loginProperties.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.loginProperties.ProjectsPath = "C:\\";
      this.loginProperties.ServerOrPath = "";
      this.loginProperties.ServerTypeMask = 15;
      this.loginProperties.Size = new System.Drawing.Size(784, 472);
      this.loginProperties.TabIndex = 1;
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // panContent
      // 
      this.panContent.Controls.Add(this.panSource);
      this.panContent.Controls.Add(this.panOptions);
      this.panContent.Controls.Add(this.panTarget);
      this.panContent.Controls.SetChildIndex(this.panTarget, 0);
      this.panContent.Controls.SetChildIndex(this.panOptions, 0);
      this.panContent.Controls.SetChildIndex(this.panSource, 0);
      // 
      // ConverterWizard
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(984, 661);
      this.Name = "ConverterWizard";
      this.Text = "ConverterWizard";
      this.panSource.ResumeLayout(false);
      this.panSource.PerformLayout();
      this.groupBoxProjectInfo.ResumeLayout(false);
      this.groupBoxProjectInfo.PerformLayout();
      this.panOptions.ResumeLayout(false);
      this.groupBoxOverrideCatalog.ResumeLayout(false);
      this.groupBoxOverrideCatalog.PerformLayout();
      this.panTarget.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
