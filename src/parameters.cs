using System;
using System.Windows.Forms;

namespace B179_TEST
{
	public partial class parameters : Form
	{
		public parameters()
		{
			InitializeComponent();
		}

		private void parameters_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			Hide();
		}
	}
}
