using System;
using System.Windows.Forms;

namespace Win_IPDT
{
	// The main window; its own features are not part of this code.
	public class Form1 : Form
	{
		public Form1()
		{
			Text = "IPDT " + GlobalVars.IPDT_LocalPatchVersion;
			FormClosed += Form1_FormClosed;
		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			Environment.Exit(0);
		}
	}
}
