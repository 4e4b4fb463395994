namespace B179_TEST
{
	partial class connection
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
			this.onLAN = new System.Windows.Forms.CheckBox();
			this.onTCP = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.serialport = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.addressip = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.serial_speed = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.portip = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_ID_DEVICE = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBox_relay = new System.Windows.Forms.TextBox();
			this.checkBoxrelay = new System.Windows.Forms.CheckBox();
			this.continous = new System.Windows.Forms.CheckBox();
			this.EnableAUDIO = new System.Windows.Forms.CheckBox();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.SuspendLayout();
			// 
			// onLAN
			// 
			this.onLAN.AutoSize = true;
			this.onLAN.Location = new System.Drawing.Point(12, 12);
			this.onLAN.Name = "onLAN";
			this.onLAN.TabIndex = 0;
			this.onLAN.Text = "LAN (UDP)";
			// 
			// onTCP
			// 
			this.onTCP.AutoSize = true;
			this.onTCP.Location = new System.Drawing.Point(130, 12);
			this.onTCP.Name = "onTCP";
			this.onTCP.TabIndex = 1;
			this.onTCP.Text = "TCP";
			this.onTCP.Visible = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(12, 45);
			this.label8.Name = "label8";
			this.label8.TabIndex = 2;
			this.label8.Text = "SERIAL PORT";
			// 
			// serialport
			// 
			this.serialport.Location = new System.Drawing.Point(110, 42);
			this.serialport.Name = "serialport";
			this.serialport.Size = new System.Drawing.Size(200, 20);
			this.serialport.TabIndex = 3;
			this.serialport.Text = "COM1";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 45);
			this.label1.Name = "label1";
			this.label1.TabIndex = 4;
			this.label1.Text = "IP ADDRESS";
			this.label1.Visible = false;
			// 
			// addressip
			// 
			this.addressip.Location = new System.Drawing.Point(110, 42);
			this.addressip.Name = "addressip";
			this.addressip.Size = new System.Drawing.Size(200, 20);
			this.addressip.TabIndex = 5;
			this.addressip.Text = "127.0.0.1";
			this.addressip.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 75);
			this.label2.Name = "label2";
			this.label2.TabIndex = 6;
			this.label2.Text = "SPEED";
			// 
			// serial_speed
			// 
			this.serial_speed.Location = new System.Drawing.Point(110, 72);
			this.serial_speed.Name = "serial_speed";
			this.serial_speed.Size = new System.Drawing.Size(200, 20);
			this.serial_speed.TabIndex = 7;
			this.serial_speed.Text = "115200";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 105);
			this.label4.Name = "label4";
			this.label4.TabIndex = 8;
			this.label4.Text = "PORT";
			this.label4.Visible = false;
			// 
			// portip
			// 
			this.portip.Location = new System.Drawing.Point(110, 102);
			this.portip.Name = "portip";
			this.portip.Size = new System.Drawing.Size(200, 20);
			this.portip.TabIndex = 9;
			this.portip.Text = "502";
			this.portip.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 135);
			this.label3.Name = "label3";
			this.label3.TabIndex = 10;
			this.label3.Text = "ID DEVICE";
			this.label3.Visible = false;
			// 
			// textBox_ID_DEVICE
			// 
			this.textBox_ID_DEVICE.Location = new System.Drawing.Point(110, 132);
			this.textBox_ID_DEVICE.Name = "textBox_ID_DEVICE";
			this.textBox_ID_DEVICE.Size = new System.Drawing.Size(200, 20);
			this.textBox_ID_DEVICE.TabIndex = 11;
			this.textBox_ID_DEVICE.Text = "1";
			this.textBox_ID_DEVICE.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 165);
			this.label5.Name = "label5";
			this.label5.TabIndex = 12;
			this.label5.Text = "RELAY";
			this.label5.Visible = false;
			// 
			// textBox_relay
			// 
			this.textBox_relay.Location = new System.Drawing.Point(110, 162);
			this.textBox_relay.Name = "textBox_relay";
			this.textBox_relay.Size = new System.Drawing.Size(100, 20);
			this.textBox_relay.TabIndex = 13;
			this.textBox_relay.Text = "1";
			this.textBox_relay.Visible = false;
			// 
			// checkBoxrelay
			// 
			this.checkBoxrelay.AutoSize = true;
			this.checkBoxrelay.Location = new System.Drawing.Point(220, 164);
			this.checkBoxrelay.Name = "checkBoxrelay";
			this.checkBoxrelay.TabIndex = 14;
			this.checkBoxrelay.Text = "ON";
			this.checkBoxrelay.Visible = false;
			// 
			// continous
			// 
			this.continous.AutoSize = true;
			this.continous.Location = new System.Drawing.Point(12, 195);
			this.continous.Name = "continous";
			this.continous.TabIndex = 15;
			this.continous.Text = "AUTOMATIC TEST OFF";
			// 
			// EnableAUDIO
			// 
			this.EnableAUDIO.AutoSize = true;
			this.EnableAUDIO.Location = new System.Drawing.Point(12, 225);
			this.EnableAUDIO.Name = "EnableAUDIO";
			this.EnableAUDIO.TabIndex = 16;
			this.EnableAUDIO.Text = "AUDIO";
			// 
			// serialPort1
			// 
			// 
			// connection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(340, 260);
			this.Controls.Add(this.EnableAUDIO);
			this.Controls.Add(this.continous);
			this.Controls.Add(this.checkBoxrelay);
			this.Controls.Add(this.textBox_relay);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBox_ID_DEVICE);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.portip);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.serial_speed);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.addressip);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.serialport);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.onTCP);
			this.Controls.Add(this.onLAN);
			this.Name = "connection";
			this.Text = "CONNECTION";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.CheckBox onLAN;
		public System.Windows.Forms.CheckBox onTCP;
		public System.Windows.Forms.Label label8;
		public System.Windows.Forms.ComboBox serialport;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox addressip;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox serial_speed;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.TextBox portip;
		public System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox textBox_ID_DEVICE;
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.TextBox textBox_relay;
		public System.Windows.Forms.CheckBox checkBoxrelay;
		public System.Windows.Forms.CheckBox continous;
		public System.Windows.Forms.CheckBox EnableAUDIO;
		public System.IO.Ports.SerialPort serialPort1;
	}
}
