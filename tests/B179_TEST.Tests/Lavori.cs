// One test a job of ../shared/JOBS.md, each started as the user starts it.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace B179_TEST.Tests
{
	public class Lavori : Banco
	{
		[Fact]
		public void J04_show_table_lists_the_ring()
		{
			Apri();
			Clic("sHOWTABLEToolStripMenuItem");
			Assert.Equal(9, Griglia.RowCount);
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8", "-" }, Enumerable.Range(0, 9).Select(i => Cella(i, 0)));
			Assert.Equal("RS485", Cella(0, 1));
			Assert.Equal("1.2.3", Cella(0, 5));
			Assert.Equal("... Device connected", Cella(0, 15));
			Assert.Equal("", Cella(1, 15));
			Assert.Equal("TOT", Cella(8, 1));
		}
	}
}
