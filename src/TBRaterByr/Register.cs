using System;
using System.Windows.Forms;
using PRITAZA.Entity;
using Resources;

namespace TBRaterByr
{
    public class Register : Form
    {
        /// <summary>
        /// The constructor does not set this, so it must be set before the button can be clicked.
        /// </summary>
        public Form1 prtForm;//打开此窗口的主窗体

        // 注册码解密后要匹配的正则表达式。它是隐藏的文本之一，这里不写出，所以保持未设置。
        public static string DQX4a4IklV;

        string regUrl;//注册文件名

        private System.Windows.Forms.Label lblMachCode;
        private System.Windows.Forms.TextBox txtMachCode;
        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.TextBox txtRegCode;
        private System.Windows.Forms.Button btnReg;

        //构造
        public Register(string regUrl)
        {
            this.regUrl = regUrl;

            InitializeComponent();

            // 读不到本机的机器码时（如 Mono 下 System.Management 未实现），机器码框留空
            try
            {
                txtMachCode.Text = ShareMethods.GetMachCodeByMac1();
            }
            catch
            {
            }
        }

        //注册按钮
        private void btnReg_Click(object sender, EventArgs e)
        {
            // Trimmed, so a code made only of spaces reaches the check as an empty string.
            string regStr = txtRegCode.Text.Trim();

            // 用主窗体自己的检查；不通过的注册码（包括空的）不保存
            if (!prtForm.CheckReg(regStr))
            {
                System.Windows.Forms.MessageBox.Show("注册码不正确。");
                return;
            }

            // This runs only after the check passes, so a refused code never writes a file.
            ShareMethods.SaveFile(Application.StartupPath + StringTable.OMODsZlh1D(2054) + regUrl, regStr, false);

            // Set before Close, so the main form sees the flag once this dialog has ended.
            prtForm.registered = true;

            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblMachCode = new System.Windows.Forms.Label();
            this.txtMachCode = new System.Windows.Forms.TextBox();
            this.lblRegCode = new System.Windows.Forms.Label();
            this.txtRegCode = new System.Windows.Forms.TextBox();
            this.btnReg = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMachCode
            // 
            this.lblMachCode.AutoSize = true;
            this.lblMachCode.Location = new System.Drawing.Point(12, 15);
            this.lblMachCode.Text = "机器码：";
            // 
            // txtMachCode
            // 
            this.txtMachCode.Location = new System.Drawing.Point(72, 12);
            this.txtMachCode.ReadOnly = true;
            this.txtMachCode.TabStop = false;
            this.txtMachCode.Size = new System.Drawing.Size(260, 21);
            // 
            // lblRegCode
            // 
            this.lblRegCode.AutoSize = true;
            this.lblRegCode.Location = new System.Drawing.Point(12, 45);
            this.lblRegCode.Text = "注册码：";
            // 
            // txtRegCode
            // 
            this.txtRegCode.Location = new System.Drawing.Point(72, 42);
            this.txtRegCode.Size = new System.Drawing.Size(260, 21);
            // 
            // btnReg
            // 
            this.btnReg.Location = new System.Drawing.Point(257, 72);
            this.btnReg.Size = new System.Drawing.Size(75, 23);
            this.btnReg.Text = "注册";
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // Register
            // 
            this.AcceptButton = this.btnReg;
            this.ClientSize = new System.Drawing.Size(344, 107);
            this.Controls.Add(this.lblMachCode);
            this.Controls.Add(this.txtMachCode);
            this.Controls.Add(this.lblRegCode);
            this.Controls.Add(this.txtRegCode);
            this.Controls.Add(this.btnReg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
