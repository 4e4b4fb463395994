/*
 * Draws the chains of devices recorded in diag_all onto formGraphics and moves the per-device
 * button_status controls over the drawn nodes. Fewer than 20 devices are laid out on a circle, and
 * more go in serpentine rows. imposta_graph is the entry point: it counts present devices and
 * walks the source_pkt0 and source_pkt1 links from name_del_connesso into bufferpresenze_ordinate0
 * and bufferpresenze_ordinate1. It then calls prova_graph, and both layouts read those ordered
 * buffers, so the walk must come first. ret_color and ret_size turn the layouts' small color codes
 * into pen settings, and ShowInputDialog is a separate modal integer prompt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Management;

namespace B179_TEST
{
	public partial class B179_TEST : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Rebuilds the ordered device lists, redraws the graph and resets the buttons. It returns
		/// early, with the grid already hidden and the buttons untouched, when no device passes the
		/// presence test.
		/// </summary>
		public void imposta_graph()
		{
			int i,c,n;
			int num_dev = 0;
			int loopb=0;

			
			Griglia.Visible = false;
			
			
			for (i=0; i<NUM_DEV_MAX; i++)
				bufferpresenze[i] = 0;
			
			// A device counts as present when its presenze counter is at least 10 and its diag
			// entry's name equals its own index. Matching indexes are packed to the front of
			// bufferpresenze, and num_dev ends as their count.
			for (i=0; i<NUM_DEV_MAX; i++)
			{
				if ((diag_all.presenze[i] >= 10) && (diag_all.diag[i].name == i))
				{
					bufferpresenze[num_dev++] = (byte) i;
				}
			}
			
			
			loopb = num_dev;
			
			if (loopb == 0)
				return;
			
			
			// Walks the first chain from the connected device, storing each visited name and then
			// following that entry's source_pkt0. It stops when a name is zero or negative, or
			// when loopb names are stored. Example: connected 5, diag[5].source_pkt0 = 3,
			// diag[3].source_pkt0 = 0 gives ordinate0 = {5, 3} and c = 2.
			n = name_del_connesso;
			
			c = 0;
			// If name_del_connesso is not positive, nothing is stored and the while test fails at
			// once, so the count is 0. The loopb cap also ends a chain whose links lead back round
			// to an earlier device.
			do
			{
				if (n > 0)
				{
					bufferpresenze_ordinate0[c++] = (byte) n;
					n = diag_all.diag[n].source_pkt0;
				}
			}
			while ((c < loopb) && (n > 0));
			
			trovati_su_loop_1 = c;
			
			// Same walk along source_pkt1, filling bufferpresenze_ordinate1 and trovati_su_loop_2.
			n = name_del_connesso;
			
			c = 0;
			do
			{
				if (n > 0)
				{
					bufferpresenze_ordinate1[c++] = (byte) n;
					n = diag_all.diag[n].source_pkt1;
				}
			}
			while ((c < loopb) && (n > 0));
			
			trovati_su_loop_2 = c;
			
			
			// The presence scan is repeated with the same test, rebuilding bufferpresenze and
			// loopb before drawing.
			for (i=0; i<NUM_DEV_MAX; i++)
				bufferpresenze[i] = 0;
			
			num_dev = 0;
			
			for (i=0; i<NUM_DEV_MAX; i++)
			{
				if ((diag_all.presenze[i] >= 10) && (diag_all.diag[i].name == i))
				{
					bufferpresenze[num_dev++] = (byte) i;
				}
			}
			
			
			loopb = num_dev;
			
			if (loopb == 0)
				return;
			
			// showloop 1 draws with only loop2 set, 2 with only loop1, and 3 with both. Any other
			// value skips drawing but still updates the buttons below.
			if (showloop == 1)
				prova_graph(loopb, false, true);
			if (showloop == 2)
				prova_graph(loopb, true, false);
			if (showloop == 3)
				prova_graph(loopb, true, true);
			
			
			// Every button is hidden first. Present devices are enabled with red text, and absent
			// ones are disabled and moved to the origin. mostra_colori then decides which buttons
			// become visible.
			for (n=0; n < NUM_DEV_MAX; n++)
			{
				if (diag_all.presenze[n] != 0)
				{	
					button_status[n].Visible = false;
					button_status[n].Enabled = true;
					button_status[n].ForeColor = Color.Red;
				}
				
				else
				{
					button_status[n].Visible = false;
					button_status[n].Enabled = false;
					
					button_status[n].Left = 0;
					button_status[n].Top = 0;
				}
			}
			
			mostra_colori();
		}

		
		/// <summary>
		/// A button is shown only when the menu option is checked and its device has a nonzero
		/// presenze count.
		/// </summary>
		private void mostra_colori()
		{
			for (int i=0; i<NUM_DEV_MAX; i++)
				button_status[i].Visible = visualizzaBottoniToolStripMenuItem.Checked && (diag_all.presenze[i] != 0);
		}
		
		/// <summary>
		/// Hides all NUM_DEV_MAX buttons regardless of the menu option.
		/// </summary>
		private void nascondi_colori()
		{
			for (int i=0; i<NUM_DEV_MAX; i++)
				button_status[i].Visible = false;
		}
		
		/// <summary>
		/// Maps codes 0 to 15 to fixed colors, and any other value falls back to Black like code 0.
		/// The circle layout uses 1 (White), 3 (Green, which is 1 with bit 2 set) and 8 (Magenta).
		/// The row layout uses 0, 2 (Yellow) and 4 (Blue).
		/// </summary>
		public Color ret_color(byte colore)
		{
			Color ret;
			
			
			if (colore == 0)
			{
				ret = Color.Black;
			}
			
			else
			if (colore == 1)
			{
				ret = Color.White;
			}
			
			else
			if (colore == 2)
			{
				ret = Color.Yellow;
				
			}
			
			else
			if (colore == 3)
			{
				ret = Color.Green;
				
			}
			
			else
			if (colore == 4)
			{
				ret = Color.Blue;
				
			}
			
			else
			if (colore == 5)
			{
				ret = Color.Lime;
				
			}
			
			else
			if (colore == 6)
			{
				ret = Color.LimeGreen;
			

			}
			
			else
			if (colore == 7)
			{
				ret = Color.Linen;
				
			}
			
			else
			if (colore == 8)
			{
				ret = Color.Magenta;
				
			}
			
			else
			if (colore == 9)
			{
				ret = Color.Maroon;
				
			}
			
			else
			if (colore == 10)
			{
				ret = Color.MistyRose;
				
			}
			
			else
			if (colore == 11)
			{
				ret = Color.Olive;
				
			}
			
			else
			if (colore == 12)
			{
				ret = Color.Aqua;
				
			}
			
			else
			if (colore == 13)
			{
				ret = Color.Azure;
				
			}
			
			else
			if (colore == 14)
			{
				ret = Color.Beige;
				
			}
			
			else
			if (colore == 15)
			{
				ret = Color.Violet;
				
			}
			
			else
			{
				ret = Color.Black;
			}
			
			
			
			return ret;
		}
		
		
		/// <summary>
		/// Pen width for a color code; every code gives 4.
		/// </summary>
		public int ret_size(byte colore)
		{
			return 4;
		}


		/// <summary>
		/// Shows a modal prompt titled with input, prefilled with 50, and returns the typed number.
		/// Cancelling or closing the box returns 0, the same as a typed 0. Text that is not a whole
		/// number in Int16 range (-32768 to 32767) makes the conversion throw, and the method
		/// returns 100.
		/// </summary>
		int ShowInputDialog(string input)
		{
			System.Drawing.Size size = new System.Drawing.Size(280,100);
			
			
			Form inputBox = new Form();
			
			inputBox.FormBorderStyle = FormBorderStyle.FixedDialog;
			
			inputBox.ClientSize = size;
			
			inputBox.Text = input;
			
			System.Windows.Forms.TextBox textBox = new TextBox();
			
			textBox.Size = new System.Drawing.Size(size.Width - 10, 23);
			
			textBox.Location = new System.Drawing.Point(5, 5);
			
			textBox.Text = "50";
			
			inputBox.Controls.Add(textBox);
			
			
			Button okButton = new Button();
			
			okButton.DialogResult = DialogResult.OK;
			
			okButton.Name = "okButton";
			
			okButton.Size = new System.Drawing.Size(75, 23);
			
			okButton.Text = "&OK";
			
			// On the 280-wide client area, OK sits at x 120 and Cancel at x 200.
			okButton.Location = new System.Drawing.Point(size.Width - 80 - 80, 39);
			
			
			inputBox.Controls.Add(okButton);
			
			
			Button cancelButton = new Button();
			
			cancelButton.DialogResult = DialogResult.Cancel;
			
			cancelButton.Name = "cancelButton";
			
			cancelButton.Size = new System.Drawing.Size(75, 23);
			
			cancelButton.Text = "&Cancel";
			
			cancelButton.Location = new System.Drawing.Point(size.Width - 80, 39);
			
			
			inputBox.Controls.Add(cancelButton);
			
			
			// These properties make Enter press OK and Escape press Cancel.
			inputBox.AcceptButton = okButton;
			
			inputBox.CancelButton = cancelButton;
			
			
			
			// The using block disposes the form and its controls when the block ends. textBox.Text
			// is read before that happens.
			using (inputBox)
			{
				if (inputBox.ShowDialog() != DialogResult.OK)
					return 0;
				
				try
				{
					return Convert.ToInt16(textBox.Text);
				}
				catch
				{
					return 100;
				}
			}
		}
		
		
		
		/// <summary>
		/// Chooses the layout by device count: below 20 the circle, otherwise rows.
		/// </summary>
		public void prova_graph(int num_dev, bool loop1, bool loop2)
		{
			
			if (num_dev < 20)
				prova_graph_cerchio(num_dev, loop1, loop2);
			
			else
				prova_graph_riga(num_dev, loop1, loop2);
		}
		
		
		
		/// <summary>
		/// Places num_dev nodes evenly on a circle and draws each chain as arcs between
		/// neighbouring nodes. Loop 1 (ordinate0) goes on an inner ring and loop 2 (ordinate1) on
		/// an outer ring. Indexes 0 to num_dev-1 of both ordered buffers are read, so imposta_graph
		/// must fill them first.
		/// </summary>
		public void prova_graph_cerchio(int num_dev, bool loop1, bool loop2)
		{
			
			
			int i, c1, c2, yy;
			System.Drawing.Pen pen;
			
			
			grafocampione = true;
			
			formGraphics.Clear(Color.FromArgb(40,40,40));
			
			
			
			byte color;
			
			
			
			
			
			System.Drawing.Point[] p1 = new System.Drawing.Point[1024];
			
			int[] dev0 = new int[1024];
			int[] dev0b = new int[1024];
			
			int[] prec = new int[1024];
			int[] prec_b = new int[1024];
			
			int[] succ = new int[1024];
			int[] succ_b = new int[1024];
			
			
			int[] x = new int[1024];
			int[] y = new int[1024];
			
			
			// The radius is half the panel's smaller side minus 50, used for both axes so the
			// shape is a circle. Example: a 600x500 panel gives c1 250 and c2 200, and both become
			// 200.
			c1 = (panelgrafo.Width / 2) - 50;
			c2 = (panelgrafo.Height / 2) - 50;
			
			
			if (c1 < c2)
				c2 = c1;
			else
				c1 = c2;
			
			
			
			// stx and yy are the top-left corner of the circle's bounding square, measured from
			// the form's own Width and Height.
			int stx = this.Width / 2 - c1;
			yy = this.Height / 2 - c2;
			
			
			
			for (i=0; i<1024; i++)
			{
				succ[i] = 0;
				succ_b[i] = 0;
				prec_b[i] = 0;
				prec[i] = 0;
			}
			
			
			
			// Node i sits at 360/num_dev * i degrees, going clockwise from the right because
			// screen y grows downward. Example: num_dev 4 and radius 200 put node 1 at 90 degrees,
			// with x = stx+200 and y = yy+400, the bottom of the circle.
			for (i=0; i<num_dev; i++)
			{
				x[i] = (stx+c1) + (int) (c1 * Math.Cos((float)((2.0*Math.PI/num_dev)*i)));
				y[i] = (yy+c2) + (int) (c2 * Math.Sin((float)((2.0*Math.PI/num_dev)*i)));
				
				p1[i] = new System.Drawing.Point(x[i],y[i]);
				
				// succ and prec hold the neighbouring device numbers on the chain and wrap round,
				// so the last node's successor is the first node.
				dev0[i] = diag_all.diag[bufferpresenze_ordinate0[i]].name;
				
				if (i < num_dev-1)
					succ[i] = bufferpresenze_ordinate0[i+1];
				
				else
					succ[i] = bufferpresenze_ordinate0[0];
				
				
				if (i > 0)
					prec[i] = bufferpresenze_ordinate0[i-1];
				else
					prec[i] = bufferpresenze_ordinate0[num_dev-1];

				
				
				
				dev0b[i] = diag_all.diag[bufferpresenze_ordinate1[i]].name;
				
				
				if (i < num_dev-1)
					succ_b[i] = bufferpresenze_ordinate1[i+1];
				
				else
					succ_b[i] = bufferpresenze_ordinate1[0];
				
				
				if (i > 0)
					prec_b[i] = bufferpresenze_ordinate1[i-1];
				else
					prec_b[i] = bufferpresenze_ordinate1[num_dev-1];
				
					
			}
			
			
			// One pen is reused for every arc. Its width is 6, and its caps and color are set per
			// arc below.
			pen = new System.Drawing.Pen(Color.FromArgb(0,0,0),2);
			
			pen.Width = 6;
			
			
			
			if (loop1)
				formGraphics.DrawString("LOOP  2", button_status[dev0[0]].Font, new SolidBrush(Color.White), 3, 25+1);
			
			if (loop2)
				formGraphics.DrawString("LOOP  1", button_status[dev0b[1]].Font, new SolidBrush(Color.Magenta), 3, 51+1);
			
			
			
			
			// Each node gets its circle, its label and its button position, then one arc starting
			// at the node's own angle. The arc sweeps (360/num_dev)-2 degrees using integer
			// division, which leaves a gap before the next node. For num_dev 7, arcs start at
			// about 51.4*i and sweep 49 degrees.
			for (i=0; i<num_dev; i++)
			{
				if (loop1 && (!loop2))
				{			
					// A lone device with no source_pkt0 is still drawn, as a red node with no arc.
					if ((diag_all.diag[dev0[i]].source_pkt0 == 0) && (num_dev == 1))
					{
						formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
					}
					
					
					
					else
						if (diag_all.diag[dev0[i]].source_pkt0 != 0)
					{
						// In this mode, nodes with a zero source_pkt0 are not drawn. The ring is
						// red for the connected device, black for name 0 and white otherwise.
						if (dev0[i] == name_del_connesso)
							formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						else
							if (dev0[i] == 0)
						{
							formGraphics.DrawEllipse(new Pen(Color.Black,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						}
						
						else
							formGraphics.DrawEllipse(new Pen(Color.White,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						
						formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
						
						color = 1;
						
						
						
						
						
						
						
						
						
						
						// Moves the device's button so that its top-left corner matches the 40x40
						// circle around the node.
						button_status[bufferpresenze_ordinate0[i]].Left = x[i] - 20;
						
						button_status[bufferpresenze_ordinate0[i]].Top = y[i] - 20;
						
						// Caps are cleared for each arc and then set by the tests below. A start
						// arrow, at node i's end, appears when source_pkt0 names the next node. An
						// end arrow appears when it names the previous node, which also turns the
						// code into 3 (Green).
						pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						
						
						
						
						if (i < (num_dev-1))
						{
							if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[succ[i]].name)
							{
								pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							}
						}
						
						else
						{
							if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[bufferpresenze_ordinate0[0]].name)
							{
								pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							}
						}
						
						
						
						
						if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[prec[i]].name)
						{
							color |= 2;
							pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						}
						
						
						
						
						pen.Color = ret_color(color);
						
						// The inner ring's bounding square is the node circle's square shrunk by
						// 30 on every side.
						formGraphics.DrawArc(pen, stx+30, yy+30, (c1*2)-60, (c2*2)-60, (360f/num_dev) * i, (360/num_dev)-2);
						
					}
				}
				
				
				
				
				
				
				// Mirrors the block above for the second chain, using dev0b, source_pkt1, succ_b
				// and prec_b, with Magenta (code 8) arcs on the outer ring.
				if (loop2 && (!loop1))
				{
					if ((diag_all.diag[dev0[i]].source_pkt1 == 0) && (num_dev == 1))
					{
						formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						formGraphics.DrawString(dev0b[i].ToString(), button_status[dev0b[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
					}
					
					
					
					
					else
						if (diag_all.diag[dev0b[i]].source_pkt1 != 0)
					{
						if (dev0b[i] == name_del_connesso)
							formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						else
							if (dev0b[i] == 0)
						{
							formGraphics.DrawEllipse(new Pen(Color.Black,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						}
						
						else
							formGraphics.DrawEllipse(new Pen(Color.White,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						
						formGraphics.DrawString(dev0b[i].ToString(), button_status[dev0b[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
						
						color = 8;
						
						
						
						
						
						
						
						
						
						
						button_status[bufferpresenze_ordinate1[i]].Left = x[i] - 20;
						
						button_status[bufferpresenze_ordinate1[i]].Top = y[i] - 20;
						
						pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						
						
						
						
						if (i < (num_dev-1))
						{
							if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[succ_b[i]].name)
							{
								pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							}
						}
						
						else
						{
							if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[bufferpresenze_ordinate1[0]].name)
							{
								pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							}
						}
						
						
						
						
						
						if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[prec_b[i]].name)
						{
							pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						}
						
						
					
						
						pen.Color = ret_color(color);
						
						// The outer ring's bounding square grows by 30 on every side, and its arcs
						// start 2 degrees after the node's angle.
						formGraphics.DrawArc(pen, stx-30, yy-30, (c1*2)+60, (c2*2)+60, ((360f/num_dev) * i)+2, (360/num_dev)-2);
						
					}
				}
				
				
				
				
				// With both chains shown, one circle stands for position i on both lists. It is
				// red if either entry is the connected device, black if both are 0, gray if only
				// one is 0, and white otherwise. The label shows dev0b unless that is 0.
				if (loop1 && loop2)
				{
					if ((dev0[i] == name_del_connesso) || (dev0b[i] == name_del_connesso))
						formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
					
					else
						if ((dev0[i] == 0) && (dev0b[i] == 0))
					{
						formGraphics.DrawEllipse(new Pen(Color.Black,5), p1[i].X-20, p1[i].Y-20, 40, 40);
					}
					
					else
						if (dev0[i] == 0)
					{
						formGraphics.DrawEllipse(new Pen(Color.Gray,5), p1[i].X-20, p1[i].Y-20, 40, 40);
					}
					
					
					
					else
						if (dev0b[i] == 0)
					{
						formGraphics.DrawEllipse(new Pen(Color.Gray,5), p1[i].X-20, p1[i].Y-20, 40, 40);
					}
					
					
					else
						formGraphics.DrawEllipse(new Pen(Color.White,5), p1[i].X-20, p1[i].Y-20, 40, 40);
					
					
					
					
					if (dev0b[i] != 0)
					{
						formGraphics.DrawString(dev0b[i].ToString(), button_status[dev0b[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
						
						
						button_status[bufferpresenze_ordinate1[i]].Left = y[i] - 20;
						button_status[bufferpresenze_ordinate1[i]].Top = y[i] - 20;
					}
					
					else
					{
						formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
						
						button_status[bufferpresenze_ordinate1[i]].Left = x[i] - 20;
						button_status[bufferpresenze_ordinate1[i]].Top = x[i] - 20;
					}
					
					
					
					
					
					
					// Draws the inner loop-1 arc in White. The predecessor test runs last, so when
					// both neighbours match, the start arrow wins. The arc is drawn only when
					// source_pkt0 is nonzero.
					color = 1;
					
					
					
					if (i < (num_dev-1))
					{
						if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[succ[i]].name)
						{
							pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						}
					}
					
					else
					{
						if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[bufferpresenze_ordinate0[0]].name)
						{
							pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						}
					}
					
					
					
					
					if (diag_all.diag[dev0[i]].source_pkt0 == diag_all.diag[prec[i]].name)
					{
						pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					}
					
					
					
					
					
					if (diag_all.diag[dev0[i]].source_pkt0 != 0)
					{
						pen.Color = ret_color(color);
						
						
						formGraphics.DrawArc(pen, stx+30, yy+30, (c1*2)-60, (c2*2)-60, (360f/num_dev) * i, (360/num_dev)-2);
						
					}
					
					
					
					
					
					
					// Draws the outer loop-2 arc in Magenta. A match against succ_b is tested
					// last, so its start arrow overrides the earlier prec_b or wrap-around result.
					// The arc is drawn only when source_pkt1 is nonzero.
					color = 8;
					
					
					
					
					
					// Runs after the label branch above, so this is the button position that
					// remains for the node.
					button_status[bufferpresenze_ordinate1[i]].Left = x[i] - 20;
					
					button_status[bufferpresenze_ordinate1[i]].Top = y[i] - 20;
					
					if (i < (num_dev-1))
					{
						if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[prec_b[i]].name)
						{
							pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						}
					}
					
					else
					{
						if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[bufferpresenze_ordinate1[0]].name)
						{
							pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
							pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
						}
					}
					
					
					
					if (diag_all.diag[dev0b[i]].source_pkt1 == diag_all.diag[succ_b[i]].name)
					{
						pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					}
					
					
					
					
					
					if (diag_all.diag[dev0b[i]].source_pkt1 != 0)
					{
						pen.Color = ret_color(color);
						
						
						formGraphics.DrawArc(pen, stx-30, yy-30, (c1*2)+60, (c2*2)+60, ((360f/num_dev) * i)+2, (360/num_dev)-2);
						
					}
				}
				
				
				
				
				
				
				
			}
		}
		
		
		
		
		
		
		
		
		
		
		
		/// <summary>
		/// Lays nodes out in a serpentine grid. Loop 1 is drawn as segments on one side of each row
		/// and loop 2 on the opposite side. Circles, labels and button positions are drawn once, by
		/// whichever chain comes first. Each segment's drawing is wrapped so that an exception is
		/// caught and ignored, and the remaining segments are still drawn.
		/// </summary>
		public void prova_graph_riga(int num_dev, bool loop1, bool loop2)
		{
			
			
			int i;
			System.Drawing.Pen pen;
			
			
			bool one_time = true;
			
			
			formGraphics.Clear(Color.FromArgb(40,40,40));
			
			
			
			byte color;
			
			
			
			System.Drawing.Point[] p1 = new System.Drawing.Point[num_dev];
			
			int[] dev0 = new int[num_dev];
			
			int[] prec = new int[num_dev];
			
			int[] succ = new int[num_dev];
			
			int[] y = new int[num_dev];
			int[] x = new int[num_dev];
			
			int[] x_linea = new int[num_dev];
			int[] y_linea = new int[num_dev];
			
			int[] x_linea_b = new int[num_dev];
			int[] y_linea_b = new int[num_dev];
			
			
			// Nodes are 60 px apart after a 50 px margin. The panel must be at least 110 px wide
			// for this to be at least 1, because it is used as a divisor below.
			int dev_per_riga = (panelgrafo.Width - 50) / 60;
			
			
			
			
			// Rows are 80 px apart starting at y 100. Even rows run left to right from x 80 and
			// odd rows right to left, so consecutive nodes stay close at a row change. Example:
			// with 10 per row, node 13 is in row 1, column 3, giving x = (10-3-1)*60+80 = 440 and
			// y = 180.
			for (i=0; i<num_dev; i++)
			{
				y[i] = ((i / dev_per_riga) * 80) + 100;
				
				if ((i / dev_per_riga) % 2 == 0)
					x[i] = (((i % dev_per_riga) * 60) + 80);
				else
					x[i] = (((dev_per_riga - (i % dev_per_riga)-1) * 60) + 80);
				
				
				
				if ((i / dev_per_riga) % 2 == 0)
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
				
				
				
				p1[i] = new System.Drawing.Point(x[i],y[i]);
				
				dev0[i] = diag_all.diag[bufferpresenze_ordinate0[i]].name;
				
				
				succ[i] = dev0[i]+1;
				
				if (succ[i] > num_dev)
					succ[i] = 1;
				
				
				prec[i] = dev0[i]-1;
				
				if (prec[i] < 1)
					prec[i] = num_dev;
				
				
				
			}
			
			
			pen = new System.Drawing.Pen(Color.FromArgb(0,0,0),2);
			
			
			color = 0;
			
			if (loop1)
			{
				formGraphics.DrawString("LOOP  1", button_status[dev0[0]].Font, new SolidBrush(Color.White), 3, 25+1);
				
				
				for (i=0; i<num_dev; i++)
				{

					
					// Nodes are drawn only while one_time is true. It is cleared after the loop-1
					// pass, so a following loop-2 pass does not redraw them. The first node gets a
					// red ring.
					if (one_time)
					{
						if (i == 0)
							formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						else
							formGraphics.DrawEllipse(new Pen(Color.White,5), p1[i].X-20, p1[i].Y-20, 40, 40);


						formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
						
						
						button_status[bufferpresenze_ordinate0[i]].Left = x[i] - 20;
						button_status[bufferpresenze_ordinate0[i]].Top = y[i] - 20;
					}
					
					
					
					pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					
					
					pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					
					
					
					
					// Segment color depends on source_pkt1: Yellow if nonzero, Black if zero.
					// Every loop-1 segment gets an arrow at the next node's end.
					if (diag_all.diag[dev0[i]].source_pkt1 == 0)
					{
						color = 0;
						
						pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						
					}
					
					else
					{
						color = 2;
						
						pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
					}
					
					
					pen.Width = ret_size(color);
					
					pen.Color = ret_color(color);
					
					
					
					try
					{
						// The last node closes the chain back to the first. If the last row is
						// odd, running right to left, a line goes across to the first node's
						// column and a curve through x 20 climbs to node 0's line. Otherwise the
						// path steps 40 px right, 100 px down and back left, then curves up the
						// same way.
						if (i == (num_dev-1))
						{
							if (((i / dev_per_riga ) & 1) == 1)
							{
								formGraphics.DrawLine(pen, x_linea[i], y_linea[i], x_linea[0], y_linea[i]);
								
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea[0];
								trat[0].Y = y_linea[i];
								
								trat[1].X = 20;
								trat[1].Y = y_linea[i]-40;
								
								trat[2].X = 20;
								trat[2].Y = y_linea[0]+40;
								
								trat[3].X = x_linea[0];
								trat[3].Y = y_linea[0];
								
								formGraphics.DrawCurve(pen, trat);
							}
							
							
							
							
							else
							{
								formGraphics.DrawLine(pen, x_linea[num_dev-1], y_linea[num_dev-1], x_linea[num_dev-1]+40, y_linea[num_dev-1]);
								
								
								formGraphics.DrawLine(pen, x_linea[num_dev-1]+40, y_linea[num_dev-1], x_linea[num_dev-1]+40, y_linea[num_dev-1]+100);

								
								
								formGraphics.DrawLine(pen, x_linea[num_dev-1]+40, y_linea[num_dev-1]+100, x_linea[0], y_linea[num_dev-1]+100);
								
								
								
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea[0];
								trat[0].Y = y_linea[num_dev-1]+100;
								
								trat[1].X = 20;
								trat[1].Y = y_linea[num_dev-1]+100-40;
								
								trat[2].X = 20;
								trat[2].Y = y_linea[0]+40;
								
								trat[3].X = x_linea[0];
								trat[3].Y = y_linea[0];
								
								formGraphics.DrawCurve(pen, trat);
							}
						}
						
						
						
						
						
						else
						{
							// A straight line joins two line points in the same row, or when the
							// next point is less than 40 px lower or is higher. A bigger drop is
							// an even-to-odd row turn and is drawn as a curve through points 40 px
							// to the right. Example with 10 per row: nodes 9 and 10 both sit at x
							// 620 with line points at y 72 and 208, so the curve passes x 660.
							// Odd-to-even turns are only 24 px apart and stay straight.
							if (y_linea[i] == y_linea[i+1])
								formGraphics.DrawLine(pen, x_linea[i], y_linea[i], x_linea[i+1], y_linea[i+1]);
							
							else
								if ((y_linea[i+1]- y_linea[i]) < 40)
								formGraphics.DrawLine(pen, x_linea[i], y_linea[i], x_linea[i+1], y_linea[i+1]);
							
							else
							{
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea[i];
								trat[0].Y = y_linea[i];
								
								trat[1].X = x_linea[i]+40;
								trat[1].Y = y_linea[i]+20;
								
								trat[2].X = x_linea[i+1]+40;
								trat[2].Y = y_linea[i+1]-20;
								
								trat[3].X = x_linea[i+1];
								trat[3].Y = y_linea[i+1];
								
								formGraphics.DrawCurve(pen, trat);
							}
						}
					}
					
					catch
					{
						
					}
				}
				
				
				// Clearing the flag here makes the loop-2 pass skip the node drawing.
				one_time = false;
			}
			
			
			
			// Loop 2 runs on the opposite side and draws each segment from node i back to node
			// i-1, with the arrow at node i's end. Color is Blue when source_pkt0 is nonzero and
			// Black otherwise. The caption font comes from button index dev0[1], which exists when
			// prova_graph supplies at least 20 nodes.
			if (loop2)
			{
				formGraphics.DrawString("LOOP  2", button_status[dev0[1]].Font, new SolidBrush(Color.White), 3, 51+1);
				
				
				
				for (i=0; i<num_dev; i++)
				{

					
					if (one_time)
					{					
						if (i == 0)
							formGraphics.DrawEllipse(new Pen(Color.Red,5), p1[i].X-20, p1[i].Y-20, 40, 40);
						
						else
							formGraphics.DrawEllipse(new Pen(Color.White,5), p1[i].X-20, p1[i].Y-20, 40, 40);

						
						formGraphics.DrawString(dev0[i].ToString(), button_status[dev0[i]].Font, new SolidBrush (System.Drawing.Color.YellowGreen), p1[i].X-6, (float) p1[i].Y-6);
				
						
						button_status[bufferpresenze_ordinate0[i]].Left = x[i] - 20;
						button_status[bufferpresenze_ordinate0[i]].Top = y[i] - 20;
					}
					
					
					
					pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					
					
					pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
					
					
					
					
					if (diag_all.diag[dev0[i]].source_pkt0 == 0)
					{
						color = 0;
						
						pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
						
					}
					
					else
					{
						color = 4;
						
						pen.StartCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
					}
					
					
					pen.Width = ret_size(color);
					
					pen.Color = ret_color(color);
					
					
					
					try
					{
						// Node 0's segment closes the chain from the last node. For an odd last
						// row, a line runs to node 0's column and a curve through x 30 climbs to
						// node 0. For an even last row, the path drops 20 px, runs left, then
						// curves up.
						if (i == 0)
						{
							
							if ((((num_dev-1) / dev_per_riga) & 1) == 1)
							{
								
								formGraphics.DrawLine(pen, x_linea_b[num_dev-1], y_linea_b[num_dev-1], x_linea_b[0], y_linea_b[num_dev-1]);
								
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea_b[0];
								trat[0].Y = y_linea_b[num_dev-1];
								
								trat[1].X = 30;
								trat[1].Y = y_linea_b[num_dev-1]-30;
								
								trat[2].X = 30;
								trat[2].Y = y_linea_b[0]+30;
								
								trat[3].X = x_linea_b[0];
								trat[3].Y = y_linea_b[0];
								
								formGraphics.DrawCurve(pen, trat);
								
							}
							
							
							else
							{
								
								formGraphics.DrawLine(pen, x_linea_b[num_dev-1], y_linea_b[num_dev-1], x_linea_b[num_dev-1], y_linea_b[num_dev-1]+20);
								

								formGraphics.DrawLine(pen, x_linea_b[num_dev-1], y_linea_b[num_dev-1]+20, x_linea_b[0], y_linea_b[num_dev-1]+20);
								
								
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea_b[0];
								trat[0].Y = y_linea_b[num_dev-1]+20;
								
								trat[1].X = 30;
								trat[1].Y = y_linea_b[num_dev-1]-10;
								
								trat[2].X = 30;
								trat[2].Y = y_linea_b[0]+30;
								
								trat[3].X = x_linea_b[0];
								trat[3].Y = y_linea_b[0];
								
								formGraphics.DrawCurve(pen, trat);
							}
						}
						
						
						
						
						else
						{
							// Uses the same straight-or-curve choice as loop 1, but against the
							// previous node, with the curve bulging 40 px to the left. Example
							// with 10 per row: nodes 19 and 20 both sit at x 80 with line points
							// at y 152 and 288, so the curve passes x 40. Even-to-odd turns here
							// are 24 px apart and stay straight.
							if (y_linea_b[i] == y_linea_b[i-1])
								formGraphics.DrawLine(pen, x_linea_b[i], y_linea_b[i], x_linea_b[i-1], y_linea_b[i-1]);
							
							else
								if ((y_linea_b[i]- y_linea_b[i-1]) < 40)
								formGraphics.DrawLine(pen, x_linea_b[i], y_linea_b[i], x_linea_b[i-1], y_linea_b[i-1]);
							
							else
							{
								
								System.Drawing.Point[] trat = new System.Drawing.Point[4];
								
								trat[0].X = x_linea_b[i];
								trat[0].Y = y_linea_b[i];
								
								trat[1].X = x_linea_b[i]-40;
								trat[1].Y = y_linea_b[i]-20;
								
								trat[2].X = x_linea_b[i-1]-40;
								trat[2].Y = y_linea_b[i-1]+20;
								
								trat[3].X = x_linea_b[i-1];
								trat[3].Y = y_linea_b[i-1];
								
								formGraphics.DrawCurve(pen, trat);
							}
						}
						
					
					}
					
					catch
					{
						
					}
				}
				
				
				
				
				
				
				
			}
		}
		
		
		
		
	}
}
