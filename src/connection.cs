using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class connection : Form
	{
		public connection()
		{
			InitializeComponent();
		}

		private void connection_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			Hide();
		}
	}
}
