using System;
using System.Windows.Forms;

namespace B179_TEST
{
	/// <summary>
	/// Finestra secondaria: chiuderla la nasconde, la finestra principale la mostra di nuovo.
	/// </summary>
	public class finestra : Form
	{
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason != CloseReason.UserClosing) return;
			e.Cancel = true;
			Hide();
		}
	}
}
