namespace B179_TEST
{
	partial class riassunto_diagnostica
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_ERRORS = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_PACKETS = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_BYTES = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox_PPM = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_TIME = new System.Windows.Forms.TextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "ERRORS";
			// 
			// textBox_ERRORS
			// 
			this.textBox_ERRORS.ReadOnly = true;
			this.textBox_ERRORS.Location = new System.Drawing.Point(110, 12);
			this.textBox_ERRORS.Name = "textBox_ERRORS";
			this.textBox_ERRORS.Size = new System.Drawing.Size(170, 20);
			this.textBox_ERRORS.TabIndex = 1;
			this.textBox_ERRORS.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "PACKETS";
			// 
			// textBox_PACKETS
			// 
			this.textBox_PACKETS.ReadOnly = true;
			this.textBox_PACKETS.Location = new System.Drawing.Point(110, 42);
			this.textBox_PACKETS.Name = "textBox_PACKETS";
			this.textBox_PACKETS.Size = new System.Drawing.Size(170, 20);
			this.textBox_PACKETS.TabIndex = 3;
			this.textBox_PACKETS.Text = "";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 75);
			this.label3.Name = "label3";
			this.label3.TabIndex = 4;
			this.label3.Text = "BYTES";
			// 
			// textBox_BYTES
			// 
			this.textBox_BYTES.ReadOnly = true;
			this.textBox_BYTES.Location = new System.Drawing.Point(110, 72);
			this.textBox_BYTES.Name = "textBox_BYTES";
			this.textBox_BYTES.Size = new System.Drawing.Size(170, 20);
			this.textBox_BYTES.TabIndex = 5;
			this.textBox_BYTES.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 105);
			this.label4.Name = "label4";
			this.label4.TabIndex = 6;
			this.label4.Text = "PPM";
			// 
			// textBox_PPM
			// 
			this.textBox_PPM.ReadOnly = true;
			this.textBox_PPM.Location = new System.Drawing.Point(110, 102);
			this.textBox_PPM.Name = "textBox_PPM";
			this.textBox_PPM.Size = new System.Drawing.Size(170, 20);
			this.textBox_PPM.TabIndex = 7;
			this.textBox_PPM.Text = "";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 135);
			this.label5.Name = "label5";
			this.label5.TabIndex = 8;
			this.label5.Text = "TIME (ms)";
			// 
			// textBox_TIME
			// 
			this.textBox_TIME.ReadOnly = true;
			this.textBox_TIME.Location = new System.Drawing.Point(110, 132);
			this.textBox_TIME.Name = "textBox_TIME";
			this.textBox_TIME.Size = new System.Drawing.Size(170, 20);
			this.textBox_TIME.TabIndex = 9;
			this.textBox_TIME.Text = "";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// riassunto_diagnostica
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 175);
			this.Controls.Add(this.textBox_TIME);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_PPM);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBox_BYTES);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_PACKETS);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_ERRORS);
			this.Controls.Add(this.label1);
			this.Name = "riassunto_diagnostica";
			this.Text = "DIAGNOSTIC SUMMARY";
			this.VisibleChanged += new System.EventHandler(this.riassunto_diagnostica_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox textBox_ERRORS;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBox_PACKETS;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox textBox_BYTES;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.TextBox textBox_PPM;
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textBox_TIME;
		public System.Windows.Forms.Timer timer1;
	}
}
