/*
 * Shows transfer error counts with errors per million packets, optionally hiding itself after a
 * delay.
 */
using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class riassunto_diagnostica : finestra
	{
		public int time;                                        // ms a finestra visibile, 0 = sempre

		public riassunto_diagnostica()
		{
			InitializeComponent();
		}

		public void imposta(uint errors, uint bytes, uint packets, bool display, uint time)
		{
			textBox_ERRORS.Text = errors.ToString();
			textBox_BYTES.Text = bytes.ToString();
			textBox_PACKETS.Text = packets.ToString();
			textBox_TIME.Text = time.ToString();
			// The ulong cast keeps errors times a million from overflowing; 3 errors over
			// 2,000,000 packets truncates to 1.
			if (packets != 0)
				textBox_PPM.Text = ((ulong) errors * 1000000 / packets).ToString();
			else
				textBox_PPM.Text = "-----";
			if (display) Show();
		}

		private void riassunto_diagnostica_VisibleChanged(object sender, EventArgs e)
		{
			timer1.Stop();
			// The delay comes from the field time, not the time argument of imposta; zero keeps
			// the window shown.
			if (Visible && time > 0)
			{
				timer1.Interval = time;
				timer1.Start();
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Stop();
			Hide();
		}
	}
}
