namespace BugSnapper
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.btnLeftSwitch = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRightSwitch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnLeftSwitch
            // 
            this.btnLeftSwitch.BackColor = System.Drawing.Color.Transparent;
            this.btnLeftSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftSwitch.ForeColor = System.Drawing.Color.Black;
            this.btnLeftSwitch.Location = new System.Drawing.Point(12, 12);
            this.btnLeftSwitch.Name = "btnLeftSwitch";
            this.btnLeftSwitch.Size = new System.Drawing.Size(26, 34);
            this.btnLeftSwitch.TabIndex = 0;
            this.btnLeftSwitch.Text = "<";
            this.btnLeftSwitch.UseVisualStyleBackColor = false;
            this.btnLeftSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            this.btnLeftSwitch.MouseHover += new System.EventHandler(this.btnLeftSwitch_MouseHover);
            // 
            // timer2
            // 
            this.timer2.Interval = 20;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // btnRightSwitch
            // 
            this.btnRightSwitch.BackColor = System.Drawing.Color.Transparent;
            this.btnRightSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRightSwitch.ForeColor = System.Drawing.Color.Black;
            this.btnRightSwitch.Location = new System.Drawing.Point(1040, 12);
            this.btnRightSwitch.Name = "btnRightSwitch";
            this.btnRightSwitch.Size = new System.Drawing.Size(26, 34);
            this.btnRightSwitch.TabIndex = 1;
            this.btnRightSwitch.Text = ">";
            this.btnRightSwitch.UseVisualStyleBackColor = false;
            this.btnRightSwitch.Click += new System.EventHandler(this.btnSwitch_Click);
            this.btnRightSwitch.MouseHover += new System.EventHandler(this.btnRightSwitch_MouseHover);
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1078, 744);
            this.Controls.Add(this.btnRightSwitch);
            this.Controls.Add(this.btnLeftSwitch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Bug Snapper";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ClientSizeChanged += new System.EventHandler(this.MainForm_ClientSizeChanged);
            this.Enter += new System.EventHandler(this.MainForm_Enter);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnLeftSwitch;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnRightSwitch;
    }
}
