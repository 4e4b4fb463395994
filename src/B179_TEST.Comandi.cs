/*
 * Reads diagnostic records from the connected device and draws them, draws a sample ring of
 * devices, and sends Modbus-framed packets over a serial port or over UDP, depending on the
 * connection form's LAN option. The replies to COM=TEST? and DIAGNOS0? are parsed into diag_all
 * and then drawn by mostra_grafo_2; timer2_Tick repeats that read while the continuous option is
 * checked. prova_graph instead fills diag_all with a synthetic ring and moves the status buttons
 * over its circles. The update menu handlers chain the FPGA, program and network steps and stop on
 * a non-zero result or a set error_seriale. modbuscall frames a request and appends the CRC from
 * modbusCRC, and the send helpers leave the reply in dev_info, with dati_pronti showing whether
 * one arrived.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace B179_TEST
{
    public partial class B179_TEST : Form
    {
        /// <summary>
        /// Draws a sample network of num_dev devices as a ring without reading any device. Device
        /// i+1 gets the previous device as its loop-0 source and the next one as its loop-1 source,
        /// wrapping at both ends. Devices are laid out in rows that run left to right, then right
        /// to left. Each device gets a loop-0 link to the next slot and a loop-1 link to the
        /// previous slot, and curves close both loops back to the first device.
        /// </summary>
        public void prova_graph()
        {
            int i;
            int num_dev;
            // The entered count is also kept in the num_dev_set field. A zero answer returns
            // before grafocampione is set or anything is drawn.
            num_dev_set = ShowInputDialog("Insert the number of devices in the NET ");
            num_dev = num_dev_set;
            if (num_dev == 0) return;
            // imposta griglia devices
            grafocampione = true;
            formGraphics.Clear(Color.FromArgb(40, 40, 40));

            int xdx;

            Pen egraph;

            Byte conta_frecce;

            Point[] points = new Point[num_dev];
            int[] dev0 = new int[num_dev];
            int[] prec = new int[num_dev];
            int[] succ = new int[num_dev];
            int[] x_linea_b = new int[num_dev];
            int[] y_linea_b = new int[num_dev];

            int[] y = new int[num_dev];
            int[] x = new int[num_dev];
            int[] x_linea = new int[num_dev];
            int[] y_linea = new int[num_dev];

            // Both ordering buffers get the identity order 1..num_dev, so slot i always holds
            // device i+1. Example with num_dev = 4: device 1 gets source_pkt0 0, which wraps to 4,
            // and source_pkt1 2; device 4 gets source_pkt0 3 and source_pkt1 5, which wraps to 1.
            for (i = 0; i < num_dev; i++)
            {
                bufferpresenze_ordinate0[i] = (byte)(i + 1);
                bufferpresenze_ordinate1[i] = (byte)(i + 1);

                diag_all.diag[i + 1].source_pkt0 = (byte)(i + 0);

                diag_all.diag[i + 1].name = (byte)(i + 1);
                diag_all.diag[i + 1].source_pkt1 = (byte)(i + 2);


                if (diag_all.diag[i + 1].source_pkt0 == 0) diag_all.diag[i + 1].source_pkt0 = (byte)num_dev;
                if (diag_all.diag[i + 1].source_pkt0 == num_dev + 1) diag_all.diag[i + 1].source_pkt0 = 1;
                if (diag_all.diag[i + 1].source_pkt1 == 0) diag_all.diag[i + 1].source_pkt1 = (byte)num_dev;
                if (diag_all.diag[i + 1].source_pkt1 == num_dev + 1) diag_all.diag[i + 1].source_pkt1 = 1;
            }

            xdx = panelgrafo.Width - 50;


            int dev_per_riga;
            // Each device takes about 60 pixels of the panel width left after a 50-pixel margin. A
            // 700-pixel-wide panel gives 650 / 60 = 10 devices per row.
            dev_per_riga = xdx / 60;

            for (i = 0; i < num_dev; i++)
            {
                // Rows are 80 pixels apart, starting at y = 100. Even rows run left to right from
                // x = 80 in 60-pixel steps and odd rows run right to left, so consecutive devices
                // stay next to each other across a row change. With 10 per row, index 12 falls in
                // odd row 1: y = 180 and x = 60 * (10 - 2 - 1) + 80 = 500.
                y[i] = 80 * (i / dev_per_riga) + 100;

                if (((i / dev_per_riga) & 1) == 0)
                    x[i] = 60 * (i % dev_per_riga) + 80;
                else

                    x[i] = 60 * (dev_per_riga - (i % dev_per_riga) - 1) + 80;
                // On even rows the loop-0 anchor sits 28 pixels above the circle centre and the
                // loop-1 anchor 28 pixels below it; odd rows swap the two sides.
                if (((i / dev_per_riga) & 1) == 0)
                {
                    x_linea[i] = x[i];
                    y_linea[i] = y[i] - 28;
                    x_linea_b[i] = x[i];
                    y_linea_b[i] = y[i] + 28;
                }
                else
                {
                    x_linea[i] = x[i];
                    y_linea[i] = y[i] + 28;
                    x_linea_b[i] = x[i];
                    y_linea_b[i] = y[i] - 28;
                }


                points[i] = new Point(x[i], y[i]);

                // trova indice


                dev0[i] = diag_all.diag[bufferpresenze_ordinate0[i]].name;

                // dev0[i] is the name shown in slot i, which the identity ordering makes i+1. succ
                // and prec are the next and previous names around the ring, wrapping between 1 and
                // num_dev: with num_dev = 4, device 4 has succ 1 and device 1 has prec 4.
                succ[i] = dev0[i] + 1;
                if (succ[i] > num_dev) succ[i] = 1;
                prec[i] = dev0[i] - 1;
                if (prec[i] < 1) prec[i] = num_dev;
            }
            // The labels borrow the fonts of the first two devices' status buttons, so dev0[1]
            // requires at least two devices.
            formGraphics.DrawString("LOOP  1", button_status[dev0[0]].Font, Brushes.White, 3, 26);
            formGraphics.DrawString("LOOP  2", button_status[dev0[1]].Font, Brushes.White, 3, 52);

            for (i = 0; i < num_dev; i++)
            {

                // One pen per device serves both loop links, and it is disposed at the end of the
                // iteration.
                egraph = new Pen(Color.FromArgb(0, 0, 0), 2);

                // conta_frecce records which arrow matched and selects the pen width and colour
                // through ret_size and ret_color. It is 1 or 2 for loop 0 pointing at the next or
                // previous device, 4 or 8 for loop 1 pointing at the previous or next device, and
                // 0 when nothing matched. When both tests match, the later value wins; with
                // num_dev = 2, prec equals succ, so loop 0 ends at 2 with both caps set.
                conta_frecce = 0;

                using (Pen cerchio = new Pen(Color.White, 5))
                    formGraphics.DrawEllipse(cerchio, points[i].X - 20, points[i].Y - 20, 40, 40);
                // The number is offset by 6 pixels so it sits roughly in the centre of the
                // 40-pixel circle.
                formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font,
               Brushes.YellowGreen, points[i].X - 6, points[i].Y - 6);

                //************* SAVE STATUS BUTTONS IN NEW POSITION
                button_status[bufferpresenze_ordinate1[i]].Left = x[i] - 20;
                // The status button is placed over the circle. Later the button for
                // bufferpresenze_ordinate0[i] gets the same position, and with the identical
                // orderings set above that is the same button.
                button_status[bufferpresenze_ordinate1[i]].Top = y[i] - 20;

                // A loop-0 source equal to the next device's name puts the arrow at the line's
                // end. In this sample the source is always the previous device, so the start cap
                // and value 2 are used, except when num_dev is 1.
                if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[succ[i]].name)
                {
                    conta_frecce = 1;
                    egraph.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                }
                if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[prec[i]].name)
                {
                    conta_frecce = 2;
                    egraph.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                }
                egraph.Width = ret_size(conta_frecce);
                egraph.Color = ret_color(conta_frecce);
                // An exception while drawing is swallowed, so the remaining links and the loop-1
                // link for this device are still drawn.
                try { 
                // The last device closes loop 0 back to the first. If the last row is odd (it ends
                // at the left), a straight line runs to the first column and a curve bends out to
                // x = 20 and up to the first anchor. If the last row is even, the path goes 40
                // pixels right, 100 pixels down and back left under the graph, then curves up.
                if (i == num_dev - 1)
                {
                    if (((i / dev_per_riga) & 1) == 1)
                    {
                        formGraphics.DrawLine(egraph, x_linea[i], y_linea[i], x_linea[0], y_linea[i]);
                        Point[] points00 = new Point[4];
                        points00[0].X = x_linea[0];
                        points00[0].Y = y_linea[i];
                        points00[1].X = 20;
                        points00[1].Y = y_linea[i] - 40;
                        points00[2].X = 20;
                        points00[2].Y = y_linea[0] + 40;
                        points00[3].X = x_linea[0];
                        points00[3].Y = y_linea[0];
                        formGraphics.DrawCurve(egraph, points00);

                    }
                    else

                    {
                        formGraphics.DrawLine(egraph, x_linea[num_dev - 1], y_linea[num_dev - 1], x_linea[num_dev - 1] + 40, y_linea[num_dev - 1]);
                        formGraphics.DrawLine(egraph, x_linea[num_dev - 1] + 40, y_linea[num_dev - 1], x_linea[num_dev - 1] + 40, y_linea[num_dev - 1] + 100);
                        formGraphics.DrawLine(egraph, x_linea[num_dev - 1] + 40, y_linea[num_dev - 1] + 100, x_linea[0], y_linea[num_dev - 1] + 100);
                        Point[] points00 = new Point[4];
                        points00[0].X = x_linea[0];
                        points00[0].Y = y_linea[num_dev - 1] + 100;
                        points00[1].X = 20;
                        points00[1].Y = y_linea[num_dev - 1] + 100 - 40;
                        points00[2].X = 20;
                        points00[2].Y = y_linea[0] + 40;
                        points00[3].X = x_linea[0];
                        points00[3].Y = y_linea[0];
                        formGraphics.DrawCurve(egraph, points00);
                    }
                }
                else
                {
                    // Neighbours on one row, or whose anchors drop less than 40 pixels, get a
                    // straight line; a larger drop gets a curve bulging 40 pixels right. Going
                    // from an even row to an odd row, the anchor moves from y - 28 to y + 108, a
                    // 136-pixel drop, so the curve is used. Going from an odd row to an even row,
                    // it moves from y + 28 to y + 52, only 24 pixels, so a straight line is drawn.
                    if ((y_linea[i] == y_linea[i + 1]) || (y_linea[i + 1] - y_linea[i]) < 40)
                        formGraphics.DrawLine(egraph, x_linea[i], y_linea[i], x_linea[i + 1], y_linea[i + 1]);
                    else
                    {
                        Point[] points00 = new Point[4];
                        points00[0].X = x_linea[i];
                        points00[0].Y = y_linea[i];
                        points00[1].X = x_linea[i] + 40;
                        points00[1].Y = y_linea[i] + 20;
                        points00[2].X = x_linea[i + 1] + 40;
                        points00[2].Y = y_linea[i + 1] - 20;
                        points00[3].X = x_linea[i + 1];
                        points00[3].Y = y_linea[i + 1];
                        formGraphics.DrawCurve(egraph, points00);
                    }
                }

                }
                catch { }
                // The caps are cleared so the loop-1 link does not inherit the loop-0 arrows;
                // conta_frecce keeps its loop-0 value unless a loop-1 test matches.
                egraph.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                egraph.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
                button_status[bufferpresenze_ordinate0[i]].Left = x[i] - 20;
                button_status[bufferpresenze_ordinate0[i]].Top = y[i] - 20;

                // The loop-1 source matching the previous device gives 4 with an end arrow, and
                // matching the next device gives 8 with a start arrow. In this sample the source
                // is the next device, so 8 is used.
                if (diag_all.diag[dev0[i]].source_pkt1 == diag_all.diag[prec[i]].name)
                {
                    conta_frecce = 4;
                    egraph.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                }
                if (diag_all.diag[dev0[i]].source_pkt1 == diag_all.diag[succ[i]].name)
                {
                    conta_frecce = 8;
                    egraph.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                }
                egraph.Width = ret_size(conta_frecce);
                egraph.Color = ret_color(conta_frecce);
                try { 
                // The first device closes loop 1 from the last device. It mirrors the loop-0
                // closing path on the opposite anchors and bends out at x = 30. The branch depends
                // on whether the last row is odd.
                if (i == 0)
                {
                    if (((num_dev - 1) / dev_per_riga & 1) == 1)
                    {
                        formGraphics.DrawLine(egraph, x_linea_b[num_dev - 1], y_linea_b[num_dev - 1], x_linea_b[0], y_linea_b[num_dev - 1]);
                        Point[] points2 = new Point[4];
                        points2[0].X = x_linea_b[0];
                        points2[0].Y = y_linea_b[num_dev - 1];
                        points2[1].X = 30;
                        points2[1].Y = y_linea_b[num_dev - 1] - 30;
                        points2[2].X = 30;
                        points2[2].Y = y_linea_b[0] + 30;
                        points2[3].X = x_linea_b[0];
                        points2[3].Y = y_linea_b[0];
                        formGraphics.DrawCurve(egraph, points2);
                    }
                    else
                    {
                        formGraphics.DrawLine(egraph, x_linea_b[num_dev - 1], y_linea_b[num_dev - 1], x_linea_b[num_dev - 1], y_linea_b[num_dev - 1] + 20);
                        formGraphics.DrawLine(egraph, x_linea_b[num_dev - 1], y_linea_b[num_dev - 1] + 20, x_linea_b[0], y_linea_b[num_dev - 1] + 20);
                        Point[] points2 = new Point[4];
                        points2[0].X = x_linea_b[0];
                        points2[0].Y = y_linea_b[num_dev - 1] + 20;
                        points2[1].X = 30;
                        points2[1].Y = y_linea_b[num_dev - 1] - 10;
                        points2[2].X = 30;
                        points2[2].Y = y_linea_b[0] + 30;
                        points2[3].X = x_linea_b[0];
                        points2[3].Y = y_linea_b[0];
                        formGraphics.DrawCurve(egraph, points2);

                    }
                }
                else
                {
                    // Each device links back to the previous slot, and the curve bulges 40 pixels
                    // left. From an odd row to an even row the anchors go from y - 28 to y + 108,
                    // so the curve is used. From an even row to an odd row the drop is only 24
                    // pixels, so a straight line is drawn.
                    if ((y_linea_b[i] == y_linea_b[i - 1]) || y_linea_b[i] - y_linea_b[i - 1] < 40)
                        formGraphics.DrawLine(egraph, x_linea_b[i], y_linea_b[i], x_linea_b[i - 1], y_linea_b[i - 1]);
                    else
                    {
                        Point[] points2 = new Point[4];
                        points2[0].X = x_linea_b[i];
                        points2[0].Y = y_linea_b[i];
                        points2[1].X = x_linea_b[i] - 40;
                        points2[1].Y = y_linea_b[i] - 20;
                        points2[2].X = x_linea_b[i - 1] - 40;
                        points2[2].Y = y_linea_b[i - 1] + 20;
                        points2[3].X = x_linea_b[i - 1];
                        points2[3].Y = y_linea_b[i - 1];
                        formGraphics.DrawCurve(egraph, points2);
                    }
                }
                }
                catch { }
                egraph.Dispose();
            }
            mostra_colori();
        }

        /// <summary>
        /// Painting and resizing both run imposta, so the panel is set up again on every redraw and
        /// every size change.
        /// </summary>
        private void panelgrafo_Paint(object sender, EventArgs e)
        {
            imposta();
        }

        private void panelgrafo_Resize(object sender, EventArgs e)
        {
            imposta();
        }

        /// <summary>
        /// Asks the device for its own name, then for the diagnostic string, parses one
        /// 32-character record per device into diag_all and redraws through mostra_grafo_2. If the
        /// first reply lacks I= or the second lacks IAG_AL, nothing is parsed or drawn.
        /// </summary>
        private void leggi_e_mostra_diagnostica(){
            
            string riga;
            riga = invia_comando_e_ritorna_stringa("COM=TEST?", 1000, 30, true, false);           
            if (riga.Contains("I="))
            {
                // The name is one to three digits starting at index 2 and ended by a dot. For a
                // reply shaped like I=12.…, the dot is at index 4, so two digits are read and
                // name_del_connesso becomes 12.
                if (riga.Substring(3, 1) == ".")
                    name_del_connesso = Convert.ToInt32(riga.Substring(2, 1));
                else
                if (riga.Substring(4, 1) == ".")
                    name_del_connesso = Convert.ToInt32(riga.Substring(2, 2));
                else
                    name_del_connesso = Convert.ToInt32(riga.Substring(2, 3));

                riga = invia_comando_e_ritorna_stringa("DIAGNOS0?", 1000, 30, true, false);
                if (riga.Contains("IAG_AL"))
                {
                    // A reply holding IAG_AL but not DIAG_AL gets a D prepended. This shifts every
                    // character one place to the right before the fixed offsets below are applied.
                    if (!riga.Contains("DIAG_AL"))
                        riga = "D" + riga;
                    // stringa_diag_cambiata is true only when the text differs from the previous
                    // reply kept in str_mem.
                    if (riga != str_mem)
                    {
                        stringa_diag_cambiata = true;
                        str_mem = riga;

                    }
                    else
                        stringa_diag_cambiata = false;

                    try
                    {
                        // Records are 32 characters long, and each record's 16 hex byte pairs sit
                        // at offsets 9 to 40 relative to ss. A conversion or substring error ends
                        // the loop through the empty catch, keeping the records already stored,
                        // and the graph is still redrawn.
                        for (int ss = 0; ss <= riga.Length - 2 - 7; ss = ss + 32)
                        {
                            // The device name is a little-endian 16-bit value and indexes
                            // diag_all.diag directly: the pairs 05 and 00 give 5 + 0 * 256 = 5. A
                            // record named 127 forces stringa_diag_cambiata to false.
                            int ss2 = (ushort)(Convert.ToUInt16(riga.Substring(9 + ss, 2), 16) + Convert.ToUInt16(riga.Substring(9 + 2 + ss, 2), 16) * 256);
                            if (ss2 == 127) stringa_diag_cambiata = false;
                            diag_all.diag[ss2].name = (ushort)ss2;


                            // After the name come relays, inputs, family and type as single bytes,
                            // then channel and version as little-endian pairs, then loop_0 and
                            // loop_1. Each source byte is followed by its own flag byte.
                            diag_all.diag[ss2].relays = Convert.ToByte(riga.Substring(13 + ss, 2), 16);
                            diag_all.diag[ss2].inputs = Convert.ToByte(riga.Substring(15 + ss, 2), 16);
                            diag_all.diag[ss2].family_number = Convert.ToByte(riga.Substring(17 + ss, 2), 16);
                            diag_all.diag[ss2].type_number = Convert.ToByte(riga.Substring(19 + ss, 2), 16);
                            diag_all.diag[ss2].channel_number = (ushort)(Convert.ToUInt16(riga.Substring(21 + ss, 2), 16) +
                                 Convert.ToUInt16(riga.Substring(23 + ss, 2), 16) * 256);

                            diag_all.diag[ss2].version = (ushort)(Convert.ToUInt16(riga.Substring(25 + ss, 2), 16) + Convert.ToUInt16(riga.Substring(27 + ss, 2), 16) * 256);

                            diag_all.diag[ss2].loop_0 = Convert.ToByte(riga.Substring(29 + ss, 2), 16);
                            diag_all.diag[ss2].loop_1 = Convert.ToByte(riga.Substring(31 + ss, 2), 16);
                            diag_all.diag[ss2].source_pkt0 = Convert.ToUInt16(riga.Substring(33 + ss, 2), 16);
                            diag_all.diag[ss2].source_pkt1 = Convert.ToUInt16(riga.Substring(37 + ss, 2), 16);
                            // A flag is true when its byte is above 127, meaning the top bit is
                            // set: 80 hex (128) gives true and 7F (127) gives false.
                            if (Convert.ToUInt16(riga.Substring(35 + ss, 2), 16) > 127) diag_all.diag[ss2].source_sfp0 = true;
                            else diag_all.diag[ss2].source_sfp0 = false;

                            if (Convert.ToUInt16(riga.Substring(39 + ss, 2), 16) > 127) diag_all.diag[ss2].source_sfp1 = true;
                            else diag_all.diag[ss2].source_sfp1 = false;
                            // Each device parsed from this reply gets presenze 255;
                            // Griglia_CellClick passes that entry to the device form.
                            diag_all.presenze[ss2] = 255;
                        }
                    }

                    catch { }
                    mostra_grafo_2();
                }
            }
        }

        /// <summary>
        /// While the connection form's continuous box is checked, each tick runs a full diagnostic
        /// read, and the menu check mark follows the box. The button caption changes only when it
        /// shows the other state's text.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {    
            eNABLELOOPToolStripMenuItem.Checked = connection.continous.Checked;
            if (connection.continous.Checked)
            {
                pulisci_diag_precedente();
                leggi_e_mostra_diagnostica();
                if (connection.continous.Text.Contains("OFF"))
                    connection.continous.Text = "AUTOMATIC TEST (every 2 sec.)";
             }
            else   
            { 
            if  (connection.continous.Text.Contains("OFF") == false)
                   connection.continous.Text = "AUTOMATIC TEST OFF";
            }
        }

        /// <summary>
        /// The last row opens the diagnostic summary with time set to 10000. Any other row passes
        /// the record named in its first cell, and its presenze entry, to the device form. Errors,
        /// such as a first cell that does not parse as a number, are ignored.
        /// </summary>
        private void Griglia_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex == Griglia.RowCount - 1)
                {
                    riassunto_diagnostica.time = 10000;
                    riassunto_diagnostica.Show();
                }
                else
                {

                    device.imposta(diag_all.diag[Convert.ToInt32(Griglia.Rows[e.RowIndex].Cells[0].Value)], diag_all.presenze[Convert.ToInt32(Griglia.Rows[e.RowIndex].Cells[0].Value)]);
                    device.BringToFront();
                }
            }
            catch { }

            
        }


/// <summary>
/// Builds a PROGRAM command: a fixed hex prefix, then the start, stop and CRC words of the program
/// image, a zero word, the same three words for the FPGA image, another zero word, flags, and a
/// closing A5 pair.
/// </summary>
private void update_network()
        {
            String command;
                // Each 32-bit value is written as four hex bytes, lowest byte first: startprg
                // 0x00012345 becomes "45230100".
                command = "PROGRAM=" +
 "000781000B0024" +
((startprg & 0x000000FF)).ToString("X2") +
((startprg & 0x0000FF00) >> 8).ToString("X2") +
((startprg & 0x00FF0000) >> 16).ToString("X2") +
((startprg & 0xFF000000) >> 24).ToString("X2") +
((stopprg & 0x000000FF)).ToString("X2") +
((stopprg & 0x0000FF00) >> 8).ToString("X2") +
((stopprg & 0x00FF0000) >> 16).ToString("X2") +
((stopprg & 0xFF000000) >> 24).ToString("X2") +
((crcprg & 0x000000FF)).ToString("X2") +
((crcprg & 0x0000FF00) >> 8).ToString("X2") +
((crcprg & 0x00FF0000) >> 16).ToString("X2") +
((crcprg & 0xFF000000) >> 24).ToString("X2") +
 "00000000" +
((startfpga & 0x000000FF)).ToString("X2") +
((startfpga & 0x0000FF00) >> 8).ToString("X2") +
((startfpga & 0x00FF0000) >> 16).ToString("X2") +
((startfpga & 0xFF000000) >> 24).ToString("X2") +
((stopfpga & 0x000000FF)).ToString("X2") +
((stopfpga & 0x0000FF00) >> 8).ToString("X2") +
((stopfpga & 0x00FF0000) >> 16).ToString("X2") +
((stopfpga & 0xFF000000) >> 24).ToString("X2") +
((crcfpga & 0x000000FF)).ToString("X2") +
((crcfpga & 0x0000FF00) >> 8).ToString("X2") +
((crcfpga & 0x00FF0000) >> 16).ToString("X2") +
((crcfpga & 0xFF000000) >> 24).ToString("X2") +
 "00000000" +
((flags & 0x000000FF)).ToString("X2") +
((flags & 0x0000FF00) >> 8).ToString("X2") +
((flags & 0x00FF0000) >> 16).ToString("X2") +
((flags & 0xFF000000) >> 24).ToString("X2") +
 
"A5";
            // The sector is erased before the command is sent. Only a reply containing O.K. leads
            // to waiting for the disconnect and reconnect and clearing boot_mode.
            cancella_settore(491776, 0);
            if (global_send_command(command,150).Contains("O.K."))
            {
                attesa_sconnessione_e_riconnessione();
                boot_mode = false;
            }
            
        }

        /// <summary>
        /// Fills the parameters form's Devices list from the bank*.bin files in the project's bin
        /// folder. Each suffix after "bank" is parsed and listed one higher, so bank0.bin shows as
        /// 1, and ALL is appended last. Sorting by path length puts bank9 before bank10. A suffix
        /// that is not a number ends the listing in the catch, which writes the message to the
        /// console and leaves ALL out.
        /// </summary>
        private void init_list_devices()
        {
            string infile;
            parameters.Devices.Items.Clear();
            try
            {
                var files = Directory
                    .GetFiles(parameters.projectnameBox.Text + "\\bin", "bank*.bin")
                    .OrderBy(f => f.Length);
                foreach (var f in files)
                {
                    infile = "";
                    infile = Path.GetFileNameWithoutExtension(f);
                    infile = (Convert.ToInt32(infile.Substring(4))+1).ToString();
                    parameters.Devices.Items.Add(Path.GetFileName(infile));
                }

                parameters.Devices.Items.Add("ALL");
            }
            catch (Exception ee)
            { System.Console.WriteLine(ee.Message);}
        }
        /// <summary>
        /// boot_mode is refreshed from test_boot before write_configuration runs.
        /// </summary>
        private void setup_device()
        {
            boot_mode = test_boot();
            write_configuration();

        }
        /// <summary>
        /// The selected device entry, a number or ALL, becomes the RBF file box text.
        /// </summary>
        private void Devices_SelectedIndexChanged(object sender, EventArgs e)
        {
            parameters.RBFfileBox.Text = parameters.Devices.Text;
        }

        /// <summary>
        /// Sets boot_mode and clears flags before write_program, which may read both.
        /// </summary>
        private void uPDATEFIRMWAREToolStripMenuItem_Click(object sender, EventArgs e)
        {

            visualizza_mainpanel();
            boot_mode = true;
            flags = 0x00000000;
                
            write_program();
        }

        private void gOTOBOOTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            go_to_boot();
        }

        
        private void bOOTVERSIONToolStripMenuItem_Click(object sender, EventArgs e)
        {
            visualizza_mainpanel();
            read_boot_version();
        }

        private void uPDATEHARDWAREToolStripMenuItem_Click(object sender, EventArgs e)
        {
            visualizza_mainpanel();
            boot_mode = true;
            flags = 0x00000000;
            write_fpga();
        }


        private void gOTOAPPLICATIONToolStripMenuItem_Click(object sender, EventArgs e)
        {
            visualizza_mainpanel();
            go_to_app();
        }

        private void rEADSTATUSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            visualizza_mainpanel();
            read_status();
        }

        /// <summary>
        /// Runs the checked steps in order: FPGA, then program, then network update, each preceded
        /// by a tone. A non-zero result from write_fpga or write_program skips the later steps. An
        /// unchecked step leaves err unchanged, so with hardware unchecked err stays 0 and the
        /// program step still runs. update_network uses the flags cleared here.
        /// </summary>
        private void uPDATEALLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int err = 0;
            contatore_errori = 0;
            visualizza_mainpanel();
            boot_mode = false;
            flags = 0x00000000;

                if (parameters.chkhardware.Checked)
                {
                    suona(500, 300);
                    err = write_fpga();
                }
                if (err == 0)
                {
                    if (parameters.chksoftware.Checked)
                    {
                        suona(500, 300);
                        err = write_program();
                    }

                    if (err == 0)
                    {
                        if (parameters.chksalva.Checked)
                        {
                            suona(500, 300);
                            update_network();
                        }
                    }
                }
        }

        private void sETUPNETWORKDEVICEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            visualizza_mainpanel();
            setup_device();
        }

        private void rEADADDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parameters.Show();
        }

        /// <summary>
        /// Shows the connection form with only the IP address and port fields for LAN, or only the
        /// serial port list otherwise, then reloads the available port names.
        /// </summary>
        private void showConnectionParameterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            connection.Show();
            connection.Activate();
            if (connection.onLAN.Checked)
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
            load_serials_port();
        }

        /// <summary>
        /// obbligato is set before redrawing. The sample graph is redrawn when it is the one on
        /// show; otherwise the device graph is.
        /// </summary>
        private void showLoop1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            obbligato = true;
            showloop = 1;
            if (grafocampione) prova_graph();
            else mostra_grafo_2();
        }

        private void showLoop2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            obbligato = true;
            showloop = 2;
            if (grafocampione) prova_graph();
            else mostra_grafo_2();
        }

        private void testGraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            abilita_grafo();
            prova_graph();
        }

        private void setPRGParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            parameters.Show();
            parameters.Activate();
        }

        /// <summary>
        /// Toggles the check mark and redraws the sample graph, which prompts for the device count
        /// again. Then all NUM_DEV_MAX status buttons are shown or hidden to match.
        /// </summary>
        private void visualizzaBottoniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (visualizzaBottoniToolStripMenuItem.Checked)
                visualizzaBottoniToolStripMenuItem.Checked = false;
            else
                visualizzaBottoniToolStripMenuItem.Checked = true;

            abilita_grafo();
           prova_graph();
           
            int i;
            for (i = 0; i < NUM_DEV_MAX; ++i)
            {
                button_status[i].Visible = visualizzaBottoniToolStripMenuItem.Checked;
            }
        }

        private void serialPort1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {

        }

        /// <summary>
        /// Selects the loop and reads the diagnostics again, so the graph is rebuilt from a fresh
        /// reply.
        /// </summary>
        private void show_loop(int loop)
        {
            showloop = loop;
            abilita_grafo();
            pulisci_diag_precedente();
            leggi_e_mostra_diagnostica();
        }

        private void sHOWLOOP1ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            show_loop(1);
        }

        private void sHOWLOOP2ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            show_loop(2);
        }

        /// <summary>
        /// Toggling here changes the connection form's continuous box, which timer2_Tick reads on
        /// its next tick.
        /// </summary>
        private void eNABLELOOPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (eNABLELOOPToolStripMenuItem.Checked)
                eNABLELOOPToolStripMenuItem.Checked = false;
            else
                eNABLELOOPToolStripMenuItem.Checked = true;

            connection.continous.Checked = eNABLELOOPToolStripMenuItem.Checked;
        }
        /// <summary>
        /// Sends COM=QUAL? and, when the table is visible, replaces column 15 of each row
        /// containing "Device connected" with the reply followed by that text. The last row is
        /// skipped. The whole cell is replaced, so a second call does not stack replies.
        /// </summary>
        private void aggiungi_test_qualita()
        {
            string cc;
            int ii;
            cc = invia_comando_e_ritorna_stringa("COM=QUAL?", 1000, 30, true, false);
            if (Griglia.Visible)
            {
                for (ii = 0; ii < Griglia.Rows.Count - 1; ++ii)
                    if (Griglia.Rows[ii].Cells[15].Value.ToString().Contains("Device connected"))
                        Griglia.Rows[ii].Cells[15].Value = cc + "... Device connected";

            }
        }
        /// <summary>
        /// showgraph is cleared and obbligato set before the diagnostic read that draws the result.
        /// </summary>
        private void show_table()
        {
            Griglia.Visible = true;
            visualizza_panelgrafo();
            pulisci_diag_precedente();
            showgraph = false;
            obbligato = true;
            leggi_e_mostra_diagnostica();
        }
        private void sHOWTABLEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            show_table();


        }
#region GAMBE
        /// <summary>
        /// Updates the connected device: boot mode, the optional FPGA image, the program, then back
        /// to the application. Each later step runs only while error_seriale stays false. Over LAN,
        /// an extra suona call with 2000 follows the boot command.
        /// </summary>
        private void uPDATEFIRMWAREForTheConnectedDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            contatore_errori = 0;
            visualizza_mainpanel();
            error_seriale = false;
            go_to_boot();
            suona(500, 500);
            if (connection.onLAN.Checked) suona(500, 2000);
            if (!error_seriale)
            {
                if (parameters.chkhardware.Checked)
                {
                    write_fpga();
                    suona(500, 500);
                }
                if (!error_seriale)
                {
                    write_program();
                    suona(500, 500);
                    if (!error_seriale)
                        go_to_app();
                }
            }
        }
#endregion

        /// <summary>
        /// flags is set to 3 instead of the 0 used by the other update paths before the PROGRAM
        /// command is built.
        /// </summary>
        private void uPDATENETCOMMANDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            flags = 0x00000003;
            update_network(); 
        }

        /// <summary>
        /// Modbus CRC-16: start at 0xFFFF, XOR in each byte, then for each of its 8 bits shift
        /// right and XOR 0xA001 when the bit shifted out was 1. For 01 03 00 00 00 01 the result is
        /// 0x0A84, which the read functions in modbuscall store low byte first (84, 0A). numbytes
        /// is a byte, so at most 255 bytes are covered.
        /// </summary>
        private ushort modbusCRC(byte[] p1, byte numbytes)
        {
            ushort crc = 0xffff;
            ushort polynomial = 0xA001;
            ushort i;
            ushort k;
            byte bbb;
            ushort parity;

            for (i = 0; i < numbytes; ++i)
            {
                bbb = p1[i];
                crc = (ushort)(crc ^ bbb);
                for (k = 0; k < 8; ++k)
                {
                    parity = (ushort)(crc % 2);
                    crc = (ushort)(crc >> 1);

                    if (parity == 1)
                    {
                        crc = (ushort)(crc ^ polynomial);
                    }
                }
            }
            return crc;
        }

        /// <summary>
        /// Sends a binary frame on the shared serial port. If the port is closed, it is configured
        /// for 8 data bits, no parity, one stop bit, no handshake and 500 ms timeouts, then opened,
        /// followed by a 3-second pause. Pending input is drained first so older bytes are not
        /// taken as the reply.
        /// </summary>
        private void invia_su_seriale_byte(string porta, string baud, Byte[] data,int numbytes)
        {
            int ss = 0;
            Byte[] readBuffer = new Byte[400];
            // error_seriale stays true unless the whole sequence completes; any exception closes
            // the port and clears dati_pronti.
            error_seriale = true;
            try
            {
                if (connection.serialPort1.IsOpen)
                {
                    if (ss == 1)
                        connection.serialPort1.Close();
                }
                if (!connection.serialPort1.IsOpen)
                {
                    if (porta != "")
                        connection.serialPort1.PortName = porta;
                    connection.serialPort1.ReadTimeout = 500;
                    connection.serialPort1.WriteTimeout = 500;
                    connection.serialPort1.BaudRate = Convert.ToInt32(baud);
                    connection.serialPort1.Handshake = Handshake.None;
                    connection.serialPort1.Parity = Parity.None;
                    connection.serialPort1.DataBits = 8;
                    connection.serialPort1.StopBits = StopBits.One;
                    connection.serialPort1.Open();
                    if (ss == 0)
                        System.Threading.Thread.Sleep(3000);
                }
                if (connection.serialPort1.BytesToRead > 0)
                    connection.serialPort1.Read(readBuffer, 0, connection.serialPort1.BytesToRead);
                connection.serialPort1.Write(data, 0, numbytes);
                // After 100 ms, whatever has arrived is copied into dev_info. If nothing has
                // arrived, dati_pronti keeps its earlier value.
                System.Threading.Thread.Sleep(100);
                this.Refresh();
                if (connection.serialPort1.BytesToRead > 0)    
                {
                    connection.serialPort1.Read(readBuffer, 0, connection.serialPort1.BytesToRead);

                    dev_info.riempidabuffer(readBuffer);
                    dev_info.dati_pronti = true;
                }
                error_seriale = false;
            }
            catch 
            {
                connection.serialPort1.Close();
                dev_info.dati_pronti = false;
                error_seriale = true;
                Thread.Sleep(100);
            }
        }

        private void load_serials_port()
        {
            connection.serialport.Items.Clear();
            connection.serialport.Items.AddRange(SerialPort.GetPortNames());
        }

        /// <summary>
        /// Text variant of the serial send. It opens the port the same way but without the pause,
        /// optionally discards pending input, writes the string and reads nothing back. It has no
        /// catch, so exceptions reach the caller with error_seriale still true.
        /// </summary>
        private void invia_su_seriale(string porta, string baud, string testo, bool pulisci)
        {
            error_seriale = true;
            if (!connection.serialPort1.IsOpen)
            {
                if (porta != "")
                    connection.serialPort1.PortName = porta;
                connection.serialPort1.ReadTimeout = 500;
                connection.serialPort1.WriteTimeout = 500;
                connection.serialPort1.BaudRate = Convert.ToInt32(baud);
                connection.serialPort1.Handshake = Handshake.None;
                connection.serialPort1.Parity = Parity.None;
                connection.serialPort1.DataBits = 8;
                connection.serialPort1.StopBits = StopBits.One;
                connection.serialPort1.Open();
            }
            if (pulisci)
                connection.serialPort1.DiscardInBuffer();
            connection.serialPort1.Write(testo);
            error_seriale = false;
        }

        /// <summary>
        /// Sends one datagram to the given address on the port from the connection form and waits
        /// up to 1 second for one reply. Up to 400 bytes of the reply are copied into dev_info. A
        /// timeout, a bad port text or any other error leaves dati_pronti false, and the client is
        /// closed on both paths.
        /// </summary>
        private void sendpacchettoudp(string ipaddress, Byte[] data, int numbytes)
        {
            Byte[] readBuffer = new Byte[400];
            UdpClient udpClient = new UdpClient();
            dev_info.dati_pronti = false;
            try
            {
                udpClient.Client.ReceiveTimeout = 1000;
                udpClient.Connect(ipaddress, Convert.ToInt32(connection.portip.Text));
                udpClient.Send(data, numbytes);
                System.Net.IPEndPoint remoto = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                Byte[] receiveBytes = udpClient.Receive(ref remoto);
                Array.Copy(receiveBytes, readBuffer, Math.Min(receiveBytes.Length, readBuffer.Length));
                dev_info.riempidabuffer(readBuffer);
                dev_info.dati_pronti = true;
            }
            catch
            {
                dev_info.dati_pronti = false;
            }
            udpClient.Close();
        }

        /// <summary>
        /// Builds a Modbus request in a 200-byte buffer: address, function, big-endian start
        /// address and count, then a function-specific tail and CRC. It sends the request by UDP
        /// when onLAN is checked and by serial otherwise. Functions 1 to 4 and 0x11 send 8 bytes
        /// and function 5 sends 7. Every other function is framed as a multi-register write.
        /// </summary>
        private void modbuscall(Byte address, Byte function, ushort startaddress, ushort numdati , Byte[] puntadati)
        {
            int i,xx;
            xx = 0;
            Byte[] data = new byte[200];

                data[0] = address;

                data[1] = function;

                // Big-endian split: a start address of 0x0210 gives data[2] = 0x02 and data[3] =
                // 0x10.
                data[2] = (Byte)(startaddress >> 8);
                data[3] = (Byte)(startaddress & 255);
                data[4] = (Byte)(numdati >> 8);
                data[5] = (Byte)(numdati & 255);
            switch (function)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 0X11:
                    xx = modbusCRC(data, 6);
                    data[7] = (byte)(xx >> 8);
                    data[6] = (byte)(xx & 255);
                    if (connection.onLAN.Checked)
                    {
                        sendpacchettoudp(connection.addressip.Text, data, 8);
                    }
                    else
                    {
                        invia_su_seriale_byte(connection.serialport.Text, connection.serial_speed.Text, data, 8);
                    }
                    break;
                case 5:
                    // The single value byte from puntadati[0] takes the place of the count's high
                    // byte, and the CRC covers the first 5 bytes.
                    data[4] = puntadati[0];

                    xx = modbusCRC(data, 5);
                    data[5] = (byte)(xx >> 8);
                    data[6] = (byte)(xx & 255);
                    if (connection.onLAN.Checked)
                    {
                        sendpacchettoudp(connection.addressip.Text, data, 7);
                    }
                    else
                    {
                        invia_su_seriale_byte(connection.serialport.Text, connection.serial_speed.Text, data, 7);
                    }
                    break;
                default:
                    // Byte count, then numdati register pairs copied from puntadati, which must
                    // hold 2 * numdati bytes. Example: numdati 8 gives a count of 16 at data[6],
                    // registers in data[7..22], CRC over 23 bytes in data[23] and data[24], and 25
                    // bytes sent. The 200-byte buffer fits at most 95 registers.
                    data[6] = (Byte)(numdati * 2);
                    if (numdati > 0)
                    {
                        for (i = 0; i < numdati; ++i)
                        {
                            data[7 + 2 * i] = puntadati[2 * i];
                            data[7 + 2 * i + 1] = puntadati[2 * i + 1];
                        }
                    }
                    xx = modbusCRC(data, (byte)(7 + numdati * 2));
                    data[8 + numdati * 2] = (byte)(xx >> 8);
                    data[7 + numdati * 2] = (byte)(xx & 255);
                    if (connection.onLAN.Checked)
                    {
                        sendpacchettoudp(connection.addressip.Text, data, numdati * 2 + 9);
                    }
                    else
                    {
                        invia_su_seriale_byte(connection.serialport.Text, connection.serial_speed.Text, data, numdati * 2 + 9);
                    }
                    break;
            }
        }


        /// <summary>
        /// Writes 8 zero registers with function 0x10 to unit 247, starting at index * 128 + 16, so
        /// index 2 starts at 272. The status text reads DONE when dev_info has a reply ready and
        /// SENT otherwise.
        /// </summary>
        private void modbus_esegui_reset(ushort index, bool display)
        {
            Byte[] buffer = new byte[200];
            int i;
            for (i = 0; i < 200; i++) buffer[i] = 0;
            modbuscall(247, 0x10, (ushort)((index * 128) + 16), 8, buffer);
            riassunto = "";
            if (dev_info.dati_pronti)
            {
                testo_da_mostrare.Text = "RESET DONE";
            }
            else
            {
                testo_da_mostrare.Text = "RESET SENT";
            }
        }

        /// <summary>
        /// Relay text 1 to 4 becomes an offset of 0 to 3 added to index * 128 + 16, and any other
        /// text gives offset 0. Function 5 then sends 0xFF when the box is checked and 0x00
        /// otherwise. Example: index 1 with relay 3 gives 128 + 16 + 2 = 146.
        /// </summary>
        private void modbus_esegui_relay(ushort index, bool display)
        {
            Byte[] buffer;
            ushort numero;
            buffer = new byte[200];
            numero = 0;
            if (connection.textBox_relay.Text == "1")
                numero = 0x00;
            if (connection.textBox_relay.Text == "2")
                numero = 0x01;
            if (connection.textBox_relay.Text == "3")
                numero = 0x02;
            if (connection.textBox_relay.Text == "4")
                numero = 0x03;
            if (connection.checkBoxrelay.Checked)
                buffer[0] = 0xFF;
            else
                buffer[0] = 0x00;

            modbuscall(247, 0x05, (ushort)((index * 128) + 16 + numero), 1, buffer);
            riassunto = "";
            if (dev_info.dati_pronti)
            {
                testo_da_mostrare.Text="RELAY DONE";
            }
            else
            {
                testo_da_mostrare.Text =  "RELAY SENT";

            }
        }

        /// <summary>
        /// Right-aligns a number in eight characters by adding leading spaces by digit count: 42
        /// becomes six spaces followed by 42, and 0 becomes seven spaces followed by 0. Values of
        /// 100000000 or more go through D8, which keeps every digit, so they come out longer than
        /// eight characters.
        /// </summary>
        private string myformat(uint num)
        {
            string s="";
            if (num > 9999999)
            {
                s = num.ToString("D8");
            }
            else
        if (num > 999999)
            {
                s = " " + num.ToString("D7");
            }
            else
            if (num > 99999)
            {
                s = "  " + num.ToString("D6");
            }
            else
            if (num > 9999)
            {
                s = "   " + num.ToString("D5");
            }
            else
            if (num > 999)
            {
                s = "    " + num.ToString("D4");
            }
            else
            if (num > 99)
            {
                s = "     " + num.ToString("D3");
            }
            else
            if (num > 9)
            {
                s = "      " + num.ToString("D2");
            }
            else
            {
                s = "       " + num.ToString("D1"); 
            }
            return s;
        }
   }
};
