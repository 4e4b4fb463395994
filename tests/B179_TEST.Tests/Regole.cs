// The rules the jobs rest on: frame parsing, Modbus frames, table columns, computations,
// graph order, programming retries and the error paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace B179_TEST.Tests
{
	// A Modbus peer on loopback: keeps the frames it gets and, when asked, answers every
	// read with a frame of zero counters.
	sealed class Risponditore : IDisposable
	{
		/// <summary>
		/// Port 0 lets the system pick a free loopback port, which Porta reads back so each test
		/// can point the program at it.
		/// </summary>
		readonly UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
		/// <summary>
		/// Each received datagram is stored as uppercase hex with no separators, for example bytes
		/// F7 03 become "F703", so tests can compare whole frames as strings.
		/// </summary>
		public readonly List<string> Frames = new List<string>();
		public int Porta { get { return ((IPEndPoint)udp.Client.LocalEndPoint).Port; } }

		public Risponditore(bool rispondi)
		{
			// The loop only ends when Dispose closes the socket: the blocked Receive then throws
			// SocketException or ObjectDisposedException, and both are swallowed. The thread is a
			// background thread, so it cannot keep the test process alive.
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						// Receive fills da with the sender's endpoint, so any reply goes back to
						// whichever socket sent the frame.
						IPEndPoint da = new IPEndPoint(IPAddress.Any, 0);
						byte[] f = udp.Receive(ref da);
						lock (Frames) Frames.Add(BitConverter.ToString(f).Replace("-", ""));
						// 61 bytes are 3 header bytes, 56 data bytes and 2 trailing bytes.
						// Everything after the header is left at zero, so every counter the
						// program reads from this reply is zero.
						byte[] zeri = new byte[61];
						zeri[0] = 0xF7; zeri[1] = 3; zeri[2] = 56;
						// With rispondi false the peer records frames but stays silent, which is
						// how the no-data path is exercised.
						if (rispondi) udp.Send(zeri, zeri.Length, da);
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true }.Start();
		}

		public void Dispose() { udp.Close(); }
	}

	public class Regole : Banco
	{
		[Fact]
		public void Dev_info_reads_rtu_frames_at_3_and_tcp_frames_at_9()
		{
			// The same payload is laid out at offset 3 and at offset 9, so both reading positions
			// are checked with one set of expected values. The offset-9 case also sets b[6].
			foreach (int off in new[] { 3, 9 })
			{
				byte[] b = new byte[400];
				if (off == 9) b[6] = 247;
				// Two-byte fields are little-endian: 0x34, 0x12 must come out as name 0x1234, and
				// 0x23, 0x01 as version 0x0123.
				byte[] dati = { 0x34, 0x12, 5, 6, 7, 0x13, 9, 0, 0x23, 0x01, 1, 0, 8, 0, 2, 0 };
				dati.CopyTo(b, off);
				// Five uint counters go at +32, +36, +40, +44 and +52, with the four IP bytes at
				// +48 between them. Distinct values check that each lands in its own field.
				BitConverter.GetBytes(11u).CopyTo(b, off + 32);
				BitConverter.GetBytes(0x01020304u).CopyTo(b, off + 36);
				BitConverter.GetBytes(0xA0B0C0D0u).CopyTo(b, off + 40);
				BitConverter.GetBytes(70000u).CopyTo(b, off + 44);
				new byte[] { 10, 179, 0, 104 }.CopyTo(b, off + 48);
				BitConverter.GetBytes(123456u).CopyTo(b, off + 52);
				global::B179_TEST.dev_info d = new global::B179_TEST.dev_info();
				d.riempidabuffer(b);
				Assert.Equal(0x1234, d.info.name);
				Assert.Equal(new byte[] { 5, 6, 7, 0x13 }, new[] { d.info.relays, d.info.inputs, d.info.family_number, d.info.type_number });
				Assert.Equal(0x0123, d.info.version);
				Assert.Equal(8, d.info.source_pkt0);
				Assert.Equal(2, d.info.source_pkt1);
				Assert.Equal(new uint[] { 11, 0x01020304, 0xA0B0C0D0, 70000, 123456 }, new[] { d.info.error_number, d.info.num_packets, d.info.num_bytes_tot, d.info.tempo_ms, d.info.num_bytes_campo });
				Assert.Equal(new byte[] { 10, 179, 0, 104 }, new[] { d.info.ip_address0, d.info.ip_address1, d.info.ip_address2, d.info.ip_address3 });
			}
		}

		[Fact]
		public void Diag_all_reads_16_byte_records_then_presences()
		{
			// 17408 bytes are 1024 records of 16 bytes, filling 0 to 16383, followed by 1024
			// presence bytes. Record 5 therefore starts at 80 and its presence byte is at 16389.
			byte[] b = new byte[17408];
			new byte[] { 5, 0, 1, 2, 3, 0x14, 7, 0, 0x23, 0x01, 1, 1, 4, 0, 6, 0 }.CopyTo(b, 5 * 16);
			b[16384 + 5] = 255;
			global::B179_TEST.diag_all d = new global::B179_TEST.diag_all();
			d.riempidabuffer(b);
			Assert.Equal(5, d.diag[5].name);
			Assert.Equal(0x14, d.diag[5].type_number);
			Assert.Equal(7, d.diag[5].channel_number);
			Assert.Equal(0x0123, d.diag[5].version);
			Assert.Equal(4, d.diag[5].source_pkt0);
			Assert.Equal(6, d.diag[5].source_pkt1);
			Assert.Equal(255, d.presenze[5]);
			// The neighbouring slot stays zero, which shows the presences are indexed per slot and
			// not shifted.
			Assert.Equal(0, d.presenze[4]);
		}

		[Fact]
		public void Modbus_frames_carry_address_data_and_crc_and_silence_means_no_data()
		{
			Apri();
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			using (Risponditore peer = new Risponditore(false))
			{
				Controllo<TextBox>("connection", "addressip").Text = "127.0.0.1";
				Controllo<TextBox>("connection", "portip").Text = peer.Porta.ToString();
				Controllo<TextBox>("connection", "textBox_ID_DEVICE").Text = "3";
				Controllo<TextBox>("connection", "textBox_relay").Text = "3";
				Controllo<CheckBox>("connection", "checkBoxrelay").Checked = true;
				AlModale(f => f.Close());
				Clic("mODBUSPOLLDEVICEToolStripMenuItem");
				// The silent peer makes the poll for index 3, taken from textBox_ID_DEVICE, end in
				// the no-data summary.
				Assert.Equal("...MYINDEX=3.... NO FOUND DATA FOR THIS DEVICE", Campo<string>("riassunto"));
				Clic("sETRELAYONTHEDEVICEToolStripMenuItem");
				Assert.Equal("RELAY SENT", Testo);
				Clic("rESETCOUNTERSINDEVICEToolStripMenuItem");
				Assert.Equal("RESET SENT", Testo);
				// The frames must arrive in click order: poll, then relay, then reset.
				Assert.Equal(new[] { "F7030180001C5081", "F7050192FFF9AD", "F710019000081000000000000000000000000000000000749B" }, peer.Frames);
			}
		}

		[Fact]
		public void Table_columns_follow_type_io_and_fibre_sources()
		{
			Apri("--break 4");
			Clic("sHOWTABLEToolStripMenuItem");
			// Source names are padded to five characters, and rows 6 and 7 repeat the names of
			// rows 0 and 1.
			Assert.Equal(new[] { "RS485", "RS232", "CAN  ", "LAN  ", "USB  ", "DMX  ", "RS485", "RS232" }, Enumerable.Range(0, 8).Select(r => Cella(r, 1)));
			Assert.Equal(new[] { "NO", "NO", "YES", "NO", "NO", "YES" }, Enumerable.Range(0, 6).Select(r => Cella(r, 6)));
			// Columns 7 to 10 hold booleans. Row 2 has all four set, while row 5 has the first one
			// clear.
			Assert.Equal(new object[] { true, true, true, true }, Enumerable.Range(7, 4).Select(c => Griglia.Rows[2].Cells[c].Value));
			Assert.Equal(new object[] { false, true, true, true }, Enumerable.Range(7, 4).Select(c => Griglia.Rows[5].Cells[c].Value));
			Assert.Equal("1 ", Cella(2, 2));
			Assert.Equal("2 ", Cella(3, 2));
			Assert.Equal(new[] { "None", "3 <>" }, new[] { Cella(3, 3), Cella(3, 4) });
			Assert.Equal(new[] { "6 <>", "None" }, new[] { Cella(4, 3), Cella(4, 4) });
			Assert.Equal(new[] { "1", "7 <>" }, new[] { Cella(7, 3), Cella(7, 4) });
		}

		[Fact]
		public void Zero_packets_and_zero_time_give_dashes_and_no_band()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			using (Risponditore peer = new Risponditore(true))
			{
				Controllo<TextBox>("connection", "addressip").Text = "127.0.0.1";
				Controllo<TextBox>("connection", "portip").Text = peer.Porta.ToString();
				Clic("sHOWFULLTESTToolStripMenuItem");
			}
			// The expected per-mille text is built with ToString on 0f, so it follows the current
			// culture just as the program's output does.
			Assert.All(Enumerable.Range(0, 8), r => Assert.Equal(new[] { "0", "-----", "0", 0f.ToString("#0.## ‰") }, new[] { Cella(r, 17), Cella(r, 19), Cella(r, 20), Cella(r, 21) }));
			Assert.Equal("IP = 0.0.0.0", Cella(3, 15));
			// Row 8 also shows dashes in column 19 when no packets were counted.
			Assert.Equal("-----", Cella(8, 19));
		}

		[Fact]
		public void Open_ring_orders_each_loop_from_the_connected_device_to_the_break()
		{
			// With the break at 4, loop 1 holds 5 devices and loop 2 holds 4. Device 1 heads both
			// lists, loop 1 running 1, 8, 7, 6, 5 and loop 2 running 1, 2, 3, 4.
			Apri("--break 4");
			Tasti(Keys.F2);
			Assert.Equal(5, Campo<int>("trovati_su_loop_1"));
			Assert.Equal(new byte[] { 1, 8, 7, 6, 5 }, Campo<byte[]>("bufferpresenze_ordinate0").Take(5));
			Assert.Equal(4, Campo<int>("trovati_su_loop_2"));
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, Campo<byte[]>("bufferpresenze_ordinate1").Take(4));
		}

		[Fact]
		public void Twenty_devices_or_more_are_drawn_in_rows()
		{
			Apri("--devices 25");
			Tasti(Keys.F4);
			// Index 0 is skipped, so only the 25 device buttons are checked. Every Top must be a
			// multiple of 80, and at least two different Tops must appear.
			int[] alti = Campo<Button[]>("button_status").Skip(1).Take(25).Select(b => b.Top).ToArray();
			Assert.All(alti, y => Assert.Equal(0, (y - 80) % 80));
			Assert.True(alti.Distinct().Count() >= 2);
		}

		[Fact]
		public void Open_loop_answers_are_retried_and_counted()
		{
			Apri("--break 4");
			// The path of a 300-byte file is put in BinfileBox, and the value of that assignment
			// is the path whose bytes are read back as the expected image.
			byte[] fw = File.ReadAllBytes(Controllo<TextBox>("parameters", "BinfileBox").Text = File_di(300, "fw.bin"));
			Controllo<CheckBox>("parameters", "chksoftware").Checked = true;
			Clic("uPDATEALLToolStripMenuItem");
			// The break makes some answers fail, yet the update must still finish with DONE!!!
			// after counting 15 errors.
			Assert.Equal(15, Campo<int>("contatore_errori"));
			Assert.Equal("DONE!!!", Testo);
			// The 300 bytes written from address 0x8000 must match the file exactly.
			Assert.Equal(fw, Flash(0, 0x8000, 300));
		}

		[Fact]
		public void Devices_that_do_not_answer_give_dashes_and_error()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			Stand_in("--devices 4");
			Clic("sHOWFULLTESTToolStripMenuItem");
			// Rows 0 to 3 correspond to the 4 devices and still get values. Rows 4 to 7 get dashes
			// in all six columns, 16 to 21.
			Assert.NotEqual("-----", Cella(3, 17));
			Assert.All(Enumerable.Range(4, 4), r => Assert.All(Enumerable.Range(16, 6), c => Assert.Equal("-----", Cella(r, c))));
			// After the network is taken down, reading the status must report ERROR.
			Rete.Comando("down");
			Clic("rEADSTATUSToolStripMenuItem");
			Assert.Equal("ERROR", Testo);
		}

		[Fact]
		public void Missing_configuration_file_writes_nothing()
		{
			Apri();
			Controllo<TextBox>("parameters", "projectnameBox").Text = Path.Combine(Cartella, "proj");
			// RBFfileBox names a file that does not exist, so the setup must write no flash image
			// into the folder.
			Controllo<TextBox>("parameters", "RBFfileBox").Text = "3";
			Tasti(Keys.F1, Keys.F1, Keys.F1);
			Clic("sETUPNETWORKDEVICEToolStripMenuItem");
			Assert.False(File.Exists(Path.Combine(Cartella, "flash0.bin")));
		}
	}
}
