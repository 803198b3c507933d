namespace StorURLMini
{
    partial class StorURLForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView tvMain;
        private System.Windows.Forms.ImageList ilTreeIcons;
        private System.Windows.Forms.ToolStrip tsBrowsers;
        private System.Windows.Forms.Panel panHeader;
        private System.Windows.Forms.Button bExit;
        private System.Windows.Forms.Label lTitle;
        private System.Windows.Forms.ContextMenuStrip rcMenu;
        private System.Windows.Forms.ToolStripMenuItem renameBookmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteBookmarkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem launchInToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.Label lStatus;
        private System.Windows.Forms.NotifyIcon StorURLTrayIcon;
        private System.Windows.Forms.ContextMenuStrip rcTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem launchStorURLToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutStorURLMiniToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullStorURLPathToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StorURLForm));
            this.tvMain = new System.Windows.Forms.TreeView();
            this.ilTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.tsBrowsers = new System.Windows.Forms.ToolStrip();
            this.panHeader = new System.Windows.Forms.Panel();
            this.lTitle = new System.Windows.Forms.Label();
            this.rcMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.renameBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lStatus = new System.Windows.Forms.Label();
            this.StorURLTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.rcTrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.bExit = new System.Windows.Forms.Button();
            this.launchInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteBookmarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.launchStorURLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullStorURLPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutStorURLMiniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panHeader.SuspendLayout();
            this.rcMenu.SuspendLayout();
            this.rcTrayMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.FullRowSelect = true;
            this.tvMain.HideSelection = false;
            this.tvMain.ImageIndex = 0;
            this.tvMain.ImageList = this.ilTreeIcons;
            this.tvMain.LabelEdit = true;
            this.tvMain.Location = new System.Drawing.Point(0, 32);
            this.tvMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tvMain.Name = "tvMain";
            this.tvMain.PathSeparator = "/";
            this.tvMain.SelectedImageIndex = 0;
            this.tvMain.ShowNodeToolTips = true;
            this.tvMain.Size = new System.Drawing.Size(200, 361);
            this.tvMain.TabIndex = 0;
            this.tvMain.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMain_BeforeLabelEdit);
            this.tvMain.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMain_AfterLabelEdit);
            this.tvMain.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterCollapse);
            this.tvMain.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvMain_AfterExpand);
            this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMain_DragDrop);
            this.tvMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvMain_DragEnter);
            this.tvMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tvMain_MouseDoubleClick);
            this.tvMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvMain_MouseDown);
            // 
            // ilTreeIcons
            // 
            this.ilTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTreeIcons.ImageStream")));
            this.ilTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTreeIcons.Images.SetKeyName(0, "folder");
            this.ilTreeIcons.Images.SetKeyName(1, "bookmark");
            // 
            // tsBrowsers
            // 
            this.tsBrowsers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsBrowsers.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsBrowsers.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.tsBrowsers.Location = new System.Drawing.Point(0, 413);
            this.tsBrowsers.Name = "tsBrowsers";
            this.tsBrowsers.Size = new System.Drawing.Size(200, 25);
            this.tsBrowsers.TabIndex = 1;
            this.tsBrowsers.Text = "toolStrip1";
            // 
            // panHeader
            // 
            this.panHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(180)))));
            this.panHeader.Controls.Add(this.bExit);
            this.panHeader.Controls.Add(this.lTitle);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.ForeColor = System.Drawing.Color.White;
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panHeader";
            this.panHeader.Padding = new System.Windows.Forms.Padding(2);
            this.panHeader.Size = new System.Drawing.Size(200, 32);
            this.panHeader.TabIndex = 2;
            // 
            // lTitle
            // 
            this.lTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTitle.Location = new System.Drawing.Point(2, 2);
            this.lTitle.Name = "lTitle";
            this.lTitle.Size = new System.Drawing.Size(196, 28);
            this.lTitle.TabIndex = 0;
            this.lTitle.Text = "StorURL Mini";
            this.lTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rcMenu
            // 
            this.rcMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.rcMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.launchInToolStripMenuItem,
            this.toolStripMenuItem1,
            this.renameBookmarkToolStripMenuItem,
            this.deleteBookmarkToolStripMenuItem});
            this.rcMenu.Name = "rcMenu";
            this.rcMenu.Size = new System.Drawing.Size(183, 100);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // renameBookmarkToolStripMenuItem
            // 
            this.renameBookmarkToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.rename_32;
            this.renameBookmarkToolStripMenuItem.Name = "renameBookmarkToolStripMenuItem";
            this.renameBookmarkToolStripMenuItem.Size = new System.Drawing.Size(182, 30);
            this.renameBookmarkToolStripMenuItem.Text = "&Rename Bookmark";
            this.renameBookmarkToolStripMenuItem.Click += new System.EventHandler(this.renameBookmarkToolStripMenuItem_Click);
            // 
            // lStatus
            // 
            this.lStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lStatus.Location = new System.Drawing.Point(0, 393);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(200, 20);
            this.lStatus.TabIndex = 3;
            this.lStatus.Visible = false;
            // 
            // StorURLTrayIcon
            // 
            this.StorURLTrayIcon.ContextMenuStrip = this.rcTrayMenu;
            this.StorURLTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("StorURLTrayIcon.Icon")));
            this.StorURLTrayIcon.Text = "StorURL Mini";
            this.StorURLTrayIcon.Visible = true;
            // 
            // rcTrayMenu
            // 
            this.rcTrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.launchStorURLToolStripMenuItem,
            this.toolStripMenuItem3,
            this.settingsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.aboutStorURLMiniToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.rcTrayMenu.Name = "rcTrayMenu";
            this.rcTrayMenu.Size = new System.Drawing.Size(180, 126);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(176, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(176, 6);
            // 
            // bExit
            // 
            this.bExit.BackColor = System.Drawing.Color.Maroon;
            this.bExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bExit.BackgroundImage")));
            this.bExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bExit.Dock = System.Windows.Forms.DockStyle.Right;
            this.bExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bExit.Location = new System.Drawing.Point(172, 2);
            this.bExit.Name = "bExit";
            this.bExit.Size = new System.Drawing.Size(26, 28);
            this.bExit.TabIndex = 1;
            this.bExit.UseVisualStyleBackColor = false;
            this.bExit.Click += new System.EventHandler(this.bExit_Click);
            // 
            // launchInToolStripMenuItem
            // 
            this.launchInToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.globe_large;
            this.launchInToolStripMenuItem.Name = "launchInToolStripMenuItem";
            this.launchInToolStripMenuItem.Size = new System.Drawing.Size(182, 30);
            this.launchInToolStripMenuItem.Text = "Launch In...";
            // 
            // deleteBookmarkToolStripMenuItem
            // 
            this.deleteBookmarkToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.delete_32;
            this.deleteBookmarkToolStripMenuItem.Name = "deleteBookmarkToolStripMenuItem";
            this.deleteBookmarkToolStripMenuItem.Size = new System.Drawing.Size(182, 30);
            this.deleteBookmarkToolStripMenuItem.Text = "&Delete Bookmark";
            this.deleteBookmarkToolStripMenuItem.Click += new System.EventHandler(this.deleteBookmarkToolStripMenuItem_Click);
            // 
            // launchStorURLToolStripMenuItem
            // 
            this.launchStorURLToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.globe16;
            this.launchStorURLToolStripMenuItem.Name = "launchStorURLToolStripMenuItem";
            this.launchStorURLToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.launchStorURLToolStripMenuItem.Text = "Launch &StorURL";
            this.launchStorURLToolStripMenuItem.Click += new System.EventHandler(this.launchStorURLToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullStorURLPathToolStripMenuItem});
            this.settingsToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.settings;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // 
            // fullStorURLPathToolStripMenuItem
            // 
            this.fullStorURLPathToolStripMenuItem.Name = "fullStorURLPathToolStripMenuItem";
            this.fullStorURLPathToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.fullStorURLPathToolStripMenuItem.Text = "Full StorURL Path...";
            this.fullStorURLPathToolStripMenuItem.Click += new System.EventHandler(this.fullStorURLPathToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.help;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.helpToolStripMenuItem.Text = "&Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // aboutStorURLMiniToolStripMenuItem
            // 
            this.aboutStorURLMiniToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.globe16;
            this.aboutStorURLMiniToolStripMenuItem.Name = "aboutStorURLMiniToolStripMenuItem";
            this.aboutStorURLMiniToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aboutStorURLMiniToolStripMenuItem.Text = "&About StorURL Mini";
            this.aboutStorURLMiniToolStripMenuItem.Click += new System.EventHandler(this.aboutStorURLMiniToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::StorURLMini.Properties.Resources.exit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.bExit_Click);
            // 
            // StorURLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 438);
            this.Controls.Add(this.tvMain);
            this.Controls.Add(this.lStatus);
            this.Controls.Add(this.tsBrowsers);
            this.Controls.Add(this.panHeader);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "StorURLForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "StorURL Mini";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StorURLForm_FormClosing);
            this.Load += new System.EventHandler(this.StorURLForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.StorURLForm_KeyUp);
            this.panHeader.ResumeLayout(false);
            this.rcMenu.ResumeLayout(false);
            this.rcTrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
