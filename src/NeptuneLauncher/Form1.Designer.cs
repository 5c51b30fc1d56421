namespace NeptuneLauncher
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusMsg = new System.Windows.Forms.Label();
            this.infoPanel2 = new System.Windows.Forms.Panel();
            this.launcherModeLabel2 = new System.Windows.Forms.Label();
            this.versionLabel2 = new System.Windows.Forms.Label();
            this.joinDiscordLinkLabel = new System.Windows.Forms.LinkLabel();
            this.launchMpButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.maxMeshLodCheckBox = new System.Windows.Forms.CheckBox();
            this.displayConsoleCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.launchSpButton = new System.Windows.Forms.Button();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.launcherModeLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.panelSeperator = new System.Windows.Forms.Label();
            this.infoPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.infoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusMsg
            // 
            this.statusMsg.BackColor = System.Drawing.Color.Transparent;
            this.statusMsg.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusMsg.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.statusMsg.ForeColor = System.Drawing.Color.White;
            this.statusMsg.Location = new System.Drawing.Point(0, 0);
            this.statusMsg.Name = "statusMsg";
            this.statusMsg.Size = new System.Drawing.Size(574, 35);
            this.statusMsg.TabIndex = 3;
            this.statusMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // infoPanel2
            // 
            this.infoPanel2.BackColor = System.Drawing.Color.Red;
            this.infoPanel2.Controls.Add(this.launcherModeLabel2);
            this.infoPanel2.Controls.Add(this.versionLabel2);
            this.infoPanel2.Controls.Add(this.statusMsg);
            this.infoPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoPanel2.Location = new System.Drawing.Point(0, 36);
            this.infoPanel2.Name = "infoPanel2";
            this.infoPanel2.Size = new System.Drawing.Size(574, 35);
            this.infoPanel2.TabIndex = 8;
            // 
            // launcherModeLabel2
            // 
            this.launcherModeLabel2.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.launcherModeLabel2.ForeColor = System.Drawing.Color.White;
            this.launcherModeLabel2.Location = new System.Drawing.Point(9, 0);
            this.launcherModeLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.launcherModeLabel2.Name = "launcherModeLabel2";
            this.launcherModeLabel2.Size = new System.Drawing.Size(106, 35);
            this.launcherModeLabel2.TabIndex = 8;
            this.launcherModeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabel2
            // 
            this.versionLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.versionLabel2.AutoSize = true;
            this.versionLabel2.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel2.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.versionLabel2.ForeColor = System.Drawing.Color.White;
            this.versionLabel2.Location = new System.Drawing.Point(520, 8);
            this.versionLabel2.Name = "versionLabel2";
            this.versionLabel2.Size = new System.Drawing.Size(0, 21);
            this.versionLabel2.TabIndex = 7;
            // 
            // joinDiscordLinkLabel
            // 
            this.joinDiscordLinkLabel.AutoSize = true;
            this.joinDiscordLinkLabel.LinkColor = System.Drawing.Color.DeepSkyBlue;
            this.joinDiscordLinkLabel.Location = new System.Drawing.Point(475, 52);
            this.joinDiscordLinkLabel.Name = "joinDiscordLinkLabel";
            this.joinDiscordLinkLabel.Size = new System.Drawing.Size(96, 20);
            this.joinDiscordLinkLabel.TabIndex = 8;
            this.joinDiscordLinkLabel.TabStop = true;
            this.joinDiscordLinkLabel.Text = "Join Discord";
            this.joinDiscordLinkLabel.Visible = false;
            this.joinDiscordLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JoinDiscordClicked);
            // 
            // launchMpButton
            // 
            this.launchMpButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.launchMpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.launchMpButton.Enabled = false;
            this.launchMpButton.FlatAppearance.BorderSize = 0;
            this.launchMpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(90)))), ((int)(((byte)(180)))));
            this.launchMpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(255)))));
            this.launchMpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.launchMpButton.ForeColor = System.Drawing.Color.White;
            this.launchMpButton.Location = new System.Drawing.Point(184, 87);
            this.launchMpButton.Name = "launchMpButton";
            this.launchMpButton.Size = new System.Drawing.Size(206, 55);
            this.launchMpButton.TabIndex = 2;
            this.launchMpButton.Text = "Play Multiplayer";
            this.launchMpButton.UseVisualStyleBackColor = false;
            this.launchMpButton.Click += new System.EventHandler(this.OnLaunchMpClicked);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.joinDiscordLinkLabel);
            this.groupBox1.Controls.Add(this.maxMeshLodCheckBox);
            this.groupBox1.Controls.Add(this.displayConsoleCheckBox);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(0, 224);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(574, 78);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Launch Options";
            this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
            // 
            // maxMeshLodCheckBox
            // 
            this.maxMeshLodCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.maxMeshLodCheckBox.Location = new System.Drawing.Point(3, 47);
            this.maxMeshLodCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.maxMeshLodCheckBox.Name = "maxMeshLodCheckBox";
            this.maxMeshLodCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.maxMeshLodCheckBox.Size = new System.Drawing.Size(568, 25);
            this.maxMeshLodCheckBox.TabIndex = 7;
            this.maxMeshLodCheckBox.Text = "Max Mesh LOD (multiplayer only)";
            this.maxMeshLodCheckBox.UseVisualStyleBackColor = true;
            // 
            // displayConsoleCheckBox
            // 
            this.displayConsoleCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.displayConsoleCheckBox.Location = new System.Drawing.Point(3, 22);
            this.displayConsoleCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.displayConsoleCheckBox.Name = "displayConsoleCheckBox";
            this.displayConsoleCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.displayConsoleCheckBox.Size = new System.Drawing.Size(568, 25);
            this.displayConsoleCheckBox.TabIndex = 6;
            this.displayConsoleCheckBox.Text = "Display Console";
            this.displayConsoleCheckBox.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.launchMpButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.launchSpButton, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 71);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(574, 153);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // launchSpButton
            // 
            this.launchSpButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.launchSpButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.launchSpButton.Enabled = false;
            this.launchSpButton.FlatAppearance.BorderSize = 0;
            this.launchSpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(90)))), ((int)(((byte)(180)))));
            this.launchSpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(134)))), ((int)(((byte)(255)))));
            this.launchSpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.launchSpButton.ForeColor = System.Drawing.Color.White;
            this.launchSpButton.Location = new System.Drawing.Point(184, 10);
            this.launchSpButton.Name = "launchSpButton";
            this.launchSpButton.Size = new System.Drawing.Size(206, 55);
            this.launchSpButton.TabIndex = 4;
            this.launchSpButton.Text = "Play Singleplayer";
            this.launchSpButton.UseVisualStyleBackColor = false;
            this.launchSpButton.Click += new System.EventHandler(this.OnLaunchSpClicked);
            // 
            // infoPanel
            // 
            this.infoPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(82)))));
            this.infoPanel.Controls.Add(this.launcherModeLabel);
            this.infoPanel.Controls.Add(this.versionLabel);
            this.infoPanel.Controls.Add(this.messageLabel);
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoPanel.Location = new System.Drawing.Point(0, 0);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(574, 35);
            this.infoPanel.TabIndex = 9;
            // 
            // launcherModeLabel
            // 
            this.launcherModeLabel.Font = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Bold);
            this.launcherModeLabel.ForeColor = System.Drawing.Color.Black;
            this.launcherModeLabel.Location = new System.Drawing.Point(9, 0);
            this.launcherModeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.launcherModeLabel.Name = "launcherModeLabel";
            this.launcherModeLabel.Size = new System.Drawing.Size(106, 35);
            this.launcherModeLabel.TabIndex = 8;
            this.launcherModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.versionLabel.AutoSize = true;
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.versionLabel.ForeColor = System.Drawing.Color.Black;
            this.versionLabel.Location = new System.Drawing.Point(520, 8);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(0, 21);
            this.versionLabel.TabIndex = 7;
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messageLabel.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.messageLabel.ForeColor = System.Drawing.Color.Black;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(574, 35);
            this.messageLabel.TabIndex = 3;
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelSeperator
            // 
            this.panelSeperator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSeperator.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.panelSeperator.Location = new System.Drawing.Point(0, 35);
            this.panelSeperator.Name = "panelSeperator";
            this.panelSeperator.Size = new System.Drawing.Size(574, 1);
            this.panelSeperator.TabIndex = 9;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.ClientSize = new System.Drawing.Size(574, 302);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.infoPanel2);
            this.Controls.Add(this.panelSeperator);
            this.Controls.Add(this.infoPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "MoH 2010 Launcher (Project Neptune)";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.infoPanel2.ResumeLayout(false);
            this.infoPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label statusMsg;
        private System.Windows.Forms.Panel infoPanel2;
        private System.Windows.Forms.LinkLabel joinDiscordLinkLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox maxMeshLodCheckBox;
        private System.Windows.Forms.CheckBox displayConsoleCheckBox;
        private System.Windows.Forms.Button launchMpButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button launchSpButton;
        private System.Windows.Forms.Label launcherModeLabel2;
        private System.Windows.Forms.Label versionLabel2;
        private System.Windows.Forms.Panel infoPanel;
        private System.Windows.Forms.Label launcherModeLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label panelSeperator;
    }
}
