/*
 * Empty parameters window, hidden rather than disposed when the user closes it.
 */
using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class parameters : finestra
	{
		public parameters()
		{
			InitializeComponent();
		}
	}
}
