/*
 * The entry point reads configuration into GlobalVars before creating any form, so the forms can
 * rely on those values.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Win_IPDT
{
	public static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(StartForm());
		}

		// Loads ipdtconfig.xml and the server's patch version, then picks the first window.
		public static Form StartForm()
		{
			XmlDocument xdoc = new XmlDocument();
			xdoc.XmlResolver = null;
			// Resolved against the current working directory; a missing or malformed file throws
			// before any window opens.
			xdoc.Load(Directory.GetCurrentDirectory() + "\\" + "ipdtconfig.xml");
			XmlElement config = xdoc.DocumentElement;
			GlobalVars.ShowPatch_Installer = config.GetAttribute("ShowPatch_Installer");
			GlobalVars.IPDT_LocalPatchVersion = config.GetAttribute("IPDT_LocalPatchVersion");
			GlobalVars.PatchPath = config.GetAttribute("PatchPath");
			try
			{
				// PatchPath is joined directly, so it needs a trailing separator.
				GlobalVars.IPDT_WebPatchVersion = new WebClient().DownloadString(GlobalVars.PatchPath + "version.txt").Trim();
			}
			catch
			{
				return new Form1();
			}
			// Exact string match after Trim, so "1.2" and "1.2.0" differ and open Form_Patch.
			if (GlobalVars.IPDT_WebPatchVersion == GlobalVars.IPDT_LocalPatchVersion)
			{
				return new Form1();
			}
			return new Form_Patch();
		}
	}
}
