/*
 * Shows one device's diagnostic record as text in a secondary window that hides rather than closes
 * when the user closes it.
 */
using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class device : finestra
	{
		public device()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A nonzero presenza reads as present; version is shown as four hex digits, relays and
		/// inputs as two.
		/// </summary>
		public void imposta(diag_all.diag_data dati, byte presenza)
		{
			this.Text = "DEVICE " + dati.name.ToString();
			textBox_device.Text =
				"NAME = " + dati.name.ToString() + "\r\n" +
				"PRESENT = " + (presenza != 0 ? "YES" : "NO") + "\r\n" +
				"FAMILY = " + dati.family_number.ToString() + "\r\n" +
				"TYPE = " + dati.type_number.ToString() + "\r\n" +
				"CHANNEL = " + dati.channel_number.ToString() + "\r\n" +
				"VERSION = " + dati.version.ToString("X4") + "\r\n" +
				"RELAYS = " + dati.relays.ToString("X2") + "\r\n" +
				"INPUTS = " + dati.inputs.ToString("X2") + "\r\n" +
				"LOOP 0 = " + dati.loop_0.ToString() + "\r\n" +
				"LOOP 1 = " + dati.loop_1.ToString() + "\r\n" +
				"SOURCE 0 = " + dati.source_pkt0.ToString() + (dati.source_sfp0 ? " SFP" : "") + "\r\n" +
				"SOURCE 1 = " + dati.source_pkt1.ToString() + (dati.source_sfp1 ? " SFP" : "");
			// Calling it again refreshes the same window instead of opening another.
			Show();
		}
	}
}
