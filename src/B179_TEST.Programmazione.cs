/*
 * Runs device programming and diagnostics from the form. Key presses switch panels and unlock
 * hidden controls, and settings are saved and restored as one line per control. Commands go over
 * UDP or a serial port, chosen by the onLAN checkbox. Firmware, FPGA image and configuration
 * writes first erase in 4096-byte steps (firmware and configuration skip this in boot mode), then
 * send the file as hex text in 256-byte chunks through scrivi_settore, global_send_command and
 * invia_comando_e_ritorna_stringa. boot_mode and contatore_errori are shared: they set the command
 * prefix, the timeouts, the echo checking and the retry counts. Diagnostic data already held in
 * diag_all is shown as a grid or a graph.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace B179_TEST
{
    public partial class B179_TEST : Form
    {
        /// <summary>
        /// Resets the programming view: unchecks continuous mode, zeroes and shows the progress
        /// bar, clears the status text and shows the programming menu. The second F1 press calls
        /// it.
        /// </summary>
        public void visualizza_mainpanel()
        {
            connection.continous .Checked = false;
            progressBar1.Value = 0;
            progressBar1.Visible = true;
            mainpanel.Visible = true;
            this.panelgrafo.Visible = false;
            testo_da_mostrare.Visible = true;
            testo_da_mostrare.Text = "";
            this.pROGRAMMINGToolStripMenuItem.Visible = true;
            this.Refresh();
       
        }
        /// <summary>
        /// Swaps mainpanel for panelgrafo. Refresh repaints at once rather than waiting for the
        /// message loop.
        /// </summary>
        public void visualizza_panelgrafo()
        {
            mainpanel.Visible = false;
            this.panelgrafo.Visible = true;
            this.Refresh();
        }
        // ------------------------------------------------------------------
        // ----------------GESTIONE TASTIERA -------------------------------
        // ------------------------------------------------------------------
        private void B179_TEST_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 unlocks in three stages. The first press sets f1_premuto, the second sets
            // f1_premuto_due_volte and shows the main panel, and the third and later presses
            // reveal the hidden menus and connection fields. Only keys that reach default clear
            // the flags, so F2–F12, Escape and Return can come between F1 presses without undoing
            // the unlock.
            switch (e.KeyCode)
            {
     
                case Keys.F1:
                    
                    if (f1_premuto_due_volte == true)
                    {
                        this.eXTRAToolStripMenuItem.Visible = true;
                        this.sETUPNETWORKDEVICEToolStripMenuItem.Visible = true;
                        this.setPRGParametersToolStripMenuItem.Visible = true;
                        parameters.panel1.Enabled = true;
                        connection.label3.Visible = true;
                        connection.label5.Visible = true;
                        connection.textBox_relay.Visible = true;
                        connection.checkBoxrelay.Visible = true;
                        connection.textBox_ID_DEVICE.Visible = true;
                        connection.onTCP.Visible = true;
                    
                    }
                    else if (f1_premuto == true)
                    {
                        f1_premuto_due_volte = true;
                        visualizza_mainpanel();
                       
                    }
                    else f1_premuto = true;
                    break;

                case Keys.F2:
                    show_loop(1);
                    break;
                case Keys.F3:
                    show_loop(2);
                    break;
                case Keys.F4:
                    show_loop(3);
                    break;
                case Keys.F5:
                    show_table();
                    break;
                case Keys.F6:
                    full_test();
                    break;
                case Keys.F7:
                    reset_test();
                    break;
                case Keys.F8:
                    visualizza_panelgrafo();
                    break;
                case Keys.F9:
                    // F9, F10 and F12 do something only after the two-press F1 unlock.
                    if (f1_premuto_due_volte == true) mODBUSPOLLDEVICEToolStripMenuItem_Click(sender, e);
                    break;
                case Keys.F10:
                    if (f1_premuto_due_volte == true) rESETCOUNTERSINDEVICEToolStripMenuItem_Click(sender, e);
                    break;
               
                case Keys.F12:
                    if (f1_premuto_due_volte == true)
                    {
                        // Moves the window to the screen's top-left corner and shrinks it to
                        // 400x400.
                        this.Top = 0;
                        this.Left = 0;
                        this.Height = 400;
                        this.Width = 400;
                    }
                    break;
                // Escape and Return have empty cases on purpose, so they do not fall to default
                // and clear the unlock flags.
                case Keys.Escape:
                    break;
                case Keys.Return:
                    break;
                default :
                    // Any other key drops the unlock, and the F1 sequence must start again from
                    // the first press.
                    f1_premuto = false;f1_premuto_due_volte = false;
			        break;
            }
        }
        /// <summary>
        /// Saves the settings to config.CNY in the working directory before closing the serial
        /// port. Any exception from the port check or Close is swallowed so the form still closes.
        /// </summary>
        private void B179_TEST_FormClosing(object sender, EventArgs e)
        {

            savetofile("config.CNY");
            try
            {
                if (connection.serialPort1.IsOpen) connection.serialPort1.Close();
            }
            catch{}
        }
        /// <summary>
        /// Writes one line per control, in campi_salvati order. A CheckBox is written through
        /// bool.ToString ("True"/"False") and any other control as its Text. readfromfile relies on
        /// this exact order.
        /// </summary>
        private void savetofile(string nomefile)
        {
            StreamWriter tw = new StreamWriter(nomefile);
            foreach (Control campo in campi_salvati())
            {
                if (campo is CheckBox) tw.WriteLine(((CheckBox)campo).Checked.ToString());
                else tw.WriteLine(campo.Text);
            }
            tw.Close();
        }
        private void readfromfile(string nomefile)
        {
            // Reads up to the shorter of the file and the control list. A short file leaves the
            // remaining controls unchanged, and extra lines are ignored.
            string[] righe = File.ReadAllLines(nomefile);
            Control[] campi = campi_salvati();
            for (int i = 0; i < campi.Length && i < righe.Length; i++)
            {
                // A checkbox is checked only when its line is exactly "True", which is the text
                // savetofile writes.
                if (campi[i] is CheckBox) ((CheckBox)campi[i]).Checked = (righe[i] == "True");
                else campi[i].Text = righe[i];
            }
        }
        private Control[] campi_salvati()
        {
            // This array's order is the file layout. Inserting or reordering a control shifts
            // every later line, so an existing config file loads into the wrong controls. For
            // example, a control inserted at index 2 would receive the saved port text.
            return new Control[] { connection.onLAN, connection.addressip, connection.portip, connection.serialport, connection.serial_speed,
                connection.textBox_ID_DEVICE, connection.EnableAUDIO, parameters.projectnameBox, parameters.RBFfileBox, parameters.BinfileBox,
                parameters.chkhardware, parameters.chksoftware, parameters.chksalva, parameters.chkshowerrors };
        }
     
        /// <summary>
        /// Sends the ASCII command as one UDP datagram and returns the first reply decoded as
        /// UTF-8. Any exception, including a receive timeout after delay ms, returns "ERROR".
        /// </summary>
        private string read_generico_lan(string ipaddress, string str, int port, int delay)
        {

            int i;
            string read = "";
            string s = "";
            byte[] sendbytes = Encoding.ASCII.GetBytes(str);
            // The socket is bound locally to the same port number it sends to. It is closed at the
            // end so the next call can bind that port again.
            UdpClient udpClient = new UdpClient(port);

            try
            {
                udpClient.Client.ReceiveTimeout = delay;

                // Connect on a UDP client sets the default destination and limits received
                // datagrams to that remote host.
                udpClient.Connect(ipaddress, port);

                udpClient.Send(sendbytes, sendbytes.Length);

                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                Byte[] receiveBytes = udpClient.Receive(ref RemoteIpEndPoint);

                read = System.Text.Encoding.UTF8.GetString(receiveBytes, 0, receiveBytes.Length);

                // A diagnostics reply spans several datagrams, so this loop keeps receiving. For
                // each datagram it may reset s to the first 9 bytes as text and then appends the
                // rest as hex. If the first datagram already contains DIAG_END, the loop never
                // runs and an empty string is returned.
                if (str.Contains("DIAGNOS0?"))
                {

                    while (!read.Contains("DIAG_END"))
                    {
                        // s is reset to the 9-byte text header only when the current datagram
                        // contains DIAG_AL0. Other datagrams just append to what s already holds.
                        if (read.Contains("DIAG_AL0"))
                            s = System.Text.Encoding.UTF8.GetString(receiveBytes, 0, 9);

                        // Each byte after the ninth becomes two hex digits. For example, a 12-byte
                        // datagram adds 6 characters, and one of 9 bytes or fewer adds none.
                        for (i = 0; i < receiveBytes.Length - 9; i++) s += receiveBytes[i + 9].ToString("X2");

                        // A datagram shorter than 1000 bytes is treated as the last one. Only
                        // full-size datagrams lead to another Receive.
                        if (receiveBytes.Length < 1000)
                        {
                            break;
                        }
                        receiveBytes = udpClient.Receive(ref RemoteIpEndPoint);
                        read = System.Text.Encoding.UTF8.GetString(receiveBytes, 0, receiveBytes.Length);
                    }
                    read = s;
                }
            }
            catch
            {
                read="ERROR";
            }
            udpClient.Close();

             return read;
        
        }
         
        /// <summary>
        /// Performs the same UDP exchange with the address in addressip but returns nothing. The
        /// reply, or "ERROR", goes to testo_da_mostrare only when display is set, and is otherwise
        /// dropped.
        /// </summary>
        private void read_generico_lan(string str, int port, int delay,  bool display)
        {

            if (display)
            {
                // Paints a dash placeholder before the blocking Receive, so the user sees that a
                // request is pending.
                testo_da_mostrare.Text = "---------------";
                this.Refresh();
            }

            byte[] bytes = Encoding.ASCII.GetBytes(str);
            UdpClient udpClient = new UdpClient(port);

            try
            {
                udpClient.Client.ReceiveTimeout = delay;

                udpClient.Connect(connection.addressip.Text, port);

                udpClient.Send(bytes, bytes.Length);

                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                Byte[] receiveBytes = udpClient.Receive(ref RemoteIpEndPoint);
                if (display) testo_da_mostrare.Text = System.Text.Encoding.UTF8.GetString(receiveBytes, 0, receiveBytes.Length);
            }
            catch
            {
                if (display) testo_da_mostrare.Text = "ERROR";
            }
            udpClient.Close();
        }
        /// <summary>
        /// Opens the serial port only on first use or after a failure, using the form's fields with
        /// 8 data bits, no parity, one stop bit and no handshake. Unread input is flushed before
        /// writing so ReadLine returns the reply to this command. An empty str only reads.
        /// </summary>
        private void read_generico_seriale(string str, bool display)
        {

            if (display)
            {
                testo_da_mostrare.Text = "---------------";
                this.Refresh();
            }
            try
            {
                if (!connection.serialPort1.IsOpen)
                {
                    // An empty port field keeps whatever PortName serialPort1 already has.
                    if (connection.serialport.Text != "") connection.serialPort1.PortName = connection.serialport.Text;
                    connection.serialPort1.ReadTimeout = 500;
                    connection.serialPort1.WriteTimeout = 500;
                    // A non-numeric speed makes Convert.ToInt32 throw, which the catch below
                    // handles.
                    connection.serialPort1.BaudRate = Convert.ToInt32(connection.serial_speed.Text);
                    connection.serialPort1.Handshake = System.IO.Ports.Handshake.None;
                    connection.serialPort1.Parity = Parity.None;
                    connection.serialPort1.DataBits = 8;
                    connection.serialPort1.StopBits = StopBits.One;
                    connection.serialPort1.Open();
                }
                if (connection.serialPort1.BytesToRead > 0)
                {
                    connection.serialPort1.ReadExisting();
                }
                if (str != "")  connection.serialPort1.WriteLine(str);
                
                    // The reply is read only when display is set. ReadLine waits for a newline up
                    // to the 500 ms ReadTimeout set when the port was opened.
                    if (display) testo_da_mostrare.Text = connection.serialPort1.ReadLine();
            }
            catch
            {
                // Any failure closes the port, so the next call reopens it with the current field
                // values.
                connection.serialPort1.Close();
                if (display) testo_da_mostrare.Text = "ERROR";
            }
           
        }
        /// <summary>
        /// Chooses the link from onLAN. port and delay matter only on the UDP path.
        /// </summary>
        private void read_generico(string str ,int port, int delay, bool display)
        {
            if (connection.onLAN.Checked)
               read_generico_lan(str, port, delay, display);
            else 
               read_generico_seriale(str, display);
        }
        private void read_status()

        {

            // Sends READSTATUS and shows the reply. The serial path waits up to 1000 polls for the
            // first bytes.
            invia_comando_e_ritorna_stringa("READSTATUS", 1000, 27, true, false);
        }
    
        private void read_boot_version()

        {

        
              read_boot_vers();

           
        }
        private void read_boot_vers()
        {
            invia_comando_e_ritorna_stringa("READBOOTVERSION", 1000, 27, true, false);
        }
        private void go_to_boot()
        {
            // boot_mode is set whatever the reply is. From here on, commands go without the
            // PROGRAM= prefix and through the shorter boot branch of global_send_command.
            invia_comando_e_ritorna_stringa("GO_TO_BOOT", 1000, 12, true, false);
            boot_mode = true;
        }
        private void go_to_app()
        {
            // boot_mode is cleared whatever the reply is, so later commands get the PROGRAM=
            // prefix and echo handling.
            invia_comando_e_ritorna_stringa("GO_TO_APP", 1000, 12, true, false);
            boot_mode = false;
        }
        /// <summary>
        /// Polls READSTATUS up to 10 times, 500 ms apart, until the reply contains "OPTICAL FIBER
        /// VER P", the marker test_boot also uses. It returns silently if the marker never appears.
        /// Each try can also wait up to 1000 polls on serial or 2000 ms on UDP.
        /// </summary>
        private void attesa_sconnessione_e_riconnessione()
        {
            for (int tentativi = 0; tentativi < 10; tentativi++)
            {
                if (invia_comando_e_ritorna_stringa("READSTATUS", 1000, 27, true, false).Contains("OPTICAL FIBER VER P")) break;
                Thread.Sleep(500);
            }
        }
        private void timer3_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Builds the status line as the function name, "....", and the address in six hex digits.
        /// A "LOOP OPEN" note is added when the reply contains LOOP, which includes the
        /// "O.K.&amp;NO_LOOP" marker. The error count is appended only when chkshowerrors is
        /// checked and the count is nonzero. Example: ("ERASING", "O.K.&amp;NO_LOOP", 0x8000) gives
        /// "ERASING....008000.... LOOP OPEN programming is slower".
        /// </summary>
        private void aggiorna_testo(string function, string str, int address)
        {
            if (parameters.chkshowerrors.Checked)
            {
                if (contatore_errori != 0)
                {
                    if (str.Contains("LOOP")) testo_da_mostrare.Text = function + "...." + address.ToString("X6") + ".... LOOP OPEN programming is slower.... ERROR COUNTER=" + contatore_errori.ToString();
                    else testo_da_mostrare.Text = function + "...." + address.ToString("X6") + ".... ERROR COUNTER=" + contatore_errori.ToString();
                }
                else
                {
                    if (str.Contains("LOOP")) testo_da_mostrare.Text = function + "...." + address.ToString("X6") + ".... LOOP OPEN programming is slower";
                    else testo_da_mostrare.Text = function + "...." + address.ToString("X6");
                }
            }
            else
            {
                if (str.Contains("LOOP")) testo_da_mostrare.Text = function + "...." + address.ToString("X6") + ".... LOOP OPEN programming is slower";
                else testo_da_mostrare.Text = function + "...." + address.ToString("X6");
            }
            this.Refresh();
        }
        /// <summary>
        /// Builds the erase command from intext (2 hex digits), address (6 hex digits) and the
        /// fixed tail "010000". Example: intext 1 and address 0x1000 in application mode give
        /// "PROGRAM=01001000010000". It retries while the reply lacks O.K. or contains LOOP and
        /// returns the last reply. Callers test only for O.K., so a final "O.K.&amp;NO_LOOP" counts
        /// as success.
        /// </summary>
        string cancella_settore(int address, int intext)
        {
            string comando;
            string ritorno = "";
            int tentativi=0;
            int max;
            // The retry budget drops from 5 to 2 once contatore_errori reaches 50.
            if (contatore_errori < 50) max = 5;
            else max = 2;
            if (boot_mode) comando = "";
            else comando = "PROGRAM=";
            comando += intext.ToString("X2") + address.ToString("X6") + "010000";
            while ((!ritorno.Contains("O.K.") || ritorno.Contains("LOOP")) && ( tentativi < max))
            {
                ritorno = global_send_command(comando, 1000);
                tentativi++;
            }

            aggiorna_testo("ERASING", ritorno, address);

            return ritorno;
        }
        /// <summary>
        /// Builds the write command as intext (2 hex), address (6 hex), "02", the byte count (4
        /// hex), the data as hex and the XOR checksum (2 hex). Example: 256 bytes at 0x8000 with
        /// intext 0 give "PROGRAM=0000800002" + "0100" + 512 data characters + checksum. It returns
        /// 1 only when every try is used up and the last reply lacks O.K., and otherwise 0.
        /// </summary>
        int scrivi_settore(string str, int address, int numero, int intext, byte CRC)
        {
            string comando;
            int risposta = 0;
            string testo = "";
            int tentativi = 0;
            int max;

            if (contatore_errori < 50) max = 5;
            else max = 2;
            if (boot_mode) comando = "";
            else comando = "PROGRAM=";

            comando += intext.ToString("X2") + address.ToString("X6") + "02" + numero.ToString("X4") + str + CRC.ToString("X2");
            while ((!testo.Contains("O.K.") || testo.Contains("LOOP")) && tentativi < max)
           {

                // Outside boot mode, each attempt is followed by a 5 ms pause in
                // global_send_command.
                testo = global_send_command(comando, 5);
                tentativi++;
           }
           // tentativi equals max only after the last allowed attempt. A final "O.K.&NO_LOOP"
           // still returns 0.
           if (tentativi == max) if(!testo.Contains("O.K.")) risposta++;

           aggiorna_testo("PROGRAMMING" , testo, address);

            return risposta;
        }
 
        /// <summary>
        /// Writes the file named in RBFfileBox to memory area intext 1 from address 0. The file is
        /// preceded by its own length as 4 little-endian bytes, so len is the file length plus 4.
        /// crcfpga is a running sum of every byte sent, and startfpga/stopfpga record the written
        /// range. Errors end in a beep and a message box.
        /// </summary>
        int write_fpga()
        {
            int risposta = 0;
            int intext=1;
            int address=0;
            int numbyte = 256;
          
               inputfile = new FileStream(parameters.RBFfileBox.Text, FileMode.Open, FileAccess.Read);
               rinputfile = new BinaryReader(inputfile);
               progressBar1.Visible = true;
               // The extra 2048 keeps every progress value set below Maximum. Those values go up
               // to len - 1, which is the file length + 3.
               progressBar1.Maximum = (int)inputfile.Length + 2048;
               progressBar1.Value = 0;
          //---------------------------------------------  
               int len = (int)inputfile.Length + 4;
               crcfpga = 0;
               startfpga = 0;
               stopfpga = startfpga + len;
               // Erases one 4096-byte sector per step and stops at the first reply without O.K.
               // Example: a 10000-byte file gives len 10004 and erases at 0, 4096 and 8192.
               for (int i = 0; i < len; i += 4096)
               {
                   if (!cancella_settore(i, intext).Contains("O.K."))risposta++;
                   if (risposta > 0) 
                   {                      
                      break;
                   }
                   progressBar1.Value = i;
               }
               if (risposta == 0)
               { 
                 int cont = 0;
                 string temp = "";
                 byte CRC = 0;
                 byte inv;
                 this.Refresh();
             
                   for (int j = 0; j < len; j ++)
                   {
                        // The first four positions emit the file length, low byte first. Example:
                        // length 0x012345 gives 45 23 01 00, and the file's own bytes follow.
                        if (j== 0) inv = (byte)(inputfile.Length & 0xFF);
                        else if (j == 1) inv = (byte)((inputfile.Length >> 8) & 0xFF);
                        else if (j == 2) inv = (byte)((inputfile.Length >> 16) & 0xFF);
                        else if (j == 3) inv = (byte)((inputfile.Length >> 24) & 0xFF);
                        else inv = rinputfile.ReadByte();
                        crcfpga += inv;
                        temp += inv.ToString("X2");
                        // CRC is a per-chunk XOR reset after each send, while crcfpga is a
                        // whole-image sum that is never reset inside the loop.
                        CRC = (byte)(CRC ^ inv);
                       cont++;
                       // A full 256-byte chunk is sent and the address moves on by 256. Example:
                       // len 10004 gives 39 full chunks (9984 bytes) and a 20-byte tail sent after
                       // the loop.
                       if (cont == numbyte)
                       {
                           risposta = scrivi_settore(temp, address, cont, intext, CRC);
                           temp = "";
                           CRC = 0;
                           address += cont;
                           cont = 0;
                       }

                       if (j % numbyte == 0)
                       {

                           progressBar1.Value = j;
                       }
                       if (risposta > 0) 
                       {                        
                           break;
                       }
                   }
                   if (risposta == 0)
                   {
                       // Sends the remaining bytes, fewer than 256, with their own count and
                       // checksum.
                       if (cont > 0)
                       {
                           risposta = scrivi_settore(temp, address, cont, intext, CRC);
                           temp = "";
                           CRC = 0;
                           address += cont;
                           cont = 0;



                       }
                   }
 
                   // Bit 0x02 of flags is set whenever the erase phase succeeded, once the write
                   // loop has ended.
                   flags |= 0x02;
               }
               // The file is closed on both outcomes. The beep and error box appear only when a
               // sector failed.
               inputfile.Close();
               if (risposta != 0)
               {
                   suona(500, 500);
                   MessageBox.Show("HARDWARE PROGRAMMING ERROR ...Test Connection or Device Status", "HARDWARE PROGRAMMING ERROR ", MessageBoxButtons.OK);
               }
               else testo_da_mostrare.Text = "DONE!!!";
               progressBar1.Visible = false;
          
            return risposta;
        }
        private void update_program()
        {
            // Detects whether the device is in boot or application mode before writing, so the
            // prefix, erase step and timeouts match the code that is running.
            boot_mode= test_boot();
            write_program();
        }
        private void update_fpga()
        {
            boot_mode = test_boot();
            write_fpga();
        }
        /// <summary>
        /// Writes the file named in BinfileBox to intext 0 starting at 0x8000. Sectors are erased
        /// at i + 0x8000 only outside boot mode. crcprg sums every byte and stopprg = 0x8000 +
        /// length. In boot mode a closing command must return O.K.; in application mode bit 0x01 of
        /// flags is set instead.
        /// </summary>
        int write_program()
        {
            byte data_read, CRC;
            int retcode = 0;
            int intext = 0;
            int address = 32768;
            int numbyte = 256;
          
               inputfile = new FileStream(parameters.BinfileBox.Text, FileMode.Open, FileAccess.Read);
               rinputfile = new BinaryReader(inputfile);
               progressBar1.Visible = true;
               progressBar1.Maximum = (int)inputfile.Length + 2048;
               progressBar1.Value = 0;
          //---------------------------------------------  
               int len = (int)inputfile.Length ;
               crcprg = 0;
               startprg = 0x8000;
               stopprg = startprg + len;
               if (!boot_mode)
               {
                   for (int i = 0; i < len; i += 4096)
                   {
                       if (!cancella_settore(i + startprg, intext).Contains("O.K.")) retcode++;
                       if (retcode != 0) break;
                       progressBar1.Value = i;
                   }
               }
               if (retcode == 0)
               { 
                 int cont = 0;
                 string temp = "";
                 CRC = 0;
                 this.Refresh();
                   for (int j = 0; j < len; j ++)
                   {
                       data_read = rinputfile.ReadByte();
                       crcprg += data_read;
                       temp += data_read.ToString("X2");
                       CRC = (byte)(CRC ^ data_read);
                       cont++;
                       if (cont == numbyte)
                       {
                           retcode = scrivi_settore(temp, address, cont, intext, CRC);
                           temp = "";
                           CRC = 0;
                           address += cont; 
                           // Progress moves only when a full chunk has been sent. The tail adds
                           // its count after the loop.
                           progressBar1.Value = j;
                           cont = 0;
                       }
                       if (retcode > 0) 
                       {
                       
                           break;
                       }
                   }
                   if (retcode == 0)
                   {
                       if (cont > 0)
                       {
                           retcode = scrivi_settore(temp, address, cont, intext, CRC);
                           temp = "";
                           CRC = 0;
                           address += cont;
                           progressBar1.Value += cont;
                          cont = 0;
                      }
                   }
                   if(retcode==0)
                   {
                       if (boot_mode)
                       {
                           
                           // Sends a fixed hex prefix, then stopprg and crcprg each as four bytes
                           // low byte first, then a fixed tail. Example: a 0x1234-byte file gives
                           // stopprg 0x9234, encoded as "34920000".
                           string cmd = ("000781000B001000800000" + (stopprg & 0xFF).ToString("X2") + ((stopprg >> 8) & 0xFF).ToString("X2") + ((stopprg >> 16) & 0xFF).ToString("X2") + ((stopprg >> 24) & 0xFF).ToString("X2") + (crcprg & 0xFF).ToString("X2") + ((crcprg >> 8) & 0xFF).ToString("X2") + ((crcprg >> 16) & 0xFF).ToString("X2") + ((crcprg >> 24) & 0xFF).ToString("X2") + "00000000A5");
                           if (!global_send_command(cmd, 150).Contains("O.K.")) retcode++;
                       }
                       else flags |= 0x01;
                   }
               }
               inputfile.Close();
               if (retcode != 0)
               {
                   suona(500, 500);
                   MessageBox.Show("FIRMWARE PROGRAMMING ERROR ...Test Connection or Device Status", "FIRMWARE PROGRAMMING ERROR ", MessageBoxButtons.OK);
               }
               else testo_da_mostrare.Text = "DONE!!!";
               progressBar1.Visible = false;

               return retcode;
           
           
        }
        /// <summary>
        /// With audio off it sleeps for the same duration, so a failed write pauses for the same
        /// time either way.
        /// </summary>
        private void suona(int frequency, int duration)
        {

            if (connection.EnableAUDIO.Checked) Console.Beep(frequency, duration); 
            else Thread.Sleep(duration);
        }
        /// <summary>
        /// Loads the bank file and writes it at intext 0 from 0x68000, erasing first outside boot
        /// mode. A missing file returns 0 without sending anything. Any exception adds to the error
        /// count. The write counts as failed if the final READSTATUS lacks "OPTICAL FIBER VER
        /// P.179".
        /// </summary>
        int write_configuration()
        {
            byte data_read, CRC;
            int retcode = 0;
            int intext = 0;
            int address = 0x68000;
            int numbyte = 256;
          
            try
            {

                string basename = parameters.projectnameBox.Text;
                string body = @"\bin\bank";
                int index = Convert.ToInt32(parameters.RBFfileBox.Text) - 1;
                // Example: project "C:\p" with RBFfileBox "3" gives "C:\p\bin\bank2.bin".
                // Non-numeric RBFfileBox text throws into the catch.
                string name = basename + body + index.ToString() + ".bin";

                if (File.Exists(name))
                {
                    inputfile = new FileStream(name, FileMode.Open, FileAccess.Read);
                    rinputfile = new BinaryReader(inputfile);
                    progressBar1.Visible = true;
                    progressBar1.Maximum = (int)inputfile.Length + 2048;
                    progressBar1.Value = 0;
                    //---------------------------------------------  
                    int len = (int)inputfile.Length;
                    if (!boot_mode)
                    {
                        for (int i = 0; i < len; i += 4096)
                        {
                            // Unlike the other writers, this erase loop goes on after a failed
                            // sector.
                            if (!cancella_settore(i + address, intext).Contains("O.K.")) retcode++;
                            progressBar1.Value = i;
                        }
                    }
                    int cont = 0;
                    string temp = "";
                    CRC = 0;
                    this.Refresh();
                    for (int j = 0; j < len; j++)
                    {
                        data_read = rinputfile.ReadByte();
                        temp += data_read.ToString("X2");
                        CRC = (byte)(CRC ^ data_read);
                        cont++;
                        if (cont == numbyte)
                        {
                            retcode = scrivi_settore(temp, address, cont, intext, CRC);
                            temp = "";
                            CRC = 0;
                            address += cont;
                            progressBar1.Value = j;
                            this.Refresh();
                            cont = 0;
                        }
                        if (retcode > 0)
                        {
                            break;
                        }
                    }
                    if (retcode == 0)
                    {
                        if (cont > 0)
                        {
                            retcode = scrivi_settore(temp, address, cont, intext, CRC);
                            temp = "";
                            CRC = 0;
                            address += cont;
                            progressBar1.Value += cont;
                            this.Refresh();
                            cont = 0;

                        }
                    }
                    // Ends with a status query. Waiting 150 ms after it applies only in
                    // application mode.
                    if (!global_send_command("READSTATUS", 150).Contains("OPTICAL FIBER VER P.179")) retcode++;


                    inputfile.Close();
                    progressBar1.Visible = false;
                }
            }
            catch
            {
                retcode++;
                // Closes whatever stream the shared inputfile field holds, if it is not null.
                if (inputfile != null) inputfile.Close();
            }
            return retcode;
        }

        /// <summary>
        /// Returns false only when the READSTATUS reply contains the application marker. An empty
        /// reply, an "ERROR" or any other reply means boot mode.
        /// </summary>
        bool test_boot()
        {
            string risposta;
            bool test = true;

            risposta = invia_comando_e_ritorna_stringa("READSTATUS", 1000, 27, false, false);
            if (risposta.Contains("OPTICAL FIBER VER P")) test = false;
            return test;
        }

        /// <summary>
        /// Sends one command and returns the reply text. On UDP it uses port 2007 with a 2000 ms
        /// timeout and ignores delay. A reply to a PROGRAM command that contains "PROGRAM=" is an
        /// echo: it becomes "O.K." if it contains the whole command, or "O.K.&amp;NO_LOOP" plus one
        /// to contatore_errori if not. Serial exceptions are swallowed and return what has been
        /// read so far.
        /// </summary>
        string invia_comando_e_ritorna_stringa(string command, int delay, int num_answer, bool display, bool feedback_from_fibra)
        {
            int cont = 0 ;
            string testo ="";
            int n_rx = 0;
            // The waiting text is written every time. display only decides whether the reply
            // replaces it.
            testo_da_mostrare.Text = "ATTESA RISPOSTA.............";
            if (connection.onLAN.Checked)
            {
                if (command.Contains("PROGRAM"))
                {
                    testo = read_generico_lan(connection.addressip.Text, command + "\r", 2007, 2000);
                    if (testo.Contains("PROGRAM="))
                    {
                        if (!testo.Contains(command))
                        {
                            testo = "O.K.&NO_LOOP";
                            contatore_errori++;
                        }
                        else
                        {
                            testo = "O.K.";
                        }

                    }
                }
                else testo = read_generico_lan(connection.addressip.Text, command + "\r", 2007, 2000);
            }
            else
            {
                try
                {
                    cont = delay;
                    n_rx = 0;
                    if (command.Contains("PROGRAM")) invia_su_seriale(connection.serialport.Text, connection.serial_speed.Text, command + "\r", false);
                    else invia_su_seriale(connection.serialport.Text, connection.serial_speed.Text, command + "\r", true);

                    // Polls for the first received bytes up to delay times, about 1 ms apart.
                    // Thread.Sleep(1) can sleep longer, so the real wait can exceed delay
                    // milliseconds.
                    while (cont > 0 && n_rx == 0)
                    {
                        n_rx = connection.serialPort1.BytesToRead;
                        Thread.Sleep(1);
                        cont--;
                    }
                    if (n_rx != 0)
                    {
                        // ReadExisting returns only what has arrived so far, so a reply still
                        // arriving is cut off.
                        testo = connection.serialPort1.ReadExisting();
                    }
                    if (feedback_from_fibra)
                    {
                        // Commands containing this prefix skip the echo check and return their raw
                        // reply.
                        if (!command.Contains("PROGRAM=000781000B0024"))
                        {
                            if ((testo.Contains("O.K.") || testo.Contains("PROGRAM=")) && command.Contains("PROGRAM="))
                            {
                                // If O.K. arrived without the echo, it waits up to 500 more polls
                                // and replaces the text with the next read.
                                if (!testo.Contains("PROGRAM="))
                                {
                                    cont = 500;
                                    n_rx = 0;
                                    while (cont > 0 && n_rx == 0)
                                    {
                                        n_rx = connection.serialPort1.BytesToRead;
                                        Thread.Sleep(1);
                                        cont--;
                                    }
                                    if (n_rx != 0)
                                    {
                                        testo = connection.serialPort1.ReadExisting();
                                    }
                                }
                                if (!testo.Contains(command))
                                {
                                    testo = "O.K.&NO_LOOP";
                                    contatore_errori++;
                                }
                                else
                                {
                                    testo = "O.K.";
                                }

                            }
                        }
                    }
                }
                catch
                {
                }
            }

            if (display)
            {
                testo_da_mostrare.Text = testo;
            }

               return testo;
           
        }
      
        /// <summary>
        /// In boot mode it waits up to 2000 polls, without echo checks or a pause. In application
        /// mode it waits up to 6000 polls and then sleeps wait_ms. Echo checking stays on only
        /// while contatore_errori is under 50; after that the raw reply is returned and callers
        /// test it for O.K. directly.
        /// </summary>
        string global_send_command(string strcom, int wait_ms)
        {
            string testo = "";
            if (boot_mode)
            {
                testo = invia_comando_e_ritorna_stringa(strcom, 2000,  4, false, false);
            }
           else 
            {
                if (contatore_errori < 50) testo = invia_comando_e_ritorna_stringa(strcom,6000, 15, false, true);
                else testo = invia_comando_e_ritorna_stringa(strcom, 6000, 15, false, false);
         
               Thread.Sleep(wait_ms);
            }
 
            return testo;
        }
       
        /// <summary>
        /// Switches to graph mode. obbligato forces the next mostra_grafo or mostra_grafo_2 call to
        /// redraw.
        /// </summary>
        private void abilita_grafo()
        {
            Griglia.Visible = false;
            showgraph = true;
            obbligato=true;
            visualizza_panelgrafo();
        }
        /// <summary>
        /// Redraws when continuous text contains "OFF" or a redraw is forced. Otherwise it compares
        /// tutto with the tutto_old snapshot over 16536 entries and redraws only if any entry
        /// differs. After a redraw it copies the snapshot again, so identical data later causes no
        /// repaint.
        /// </summary>
        private void mostra_grafo()
        {
            int i;
            int cont = 0;

            if (connection .continous .Text.Contains("OFF") || obbligato)
            {
                diag_all.riempidabuffer(tutto);
                imposta();
                for (i = 0; i < 16536; i++) tutto_old[i] = tutto[i];
                obbligato = false;
            }
            else
            {
                for (i = 0; i < 16536; i++) if (tutto_old[i] != tutto[i]) cont++;
                if (cont>0)
                {
                    diag_all.riempidabuffer(tutto);
                    imposta();
                    for (i = 0; i < 16536; i++) tutto_old[i] = tutto[i];
                }
     
            }
        }
        /// <summary>
        /// Uses the same gate as mostra_grafo, but relies on stringa_diag_cambiata instead of
        /// comparing buffers.
        /// </summary>
        private void mostra_grafo_2()
        {
            if (connection.continous.Text.Contains("OFF") || obbligato )
            {
                imposta();

                obbligato = false;
            }
            else
            {
                if (stringa_diag_cambiata) imposta();
            }
        }
        /// <summary>
        /// Zeroes every presence counter, so a device must reach 10 again before imposta_table
        /// lists it.
        /// </summary>
        private void pulisci_diag_precedente()
        {
            int i;
            for (i = 0; i < NUM_DEV_MAX; i++)
            {
                diag_all.presenze[i] = 0;
            }
        }
        /// <summary>
        /// Sets up table mode. It shows the grid, clears old presence counts and forces a redraw
        /// before reading diagnostics.
        /// </summary>
        private void dISPLAYGRAPHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Griglia.Visible = true;
            visualizza_panelgrafo();
            pulisci_diag_precedente();
            showgraph = false;
            obbligato = true;
            leggi_e_mostra_diagnostica();
        }
   
        /// <summary>
        /// Returns the first nonzero entry among the first maxval slots of bufferpresenze and
        /// clears it, so repeated calls walk the list. It returns -1 when none is left. Device 0
        /// can never be returned, because zero marks an empty slot.
        /// </summary>
        private int trova_primo(int maxval)
        {
            int i = 0;
            int num = 0;
            for (i = 0; i < maxval; i++)
            {
                if (bufferpresenze[i] > 0)
                {
                    num = bufferpresenze[i];
                    bufferpresenze[i] = 0;
                    return num;
                }
            }
            return -1;

        }

        /// <summary>
        /// Finds, clears and returns the first listed device whose source_pkt0 equals index, or -1.
        /// A cleared slot reads diag[0] but fails the &gt; 0 test.
        /// </summary>
        private int trova_precedente_0(int index, int maxval)
        {
            int i = 0;


            for (i = 0; i < maxval; i++)
            {
                if (diag_all.diag[bufferpresenze[i]].source_pkt0 == index && bufferpresenze[i] > 0)
                {
                    int num = bufferpresenze[i];
                    bufferpresenze[i] = 0;
                    return num;
                }
            }
            return -1;
        }
        /// <summary>
        /// Same search as trova_precedente_0, but matching source_pkt1.
        /// </summary>
        private int trova_precedente_1(int index, int maxval)
        {
            int i = 0;

            for (i = 0; i < maxval; i++)
            {
                if (diag_all.diag[bufferpresenze[i]].source_pkt1 == index && bufferpresenze[i] > 0)
                {
                    int num = bufferpresenze[i];
                    bufferpresenze[i] = 0;
                    return num;
                }
            }
            return -1;
        }
  
        bool in_imposta;   // Mono ridisegna panelgrafo mentre un bottone viene nascosto: niente rientro
        public void imposta()
        {
            // A nested call returns at once while a redraw is in progress.
            if (in_imposta) return;
            in_imposta = true;
            if (showgraph) imposta_graph();
            else imposta_table();
            in_imposta = false;
        }
        /// <summary>
        /// Docks the grid at the bottom of panelgrafo, filling its height minus the menu strip. It
        /// lists devices seen at least 10 times whose stored name equals their slot index, with one
        /// row each, and ends with a gray TOT row.
        /// </summary>
        public void imposta_table()
        {
            int i,j,numpresenti=0;
     
            Griglia.Visible = true;
            Griglia.BringToFront();
            Griglia.Parent = panelgrafo;
            Griglia.Dock = DockStyle.Bottom;
            Griglia.Height = panelgrafo.Height - menuStrip1.Height;
           //Controllo se ci sono devices connessi
            numpresenti=0;
            // Refills bufferpresenze with the indexes of present devices, packed from slot 0. The
            // trova_* helpers consume it.
            for (i = 0; i < NUM_DEV_MAX; i++) bufferpresenze[i]=0;
            for (i = 0; i < NUM_DEV_MAX; i++) 
            { 
                if ((diag_all.presenze[i] >= 10) && (diag_all.diag[i].name == i))
                { 
                    bufferpresenze[numpresenti] = (Byte)i; numpresenti++; 
                } 
            }

            // The counter is reset so the second pass uses it as the grid row index.
            numpresenti = 0;


            Griglia.Rows.Clear();
            for (i = 0; i < NUM_DEV_MAX; i++) 
            { 
                if ((diag_all.presenze[i] >= 10) && (diag_all.diag[i].name == i))
                { 
                    Griglia.Rows.Add(); 
                    Griglia.Rows[numpresenti].Cells[0].Value = diag_all.diag[i].name.ToString();
                    Griglia.Rows[numpresenti].Cells[1].Value = diag_all.diag[i].type_number.ToString();
                    
                    // The low four bits of type_number choose the interface label and row color.
                    // Values 6–15 keep the plain number. Example: 0x13 has low bits 3 and shows
                    // "LAN" in green.
                    if ((diag_all.diag[i].type_number % 16) == 0) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "RS485"; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0); 
                    }
                    if ((diag_all.diag[i].type_number % 16) == 1) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "RS232"; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 0);
                    }
                    if ((diag_all.diag[i].type_number % 16) == 2) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "CAN  "; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(0, 0, 150);
                    }
                    if ((diag_all.diag[i].type_number % 16) == 3) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "LAN  "; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(0, 150, 0);
                    }
                    if ((diag_all.diag[i].type_number % 16) == 4) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "USB  "; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(150, 150, 0);
                    }
                    if ((diag_all.diag[i].type_number % 16) == 5) 
                    { 
                        Griglia.Rows[numpresenti].Cells[1].Value = "DMX  "; 
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.FromArgb(150, 0, 0);
                    }
                    // The device whose name matches name_del_connesso is shown in red with a note
                    // in column 15, replacing its type color.
                    if (diag_all.diag[i].name == name_del_connesso)
                    {
                        Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.Red;
                        Griglia.Rows[numpresenti].Cells[15].Value = "... Device connected";
                    }
               
                    else
                    {
                        Griglia.Rows[numpresenti].Cells[15].Value = "";
                    }
                    if ((diag_all.diag[i].inputs % 128) != 0) Griglia.Rows[numpresenti].Cells[2].Value = "1 "; else Griglia.Rows[numpresenti].Cells[2].Value = "2 ";
                    // Column 3 shows source_pkt1 and gets " <>" when source_sfp1 is false. Column
                    // 4 shows source_pkt0 and gets " <>" when source_sfp0 is true. A value of 0
                    // shows "None".
                    if (diag_all.diag[i].source_sfp1) 
                    { 
                        if (diag_all.diag[i].source_pkt1 > 0) Griglia.Rows[numpresenti].Cells[3].Value = diag_all.diag[i].source_pkt1.ToString(); else Griglia.Rows[numpresenti].Cells[3].Value = "None"; 
                    }
                    else 
                    { 
                        if (diag_all.diag[i].source_pkt1 > 0) Griglia.Rows[numpresenti].Cells[3].Value = diag_all.diag[i].source_pkt1.ToString() + " <>"; else Griglia.Rows[numpresenti].Cells[3].Value = "None"; 
                    }
                    if (diag_all.diag[i].source_sfp0) 
                    { 
                        if (diag_all.diag[i].source_pkt0 > 0) Griglia.Rows[numpresenti].Cells[4].Value = diag_all.diag[i].source_pkt0.ToString() + " <>"; else Griglia.Rows[numpresenti].Cells[4].Value = "None"; 
                    }
                    else 
                    { 
                        if (diag_all.diag[i].source_pkt0 > 0) Griglia.Rows[numpresenti].Cells[4].Value = diag_all.diag[i].source_pkt0.ToString(); else Griglia.Rows[numpresenti].Cells[4].Value = "None"; 
                    }
                    // Splits version into version/256, (version%256)/16 and version%16. Example:
                    // 0x0123 shows "1.2.3".
                    Griglia.Rows[numpresenti].Cells[5].Value = ((diag_all.diag[i].version / 256).ToString() + "." + ((diag_all.diag[i].version % 256) / 16).ToString() + "." + ((diag_all.diag[i].version) % 16).ToString() );

                    // Bit 0x10 of type_number fills columns 7–10 from input bits 0–3 and columns
                    // 11–14 from relay bits 0–3. Example: inputs 0b0101 checks columns 7 and 9.
                    // Without the bit, all eight columns are false.
                    if ((diag_all.diag[i].type_number & 0x10) == 0x10)
                    {
                        Griglia.Rows[numpresenti].Cells[6].Value = "YES";
                        for (j = 0; j < 4; j++)
                        {
                            if ((diag_all.diag[i].inputs & (1<<j)) ==(1<<j) ) Griglia.Rows[numpresenti].Cells[7+j].Value = true; else Griglia.Rows[numpresenti].Cells[7+j].Value = false;
                            if ((diag_all.diag[i].relays & (1 << j)) == (1 << j)) Griglia.Rows[numpresenti].Cells[11+j].Value = true; else Griglia.Rows[numpresenti].Cells[11+j].Value = false;
                        }
                    }
                    else
                    {
                        Griglia.Rows[numpresenti].Cells[6].Value = "NO";
                        for (j = 0; j < 4; j++)
                        {
                            Griglia.Rows[numpresenti].Cells[7+j].Value = false;
                            Griglia.Rows[numpresenti].Cells[11+j].Value = false;
                        }
                    }
                    numpresenti++;
                 }
            }
            // The totals row goes at index numpresenti, directly after the last device row.
            Griglia.Rows.Add();
            Griglia.Rows[numpresenti].DefaultCellStyle.BackColor = Color.LightGray;
            Griglia.Rows[numpresenti].DefaultCellStyle.ForeColor = Color.Black;
            Griglia.Rows[numpresenti].Cells[0].Value ="-";
            Griglia.Rows[numpresenti].Cells[1].Value ="TOT";
            nascondi_colori();
        }

     }
}
