/*
 * Empty connection window; a user close only hides it.
 */
using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class connection : finestra
	{
		public connection()
		{
			InitializeComponent();
		}
	}
}
