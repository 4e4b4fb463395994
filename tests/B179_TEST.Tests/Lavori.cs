// One test a job, each started as the user starts it.
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace B179_TEST.Tests
{
	/// <summary>
	/// xUnit makes a new instance for every Fact, so each test below starts with an empty folder
	/// and, through Apri, a freshly started script.
	/// </summary>
	public class Lavori : Banco
	{
		static readonly string[] campi = { "onLAN", "addressip", "portip", "serialport", "serial_speed", "textBox_ID_DEVICE" };

		string Progetto(params int[] banchi)
		{
			string progetto = Path.Combine(Cartella, "proj");
			Directory.CreateDirectory(progetto + "\\bin");
			// Bank b gets 300 + b bytes, so Progetto(0, 10) writes bank0.bin of 300 bytes and
			// bank10.bin of 310. The folder and the files go through the same "\\bin" string, so
			// they end up in the same place.
			foreach (int b in banchi) File_di(300 + b, "proj\\bin/bank" + b + ".bin");
			return progetto;
		}

		[Fact]
		public void Start_reads_config_and_lists_devices()
		{
			File.WriteAllLines("config.CNY", new[] { "True", IP, "2007", "COM1", "9600", "5", "False", Progetto(0), "3", "fw.bin", "True", "False", "True", "False" });
			form = new global::B179_TEST.B179_TEST();
			form.Show();
			Assert.True(Controllo<CheckBox>("connection", "onLAN").Checked);
			Assert.Equal(IP, Controllo<TextBox>("connection", "addressip").Text);
			Assert.Equal("2007", Controllo<TextBox>("connection", "portip").Text);
			Assert.Equal("5", Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text);
			Assert.Equal("fw.bin", Controllo<TextBox>("parameters", "BinfileBox").Text);
			Assert.True(Controllo<CheckBox>("parameters", "chksalva").Checked);
			// The project holds only bank0.bin, which is listed as "1", followed by "ALL".
			Assert.Equal(new object[] { "1", "ALL" }, Controllo<ComboBox>("parameters", "Devices").Items.Cast<object>());
			Assert.Equal(4, Campo<MenuStrip>("menuStrip1").Items.Count);
			Assert.False(Campo<ToolStripMenuItem>("eXTRAToolStripMenuItem").Available);
		}

		[Fact]
		public void Connection_window_switches_fields_and_lists_ports()
		{
			Apri();
			Form connessione = Campo<Form>("connection");
			// The same window instance must reappear after the menu click, so closing it has to
			// leave the object usable.
			connessione.Close();
			Clic("sETCONNECTIONToolStripMenuItem");
			Assert.True(connessione.Visible);
			Assert.True(Controllo<TextBox>("connection", "addressip").Visible);
			Assert.False(Controllo<ComboBox>("connection", "serialport").Visible);
			Controllo<CheckBox>("connection", "onLAN").Checked = false;
			Assert.False(Controllo<TextBox>("connection", "addressip").Visible);
			Assert.True(Controllo<ComboBox>("connection", "serialport").Visible);
			// The port list is compared with whatever SerialPort.GetPortNames reports on the
			// machine running the test.
			Assert.Equal(SerialPort.GetPortNames().Length, Controllo<ComboBox>("connection", "serialport").Items.Count);
			connessione.Close();
			Clic("showConnectionParameterToolStripMenuItem");
			Assert.True(connessione.Visible);
		}

		[Fact]
		public void Parameters_window_lists_banks_and_picks_one()
		{
			Apri();
			Controllo<TextBox>("parameters", "projectnameBox").Text = Progetto(0, 10);
			// The bank list is expected to refresh when the box loses focus; no focus actually
			// moves here, so OnLeave is raised directly.
			Evento(Controllo<TextBox>("parameters", "projectnameBox"), "OnLeave", EventArgs.Empty);
			Clic("rEADADDToolStripMenuItem");
			Assert.True(Campo<Form>("parameters").Visible);
			ComboBox dispositivi = Controllo<ComboBox>("parameters", "Devices");
			// Banks are listed as their number plus one: bank0 as "1" and bank10 as "11"; choosing
			// the second entry copies "11" into RBFfileBox.
			Assert.Equal(new object[] { "1", "11", "ALL" }, dispositivi.Items.Cast<object>());
			dispositivi.SelectedIndex = 1;
			Assert.Equal("11", Controllo<TextBox>("parameters", "RBFfileBox").Text);
			Campo<Form>("parameters").Close();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Clic("setPRGParametersToolStripMenuItem");
			Assert.True(Campo<Form>("parameters").Visible);
		}

		[Fact]
		public void Show_table_lists_the_ring()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			Assert.Equal(9, Griglia.RowCount);
			// There are eight device rows with IDs 1 to 8, and a ninth totals row marked "-" in
			// column 0 and "TOT" in column 1.
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "-" }, Enumerable.Range(0, 9).Select(i => Cella(i, 0)));
			Assert.Equal("1.2.3", Cella(0, 5));
			Assert.Equal("... Device connected", Cella(0, 15));
			Assert.Equal("", Cella(1, 15));
			Assert.Equal("TOT", Cella(8, 1));
			Griglia.Rows.Clear();
			Clic("dISPLAYGRAPHToolStripMenuItem");
			Assert.Equal(9, Griglia.RowCount);
		}

		[Fact]
		public void Loop_graphs_draw_the_ring_as_a_circle_and_follow_resize()
		{
			Apri();
			Clic("sHOWLOOP1ToolStripMenuItem1");
			Assert.False(Griglia.Visible);
			// Loop 1 runs from device 1 downwards around the ring and loop 2 runs upwards; only
			// the first eight slots are checked.
			Assert.Equal(new byte[] { 1, 8, 7, 6, 5, 4, 3, 2 }, Campo<byte[]>("bufferpresenze_ordinate0").Take(8));
			Clic("sHOWLOOP2ToolStripMenuItem1");
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, Campo<byte[]>("bufferpresenze_ordinate1").Take(8));
			Clic("showLOOPBOTHToolStripMenuItem");
			Assert.Equal(3, Campo<int>("showloop"));
			// Slot 0 of button_status is left out; the eight ring buttons are slots 1 to 8.
			Button[] b = Campo<Button[]>("button_status").Skip(1).Take(8).ToArray();
			double cx = b.Average(x => x.Left), cy = b.Average(x => x.Top);
			double[] raggi = b.Select(x => Math.Sqrt(Math.Pow(x.Left - cx, 2) + Math.Pow(x.Top - cy, 2))).ToArray();
			// Distances from the average top-left corner must agree within 2 pixels and exceed 50,
			// which holds only if the buttons sit on one circle. The radii are printed when the
			// check fails.
			Assert.True(raggi.Max() - raggi.Min() <= 2 && raggi.Min() > 50, string.Join(",", raggi));
			int sinistra = b[0].Left;
			form.Width = form.Width / 2;
			// DoEvents lets the resize be handled before the first button's position is compared
			// again.
			Application.DoEvents();
			Assert.NotEqual(sinistra, b[0].Left);
		}

		void NumeroDispositivi(string n)
		{
			AlModale(f =>
			{
				// The prompt must contain exactly one TextBox, since Single throws otherwise, and
				// its AcceptButton confirms the value. Each call answers only one prompt, so it is
				// repeated before every menu click that asks again.
				f.Controls.OfType<TextBox>().Single().Text = n;
				((Button)f.AcceptButton).PerformClick();
			});
		}

		[Fact]
		public void Sample_graph_of_n_devices()
		{
			Apri();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			NumeroDispositivi("12");
			Clic("testGraphToolStripMenuItem");
			Assert.Equal(12, Campo<int>("num_dev_set"));
			// With 12 devices the sample ring runs 1 to 12 in order, and diag[1].source_pkt0 takes
			// the same count.
			Assert.Equal(Enumerable.Range(1, 12).Select(i => (byte)i), Campo<byte[]>("bufferpresenze_ordinate0").Take(12));
			Assert.Equal(12, Campo<global::B179_TEST.diag_all>("diag_all").diag[1].source_pkt0);
			NumeroDispositivi("6");
			Clic("showLoop2ToolStripMenuItem");
			Assert.Equal(2, Campo<int>("showloop"));
			Assert.Equal(6, Campo<global::B179_TEST.diag_all>("diag_all").diag[1].source_pkt0);
			NumeroDispositivi("6");
			Clic("showLoop1ToolStripMenuItem");
			Assert.Equal(1, Campo<int>("showloop"));
			NumeroDispositivi("6");
			Clic("visualizzaBottoniToolStripMenuItem");
			Button[] bottoni = Campo<Button[]>("button_status");
			Assert.True(bottoni[3].Visible);
			Tasti(Keys.F2);
			Assert.Equal(new[] { false, true, true, true, true, true, true, true, true, false }, bottoni.Take(10).Select(b => b.Visible));
			Tasti(Keys.F5);
			Assert.False(bottoni[3].Visible);
			NumeroDispositivi("6");
			Clic("visualizzaBottoniToolStripMenuItem");
			// F5 hid button 3, and a fresh six-device graph must keep it hidden.
			Assert.False(Campo<Button[]>("button_status")[3].Visible);
		}

		[Fact]
		public void Full_test_fills_counters_and_totals()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			// The pause lets the script count traffic, so each device reaches at least 500
			// packets.
			System.Threading.Thread.Sleep(1200);
			Clic("sHOWFULLTESTToolStripMenuItem");
			ulong errori = 0, pacchetti = 0;
			for (int r = 0; r < 8; r++)
			{
				ulong e = ulong.Parse(Cella(r, 16)), p = ulong.Parse(Cella(r, 17));
				Assert.True(p >= 500, Cella(r, 17));
				// Column 18 is 64 bytes per packet and column 19 is the integer ppm, 1000000 *
				// errors / packets. For 3 errors in 600 packets that gives 38400 bytes and 5000.
				Assert.Equal(p * 64, ulong.Parse(Cella(r, 18)));
				Assert.Equal((1000000 * e / p).ToString(), Cella(r, 19));
				Assert.True(uint.Parse(Cella(r, 20)) >= 1000);
				Assert.EndsWith("‰", Cella(r, 21));
				errori += e; pacchetti += p;
			}
			Assert.True(errori > 0);
			// The full test writes its own row messages, so row 0 reads "...Device connected"
			// without the space seen after SHOW TABLE.
			Assert.Equal("IP = 10.179.0.104", Cella(3, 15));
			Assert.Equal("...Device connected", Cella(0, 15));
			Assert.Equal(errori.ToString(), Cella(8, 16));
			Assert.Equal(pacchetti.ToString(), Cella(8, 17));
			// The totals row recomputes ppm from the summed errors and packets instead of adding
			// the rows' ppm values.
			Assert.Equal((1000000 * errori / pacchetti).ToString(), Cella(8, 19));
		}

		[Fact]
		public void Reset_full_test_zeroes_the_counters()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			System.Threading.Thread.Sleep(1000);
			Clic("rESETFULLTESTToolStripMenuItem");
			Assert.All(Enumerable.Range(0, 9), r => Assert.Equal("0", Cella(r, 17)));
			Clic("sHOWFULLTESTToolStripMenuItem");
			// Fewer than 250 packets right after the reset shows that counting restarted instead
			// of carrying on from the traffic before it.
			Assert.All(Enumerable.Range(0, 8), r => Assert.True(int.Parse(Cella(r, 17)) < 250, Cella(r, 17)));
		}

		[Fact]
		public void Clicking_rows_opens_summary_and_device_windows()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			Clic("sHOWFULLTESTToolStripMenuItem");
			// DataGridViewCellEventArgs takes the column first, so this is column 0 of row 8, the
			// totals row; (0, 2) below is the row of device 3.
			Evento(Griglia, "OnCellClick", new DataGridViewCellEventArgs(0, 8));
			Form riassunto = Campo<Form>("riassunto_diagnostica");
			Assert.True(riassunto.Visible);
			Assert.Equal(10000, Controllo<int>("riassunto_diagnostica", "time"));
			Assert.Equal(Cella(8, 17), Controllo<TextBox>("riassunto_diagnostica", "textBox_PACKETS").Text);
			Evento(Griglia, "OnCellClick", new DataGridViewCellEventArgs(0, 2));
			Assert.True(Campo<Form>("device").Visible);
			Assert.StartsWith("NAME = 3\r\nPRESENT = YES", Controllo<TextBox>("device", "textBox_device").Text);
		}

		[Fact]
		public void Modbus_poll_of_one_device_shows_a_box()
		{
			Apri();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text = "4";
			string titolo = null;
			// The handler is armed before the click, since the menu item blocks inside the box
			// until it closes; the title is read on the way.
			AlModale(f => { titolo = f.Text; f.Close(); });
			Clic("mODBUSPOLLDEVICEToolStripMenuItem");
			Assert.Equal(" MODBUS DIAGNOSTIC MESSAGES RECEIVED FOR THE NETWORK ", titolo);
			// The device ID "4" appears zero-padded to three digits in the summary text.
			Assert.StartsWith(" DEVICE 004  HAS DETECTED", Campo<string>("riassunto"));
		}

		[Fact]
		public void Reset_counters_of_one_device()
		{
			Apri();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text = "2";
			Clic("rESETCOUNTERSINDEVICEToolStripMenuItem");
			Assert.Equal("RESET DONE", Testo);
		}

		[Fact]
		public void Set_relay_of_one_device()
		{
			Apri();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text = "3";
			Controllo<TextBox>("connection", "textBox_relay").Text = "2";
			Controllo<CheckBox>("connection", "checkBoxrelay").Checked = true;
			Clic("sETRELAYONTHEDEVICEToolStripMenuItem");
			Assert.Equal("RELAY DONE", Testo);
			Clic("sHOWTABLEToolStripMenuItem");
			// Columns 11 to 14 of device 3's row hold its relays; switching relay 2 on shows in
			// column 12 only.
			Assert.Equal(new object[] { false, true, false, false }, Enumerable.Range(11, 4).Select(c => Griglia.Rows[2].Cells[c].Value));
			Controllo<CheckBox>("connection", "checkBoxrelay").Checked = false;
			Clic("sETRELAYONTHEDEVICEToolStripMenuItem");
			Clic("sHOWTABLEToolStripMenuItem");
			Assert.Equal(false, Griglia.Rows[2].Cells[12].Value);
		}

		static void Attendi(Func<bool> condizione)
		{
			Stopwatch sw = Stopwatch.StartNew();
			// The loop pumps messages so WinForms timers keep ticking, and gives up silently after
			// 7 seconds; the Assert that follows reports any failure.
			while (!condizione() && sw.ElapsedMilliseconds < 7000)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		[Fact]
		public void Automatic_test_every_two_seconds_redraws_only_on_change()
		{
			Apri();
			CheckBox continuo = Controllo<CheckBox>("connection", "continous");
			Assert.Equal("AUTOMATIC TEST OFF", continuo.Text);
			Clic("eNABLELOOPToolStripMenuItem");
			Assert.True(continuo.Checked);
			Attendi(() => Griglia.RowCount == 9);
			Assert.Equal(9, Griglia.RowCount);
			Assert.Equal("AUTOMATIC TEST (every 2 sec.)", continuo.Text);
			Griglia.Rows[0].Cells[16].Value = "segno";
			// A marker written straight into a cell must survive; the wait ends when
			// stringa_diag_cambiata reads true or after 7 seconds.
			Attendi(() => Campo<bool>("stringa_diag_cambiata"));
			Assert.Equal("segno", Cella(0, 16));
			// Restarting the script with five devices must shrink the grid to five rows plus the
			// totals row.
			Stand_in("--devices 5");
			Attendi(() => Griglia.RowCount == 6);
			Assert.Equal(6, Griglia.RowCount);
			Clic("eNABLELOOPToolStripMenuItem");
			Attendi(() => continuo.Text == "AUTOMATIC TEST OFF");
			Assert.Equal("AUTOMATIC TEST OFF", continuo.Text);
		}

		[Fact]
		public void Print_grid_saves_devices_csv()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			Clic("pRINTGRIDToolStripMenuItem");
			string[] righe = File.ReadAllLines("devices.csv");
			Assert.Equal(10, righe.Length);
			Assert.StartsWith("ID,TYPE,", righe[0]);
			Assert.Equal("1,RS485,2 ,2 <>,8,1.2.3,NO,False,False,False,False,False,False,False,False,... Device connected,,,,,,,", righe[1]);
			Assert.StartsWith("-,TOT,", righe[9]);
			// The header ends with a comma, so splitting it yields an empty last field.
			Assert.Equal(new[] { "BYTES", "PPM", "TIME TEST", "BAND USE", "" }, righe[0].Split(',').Skip(18));
			// global_dev_str holds every data line, each ended by CRLF, which is the file without
			// its header.
			Assert.Equal(string.Join("\r\n", righe.Skip(1)) + "\r\n", Campo<string>("global_dev_str"));
		}

		[Fact]
		public void Status_boot_version_and_mode_changes()
		{
			Apri();
			Clic("rEADSTATUSToolStripMenuItem");
			Assert.StartsWith("OPTICAL FIBER VER P.179", Testo);
			Clic("bOOTVERSIONToolStripMenuItem");
			Assert.Equal("BOOT VER 1.0.2", Testo);
			Clic("gOTOBOOTToolStripMenuItem");
			Assert.Equal("GO_TO_BOOT O.K.", Testo);
			Assert.True(Campo<bool>("boot_mode"));
			Clic("rEADSTATUSToolStripMenuItem");
			Assert.StartsWith("BOOT LOADER", Testo);
			Clic("gOTOAPPLICATIONToolStripMenuItem");
			Assert.Equal("GO_TO_APP O.K.", Testo);
			Assert.False(Campo<bool>("boot_mode"));
			Clic("gOTOBOOTToolStripMenuItem");
			Clic("gOTORESETToolStripMenuItem");
			Assert.Equal("GO_TO_RESET O.K.", Testo);
			// After GO_TO_RESET from boot mode, status reads as in application mode again.
			Clic("rEADSTATUSToolStripMenuItem");
			Assert.StartsWith("OPTICAL FIBER VER P.179", Testo);
		}

		static byte[] LE(params int[] valori)
		{
			// Each int becomes four bytes in BitConverter's order, and the bytes are concatenated;
			// on a little-endian machine LE(500) is 244, 1, 0, 0.
			return valori.SelectMany(BitConverter.GetBytes).ToArray();
		}

		static int Somma(byte[] dati)
		{
			return dati.Sum(b => (int)b);
		}

		[Fact]
		public void Update_firmware_and_hardware_in_boot_mode()
		{
			Apri();
			// The assignment yields the path, so one line fills the text box and reads back the
			// bytes just written.
			byte[] fw = File.ReadAllBytes(Controllo<TextBox>("parameters", "BinfileBox").Text = File_di(600, "fw.bin"));
			byte[] fpga = File.ReadAllBytes(Controllo<TextBox>("parameters", "RBFfileBox").Text = File_di(1000, "fpga.rbf"));
			Clic("gOTOBOOTToolStripMenuItem");
			Clic("uPDATEFIRMWAREToolStripMenuItem");
			Assert.Equal("DONE!!!", Testo);
			Assert.Equal(fw, Flash(0, 0x8000, 600));
			// The sixteen bytes at 0x78100 hold four ints: 0x8000, 0x8000 plus the file length,
			// the byte sum of the file, and 0.
			Assert.Equal(LE(0x8000, 0x8000 + 600, Somma(fw), 0), Flash(0, 0x78100, 16));
			Clic("uPDATEHARDWAREToolStripMenuItem");
			Assert.Equal("DONE!!!", Testo);
			// flash1.bin starts with the length 1000 as four bytes, followed by the FPGA file.
			Assert.Equal(LE(1000).Concat(fpga), Flash(1, 0, 1004));
			// back in application mode the device refuses bare writes; at 50 errors only 2 tries a sector
			Clic("gOTOAPPLICATIONToolStripMenuItem");
			Imposta("contatore_errori", 50);
			string titolo = null;
			AlModale(f => { titolo = f.Text; f.Close(); });
			Clic("uPDATEFIRMWAREToolStripMenuItem");
			Assert.Equal("FIRMWARE PROGRAMMING ERROR ", titolo);
			// The label stops at the text for 0x8000 written as six hex digits.
			Assert.Equal("PROGRAMMING....008000", Testo);
		}

		[Fact]
		public void Update_net_command_and_update_all()
		{
			Apri();
			Clic("uPDATENETCOMMANDToolStripMenuItem");
			// Before any update, the nine ints at 0x78100 are eight zeros followed by 3.
			Assert.Equal(LE(0, 0, 0, 0, 0, 0, 0, 0, 3), Flash(0, 0x78100, 36));
			byte[] fw = File.ReadAllBytes(Controllo<TextBox>("parameters", "BinfileBox").Text = File_di(300, "fw.bin"));
			byte[] fpga = File.ReadAllBytes(Controllo<TextBox>("parameters", "RBFfileBox").Text = File_di(500, "fpga.rbf"));
			foreach (string c in new[] { "chkhardware", "chksoftware", "chksalva" }) Controllo<CheckBox>("parameters", c).Checked = true;
			Clic("uPDATEALLToolStripMenuItem");
			Assert.Equal(LE(500).Concat(fpga), Flash(1, 0, 504));
			Assert.Equal(fw, Flash(0, 0x8000, 300));
			// The first four ints are as in the firmware test. The next four are 0, 504 (four
			// length bytes plus 500), the sum of all 504 bytes, and 0, and the ninth stays 3.
			// Somma(LE(500)) is 244 + 1 = 245.
			Assert.Equal(LE(0x8000, 0x8000 + 300, Somma(fw), 0, 0, 504, Somma(LE(500)) + Somma(fpga), 0, 3), Flash(0, 0x78100, 36));
		}

		[Fact]
		public void Update_firmware_of_the_connected_device()
		{
			Apri();
			byte[] fw = File.ReadAllBytes(Controllo<TextBox>("parameters", "BinfileBox").Text = File_di(400, "fw.bin"));
			byte[] fpga = File.ReadAllBytes(Controllo<TextBox>("parameters", "RBFfileBox").Text = File_di(200, "fpga.rbf"));
			Controllo<CheckBox>("parameters", "chkhardware").Checked = true;
			Clic("uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem");
			// One menu item runs the whole sequence and ends back in application mode, as the
			// later status read confirms.
			Assert.Equal("GO_TO_APP O.K.", Testo);
			Assert.Equal(LE(200).Concat(fpga), Flash(1, 0, 204));
			Assert.Equal(fw, Flash(0, 0x8000, 400));
			Clic("rEADSTATUSToolStripMenuItem");
			Assert.StartsWith("OPTICAL FIBER VER P.179", Testo);
		}

		[Fact]
		public void Setup_network_device_writes_its_bank()
		{
			Apri();
			Controllo<TextBox>("parameters", "projectnameBox").Text = Path.Combine(Cartella, "proj");
			// "3" selects bank2.bin, matching the listing rule of bank number plus one; its 302
			// bytes must land at 0x68000 of flash0.bin.
			Controllo<TextBox>("parameters", "RBFfileBox").Text = "3";
			byte[] banco = File.ReadAllBytes(File_di(302, "proj\\bin\\bank2.bin"));
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Clic("sETUPNETWORKDEVICEToolStripMenuItem");
			Assert.Equal(banco, Flash(0, 0x68000, 302));
			Controllo<TextBox>("parameters", "RBFfileBox").Text = "ALL";
			Assert.Equal(1, form.GetType().GetMethod("write_configuration", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
		}

		[Fact]
		public void Keys_unlock_extra_switch_panels_and_shrink()
		{
			Apri();
			// An A in the middle breaks the run: after F1, F1, A, F1 the EXTRA item stays hidden.
			// Two more F1 presses show mainpanel, and one more makes EXTRA available.
			Tasti(Keys.F1, Keys.F1, Keys.A, Keys.F1);
			Assert.False(Campo<ToolStripMenuItem>("eXTRAToolStripMenuItem").Available);
			Tasti(Keys.F1, Keys.F1);
			Assert.True(Campo<Panel>("mainpanel").Visible);
			Tasti(Keys.F1);
			Assert.True(Campo<ToolStripMenuItem>("eXTRAToolStripMenuItem").Available);
			Assert.True(Campo<ToolStripMenuItem>("sETUPNETWORKDEVICEToolStripMenuItem").Available);
			Assert.True(Controllo<Panel>("parameters", "panel1").Enabled);
			Assert.True(Controllo<TextBox>("connection", "textBox_ID_DEVICE").Visible);
			// F8 swaps mainpanel for panelgrafo; F12 then sets the form to 400 by 400.
			Tasti(Keys.F8);
			Assert.False(Campo<Panel>("mainpanel").Visible);
			Assert.True(Campo<Panel>("panelgrafo").Visible);
			Tasti(Keys.F12);
			Assert.Equal(new System.Drawing.Size(400, 400), form.Size);
		}

		[Fact]
		public void Close_saves_the_settings()
		{
			Apri();
			Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text = "7";
			form.Close();
			string[] righe = File.ReadAllLines("config.CNY");
			// The first six lines follow campi's order. "502", "COM1" and "115200" are the
			// connection window's initial values, and "7" is the ID typed above.
			Assert.Equal(new[] { "True", IP, "502", "COM1", "115200", "7" }, righe.Take(6));
			Assert.False(Controllo<SerialPort>("connection", "serialPort1").IsOpen);
		}
	}
}
