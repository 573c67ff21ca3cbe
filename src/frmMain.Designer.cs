namespace ModbusSample
{
    partial class frmMain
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

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            txtConsole = new TextBox();
            btnReadRegisters = new Button();
            txtAddress = new TextBox();
            label1 = new Label();
            txtValue = new TextBox();
            label2 = new Label();
            btnWriteToRegister = new Button();
            btnConnect = new Button();
            label3 = new Label();
            label4 = new Label();
            txtBaudRate = new TextBox();
            txtComPort = new TextBox();
            txtCount = new TextBox();
            label5 = new Label();
            btnTest = new Button();
            SuspendLayout();
            // 
            // txtConsole
            // 
            txtConsole.Dock = DockStyle.Right;
            txtConsole.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtConsole.Location = new Point(327, 0);
            txtConsole.Multiline = true;
            txtConsole.Name = "txtConsole";
            txtConsole.ScrollBars = ScrollBars.Vertical;
            txtConsole.Size = new Size(359, 552);
            txtConsole.TabIndex = 0;
            // 
            // btnReadRegisters
            // 
            btnReadRegisters.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnReadRegisters.Location = new Point(96, 308);
            btnReadRegisters.Name = "btnReadRegisters";
            btnReadRegisters.Size = new Size(192, 50);
            btnReadRegisters.TabIndex = 1;
            btnReadRegisters.Text = "Read Registers";
            btnReadRegisters.UseVisualStyleBackColor = true;
            btnReadRegisters.Click += btnReadRegisters_Click;
            // 
            // txtAddress
            // 
            txtAddress.Font = new Font("Segoe UI", 14.25F);
            txtAddress.Location = new Point(107, 148);
            txtAddress.Name = "txtAddress";
            txtAddress.Size = new Size(100, 33);
            txtAddress.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Segoe UI", 14.25F);
            label1.Location = new Point(22, 148);
            label1.Name = "label1";
            label1.Size = new Size(79, 25);
            label1.TabIndex = 3;
            label1.Text = "Address";
            // 
            // txtValue
            // 
            txtValue.Font = new Font("Segoe UI", 14.25F);
            txtValue.Location = new Point(107, 187);
            txtValue.Name = "txtValue";
            txtValue.Size = new Size(100, 33);
            txtValue.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Segoe UI", 14.25F);
            label2.Location = new Point(42, 190);
            label2.Name = "label2";
            label2.Size = new Size(59, 25);
            label2.TabIndex = 3;
            label2.Text = "Value";
            // 
            // btnWriteToRegister
            // 
            btnWriteToRegister.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnWriteToRegister.Location = new Point(213, 148);
            btnWriteToRegister.Name = "btnWriteToRegister";
            btnWriteToRegister.Size = new Size(75, 72);
            btnWriteToRegister.TabIndex = 4;
            btnWriteToRegister.Text = "Write";
            btnWriteToRegister.UseVisualStyleBackColor = true;
            btnWriteToRegister.Click += btnWriteToRegister_Click;
            // 
            // btnConnect
            // 
            btnConnect.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnConnect.Location = new Point(213, 25);
            btnConnect.Name = "btnConnect";
            btnConnect.Size = new Size(108, 72);
            btnConnect.TabIndex = 9;
            btnConnect.Text = "Connect";
            btnConnect.UseVisualStyleBackColor = true;
            btnConnect.Click += btnConnect_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new Font("Segoe UI", 14.25F);
            label3.Location = new Point(9, 67);
            label3.Name = "label3";
            label3.Size = new Size(92, 25);
            label3.TabIndex = 7;
            label3.Text = "BaudRate";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Segoe UI", 14.25F);
            label4.Location = new Point(42, 28);
            label4.Name = "label4";
            label4.Size = new Size(54, 25);
            label4.TabIndex = 8;
            label4.Text = "COM";
            // 
            // txtBaudRate
            // 
            txtBaudRate.Font = new Font("Segoe UI", 14.25F);
            txtBaudRate.Location = new Point(107, 64);
            txtBaudRate.Name = "txtBaudRate";
            txtBaudRate.Size = new Size(100, 33);
            txtBaudRate.TabIndex = 5;
            txtBaudRate.Text = "9600";
            // 
            // txtComPort
            // 
            txtComPort.Font = new Font("Segoe UI", 14.25F);
            txtComPort.Location = new Point(107, 25);
            txtComPort.Name = "txtComPort";
            txtComPort.Size = new Size(100, 33);
            txtComPort.TabIndex = 6;
            txtComPort.Text = "COM5";
            // 
            // txtCount
            // 
            txtCount.Font = new Font("Segoe UI", 14.25F);
            txtCount.Location = new Point(188, 259);
            txtCount.Name = "txtCount";
            txtCount.Size = new Size(100, 33);
            txtCount.TabIndex = 2;
            txtCount.Text = "100";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Segoe UI", 14.25F);
            label5.Location = new Point(47, 262);
            label5.Name = "label5";
            label5.Size = new Size(135, 25);
            label5.TabIndex = 3;
            label5.Text = "Register Count";
            // 
            // btnTest
            // 
            btnTest.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnTest.Location = new Point(96, 364);
            btnTest.Name = "btnTest";
            btnTest.Size = new Size(192, 50);
            btnTest.TabIndex = 10;
            btnTest.Text = "Test";
            btnTest.UseVisualStyleBackColor = true;
            btnTest.Click += btnTest_Click;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(686, 552);
            Controls.Add(btnConnect);
            Controls.Add(label3);
            Controls.Add(label4);
            Controls.Add(txtBaudRate);
            Controls.Add(txtComPort);
            Controls.Add(btnWriteToRegister);
            Controls.Add(label5);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(txtCount);
            Controls.Add(txtValue);
            Controls.Add(txtAddress);
            Controls.Add(btnReadRegisters);
            Controls.Add(btnTest);
            Controls.Add(txtConsole);
            Name = "frmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modbus Test";
            FormClosing += frmMain_FormClosing;
            Load += frmMain_Load;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private TextBox txtConsole;
        private Button btnReadRegisters;
        private TextBox txtAddress;
        private Label label1;
        private TextBox txtValue;
        private Label label2;
        private Button btnWriteToRegister;
        private Button btnConnect;
        private Label label3;
        private Label label4;
        private TextBox txtBaudRate;
        private TextBox txtComPort;
        private TextBox txtCount;
        private Label label5;
        private Button btnTest;
    }
}
