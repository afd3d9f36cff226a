namespace SyncTunesLib
{
    partial class CustomMessageBox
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonReport = new System.Windows.Forms.Button();
            this.buttonIgnore = new System.Windows.Forms.Button();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(420, 130);
            this.labelMessage.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonReport);
            this.panelButtons.Controls.Add(this.buttonIgnore);
            this.panelButtons.Controls.Add(this.buttonRetry);
            this.panelButtons.Controls.Add(this.buttonAbort);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.panelButtons.Location = new System.Drawing.Point(0, 150);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Padding = new System.Windows.Forms.Padding(6);
            this.panelButtons.Size = new System.Drawing.Size(444, 40);
            this.panelButtons.TabIndex = 1;
            // 
            // buttonReport
            // 
            this.buttonReport.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonReport.Name = "buttonReport";
            this.buttonReport.Size = new System.Drawing.Size(75, 25);
            this.buttonReport.TabIndex = 3;
            this.buttonReport.Text = "Report";
            // 
            // buttonIgnore
            // 
            this.buttonIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonIgnore.Name = "buttonIgnore";
            this.buttonIgnore.Size = new System.Drawing.Size(75, 25);
            this.buttonIgnore.TabIndex = 2;
            this.buttonIgnore.Text = "Ignore";
            // 
            // buttonRetry
            // 
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(75, 25);
            this.buttonRetry.TabIndex = 1;
            this.buttonRetry.Text = "Retry";
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 25);
            this.buttonAbort.TabIndex = 0;
            this.buttonAbort.Text = "Abort";
            // 
            // CustomMessageBox
            // 
            this.AcceptButton = this.buttonRetry;
            this.ClientSize = new System.Drawing.Size(444, 190);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.FlowLayoutPanel panelButtons;
        private System.Windows.Forms.Button buttonReport;
        private System.Windows.Forms.Button buttonIgnore;
        private System.Windows.Forms.Button buttonRetry;
        private System.Windows.Forms.Button buttonAbort;
    }
}
