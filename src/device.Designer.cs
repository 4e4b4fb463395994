namespace B179_TEST
{
	partial class device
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
			this.textBox_device = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox_device
			// 
			this.textBox_device.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox_device.Multiline = true;
			this.textBox_device.ReadOnly = true;
			this.textBox_device.Location = new System.Drawing.Point(0, 0);
			this.textBox_device.Name = "textBox_device";
			this.textBox_device.Size = new System.Drawing.Size(300, 240);
			this.textBox_device.TabIndex = 0;
			this.textBox_device.Text = "";
			// 
			// device
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 240);
			this.Controls.Add(this.textBox_device);
			this.Name = "device";
			this.Text = "DEVICE";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.TextBox textBox_device;
	}
}
