partial class ConnectionForm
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
        this.labelHost = new System.Windows.Forms.Label();
        this.textBoxHost = new System.Windows.Forms.TextBox();
        this.labelPort = new System.Windows.Forms.Label();
        this.textBoxPort = new System.Windows.Forms.TextBox();
        this.buttonOK = new System.Windows.Forms.Button();
        this.buttonCancel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // labelMessage
        // 
        this.labelMessage.Location = new System.Drawing.Point(12, 12);
        this.labelMessage.Name = "labelMessage";
        this.labelMessage.Size = new System.Drawing.Size(360, 48);
        this.labelMessage.TabIndex = 0;
        // 
        // labelHost
        // 
        this.labelHost.AutoSize = true;
        this.labelHost.Location = new System.Drawing.Point(12, 72);
        this.labelHost.Name = "labelHost";
        this.labelHost.TabIndex = 1;
        this.labelHost.Text = "IP address:";
        // 
        // textBoxHost
        // 
        this.textBoxHost.Location = new System.Drawing.Point(90, 69);
        this.textBoxHost.Name = "textBoxHost";
        this.textBoxHost.Size = new System.Drawing.Size(150, 20);
        this.textBoxHost.TabIndex = 2;
        // 
        // labelPort
        // 
        this.labelPort.AutoSize = true;
        this.labelPort.Location = new System.Drawing.Point(12, 102);
        this.labelPort.Name = "labelPort";
        this.labelPort.TabIndex = 3;
        this.labelPort.Text = "Port:";
        // 
        // textBoxPort
        // 
        this.textBoxPort.Location = new System.Drawing.Point(90, 99);
        this.textBoxPort.Name = "textBoxPort";
        this.textBoxPort.Size = new System.Drawing.Size(70, 20);
        this.textBoxPort.TabIndex = 4;
        // 
        // buttonOK
        // 
        this.buttonOK.Location = new System.Drawing.Point(216, 136);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.Size = new System.Drawing.Size(75, 25);
        this.buttonOK.TabIndex = 5;
        this.buttonOK.Text = "OK";
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // buttonCancel
        // 
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(297, 136);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(75, 25);
        this.buttonCancel.TabIndex = 6;
        this.buttonCancel.Text = "Cancel";
        // 
        // ConnectionForm
        // 
        this.AcceptButton = this.buttonOK;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(384, 173);
        this.Controls.Add(this.labelMessage);
        this.Controls.Add(this.labelHost);
        this.Controls.Add(this.textBoxHost);
        this.Controls.Add(this.labelPort);
        this.Controls.Add(this.textBoxPort);
        this.Controls.Add(this.buttonOK);
        this.Controls.Add(this.buttonCancel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ConnectionForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Connect to device";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private System.Windows.Forms.Label labelMessage;
    private System.Windows.Forms.Label labelHost;
    private System.Windows.Forms.TextBox textBoxHost;
    private System.Windows.Forms.Label labelPort;
    private System.Windows.Forms.TextBox textBoxPort;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
}
