// Test bench: the device stand-in in its namespace (stubs/device-net), a folder of its own
// for each test, and the real B179_TEST form reached as the user reaches it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace B179_TEST.Tests
{
	/// <summary>
	/// One instance is shared by every test in the "rete" collection, and xUnit disposes it after
	/// the last of them, so the script's "down" runs once per run rather than once per test.
	/// </summary>
	public class Rete : IDisposable
	{
		public static readonly string Radice = TrovaRadice();

		static string TrovaRadice()
		{
			string d = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(d, "stubs", "device-net"))) d = Path.GetDirectoryName(d.TrimEnd('/'));
			return d;
		}

		public static void Comando(string argomenti)
		{
			// The arguments are joined with a single space and not quoted, so a folder path
			// containing spaces reaches the script as several words. The call blocks until bash
			// exits, and a nonzero exit code fails the running test.
			Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Radice, "stubs", "device-net") + " " + argomenti) { UseShellExecute = false });
			p.WaitForExit();
			Assert.Equal(0, p.ExitCode);
		}

		public void Dispose()
		{
			Comando("down");
		}
	}

	[CollectionDefinition("rete")]
	public class ReteCollection : ICollectionFixture<Rete> { }

	[Collection("rete")]
	public abstract class Banco : IDisposable
	{
		public const string IP = "10.179.0.2";
		protected readonly string Cartella;
		protected global::B179_TEST.B179_TEST form;
		Timer modale, guardia;   // guardia closes a box that no test expects, so a broken job fails

		protected Banco()
		{
			Cartella = Path.Combine(Path.GetTempPath(), "b179test_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Cartella);
			// This is set before any form exists, so relative names such as config.CNY and
			// devices.csv resolve inside this test's folder.
			Environment.CurrentDirectory = Cartella;
			guardia = new Timer { Interval = 3000 };
			guardia.Tick += delegate
			{
				// This check is skipped while AlModale's timer runs, so the box a test is waiting
				// for is not closed first. WinForms timers tick inside a modal dialog's message
				// loop, which is how both timers reach a box during ShowDialog.
				if (modale != null && modale.Enabled) return;
				// ToList copies the list first, because closing a form changes
				// Application.OpenForms while it is being enumerated.
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList()) f.Close();
			};
			guardia.Start();
		}

		// Brings up the stand-in (fresh state) and opens the program connected to it over LAN.
		protected void Apri(string opzioni = "")
		{
			Stand_in(opzioni);
			form = new global::B179_TEST.B179_TEST();
			form.Show();
			Controllo<CheckBox>("connection", "onLAN").Checked = true;
			Controllo<TextBox>("connection", "addressip").Text = IP;
		}

		protected void Stand_in(string opzioni = "")
		{
			Rete.Comando("up --dir " + Cartella + " " + opzioni);
		}

		public void Dispose()
		{
			if (form != null) form.Dispose();
			if (modale != null) modale.Dispose();
			guardia.Dispose();
		}

		protected T Campo<T>(string nome)
		{
			return (T)Cerca(form.GetType(), nome).GetValue(form);
		}

		protected void Imposta(string nome, object valore)
		{
			Cerca(form.GetType(), nome).SetValue(form, valore);
		}

		static FieldInfo Cerca(Type t, string nome)
		{
			return t.GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		}

		protected T Controllo<T>(string finestra, string nome)
		{
			// This takes two hops: for ("connection", "onLAN") it reads the form's connection
			// field, then that object's onLAN field.
			object f = Campo<object>(finestra);
			return (T)Cerca(f.GetType(), nome).GetValue(f);
		}

		protected void Clic(string voce)
		{
			Campo<ToolStripMenuItem>(voce).PerformClick();
		}

		protected static void Evento(object controllo, string metodo, EventArgs e)
		{
			controllo.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(controllo, new object[] { e });
		}

		protected void Tasti(params Keys[] tasti)
		{
			foreach (Keys k in tasti) Evento(form, "OnKeyDown", new KeyEventArgs(k));
		}

		protected DataGridView Griglia { get { return Campo<DataGridView>("Griglia"); } }

		protected string Cella(int riga, int colonna)
		{
			object v = Griglia.Rows[riga].Cells[colonna].Value;
			return v == null ? null : v.ToString();
		}

		protected string Testo { get { return Campo<Label>("testo_da_mostrare").Text; } }

		// A modal box opened by the job: when it shows, 'azione' gets it and must close it.
		protected void AlModale(Action<Form> azione)
		{
			modale = new Timer { Interval = 100 };
			modale.Tick += delegate
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
				if (f == null) return;
				// The timer is stopped before azione runs, so it handles exactly one box. It must
				// be armed before the click that opens the box.
				modale.Stop();
				azione(f);
			};
			modale.Start();
		}

		protected string File_di(int n, string nome)
		{
			string p = Path.Combine(Cartella, nome);
			// Byte i is (i*7+n) cut to 8 bits, so for n = 600 the file starts 88, 95, 102, and
			// files of different lengths differ in content.
			File.WriteAllBytes(p, Enumerable.Range(0, n).Select(i => (byte)(i * 7 + n)).ToArray());
			return p;
		}

		protected byte[] Flash(int memoria, int indirizzo, int n)
		{
			byte[] m = File.ReadAllBytes(Path.Combine(Cartella, "flash" + memoria + ".bin"));
			return m.Skip(indirizzo).Take(n).ToArray();
		}
	}
}
