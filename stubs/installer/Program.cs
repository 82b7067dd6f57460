// Stand-in for the real patch installer, which can't be had: it installs nothing and
// only writes ipdt_installed.txt into the working folder, so that a run shows it ran.
using System;
using System.IO;

static class Program
{
	static void Main()
	{
		File.WriteAllText("ipdt_installed.txt", AppDomain.CurrentDomain.FriendlyName + Environment.NewLine);
	}
}
