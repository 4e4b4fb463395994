namespace B179_TEST
{
	partial class parameters
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.label1 = new System.Windows.Forms.Label();
			this.projectnameBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Devices = new System.Windows.Forms.ComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.RBFfileBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.BinfileBox = new System.Windows.Forms.TextBox();
			this.chkhardware = new System.Windows.Forms.CheckBox();
			this.chksoftware = new System.Windows.Forms.CheckBox();
			this.chksalva = new System.Windows.Forms.CheckBox();
			this.chkshowerrors = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "PROJECT FOLDER";
			// 
			// projectnameBox
			// 
			this.projectnameBox.Location = new System.Drawing.Point(130, 12);
			this.projectnameBox.Name = "projectnameBox";
			this.projectnameBox.Size = new System.Drawing.Size(290, 20);
			this.projectnameBox.TabIndex = 1;
			this.projectnameBox.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "DEVICE";
			// 
			// Devices
			// 
			this.Devices.Location = new System.Drawing.Point(130, 42);
			this.Devices.Name = "Devices";
			this.Devices.Size = new System.Drawing.Size(120, 20);
			this.Devices.TabIndex = 3;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.RBFfileBox);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.BinfileBox);
			this.panel1.Controls.Add(this.chkhardware);
			this.panel1.Controls.Add(this.chksoftware);
			this.panel1.Controls.Add(this.chksalva);
			this.panel1.Controls.Add(this.chkshowerrors);
			this.panel1.Enabled = false;
			this.panel1.Location = new System.Drawing.Point(0, 70);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 180);
			this.panel1.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 10);
			this.label3.Name = "label3";
			this.label3.TabIndex = 5;
			this.label3.Text = "FPGA FILE";
			// 
			// RBFfileBox
			// 
			this.RBFfileBox.Location = new System.Drawing.Point(130, 7);
			this.RBFfileBox.Name = "RBFfileBox";
			this.RBFfileBox.Size = new System.Drawing.Size(290, 20);
			this.RBFfileBox.TabIndex = 6;
			this.RBFfileBox.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 40);
			this.label4.Name = "label4";
			this.label4.TabIndex = 7;
			this.label4.Text = "FIRMWARE FILE";
			// 
			// BinfileBox
			// 
			this.BinfileBox.Location = new System.Drawing.Point(130, 37);
			this.BinfileBox.Name = "BinfileBox";
			this.BinfileBox.Size = new System.Drawing.Size(290, 20);
			this.BinfileBox.TabIndex = 8;
			this.BinfileBox.Text = "";
			// 
			// chkhardware
			// 
			this.chkhardware.AutoSize = true;
			this.chkhardware.Location = new System.Drawing.Point(12, 70);
			this.chkhardware.Name = "chkhardware";
			this.chkhardware.TabIndex = 9;
			this.chkhardware.Text = "UPDATE FPGA";
			// 
			// chksoftware
			// 
			this.chksoftware.AutoSize = true;
			this.chksoftware.Location = new System.Drawing.Point(12, 95);
			this.chksoftware.Name = "chksoftware";
			this.chksoftware.TabIndex = 10;
			this.chksoftware.Text = "UPDATE PROGRAM";
			// 
			// chksalva
			// 
			this.chksalva.AutoSize = true;
			this.chksalva.Location = new System.Drawing.Point(12, 120);
			this.chksalva.Name = "chksalva";
			this.chksalva.TabIndex = 11;
			this.chksalva.Text = "UPDATE NETWORK PARAMETERS";
			// 
			// chkshowerrors
			// 
			this.chkshowerrors.AutoSize = true;
			this.chkshowerrors.Location = new System.Drawing.Point(12, 145);
			this.chkshowerrors.Name = "chkshowerrors";
			this.chkshowerrors.TabIndex = 12;
			this.chkshowerrors.Text = "SHOW ERRORS";
			// 
			// parameters
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(440, 250);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Devices);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.projectnameBox);
			this.Controls.Add(this.label1);
			this.Name = "parameters";
			this.Text = "PROGRAMMING PARAMETERS";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox projectnameBox;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.ComboBox Devices;
		public System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox RBFfileBox;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.TextBox BinfileBox;
		public System.Windows.Forms.CheckBox chkhardware;
		public System.Windows.Forms.CheckBox chksoftware;
		public System.Windows.Forms.CheckBox chksalva;
		public System.Windows.Forms.CheckBox chkshowerrors;
	}
}
