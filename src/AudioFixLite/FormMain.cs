using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AudioFixLite
{
    public unsafe partial class FormMain : Form
    {
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem audioToolStripMenuItem;
        private System.Windows.Forms.ListView lvFileList;
        private System.Windows.Forms.ColumnHeader clmStatus;
        private System.Windows.Forms.ColumnHeader clmArtist;
        private System.Windows.Forms.ColumnHeader clmWave;
        private System.Windows.Forms.ToolStripMenuItem startEncodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopEncodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearFileListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addWAVEFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveID3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton startEncodeToolStripButton;
        private System.Windows.Forms.ToolStripButton stopEncodeToolStripButton;
        private System.Windows.Forms.StatusStrip mainStatusStrip;
        private System.Windows.Forms.OpenFileDialog openWaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupACMCodecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem encoderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectACMCodecToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectLameToolStripMenuItem;
        private System.Windows.Forms.ToolStripProgressBar mainToolStripProgressBar;
        private System.Windows.Forms.ToolStripMenuItem setupLameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem priorityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem normalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lowestToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFilesToToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog saveWaveFilesToDialog;
        private System.Windows.Forms.ColumnHeader clmAlbum;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem saveMergeFileToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveMergeFileDialog;
        private System.Windows.Forms.ColumnHeader clmGain;
        private System.Windows.Forms.ColumnHeader clmHz;
        private System.Windows.Forms.ColumnHeader clmBits;
        private System.Windows.Forms.ColumnHeader clmCh;
        private System.Windows.Forms.ColumnHeader clmTime;
        private System.Windows.Forms.ColumnHeader clmMp3;
        private System.Windows.Forms.ToolStripMenuItem gainToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ColumnHeader clmMax;
        private System.Windows.Forms.ToolStripMenuItem checkMaxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader clmMaxPos;
        private System.Windows.Forms.ColumnHeader clmLoud;
        private System.Windows.Forms.ToolStripButton checkMaxToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem checkPhaseGapToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader clmPhaseGap;
        private System.Windows.Forms.ColumnHeader clmMovePhase;
        private System.Windows.Forms.ToolStripMenuItem movePhaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem experimentalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem differentiateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkClickNoiseToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader clmClickNoiseCount;
        private System.Windows.Forms.ColumnHeader clmDeClickNoise;
        private System.Windows.Forms.ToolStripMenuItem repairClickNoiseToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveWaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem saveWaveFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem repairDCOffsetToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader clmMoveDcOffset;
        private System.Windows.Forms.ColumnHeader clmAverage;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Allocated and initialized in the constructor and deleted in DestroyNative. It stays null
        /// if the allocator returned null.
        /// </summary>
        private TCriticalSection* m_csFileList;
        /// <summary>
        /// Native processing object that every Module1 call in this form receives. It is created
        /// with size 656, and DestroyNative frees it with the same size.
        /// </summary>
        private TAudioFileProcess* m_files;
        /// <summary>
        /// Each glue field wraps one form method. The native object holds only the integer from
        /// GetGlue, so these managed objects live in fields for the form's lifetime.
        /// </summary>
        private TGenericCallbackGlue m_encodeProgress;
        private TGenericCallbackGlue m_encodeFinishOne;
        private TGenericCallbackGlue m_commonProgress;
        private TGenericCallbackGlue m_commonStartOne;
        private TGenericCallbackGlue m_commonFinishOne;
        private TGenericCallbackGlue m_commonFinish;
        /// <summary>
        /// Holds MenuItemValue pairs that map each priority menu item to the value passed to
        /// SetThreadPriority. It is empty until FormMain_Load fills it.
        /// </summary>
        private System.Collections.ArrayList m_priorities;
        /// <summary>
        /// Path that saveWaveFileDialog_FileOk compares against, so Save As cannot pick this same
        /// name.
        /// </summary>
        private string m_saveFileAsOrgFilePath;
        /// <summary>
        /// Builds the controls, adapts fonts and toolbar icon size to the display, then creates and
        /// wires the native objects.
        /// </summary>
        public FormMain()
        {
            try
            {
                // Must come first, because every line below reads or sets controls that it
                // creates.
                this.InitializeComponent();
                this.Font = System.Drawing.SystemFonts.MessageBoxFont;
                this.mainMenuStrip.Font = System.Drawing.SystemFonts.MenuFont;
                this.fileToolStripMenuItem.Font = System.Drawing.SystemFonts.MenuFont;
                this.audioToolStripMenuItem.Font = System.Drawing.SystemFonts.MenuFont;
                this.helpToolStripMenuItem.Font = System.Drawing.SystemFonts.MenuFont;
                this.experimentalToolStripMenuItem.Font = System.Drawing.SystemFonts.MenuFont;
                {
                    // Scales toolbar images by the larger of the horizontal and vertical factors
                    // so icons keep their shape. With a DPI scale of 1.25 and equal current and
                    // design autoscale sizes, both factors are 1.25 and 16x16 images become 20x20.
                    System.Drawing.Size imgSz = this.mainToolStrip.ImageScalingSize;
                    System.Drawing.PointF dpi = Module1.GetDpiScale();
                    double rateX = dpi.X * (double)this.CurrentAutoScaleDimensions.Width / this.AutoScaleDimensions.Width;
                    double rateY = dpi.Y * (double)this.CurrentAutoScaleDimensions.Height / this.AutoScaleDimensions.Height;
                    float rate = (float)(rateX > rateY ? rateX : rateY);
                    this.mainToolStrip.ImageScalingSize = new System.Drawing.Size((int)((double)imgSz.Width * rate), (int)((double)imgSz.Height * rate));
                }
                {
                    // The constructed flag frees the raw block only when ConstructAudioFileProcess
                    // throws. On success m_files takes ownership, and a null allocation leaves
                    // m_files null without calling the constructor.
                    TAudioFileProcess* mem = (TAudioFileProcess*)Module1.@new(656);
                    TAudioFileProcess* files;
                    bool constructed = false;
                    try {
                        files = (mem != null) ? Module1.ConstructAudioFileProcess(mem) : null;
                        constructed = true;
                    } finally {
                        if (!constructed)
                            Module1.delete(mem, 656);
                    }
                    this.m_files = files;
                }
                {
                    // Same pattern as above: if InitializeCriticalSection throws, the 24-byte
                    // block is freed before the exception escapes. Otherwise the field owns it
                    // until DestroyNative.
                    TCriticalSection* mem = (TCriticalSection*)Module1.@new(24);
                    TCriticalSection* cs;
                    bool initialized = false;
                    try {
                        if (mem != null) {
                            Module1.InitializeCriticalSection((_RTL_CRITICAL_SECTION*)mem);
                            cs = mem;
                        } else {
                            cs = null;
                        }
                        initialized = true;
                    } finally {
                        if (!initialized)
                            Module1.delete(mem, 24);
                    }
                    this.m_csFileList = cs;
                }
                // The glue values are written into consecutive 4-byte slots at offsets 32 through
                // 52 of the native object. m_files must therefore be assigned before these lines
                // run.
                this.m_priorities = new System.Collections.ArrayList();
                this.m_encodeProgress = new TGenericCallbackGlue(this, this.CallbackEncodeProgress);
                *(int*)((byte*)this.m_files + 32) = this.m_encodeProgress.GetGlue();
                this.m_encodeFinishOne = new TGenericCallbackGlue(this, this.CallbackEncodeFinishOne);
                *(int*)((byte*)this.m_files + 36) = this.m_encodeFinishOne.GetGlue();
                this.m_commonProgress = new TGenericCallbackGlue(this, this.CallbackCommonProgress);
                *(int*)((byte*)this.m_files + 40) = this.m_commonProgress.GetGlue();
                this.m_commonStartOne = new TGenericCallbackGlue(this, this.CallbackCommonStartOne);
                *(int*)((byte*)this.m_files + 44) = this.m_commonStartOne.GetGlue();
                this.m_commonFinishOne = new TGenericCallbackGlue(this, this.CallbackCommonFinishOne);
                *(int*)((byte*)this.m_files + 48) = this.m_commonFinishOne.GetGlue();
                this.m_commonFinish = new TGenericCallbackGlue(this, this.CallbackCommonFinish);
                *(int*)((byte*)this.m_files + 52) = this.m_commonFinish.GetGlue();
            }
            catch
            {
                // When anything in the constructor throws, the form is disposed through its own
                // Dispose before the exception is rethrown, so DestroyNative frees whatever native
                // memory was already assigned to the fields.
                this.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Releases native resources in order: the processing object is destructed and freed first,
        /// then the critical section, then the component container. The null checks let it run
        /// after a partial construction, where unassigned fields are still null.
        /// </summary>
        private void DestroyNative()
        {
            {
                TAudioFileProcess* files = this.m_files;
                if (files != null) {
                    // The destructor runs before delete, and delete uses the same size given at
                    // allocation.
                    Module1.DestructAudioFileProcess(files);
                    Module1.delete(files, 656);
                }
            }
            {
                TCriticalSection* cs = this.m_csFileList;
                if (cs != null) {
                    Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)cs);
                    Module1.delete(cs, 24);
                }
            }
            System.ComponentModel.Container container = this.components;
            if (container != null)
                container.Dispose();
        }
        /// <summary>
        /// Builds the menus, list columns, toolbar, status strip and dialogs. Text and layout come
        /// from the form's resources, and the handlers are connected between SuspendLayout and
        /// ResumeLayout so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioFixLite.FormMain));
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFileListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.addWAVEFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFilesToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveWaveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMergeFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.audioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.encoderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectACMCodecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectLameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupACMCodecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupLameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveID3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.movePhaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repairClickNoiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.repairDCOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.checkMaxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkPhaseGapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkClickNoiseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.startEncodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopEncodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.priorityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.normalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lowestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.experimentalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.differentiateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lvFileList = new System.Windows.Forms.ListView();
            this.clmStatus = new System.Windows.Forms.ColumnHeader();
            this.clmArtist = new System.Windows.Forms.ColumnHeader();
            this.clmAlbum = new System.Windows.Forms.ColumnHeader();
            this.clmWave = new System.Windows.Forms.ColumnHeader();
            this.clmGain = new System.Windows.Forms.ColumnHeader();
            this.clmMax = new System.Windows.Forms.ColumnHeader();
            this.clmMaxPos = new System.Windows.Forms.ColumnHeader();
            this.clmLoud = new System.Windows.Forms.ColumnHeader();
            this.clmPhaseGap = new System.Windows.Forms.ColumnHeader();
            this.clmMovePhase = new System.Windows.Forms.ColumnHeader();
            this.clmClickNoiseCount = new System.Windows.Forms.ColumnHeader();
            this.clmDeClickNoise = new System.Windows.Forms.ColumnHeader();
            this.clmAverage = new System.Windows.Forms.ColumnHeader();
            this.clmMoveDcOffset = new System.Windows.Forms.ColumnHeader();
            this.clmHz = new System.Windows.Forms.ColumnHeader();
            this.clmBits = new System.Windows.Forms.ColumnHeader();
            this.clmCh = new System.Windows.Forms.ColumnHeader();
            this.clmTime = new System.Windows.Forms.ColumnHeader();
            this.clmMp3 = new System.Windows.Forms.ColumnHeader();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.checkMaxToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.startEncodeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.stopEncodeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.mainStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mainToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.openWaveFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveWaveFilesToDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.saveMergeFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveWaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.mainMenuStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.mainStatusStrip.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.mainMenuStrip, "mainMenuStrip");
            this.mainMenuStrip.BackColor = System.Drawing.SystemColors.Control;
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.audioToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.experimentalToolStripMenuItem});
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearFileListToolStripMenuItem,
            this.toolStripMenuItem1,
            this.addWAVEFileToolStripMenuItem,
            this.saveFilesToToolStripMenuItem,
            this.saveWaveFileToolStripMenuItem,
            this.saveMergeFileToolStripMenuItem,
            this.toolStripSeparator2,
            this.preferencesToolStripMenuItem,
            this.toolStripMenuItem4,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.clearFileListToolStripMenuItem, "clearFileListToolStripMenuItem");
            this.clearFileListToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.clearFileListToolStripMenuItem.Name = "clearFileListToolStripMenuItem";
            this.clearFileListToolStripMenuItem.Click += new System.EventHandler(this.clearFileListToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.addWAVEFileToolStripMenuItem, "addWAVEFileToolStripMenuItem");
            this.addWAVEFileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addWAVEFileToolStripMenuItem.Name = "addWAVEFileToolStripMenuItem";
            this.addWAVEFileToolStripMenuItem.Click += new System.EventHandler(this.addWAVEFileToolStripMenuItem_Click);
            resources.ApplyResources(this.saveFilesToToolStripMenuItem, "saveFilesToToolStripMenuItem");
            this.saveFilesToToolStripMenuItem.Name = "saveFilesToToolStripMenuItem";
            this.saveFilesToToolStripMenuItem.Click += new System.EventHandler(this.saveFilesToToolStripMenuItem_Click);
            resources.ApplyResources(this.saveWaveFileToolStripMenuItem, "saveWaveFileToolStripMenuItem");
            this.saveWaveFileToolStripMenuItem.Name = "saveWaveFileToolStripMenuItem";
            this.saveWaveFileToolStripMenuItem.Click += new System.EventHandler(this.saveWaveFileToolStripMenuItem_Click);
            resources.ApplyResources(this.saveMergeFileToolStripMenuItem, "saveMergeFileToolStripMenuItem");
            this.saveMergeFileToolStripMenuItem.Name = "saveMergeFileToolStripMenuItem";
            this.saveMergeFileToolStripMenuItem.Click += new System.EventHandler(this.saveMergeFileToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fontToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.fontToolStripMenuItem, "fontToolStripMenuItem");
            this.fontToolStripMenuItem.Name = "fontToolStripMenuItem";
            this.fontToolStripMenuItem.Click += new System.EventHandler(this.fontToolStripMenuItem_Click);
            resources.ApplyResources(this.audioToolStripMenuItem, "audioToolStripMenuItem");
            this.audioToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.audioToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.encoderToolStripMenuItem,
            this.setupToolStripMenuItem,
            this.toolStripMenuItem2,
            this.saveID3ToolStripMenuItem,
            this.gainToolStripMenuItem,
            this.movePhaseToolStripMenuItem,
            this.repairClickNoiseToolStripMenuItem,
            this.repairDCOffsetToolStripMenuItem,
            this.toolStripMenuItem3,
            this.checkMaxToolStripMenuItem,
            this.checkPhaseGapToolStripMenuItem,
            this.checkClickNoiseToolStripMenuItem,
            this.toolStripSeparator1,
            this.startEncodeToolStripMenuItem,
            this.stopEncodeToolStripMenuItem,
            this.priorityToolStripMenuItem});
            this.audioToolStripMenuItem.Name = "audioToolStripMenuItem";
            resources.ApplyResources(this.encoderToolStripMenuItem, "encoderToolStripMenuItem");
            this.encoderToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.encoderToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectACMCodecToolStripMenuItem,
            this.selectLameToolStripMenuItem});
            this.encoderToolStripMenuItem.Name = "encoderToolStripMenuItem";
            resources.ApplyResources(this.selectACMCodecToolStripMenuItem, "selectACMCodecToolStripMenuItem");
            this.selectACMCodecToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectACMCodecToolStripMenuItem.Name = "selectACMCodecToolStripMenuItem";
            this.selectACMCodecToolStripMenuItem.Click += new System.EventHandler(this.selectACMCodecToolStripMenuItem_Click);
            resources.ApplyResources(this.selectLameToolStripMenuItem, "selectLameToolStripMenuItem");
            this.selectLameToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectLameToolStripMenuItem.Name = "selectLameToolStripMenuItem";
            this.selectLameToolStripMenuItem.Click += new System.EventHandler(this.selectLameToolStripMenuItem_Click);
            resources.ApplyResources(this.setupToolStripMenuItem, "setupToolStripMenuItem");
            this.setupToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setupACMCodecToolStripMenuItem,
            this.setupLameToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            resources.ApplyResources(this.setupACMCodecToolStripMenuItem, "setupACMCodecToolStripMenuItem");
            this.setupACMCodecToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.setupACMCodecToolStripMenuItem.Name = "setupACMCodecToolStripMenuItem";
            this.setupACMCodecToolStripMenuItem.Click += new System.EventHandler(this.setupACMCodecToolStripMenuItem_Click);
            resources.ApplyResources(this.setupLameToolStripMenuItem, "setupLameToolStripMenuItem");
            this.setupLameToolStripMenuItem.Name = "setupLameToolStripMenuItem";
            this.setupLameToolStripMenuItem.Click += new System.EventHandler(this.setupLameToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.saveID3ToolStripMenuItem, "saveID3ToolStripMenuItem");
            this.saveID3ToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveID3ToolStripMenuItem.Name = "saveID3ToolStripMenuItem";
            this.saveID3ToolStripMenuItem.Click += new System.EventHandler(this.saveID3ToolStripMenuItem_Click);
            resources.ApplyResources(this.gainToolStripMenuItem, "gainToolStripMenuItem");
            this.gainToolStripMenuItem.Name = "gainToolStripMenuItem";
            this.gainToolStripMenuItem.Click += new System.EventHandler(this.gainToolStripMenuItem_Click);
            resources.ApplyResources(this.movePhaseToolStripMenuItem, "movePhaseToolStripMenuItem");
            this.movePhaseToolStripMenuItem.Name = "movePhaseToolStripMenuItem";
            this.movePhaseToolStripMenuItem.Click += new System.EventHandler(this.movePhaseToolStripMenuItem_Click);
            resources.ApplyResources(this.repairClickNoiseToolStripMenuItem, "repairClickNoiseToolStripMenuItem");
            this.repairClickNoiseToolStripMenuItem.Name = "repairClickNoiseToolStripMenuItem";
            this.repairClickNoiseToolStripMenuItem.Click += new System.EventHandler(this.repairClickNoiseToolStripMenuItem_Click);
            resources.ApplyResources(this.repairDCOffsetToolStripMenuItem, "repairDCOffsetToolStripMenuItem");
            this.repairDCOffsetToolStripMenuItem.Name = "repairDCOffsetToolStripMenuItem";
            this.repairDCOffsetToolStripMenuItem.Click += new System.EventHandler(this.repairDCOffsetToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.checkMaxToolStripMenuItem, "checkMaxToolStripMenuItem");
            this.checkMaxToolStripMenuItem.Name = "checkMaxToolStripMenuItem";
            this.checkMaxToolStripMenuItem.Click += new System.EventHandler(this.checkMaxToolStripMenuItem_Click);
            resources.ApplyResources(this.checkPhaseGapToolStripMenuItem, "checkPhaseGapToolStripMenuItem");
            this.checkPhaseGapToolStripMenuItem.Name = "checkPhaseGapToolStripMenuItem";
            this.checkPhaseGapToolStripMenuItem.Click += new System.EventHandler(this.checkPhaseGapToolStripMenuItem_Click);
            resources.ApplyResources(this.checkClickNoiseToolStripMenuItem, "checkClickNoiseToolStripMenuItem");
            this.checkClickNoiseToolStripMenuItem.Name = "checkClickNoiseToolStripMenuItem";
            this.checkClickNoiseToolStripMenuItem.Click += new System.EventHandler(this.checkClickNoiseToolStripMenuItem_Click);
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.startEncodeToolStripMenuItem, "startEncodeToolStripMenuItem");
            this.startEncodeToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.startEncodeToolStripMenuItem.Name = "startEncodeToolStripMenuItem";
            this.startEncodeToolStripMenuItem.Click += new System.EventHandler(this.startEncodeToolStripMenuItem_Click);
            resources.ApplyResources(this.stopEncodeToolStripMenuItem, "stopEncodeToolStripMenuItem");
            this.stopEncodeToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stopEncodeToolStripMenuItem.Name = "stopEncodeToolStripMenuItem";
            this.stopEncodeToolStripMenuItem.Click += new System.EventHandler(this.stopEncodeToolStripMenuItem_Click);
            resources.ApplyResources(this.priorityToolStripMenuItem, "priorityToolStripMenuItem");
            this.priorityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.highestToolStripMenuItem,
            this.highToolStripMenuItem,
            this.normalToolStripMenuItem,
            this.lowToolStripMenuItem,
            this.lowestToolStripMenuItem});
            this.priorityToolStripMenuItem.Name = "priorityToolStripMenuItem";
            resources.ApplyResources(this.highestToolStripMenuItem, "highestToolStripMenuItem");
            this.highestToolStripMenuItem.Name = "highestToolStripMenuItem";
            this.highestToolStripMenuItem.Click += new System.EventHandler(this.highestToolStripMenuItem_Click);
            resources.ApplyResources(this.highToolStripMenuItem, "highToolStripMenuItem");
            this.highToolStripMenuItem.Name = "highToolStripMenuItem";
            this.highToolStripMenuItem.Click += new System.EventHandler(this.highToolStripMenuItem_Click);
            resources.ApplyResources(this.normalToolStripMenuItem, "normalToolStripMenuItem");
            this.normalToolStripMenuItem.Name = "normalToolStripMenuItem";
            this.normalToolStripMenuItem.Click += new System.EventHandler(this.normalToolStripMenuItem_Click);
            resources.ApplyResources(this.lowToolStripMenuItem, "lowToolStripMenuItem");
            this.lowToolStripMenuItem.Name = "lowToolStripMenuItem";
            this.lowToolStripMenuItem.Click += new System.EventHandler(this.lowToolStripMenuItem_Click);
            resources.ApplyResources(this.lowestToolStripMenuItem, "lowestToolStripMenuItem");
            this.lowestToolStripMenuItem.Name = "lowestToolStripMenuItem";
            this.lowestToolStripMenuItem.Click += new System.EventHandler(this.lowestToolStripMenuItem_Click);
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            resources.ApplyResources(this.experimentalToolStripMenuItem, "experimentalToolStripMenuItem");
            this.experimentalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.differentiateToolStripMenuItem});
            this.experimentalToolStripMenuItem.Name = "experimentalToolStripMenuItem";
            resources.ApplyResources(this.differentiateToolStripMenuItem, "differentiateToolStripMenuItem");
            this.differentiateToolStripMenuItem.Name = "differentiateToolStripMenuItem";
            this.differentiateToolStripMenuItem.Click += new System.EventHandler(this.differentiateToolStripMenuItem_Click);
            resources.ApplyResources(this.lvFileList, "lvFileList");
            this.lvFileList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmStatus,
            this.clmArtist,
            this.clmAlbum,
            this.clmWave,
            this.clmGain,
            this.clmMax,
            this.clmMaxPos,
            this.clmLoud,
            this.clmPhaseGap,
            this.clmMovePhase,
            this.clmClickNoiseCount,
            this.clmDeClickNoise,
            this.clmAverage,
            this.clmMoveDcOffset,
            this.clmHz,
            this.clmBits,
            this.clmCh,
            this.clmTime,
            this.clmMp3});
            this.lvFileList.FullRowSelect = true;
            this.lvFileList.GridLines = true;
            this.lvFileList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFileList.Name = "lvFileList";
            this.lvFileList.UseCompatibleStateImageBehavior = false;
            this.lvFileList.View = System.Windows.Forms.View.Details;
            this.lvFileList.SelectedIndexChanged += new System.EventHandler(this.lvFileList_SelectedIndexChanged);
            resources.ApplyResources(this.clmStatus, "clmStatus");
            resources.ApplyResources(this.clmArtist, "clmArtist");
            resources.ApplyResources(this.clmAlbum, "clmAlbum");
            resources.ApplyResources(this.clmWave, "clmWave");
            resources.ApplyResources(this.clmGain, "clmGain");
            resources.ApplyResources(this.clmMax, "clmMax");
            resources.ApplyResources(this.clmMaxPos, "clmMaxPos");
            resources.ApplyResources(this.clmLoud, "clmLoud");
            resources.ApplyResources(this.clmPhaseGap, "clmPhaseGap");
            resources.ApplyResources(this.clmMovePhase, "clmMovePhase");
            resources.ApplyResources(this.clmClickNoiseCount, "clmClickNoiseCount");
            resources.ApplyResources(this.clmDeClickNoise, "clmDeClickNoise");
            resources.ApplyResources(this.clmAverage, "clmAverage");
            resources.ApplyResources(this.clmMoveDcOffset, "clmMoveDcOffset");
            resources.ApplyResources(this.clmHz, "clmHz");
            resources.ApplyResources(this.clmBits, "clmBits");
            resources.ApplyResources(this.clmCh, "clmCh");
            resources.ApplyResources(this.clmTime, "clmTime");
            resources.ApplyResources(this.clmMp3, "clmMp3");
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkMaxToolStripButton,
            this.startEncodeToolStripButton,
            this.stopEncodeToolStripButton});
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            resources.ApplyResources(this.checkMaxToolStripButton, "checkMaxToolStripButton");
            this.checkMaxToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.checkMaxToolStripButton.Name = "checkMaxToolStripButton";
            this.checkMaxToolStripButton.Click += new System.EventHandler(this.checkMaxToolStripButton_Click);
            resources.ApplyResources(this.startEncodeToolStripButton, "startEncodeToolStripButton");
            this.startEncodeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.startEncodeToolStripButton.Name = "startEncodeToolStripButton";
            this.startEncodeToolStripButton.Click += new System.EventHandler(this.startEncodetoolStripButton_Click);
            resources.ApplyResources(this.stopEncodeToolStripButton, "stopEncodeToolStripButton");
            this.stopEncodeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.stopEncodeToolStripButton.Name = "stopEncodeToolStripButton";
            this.stopEncodeToolStripButton.Click += new System.EventHandler(this.stopEncodeToolStripButton_Click);
            resources.ApplyResources(this.mainStatusStrip, "mainStatusStrip");
            this.mainStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripProgressBar});
            this.mainStatusStrip.Name = "mainStatusStrip";
            resources.ApplyResources(this.mainToolStripProgressBar, "mainToolStripProgressBar");
            this.mainToolStripProgressBar.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.mainToolStripProgressBar.Name = "mainToolStripProgressBar";
            this.mainToolStripProgressBar.Step = 1;
            this.mainToolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            resources.ApplyResources(this.openWaveFileDialog, "openWaveFileDialog");
            this.openWaveFileDialog.Multiselect = true;
            resources.ApplyResources(this.saveWaveFilesToDialog, "saveWaveFilesToDialog");
            resources.ApplyResources(this.saveMergeFileDialog, "saveMergeFileDialog");
            resources.ApplyResources(this.saveWaveFileDialog, "saveWaveFileDialog");
            this.saveWaveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveWaveFileDialog_FileOk);
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvFileList);
            this.Controls.Add(this.mainStatusStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.MainMenuStrip = this.mainMenuStrip;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.mainStatusStrip.ResumeLayout(false);
            this.mainStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Scans the list linearly for the item whose TagOfAudioFile refers to the given native
        /// file and returns null if none matches. Every item's Tag must be a TagOfAudioFile, or the
        /// cast throws.
        /// </summary>
        private System.Windows.Forms.ListViewItem GetListViewItemByAudioFile(TAudioFile* af)
        {
            int count = this.lvFileList.Items.Count;
            for (int i = 0; i < count; ++i) {
                System.Windows.Forms.ListViewItem item = this.lvFileList.Items[i];
                if (((AudioFixLite.TagOfAudioFile)item.Tag).m_af == af) {
                    return item;
                }
            }
            return null;
        }
        private void CallbackEncodeFinishOne(TGenericCallbackParam param)
        {
            // Reuses the progress handler for the last report, then empties the bar so the next
            // file starts from zero.
            this.CallbackEncodeProgress(param);
            this.mainToolStripProgressBar.Value = 0;
        }
        /// <summary>
        /// Clamps the reported value into 0..100, the default range of a ToolStripProgressBar,
        /// because Value throws outside its range. For example, -5 becomes 0, 150 becomes 100 and
        /// 42 stays 42.
        /// </summary>
        private void CallbackCommonProgress(TGenericCallbackParam param)
        {
            int val = param.GetParam();
            if (val < 0)
                val = 0; else 
                val = (val <= 100 ? val : 100);
            this.mainToolStripProgressBar.Value = val;
        }
        /// <summary>
        /// Runs when a whole operation ends. It resets the bar and refreshes the menus so commands
        /// disabled during work become available again.
        /// </summary>
        private void CallbackCommonFinish(TGenericCallbackParam param)
        {
            this.mainToolStripProgressBar.Value = 0;
            this.FixMenu();
        }
        /// <summary>
        /// Looks up the clicked item among the registered pairs and passes its value to the native
        /// object. For example, the lowest item sends -2. An item that is not registered, as before
        /// Load has run, changes nothing.
        /// </summary>
        private void SetPriority(System.Windows.Forms.ToolStripMenuItem item)
        {
            int count = this.m_priorities.Count;
            for (int i = 0; i < count; ++i) {
                AudioFixLite.MenuItemValue it = (AudioFixLite.MenuItemValue)this.m_priorities[i];
                if (it.m_item == item) {
                    Module1.SetThreadPriority(this.m_files, it.m_value);
                    return;
                }
            }
        }
        private void Differentiate()
        {
        }
        /// <summary>
        /// Passes the whole native file set to Module1. Results and progress come back through the
        /// callbacks wired in the constructor.
        /// </summary>
        private void CheckMaxDecibel()
        {
            Module1.CheckMaxDecibel(this.m_files);
        }
        private void CheckPhaseGap()
        {
            Module1.CheckPhaseGap(this.m_files);
        }
        /// <summary>
        /// Accepts only Explorer-style file drops, offering Copy, Move and Scroll. Any other data
        /// gets None, so the form refuses it and DragDrop is not raised.
        /// </summary>
        private void FormMain_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e)
        {
            System.Windows.Forms.DragDropEffects effect = e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop) ? System.Windows.Forms.DragDropEffects.Copy|System.Windows.Forms.DragDropEffects.Move|System.Windows.Forms.DragDropEffects.Scroll : System.Windows.Forms.DragDropEffects.None;
            e.Effect = effect;
        }
        private void startEncodeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Module1.StartEncode(this.m_files);
            this.FixMenu();
        }
        private void stopEncodeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Module1.StopEncode(this.m_files);
            this.FixMenu();
        }
        /// <summary>
        /// Empties both the view and the native list, so no list item is left pointing at a native
        /// file through its Tag.
        /// </summary>
        private void clearFileListToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.lvFileList.Items.Clear();
            Module1.ClearFiles(this.m_files);
            this.FixMenu();
        }
        /// <summary>
        /// Registers the five priority levels, from 2 down to -2, before preferences are loaded and
        /// the menus are fixed. Until this runs, SetPriority finds no match.
        /// </summary>
        private void FormMain_Load(System.Object sender, System.EventArgs e)
        {
            this.m_priorities.Add(new AudioFixLite.MenuItemValue(this.highestToolStripMenuItem, 2));
            this.m_priorities.Add(new AudioFixLite.MenuItemValue(this.highToolStripMenuItem, 1));
            this.m_priorities.Add(new AudioFixLite.MenuItemValue(this.normalToolStripMenuItem, 0));
            this.m_priorities.Add(new AudioFixLite.MenuItemValue(this.lowToolStripMenuItem, -1));
            this.m_priorities.Add(new AudioFixLite.MenuItemValue(this.lowestToolStripMenuItem, -2));
            this.LoadPrefFile();
            this.FixMenu();
        }
        private void FormMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // When work is running, it pauses while the user decides. Cancel resumes the work and
            // keeps the form open.
            if (Module1.IsWorking(this.m_files)) {
                Module1.SetPause(this.m_files, true);
                if (System.Windows.Forms.MessageBox.Show("Exit ?", "Working", System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK) {
                    e.Cancel = true;
                    Module1.SetPause(this.m_files, false);
                    return;
                }
                // On OK, the two encode callbacks are disabled before StopEncode, so encode
                // progress and finish notifications are switched off before the form closes.
                this.m_encodeProgress.Disable();
                this.m_encodeFinishOne.Disable();
                Module1.StopEncode(this.m_files);
            }
            // Reached on every close that is not cancelled, whether or not work was running.
            this.SavePrefFile();
        }
        private void saveID3ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            AudioFixLite.Prefs.data.saveID3 = !AudioFixLite.Prefs.data.saveID3;
            this.FixMenu();
        }
        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void startEncodetoolStripButton_Click(System.Object sender, System.EventArgs e)
        {
            this.startEncodeToolStripMenuItem_Click(sender, e);
        }
        private void addWAVEFileToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.AddWaveFileWithDialog();
            this.FixMenu();
        }
        /// <summary>
        /// Records the chosen encoder by storing, at offset 532, a pointer to a region inside the
        /// same native object: offset 56 here and offset 100 for the Lame choice. Switching only
        /// repoints and allocates nothing.
        /// </summary>
        private void selectACMCodecToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            byte* files = (byte*)this.m_files;
            *(int*)(files + 532) = (int)(files + 56);
            this.FixMenu();
        }
        private void selectLameToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            byte* files = (byte*)this.m_files;
            *(int*)(files + 532) = (int)(files + 100);
            this.FixMenu();
        }
        private void stopEncodeToolStripButton_Click(System.Object sender, System.EventArgs e)
        {
            this.stopEncodeToolStripMenuItem_Click(sender, e);
        }
        /// <summary>
        /// Each priority handler passes its own menu item to SetPriority, which looks up the
        /// numeric value registered in Load.
        /// </summary>
        private void highestToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SetPriority(this.highestToolStripMenuItem);
            this.FixMenu();
        }
        private void highToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SetPriority(this.highToolStripMenuItem);
            this.FixMenu();
        }
        private void normalToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SetPriority(this.normalToolStripMenuItem);
            this.FixMenu();
        }
        private void lowToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SetPriority(this.lowToolStripMenuItem);
            this.FixMenu();
        }
        private void lowestToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SetPriority(this.lowestToolStripMenuItem);
            this.FixMenu();
        }
        private void saveFilesToToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SaveFilesTo();
            this.FixMenu();
        }
        private void saveMergeFileToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SaveMergeFile();
            this.FixMenu();
        }
        private void gainToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.Gain();
            this.FixMenu();
        }
        private void checkMaxToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.CheckMaxDecibel();
            this.FixMenu();
        }
        private void aboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            new AudioFixLite.FormAboutDlg().ShowDialog(this);
        }
        private void checkMaxToolStripButton_Click(System.Object sender, System.EventArgs e)
        {
            this.checkMaxToolStripMenuItem_Click(sender, e);
        }
        private void lvFileList_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            this.FixMenu();
        }
        private void checkPhaseGapToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.CheckPhaseGap();
            this.FixMenu();
        }
        private void movePhaseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.MovePhase();
            this.FixMenu();
        }
        private void differentiateToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.Differentiate();
            this.FixMenu();
        }
        private void checkClickNoiseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.CheckClickNoise();
            this.FixMenu();
        }
        private void repairClickNoiseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.RepairClickNoise();
            this.FixMenu();
        }
        private void saveWaveFileToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.SaveFileAs();
            this.FixMenu();
        }
        /// <summary>
        /// Cancelling keeps the dialog open when the chosen name equals the stored original path.
        /// The string comparison is exact and case-sensitive.
        /// </summary>
        private void saveWaveFileDialog_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.m_saveFileAsOrgFilePath == this.saveWaveFileDialog.FileName) {
                e.Cancel = true;
            }
        }
        private void repairDCOffsetToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.DCOffset();
            this.FixMenu();
        }
        private void fontToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Opens the dialog on the list's current font with effects and color hidden. On OK it
            // stores only the family name and size in Prefs and rebuilds the list font from those
            // two values, so the font style is not kept.
            this.fontDialog.Font = this.lvFileList.Font;
            this.fontDialog.ShowEffects = false;
            this.fontDialog.ShowColor = false;
            if (this.fontDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                AudioFixLite.Prefs.data.fontFamily = this.fontDialog.Font.FontFamily.Name;
                double size = this.fontDialog.Font.Size;
                AudioFixLite.Prefs.data.fontSize = size;
                this.lvFileList.Font = new System.Drawing.Font(AudioFixLite.Prefs.data.fontFamily, (float)size);
                this.FixMenu();
            }
        }
        private void preferencesToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // The dialog is seeded from Prefs, and the values are written back only on OK. Cancel
            // leaves Prefs unchanged.
            AudioFixLite.FormPreferencesDlg dlg = new AudioFixLite.FormPreferencesDlg();
            dlg.SetSaveID3(AudioFixLite.Prefs.data.saveID3);
            dlg.SetApplyFontToDialog(AudioFixLite.Prefs.data.applyFontToDialog);
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                AudioFixLite.Prefs.data.saveID3 = dlg.GetSaveID3();
                AudioFixLite.Prefs.data.applyFontToDialog = dlg.GetApplyFontToDialog();
                this.FixMenu();
            }
        }
        /// <summary>
        /// When disposing, native memory is freed first, and base.Dispose runs in finally even if
        /// DestroyNative throws. On the non-disposing path only the base class is disposed and
        /// native memory is not released here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                try {
                    this.DestroyNative();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
    }
}
