namespace RainDoll
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.srcPanel = new System.Windows.Forms.Panel();
            this.srcFileLabel = new System.Windows.Forms.TextBox();
            this.srcPictureButton = new System.Windows.Forms.Button();
            this.fileImages = new System.Windows.Forms.ImageList(this.components);
            this.destPanel = new System.Windows.Forms.Panel();
            this.destFileLabel = new System.Windows.Forms.TextBox();
            this.destPictureButton = new System.Windows.Forms.Button();
            this.srcButton = new System.Windows.Forms.Button();
            this.buttonImages = new System.Windows.Forms.ImageList(this.components);
            this.destButton = new System.Windows.Forms.Button();
            this.keyButton = new System.Windows.Forms.Button();
            this.keyImages = new System.Windows.Forms.ImageList(this.components);
            this.goButton = new System.Windows.Forms.Button();
            this.speedLabel = new System.Windows.Forms.Label();
            this.srcPanel.SuspendLayout();
            this.destPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // srcPanel
            // 
            this.srcPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.srcPanel.BackColor = System.Drawing.Color.White;
            this.srcPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.srcPanel.Controls.Add(this.srcFileLabel);
            this.srcPanel.Controls.Add(this.srcPictureButton);
            this.srcPanel.Location = new System.Drawing.Point(12, 39);
            this.srcPanel.Name = "srcPanel";
            this.srcPanel.Size = new System.Drawing.Size(150, 128);
            this.srcPanel.TabIndex = 0;
            // 
            // srcFileLabel
            // 
            this.srcFileLabel.BackColor = System.Drawing.Color.White;
            this.srcFileLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.srcFileLabel.Location = new System.Drawing.Point(3, 68);
            this.srcFileLabel.Name = "srcFileLabel";
            this.srcFileLabel.ReadOnly = true;
            this.srcFileLabel.Size = new System.Drawing.Size(140, 13);
            this.srcFileLabel.TabIndex = 0;
            this.srcFileLabel.TabStop = false;
            // 
            // srcPictureButton
            // 
            this.srcPictureButton.BackColor = System.Drawing.Color.Transparent;
            this.srcPictureButton.FlatAppearance.BorderSize = 0;
            this.srcPictureButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.srcPictureButton.ImageKey = "Unlocked";
            this.srcPictureButton.ImageList = this.fileImages;
            this.srcPictureButton.Location = new System.Drawing.Point(43, 3);
            this.srcPictureButton.Name = "srcPictureButton";
            this.srcPictureButton.Size = new System.Drawing.Size(64, 64);
            this.srcPictureButton.TabIndex = 0;
            this.srcPictureButton.TabStop = false;
            this.srcPictureButton.UseVisualStyleBackColor = false;
            this.srcPictureButton.Visible = false;
            this.srcPictureButton.Click += new System.EventHandler(this.srcPictureButton_Click);
            // 
            // fileImages
            // 
            this.fileImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("fileImages.ImageStream")));
            this.fileImages.TransparentColor = System.Drawing.Color.Transparent;
            this.fileImages.Images.SetKeyName(0, "Unlocked");
            this.fileImages.Images.SetKeyName(1, "Locked");
            this.fileImages.Images.SetKeyName(2, "0");
            this.fileImages.Images.SetKeyName(3, "5");
            this.fileImages.Images.SetKeyName(4, "10");
            this.fileImages.Images.SetKeyName(5, "15");
            this.fileImages.Images.SetKeyName(6, "20");
            this.fileImages.Images.SetKeyName(7, "25");
            this.fileImages.Images.SetKeyName(8, "30");
            this.fileImages.Images.SetKeyName(9, "35");
            this.fileImages.Images.SetKeyName(10, "40");
            this.fileImages.Images.SetKeyName(11, "45");
            this.fileImages.Images.SetKeyName(12, "50");
            this.fileImages.Images.SetKeyName(13, "55");
            this.fileImages.Images.SetKeyName(14, "60");
            this.fileImages.Images.SetKeyName(15, "65");
            this.fileImages.Images.SetKeyName(16, "70");
            this.fileImages.Images.SetKeyName(17, "75");
            this.fileImages.Images.SetKeyName(18, "80");
            this.fileImages.Images.SetKeyName(19, "85");
            this.fileImages.Images.SetKeyName(20, "90");
            this.fileImages.Images.SetKeyName(21, "95");
            this.fileImages.Images.SetKeyName(22, "100");
            this.fileImages.Images.SetKeyName(23, "OK");
            this.fileImages.Images.SetKeyName(24, "ERROR");
            // 
            // destPanel
            // 
            this.destPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.destPanel.BackColor = System.Drawing.Color.White;
            this.destPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.destPanel.Controls.Add(this.destFileLabel);
            this.destPanel.Controls.Add(this.destPictureButton);
            this.destPanel.Location = new System.Drawing.Point(241, 39);
            this.destPanel.Name = "destPanel";
            this.destPanel.Size = new System.Drawing.Size(150, 128);
            this.destPanel.TabIndex = 0;
            // 
            // destFileLabel
            // 
            this.destFileLabel.BackColor = System.Drawing.Color.White;
            this.destFileLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.destFileLabel.Location = new System.Drawing.Point(3, 68);
            this.destFileLabel.Name = "destFileLabel";
            this.destFileLabel.ReadOnly = true;
            this.destFileLabel.Size = new System.Drawing.Size(140, 13);
            this.destFileLabel.TabIndex = 0;
            this.destFileLabel.TabStop = false;
            // 
            // destPictureButton
            // 
            this.destPictureButton.BackColor = System.Drawing.Color.Transparent;
            this.destPictureButton.FlatAppearance.BorderSize = 0;
            this.destPictureButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.destPictureButton.ImageKey = "0";
            this.destPictureButton.ImageList = this.fileImages;
            this.destPictureButton.Location = new System.Drawing.Point(43, 3);
            this.destPictureButton.Name = "destPictureButton";
            this.destPictureButton.Size = new System.Drawing.Size(64, 64);
            this.destPictureButton.TabIndex = 0;
            this.destPictureButton.TabStop = false;
            this.destPictureButton.UseVisualStyleBackColor = false;
            this.destPictureButton.Visible = false;
            // 
            // srcButton
            // 
            this.srcButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.srcButton.BackColor = System.Drawing.SystemColors.Control;
            this.srcButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.srcButton.ImageKey = "OPEN";
            this.srcButton.ImageList = this.buttonImages;
            this.srcButton.Location = new System.Drawing.Point(12, 8);
            this.srcButton.Name = "srcButton";
            this.srcButton.Size = new System.Drawing.Size(150, 25);
            this.srcButton.TabIndex = 0;
            this.srcButton.Text = "Choose File...";
            this.srcButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.srcButton.UseVisualStyleBackColor = false;
            this.srcButton.Click += new System.EventHandler(this.srcButton_Click);
            // 
            // buttonImages
            // 
            this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
            this.buttonImages.TransparentColor = System.Drawing.Color.Black;
            this.buttonImages.Images.SetKeyName(0, "LEFT");
            this.buttonImages.Images.SetKeyName(1, "RIGHT");
            this.buttonImages.Images.SetKeyName(2, "OPEN");
            // 
            // destButton
            // 
            this.destButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.destButton.BackColor = System.Drawing.SystemColors.Control;
            this.destButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.destButton.ImageKey = "OPEN";
            this.destButton.ImageList = this.buttonImages;
            this.destButton.Location = new System.Drawing.Point(241, 8);
            this.destButton.Name = "destButton";
            this.destButton.Size = new System.Drawing.Size(150, 25);
            this.destButton.TabIndex = 1;
            this.destButton.Text = "Choose File...";
            this.destButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.destButton.UseVisualStyleBackColor = false;
            this.destButton.Click += new System.EventHandler(this.destButton_Click);
            // 
            // keyButton
            // 
            this.keyButton.BackColor = System.Drawing.SystemColors.Control;
            this.keyButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.keyButton.ImageIndex = 1;
            this.keyButton.ImageList = this.keyImages;
            this.keyButton.Location = new System.Drawing.Point(168, 39);
            this.keyButton.Name = "keyButton";
            this.keyButton.Size = new System.Drawing.Size(67, 42);
            this.keyButton.TabIndex = 2;
            this.keyButton.UseVisualStyleBackColor = false;
            this.keyButton.Click += new System.EventHandler(this.keybutton_Click);
            // 
            // keyImages
            // 
            this.keyImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("keyImages.ImageStream")));
            this.keyImages.TransparentColor = System.Drawing.Color.Transparent;
            this.keyImages.Images.SetKeyName(0, "keys");
            this.keyImages.Images.SetKeyName(1, "keysq");
            // 
            // goButton
            // 
            this.goButton.BackColor = System.Drawing.SystemColors.Control;
            this.goButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.goButton.ImageKey = "RIGHT";
            this.goButton.ImageList = this.buttonImages;
            this.goButton.Location = new System.Drawing.Point(168, 87);
            this.goButton.Name = "goButton";
            this.goButton.Size = new System.Drawing.Size(67, 23);
            this.goButton.TabIndex = 3;
            this.goButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.goButton.UseVisualStyleBackColor = false;
            this.goButton.Click += new System.EventHandler(this.goButton_Click);
            // 
            // speedLabel
            // 
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new System.Drawing.Point(168, 122);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(43, 13);
            this.speedLabel.TabIndex = 4;
            this.speedLabel.Text = "SPEED";
            this.speedLabel.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(403, 179);
            this.Controls.Add(this.speedLabel);
            this.Controls.Add(this.goButton);
            this.Controls.Add(this.keyButton);
            this.Controls.Add(this.destButton);
            this.Controls.Add(this.srcButton);
            this.Controls.Add(this.destPanel);
            this.Controls.Add(this.srcPanel);
            this.MaximumSize = new System.Drawing.Size(411, 206);
            this.MinimumSize = new System.Drawing.Size(411, 206);
            this.Name = "MainForm";
            this.Text = "RainDoll Easy Encryption";
            this.srcPanel.ResumeLayout(false);
            this.srcPanel.PerformLayout();
            this.destPanel.ResumeLayout(false);
            this.destPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel srcPanel;
        private System.Windows.Forms.Panel destPanel;
        private System.Windows.Forms.Button srcButton;
        private System.Windows.Forms.Button destButton;
        private System.Windows.Forms.Button keyButton;
        private System.Windows.Forms.ImageList keyImages;
        private System.Windows.Forms.ImageList buttonImages;
        private System.Windows.Forms.ImageList fileImages;
        private System.Windows.Forms.Button goButton;
        private System.Windows.Forms.Button srcPictureButton;
        private System.Windows.Forms.Button destPictureButton;
        private System.Windows.Forms.TextBox srcFileLabel;
        private System.Windows.Forms.TextBox destFileLabel;
        private System.Windows.Forms.Label speedLabel;
    }
}
