/*
 * Polls devices over Modbus from a Windows Forms window and fills a grid with each device's error,
 * packet, byte, timing and bandwidth figures, with commands to reset counters, export the grid and
 * send commands. Each read goes through modbus_esegui_lettura, which calls modbuscall and then
 * takes its results from the shared dev_info object, copying them into form fields. full_test
 * reads those fields right after each read, so a read must always come before they are used. Every
 * grid row except the last is one device; the last row holds totals computed by
 * riassunto_diagnostica. savecsv also rebuilds global_dev_str, the text that document_PrintPage
 * draws.
 */
namespace B179_TEST
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Management;
	using System.Net.Sockets;
		
	
	public partial class B179_TEST : Form
	{
		/// <summary>
		/// Sets how many status buttons the constructor creates and the size of button_status.
		/// </summary>
		const int NUM_DEV_MAX = 256;
		
		dev_info dev_info = new dev_info();
		diag_all diag_all = new diag_all();
		connection connection = new connection();
		parameters parameters = new parameters();
		riassunto_diagnostica riassunto_diagnostica = new riassunto_diagnostica();
		device device = new device();
		
		Graphics formGraphics;
		Button[] button_status = new Button[NUM_DEV_MAX];
		byte[] bufferpresenze = new byte[1024];
		byte[] bufferpresenze_ordinate0 = new byte[1024];
		byte[] bufferpresenze_ordinate1 = new byte[1024];
		byte[] tutto = new byte[17408];
		byte[] tutto_old = new byte[17408];
		byte[] rec_ip_address = new byte[4];
		
		string riassunto, global_riassunto, global_dev_str, str_mem = "";
		string n_errori, n_pacchetti_ricevuti, n_bytes_ricevuti;
		uint num_errori, num_pacchetti_ricevuti, num_bytes_ricevuti, num_bytes_campo, tempo_di_test;
		uint tot_errori, tot_pacchetti_ricevuti, tot_bytes_ricevuti, global_tempo_di_test;
		int name_del_connesso, showloop, num_dev_set, trovati_su_loop_1, trovati_su_loop_2, contatore_errori;
		int flags, startprg, stopprg, crcprg, startfpga, stopfpga, crcfpga;
		bool boot_mode, error_seriale, obbligato, showgraph, grafocampione, stringa_diag_cambiata, f1_premuto, f1_premuto_due_volte;
		System.IO.FileStream inputfile;
		System.IO.BinaryReader rinputfile;
		
		/// <summary>
		/// The buttons are built before InitializeComponent but can only be added afterwards,
		/// because panelgrafo exists only once InitializeComponent has run.
		/// </summary>
		public B179_TEST()
		{
			for (int i = 0; i < NUM_DEV_MAX; i++)
			{
				button_status[i] = new Button();
				button_status[i].Size = new Size(40, 40);
				button_status[i].Text = i.ToString();
				button_status[i].Visible = false;
			}
			InitializeComponent();
			panelgrafo.Controls.AddRange(button_status);
			// Caches one Graphics object for the panel; it is created once here, not on every
			// paint.
			formGraphics = panelgrafo.CreateGraphics();
			// The saved configuration is loaded, if present, before the device list is built, so
			// the list reflects it.
			if (System.IO.File.Exists("config.CNY")) readfromfile("config.CNY");
			init_list_devices();
			parameters.Devices.SelectedIndexChanged += Devices_SelectedIndexChanged;
			// Leaving the project name box rebuilds the device list.
			parameters.projectnameBox.Leave += delegate { init_list_devices(); };
			connection.onLAN.CheckedChanged += showConnectionParameterToolStripMenuItem_Click;
		}
		
		/// <summary>
		/// Reads one device's diagnostic block and builds a text summary in riassunto. When display
		/// is true the summary is shown in a message box; otherwise it is appended to
		/// global_riassunto.
		/// </summary>
		private void modbus_esegui_lettura(ushort index, bool display)
		{
			byte[] bytes = new byte[200];

			// Modbus function code 3 (read holding registers) for unit 0xF7, reading 28 registers
			// from register index*128; for example, index 5 starts at register 640. The results
			// are then taken from dev_info, not from bytes.
			modbuscall(0xF7,3,(ushort)(index*128),28,bytes);
			
			riassunto = "";
			if (dev_info.dati_pronti)
			{
				riassunto = riassunto + " DEVICE " + dev_info.info.name.ToString("D3") + " ";
				riassunto = riassunto + " HAS DETECTED " + myformat(dev_info.info.error_number) + " ERRORS, ";
				riassunto = riassunto + " HAS RECEIVED " + myformat(dev_info.info.num_packets) + " PACKETS, ";
				riassunto = riassunto + " AND HAS RECEIVED " + myformat(dev_info.info.num_bytes_tot) + " BYTES. ";
				
				num_errori = dev_info.info.error_number;
				num_pacchetti_ricevuti = dev_info.info.num_packets;
				num_bytes_ricevuti = dev_info.info.num_bytes_tot;
				tempo_di_test = dev_info.info.tempo_ms;
				
				num_bytes_campo = dev_info.info.num_bytes_campo;
				rec_ip_address[0] = dev_info.info.ip_address0;
				rec_ip_address[1] = dev_info.info.ip_address1;
				rec_ip_address[2] = dev_info.info.ip_address2;
				rec_ip_address[3] = dev_info.info.ip_address3;
				n_errori = dev_info.info.error_number.ToString();
				n_pacchetti_ricevuti = dev_info.info.num_packets.ToString();
				n_bytes_ricevuti = dev_info.info.num_bytes_tot.ToString();
				// Keeps the largest test time seen across devices; full_test sets it to zero
				// before each pass.
				if (tempo_di_test>global_tempo_di_test) global_tempo_di_test = tempo_di_test;
			}
			else
			{
				// With no data, the num_* and n_* fields keep their values from the previous
				// device, so callers must check dev_info.dati_pronti before using them.
				riassunto = "...MYINDEX=" + index.ToString() + ".... NO FOUND DATA FOR THIS DEVICE";
			}					
			
			if (display) 
			{
				MessageBox.Show(riassunto, " MODBUS DIAGNOSTIC MESSAGES RECEIVED FOR THE NETWORK ", MessageBoxButtons.OK);
			}
			else	
			{
				// global_riassunto is only appended to here and is never cleared in this method.
				global_riassunto = global_riassunto + riassunto + "\r\n";
			}
				
		}
		
		
		private void mODBUSPOLLDEVICEToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Convert.ToUInt16 throws on non-numeric text or values above 65535; the catch
				// reports that in a message box.
				modbus_esegui_lettura(Convert.ToUInt16(connection.textBox_ID_DEVICE.Text),true);
			}
			catch (Exception msgerr) { MessageBox.Show(msgerr.Message, " ID DEVICE ", MessageBoxButtons.OK); }
		}
		
		
		// -----------------------
		// -- Modbus High Level --
		// -----------------------

		private void full_test()
		{
			// Totals restart on every pass, so they cover only the devices polled in this pass.
			tot_errori = 0;
			tot_pacchetti_ricevuti = 0;
			tot_bytes_ricevuti = 0;
			num_bytes_campo = 0;
			global_tempo_di_test = 0;
			
			int i,index;
			float bpm = 0;

			ulong ppm;
			
			try
			{
				// RowCount - 1 skips the last row, which holds the totals written after the loop.
				for (i = 0; i < (Griglia.RowCount - 1); i++)
				{
					// Column 0 holds the device index. It is used both as the Modbus index and as
					// the index into diag_all.diag.
					index = Convert.ToUInt16(Griglia.Rows[i].Cells[0].Value);
					modbus_esegui_lettura((ushort)index,false);
					if (dev_info.dati_pronti)
					{
						// Column 15 is the description. The "Device connected" marker is kept
						// while any earlier IP text is rebuilt. An empty cell raises an exception,
						// and the outer catch then ends the whole pass.
						if (Griglia.Rows[i].Cells[15].Value.ToString().Contains("Device connected"))
						{
							// Only devices whose type_number has 3 in its low four bits get the IP
							// address shown.
							if ((diag_all.diag[index].type_number%16)==3) Griglia.Rows[i].Cells[15].Value = ("IP = " + rec_ip_address[0].ToString() + "." + rec_ip_address[1].ToString() + "." + rec_ip_address[2].ToString() + "." + rec_ip_address[3].ToString() + "...Device connected");
							else Griglia.Rows[i].Cells[15].Value = ("...Device connected");
						}
						else
						{
							if ((diag_all.diag[index].type_number%16)==3)	Griglia.Rows[i].Cells[15].Value = ("IP = " + rec_ip_address[0].ToString() + "." + rec_ip_address[1].ToString() + "." + rec_ip_address[2].ToString() + "." + rec_ip_address[3].ToString());
							else Griglia.Rows[i].Cells[15].Value = ("");
						}
						
						
						Griglia.Rows[i].Cells[16].Value = n_errori;
						Griglia.Rows[i].Cells[17].Value = n_pacchetti_ricevuti;
						Griglia.Rows[i].Cells[18].Value = n_bytes_ricevuti;
						if (num_pacchetti_ricevuti != 0)
						{
							// Widening to ulong before multiplying keeps 1000000 * errors from
							// overflowing 32 bits. For example, 3 errors in 1,500,000 packets
							// gives 3,000,000 / 1,500,000 = 2 ppm.
							ppm = ((ulong) 1000000 * num_errori)/num_pacchetti_ricevuti;
							Griglia.Rows[i].Cells[19].Value = ppm ;
						}
						else
							Griglia.Rows[i].Cells[19].Value = "-----";
						// These are uint sums and wrap on overflow under the default unchecked
						// arithmetic.
						tot_errori = tot_errori + num_errori;
						tot_pacchetti_ricevuti = tot_pacchetti_ricevuti + num_pacchetti_ricevuti;
						tot_bytes_ricevuti = tot_bytes_ricevuti + num_bytes_ricevuti;
						Griglia.Rows[i].Cells[20].Value = tempo_di_test;
						// In a .NET custom format the ‰ sign multiplies the value by 1000. A bpm
						// of 0.08 is therefore shown as "80 ‰".
						string df = "#0.## ‰";
						
						
						if (tempo_di_test!=0)
						{
							// bytes * 8 * 1000 / ms gives bits per second, which is then divided
							// by a scale that depends on the low nibble of type_number: 1e8 for 3,
							// 1e6 for 2, 1e5 for 1 and 0. Worked example: 1000 bytes in 100 ms on
							// type 2 gives 80000 / 1e6 = 0.08. Any other nibble keeps the bpm from
							// the previous row.
							if ((diag_all.diag[index].type_number%16)==3)
								bpm = (float)(((float) num_bytes_campo*8*1000/tempo_di_test)/100000000);
							else if ((diag_all.diag[index].type_number%16)==2)
								bpm = (float)(((float) num_bytes_campo*8*1000/tempo_di_test)/1000000);
							else if ((diag_all.diag[index].type_number%16)==1)
								bpm = (float)(((float) num_bytes_campo*8*1000/tempo_di_test)/100000);
							else if ((diag_all.diag[index].type_number%16)==0)
								bpm = (float)(((float) num_bytes_campo*8*1000/tempo_di_test)/100000);
						}
						else
							bpm = 0;
						Griglia.Rows[i].Cells[21].Value = bpm.ToString(df);
					}
					else
					{
						// Devices that returned no data show dashes in every counter column.
						Griglia.Rows[i].Cells[16].Value = "-----";
						Griglia.Rows[i].Cells[17].Value = "-----";
						Griglia.Rows[i].Cells[18].Value = "-----";
						Griglia.Rows[i].Cells[19].Value = "-----";
						Griglia.Rows[i].Cells[20].Value = "-----";
						Griglia.Rows[i].Cells[21].Value = "-----";
					}
				}
				
				// Totals are passed to riassunto_diagnostica, and its formatted text boxes fill
				// the totals row, with the bandwidth column left blank.
				riassunto_diagnostica.imposta(tot_errori,tot_bytes_ricevuti,tot_pacchetti_ricevuti,false,global_tempo_di_test);
				i = Griglia.RowCount - 1;
				Griglia.Rows[i].Cells[16].Value = riassunto_diagnostica.textBox_ERRORS.Text;
				Griglia.Rows[i].Cells[17].Value = riassunto_diagnostica.textBox_PACKETS.Text;
				Griglia.Rows[i].Cells[18].Value = riassunto_diagnostica.textBox_BYTES.Text;
				Griglia.Rows[i].Cells[19].Value = riassunto_diagnostica.textBox_PPM.Text;
				Griglia.Rows[i].Cells[20].Value = riassunto_diagnostica.textBox_TIME.Text;
				Griglia.Rows[i].Cells[21].Value = "";
			}
			catch (Exception msgerr)
			{
				MessageBox.Show(msgerr.Message, " FULL TEST ERROR ", MessageBoxButtons.OK);
			}
		}
		
		
		private void sHOWFULLTESTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			full_test();
		}
		
		
		private void Griglia_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			
		}
		
		
		private void rESETCOUNTERSINDEVICEToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				modbus_esegui_reset(Convert.ToUInt16(connection.textBox_ID_DEVICE.Text),true);
			}
			catch (Exception msgerr) { MessageBox.Show(msgerr.Message, " ID DEVICE ", MessageBoxButtons.OK); }
		}
		
		
		/// <summary>
		/// Sends a reset to every listed device and then zeroes the grid counters without reading
		/// the devices back. The description keeps only the "...Device connected" marker, dropping
		/// any IP prefix.
		/// </summary>
		private void reset_test()
		{
			int i;

			try 
			{
				for (i = 0; i < (Griglia.RowCount - 1); i++)
				{
					int index = Convert.ToUInt16(Griglia.Rows[i].Cells[0].Value);
					modbus_esegui_reset((ushort)index,false);
					if (Griglia.Rows[i].Cells[15].Value.ToString().Contains("Device connected"))
					{
						Griglia.Rows[i].Cells[15].Value = ("...Device connected");
					}
					else
					{
						Griglia.Rows[i].Cells[15].Value = ("");
					}
					
					Griglia.Rows[i].Cells[16].Value = 0;
					Griglia.Rows[i].Cells[17].Value = 0;
					Griglia.Rows[i].Cells[18].Value = 0;
					Griglia.Rows[i].Cells[19].Value = "";
					Griglia.Rows[i].Cells[20].Value = 0;
					Griglia.Rows[i].Cells[21].Value = "";
				}
				
				// The totals row is cleared in the same way as the device rows.
				i = Griglia.RowCount - 1;
				Griglia.Rows[i].Cells[16].Value = 0;
				Griglia.Rows[i].Cells[17].Value = 0;
				Griglia.Rows[i].Cells[18].Value = 0;
				Griglia.Rows[i].Cells[19].Value = "";
				Griglia.Rows[i].Cells[20].Value = 0;
				Griglia.Rows[i].Cells[21].Value = "";
			}
			catch (Exception msgerr)
			{
				MessageBox.Show(msgerr.Message, " RESET FULL TEST ERROR ", MessageBoxButtons.OK);
			}
			this.Focus();
		}
		
		
		/// <summary>
		/// Shows the diagnostic panel and fills its boxes. PPM is errors per million packets, shown
		/// as dashes when no packets were counted.
		/// </summary>
		private void imposta_diag(uint errors, uint bytes, uint packets)
		{
			Griglia.Visible = true;
			showgraph = false;
			imposta_table();
			
			panel_diag.Visible = true;
			panel_diag.BringToFront();
			mainpanel.Visible = true;
		
			textBox_ERRORS.Text = errors.ToString();
			textBox_BYTES.Text = bytes.ToString();
			textBox_PACKETS.Text = packets.ToString();
			// The cast comes before the multiply, so the product is computed in 64 bits.
			ulong ppm = (ulong) errors*1000000;
			
			if (packets!=0)
			{
				ppm = ppm/packets;
				textBox_PPM.Text = ppm.ToString();
			}
			else
			{
				textBox_PPM.Text = "-----";
			}
		}

		private void rESETFULLTESTToolStripMenuItem_Click(object sender, EventArgs e)
		{
			reset_test();
		}
		
				
		private void button1_Click(object sender, EventArgs e)
		{
			panel_diag.Visible = false;
		}
		
		private void showLOOPBOTHToolStripMenuItem_Click(object sender, EventArgs e)
		{
			show_loop(3);
		}
		
		private void sETCONNECTIONToolStripMenuItem_Click(object sender, EventArgs e)
		{
			connection.Show();
			connection.Activate();
			
			// On LAN, only the IP address and port fields and their labels are shown; otherwise
			// only the serial port field is shown.
			if (connection.onLAN.Checked == true)
			{
				connection.label8.Visible = false;
				connection.label1.Visible = true;
				connection.label4.Visible = true;
				
				connection.serialport.Visible = false;
				connection.addressip.Visible = true;
				connection.portip.Visible = true;                                                                                                                                                                                                                          
			} 
			else						
			{
				connection.label8.Visible = true;
				connection.label1.Visible = false;
				connection.label4.Visible = false;
				
				connection.serialport.Visible = true;
				connection.addressip.Visible = false;
				connection.portip.Visible = false;                                                                                                                                                                                                                          
			}
				
			
			// The serial port list is refreshed every time the connection window opens.
			load_serials_port();

		}
		
				
		private void pRINTGRIDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			savecsv("devices.csv");
		}

		/// <summary>
		/// Writes every grid row, totals included, as comma-separated text to the given path. It
		/// rebuilds global_dev_str with the same lines for printing.
		/// </summary>
		private void savecsv(string str)
		{
			// richiamato da pRINTGRIDToolStripMenuItem_Click
			
			global_dev_str = "";
			
			int i,j;
			string mystr;
			
			System.IO.StreamWriter tw = null;
			try
			{
				tw = new System.IO.StreamWriter(str);
				// The header ends with a comma, matching the trailing comma written after every
				// cell.
				tw.WriteLine("ID,TYPE,NUM FIBRE,CONN F 1, CONN F 2,VERSION, IO,IN1,IN2,IN3,IN4,OUT1,OUT2,OUT3,OUT4,DESCRIPTION,ERRORS,PACKETS,BYTES,PPM,TIME TEST,BAND USE,");
				for (i = 0; i < Griglia.RowCount; i++)
				{
					mystr="";
					for (j = 0; j < Griglia.ColumnCount; j++)
					{
						// A cell whose Value is null throws on ToString; the catch turns it into
						// an empty field, so columns stay aligned.
						try
						{
							mystr = mystr + Griglia.Rows[i].Cells[j].Value.ToString() + ",";
						}
						catch
						{
							mystr = mystr + ",";
						}
						// end j
					}
					global_dev_str = global_dev_str + mystr + "\r\n";
					tw.WriteLine(mystr);
					// end i
				}
				tw.Close();
			}
			catch(Exception msgerr)
			{
				Console.WriteLine("No print file:");
				Console.WriteLine(msgerr.Message);
				MessageBox.Show(msgerr.Message, "No print file:", MessageBoxButtons.OK);
				// On failure the writer is closed here, because the Close in the try block was
				// skipped.
				if (tw != null) tw.Close();
			}
		}
		
		/// <summary>
		/// Draws all of global_dev_str in one call at 35-point Arial from (10,10). HasMorePages
		/// stays false, so output is one page.
		/// </summary>
		private void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Font printFont = new Font("Arial", 35, FontStyle.Regular);
			e.Graphics.DrawString(global_dev_str, printFont, Brushes.Black, 10, 10);
			printFont.Dispose();
			
		}
		
		private void gOTORESETToolStripMenuItem_Click(object sender, EventArgs e)
		{
			invia_comando_e_ritorna_stringa("GO_TO_RESET",1000,12, true, false);
		}
		
		private void sETRELAYONTHEDEVICEToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				modbus_esegui_relay(Convert.ToUInt16(connection.textBox_ID_DEVICE.Text),true);
			}
			catch (Exception msgerr) { MessageBox.Show(msgerr.Message, " ID DEVICE ", MessageBoxButtons.OK); }
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Release used resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Errors from disposing components are swallowed, so base.Dispose still runs.
			if (disposing && (components != null))
			{
				try
				{
					components.Dispose();
				}
				catch
				{
				}

			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
