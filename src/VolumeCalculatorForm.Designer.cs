namespace VolumeCalculator
{
    partial class VolumeCalculatorForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeCalculatorForm));
            this.SelectProjectButton = new System.Windows.Forms.Button();
            this.lblProjectFolder = new System.Windows.Forms.Label();
            this.StartCalculatorBtn = new System.Windows.Forms.Button();
            this.txtProcessResults = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtTrimList = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBetaList = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkReverseAnphaDirection = new System.Windows.Forms.CheckBox();
            this.chkReverseBetaDirection = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // SelectProjectButton
            // 
            this.SelectProjectButton.Location = new System.Drawing.Point(12, 126);
            this.SelectProjectButton.Name = "SelectProjectButton";
            this.SelectProjectButton.Size = new System.Drawing.Size(123, 36);
            this.SelectProjectButton.TabIndex = 0;
            this.SelectProjectButton.Text = "1. Select Project";
            this.SelectProjectButton.UseVisualStyleBackColor = true;
            this.SelectProjectButton.Click += new System.EventHandler(this.SelectProjectButton_Click);
            // 
            // lblProjectFolder
            // 
            this.lblProjectFolder.AutoSize = true;
            this.lblProjectFolder.Location = new System.Drawing.Point(152, 139);
            this.lblProjectFolder.Name = "lblProjectFolder";
            this.lblProjectFolder.Size = new System.Drawing.Size(146, 13);
            this.lblProjectFolder.TabIndex = 1;
            this.lblProjectFolder.Text = "Please select project folder ...";
            // 
            // StartCalculatorBtn
            // 
            this.StartCalculatorBtn.Location = new System.Drawing.Point(12, 181);
            this.StartCalculatorBtn.Name = "StartCalculatorBtn";
            this.StartCalculatorBtn.Size = new System.Drawing.Size(123, 40);
            this.StartCalculatorBtn.TabIndex = 2;
            this.StartCalculatorBtn.Text = "2. Start Calculator";
            this.StartCalculatorBtn.UseVisualStyleBackColor = true;
            this.StartCalculatorBtn.Click += new System.EventHandler(this.StartCalculatorBtn_Click);
            // 
            // txtProcessResults
            // 
            this.txtProcessResults.Location = new System.Drawing.Point(12, 236);
            this.txtProcessResults.Multiline = true;
            this.txtProcessResults.Name = "txtProcessResults";
            this.txtProcessResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtProcessResults.Size = new System.Drawing.Size(621, 237);
            this.txtProcessResults.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Trim list:";
            // 
            // txtTrimList
            // 
            this.txtTrimList.Location = new System.Drawing.Point(134, 12);
            this.txtTrimList.Name = "txtTrimList";
            this.txtTrimList.Size = new System.Drawing.Size(478, 20);
            this.txtTrimList.TabIndex = 5;
            this.txtTrimList.Text = "-2.0 -1.5 -1.0 -0.5 0.0 0.5 1.0 1.5 2.0 2.5 3.0 3.5 4.0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 476);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "System Status";
            // 
            // txtBetaList
            // 
            this.txtBetaList.Location = new System.Drawing.Point(134, 51);
            this.txtBetaList.Name = "txtBetaList";
            this.txtBetaList.Size = new System.Drawing.Size(478, 20);
            this.txtBetaList.TabIndex = 7;
            this.txtBetaList.Text = "-3.0 -2.5 -2.0 -1.5 -1.0 -0.5  0.0 0.5 1.0 1.5 2.0 2.5 3.0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Beta list:";
            // 
            // chkReverseAnphaDirection
            // 
            this.chkReverseAnphaDirection.AutoSize = true;
            this.chkReverseAnphaDirection.Location = new System.Drawing.Point(134, 91);
            this.chkReverseAnphaDirection.Name = "chkReverseAnphaDirection";
            this.chkReverseAnphaDirection.Size = new System.Drawing.Size(142, 17);
            this.chkReverseAnphaDirection.TabIndex = 9;
            this.chkReverseAnphaDirection.Text = "Reverse anpha direction";
            this.chkReverseAnphaDirection.UseVisualStyleBackColor = true;
            // 
            // chkReverseBetaDirection
            // 
            this.chkReverseBetaDirection.AutoSize = true;
            this.chkReverseBetaDirection.Location = new System.Drawing.Point(293, 91);
            this.chkReverseBetaDirection.Name = "chkReverseBetaDirection";
            this.chkReverseBetaDirection.Size = new System.Drawing.Size(133, 17);
            this.chkReverseBetaDirection.TabIndex = 10;
            this.chkReverseBetaDirection.Text = "Reverse beta direction";
            this.chkReverseBetaDirection.UseVisualStyleBackColor = true;
            this.chkReverseBetaDirection.Visible = false;
            // 
            // VolumeCalculatorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(649, 496);
            this.Controls.Add(this.chkReverseBetaDirection);
            this.Controls.Add(this.chkReverseAnphaDirection);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtBetaList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTrimList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtProcessResults);
            this.Controls.Add(this.StartCalculatorBtn);
            this.Controls.Add(this.lblProjectFolder);
            this.Controls.Add(this.SelectProjectButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VolumeCalculatorForm";
            this.Text = "Volume Calculator";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button SelectProjectButton;
        private System.Windows.Forms.Label lblProjectFolder;
        private System.Windows.Forms.Button StartCalculatorBtn;
        private System.Windows.Forms.TextBox txtProcessResults;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtTrimList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBetaList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkReverseAnphaDirection;
        private System.Windows.Forms.CheckBox chkReverseBetaDirection;
    }
}
