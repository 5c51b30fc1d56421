namespace NeptuneLauncher.Controls
{
    partial class TextEditField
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            fieldHint = new System.Windows.Forms.Label();
            field = new System.Windows.Forms.TextBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            hintLabel = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // fieldHint
            // 
            fieldHint.AutoSize = true;
            fieldHint.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            fieldHint.Location = new System.Drawing.Point(0, 0);
            fieldHint.Margin = new System.Windows.Forms.Padding(0);
            fieldHint.Name = "fieldHint";
            fieldHint.Size = new System.Drawing.Size(74, 23);
            fieldHint.TabIndex = 0;
            fieldHint.Text = "fieldHint";
            fieldHint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // field
            // 
            field.Dock = System.Windows.Forms.DockStyle.Top;
            field.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            field.Location = new System.Drawing.Point(0, 22);
            field.Margin = new System.Windows.Forms.Padding(0);
            field.Name = "field";
            field.Size = new System.Drawing.Size(395, 30);
            field.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(fieldHint);
            flowLayoutPanel1.Controls.Add(hintLabel);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(395, 22);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // hintLabel
            // 
            hintLabel.AutoSize = true;
            hintLabel.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            hintLabel.Location = new System.Drawing.Point(74, 0);
            hintLabel.Margin = new System.Windows.Forms.Padding(0);
            hintLabel.Name = "hintLabel";
            hintLabel.Size = new System.Drawing.Size(25, 23);
            hintLabel.TabIndex = 1;
            hintLabel.Text = "🛈";
            hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            hintLabel.Visible = false;
            // 
            // TextEditField
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(field);
            Controls.Add(flowLayoutPanel1);
            Name = "TextEditField";
            Size = new System.Drawing.Size(395, 63);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label fieldHint;
        private System.Windows.Forms.TextBox field;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
