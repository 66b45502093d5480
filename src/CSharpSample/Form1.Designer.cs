namespace CSharpSample
{
    partial class Form1
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTXData0 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxRXData0 = new System.Windows.Forms.TextBox();
            this.buttonSend0 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSend1 = new System.Windows.Forms.Button();
            this.textBoxRXData1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTXData1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxTXCount0 = new System.Windows.Forms.TextBox();
            this.textBoxRXCount0 = new System.Windows.Forms.TextBox();
            this.textBoxTXCount1 = new System.Windows.Forms.TextBox();
            this.textBoxRXCount1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label3
            // 
            this.Label3.ForeColor = System.Drawing.Color.Blue;
            this.Label3.Location = new System.Drawing.Point(99, 194);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(389, 24);
            this.Label3.TabIndex = 17;
            this.Label3.Text = "Connect port 0 and port 1 before you click \'Single Shot\' and \'Continue\'.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxRXCount0);
            this.groupBox1.Controls.Add(this.textBoxTXCount0);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.buttonSend0);
            this.groupBox1.Controls.Add(this.textBoxRXData0);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxTXData0);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 169);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Port 0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(20, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "TX";
            // 
            // textBoxTXData0
            // 
            this.textBoxTXData0.Location = new System.Drawing.Point(119, 49);
            this.textBoxTXData0.Name = "textBoxTXData0";
            this.textBoxTXData0.Size = new System.Drawing.Size(124, 22);
            this.textBoxTXData0.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "RX";
            // 
            // textBoxRXData0
            // 
            this.textBoxRXData0.Location = new System.Drawing.Point(119, 85);
            this.textBoxRXData0.Name = "textBoxRXData0";
            this.textBoxRXData0.Size = new System.Drawing.Size(124, 22);
            this.textBoxRXData0.TabIndex = 3;
            // 
            // buttonSend0
            // 
            this.buttonSend0.Location = new System.Drawing.Point(89, 126);
            this.buttonSend0.Name = "buttonSend0";
            this.buttonSend0.Size = new System.Drawing.Size(75, 23);
            this.buttonSend0.TabIndex = 4;
            this.buttonSend0.Text = "Send";
            this.buttonSend0.UseVisualStyleBackColor = true;
            this.buttonSend0.Click += new System.EventHandler(this.buttonSend0_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.textBoxRXCount1);
            this.groupBox2.Controls.Add(this.textBoxTXCount1);
            this.groupBox2.Controls.Add(this.buttonSend1);
            this.groupBox2.Controls.Add(this.textBoxRXData1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBoxTXData1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(283, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(256, 169);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Port 1";
            // 
            // buttonSend1
            // 
            this.buttonSend1.Location = new System.Drawing.Point(80, 126);
            this.buttonSend1.Name = "buttonSend1";
            this.buttonSend1.Size = new System.Drawing.Size(75, 23);
            this.buttonSend1.TabIndex = 4;
            this.buttonSend1.Text = "Send";
            this.buttonSend1.UseVisualStyleBackColor = true;
            this.buttonSend1.Click += new System.EventHandler(this.buttonSend1_Click);
            // 
            // textBoxRXData1
            // 
            this.textBoxRXData1.Location = new System.Drawing.Point(117, 85);
            this.textBoxRXData1.Name = "textBoxRXData1";
            this.textBoxRXData1.Size = new System.Drawing.Size(124, 22);
            this.textBoxRXData1.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 88);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "RX";
            // 
            // textBoxTXData1
            // 
            this.textBoxTXData1.Location = new System.Drawing.Point(117, 49);
            this.textBoxTXData1.Name = "textBoxTXData1";
            this.textBoxTXData1.Size = new System.Drawing.Size(124, 22);
            this.textBoxTXData1.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "TX";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(47, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "Count";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(124, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "Data";
            // 
            // textBoxTXCount0
            // 
            this.textBoxTXCount0.Location = new System.Drawing.Point(45, 49);
            this.textBoxTXCount0.Name = "textBoxTXCount0";
            this.textBoxTXCount0.Size = new System.Drawing.Size(68, 22);
            this.textBoxTXCount0.TabIndex = 7;
            // 
            // textBoxRXCount0
            // 
            this.textBoxRXCount0.Location = new System.Drawing.Point(45, 85);
            this.textBoxRXCount0.Name = "textBoxRXCount0";
            this.textBoxRXCount0.Size = new System.Drawing.Size(68, 22);
            this.textBoxRXCount0.TabIndex = 8;
            // 
            // textBoxTXCount1
            // 
            this.textBoxTXCount1.Location = new System.Drawing.Point(43, 49);
            this.textBoxTXCount1.Name = "textBoxTXCount1";
            this.textBoxTXCount1.Size = new System.Drawing.Size(68, 22);
            this.textBoxTXCount1.TabIndex = 5;
            // 
            // textBoxRXCount1
            // 
            this.textBoxRXCount1.Location = new System.Drawing.Point(43, 85);
            this.textBoxRXCount1.Name = "textBoxRXCount1";
            this.textBoxRXCount1.Size = new System.Drawing.Size(68, 22);
            this.textBoxRXCount1.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(120, 26);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(26, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "Data";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(43, 26);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(34, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "Count";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(555, 226);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Label3);
            this.Name = "Form1";
            this.Text = "7841 C# Sample";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label Label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSend0;
        private System.Windows.Forms.TextBox textBoxRXData0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTXData0;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonSend1;
        private System.Windows.Forms.TextBox textBoxRXData1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxTXData1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxTXCount0;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxRXCount0;
        private System.Windows.Forms.TextBox textBoxRXCount1;
        private System.Windows.Forms.TextBox textBoxTXCount1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
    }
}
