/*
 * Drives the update window and the main window end to end with xUnit. Each test writes
 * ipdtconfig.xml into a fresh temporary working folder, starts the form through Program.StartForm,
 * clicks buttons, and then checks labels, visibility, colours, the files written and the saved
 * config. Downloads go to a local HttpListener that serves the stubs folder, and WebVersion is
 * read from the same version.txt that it serves. Parallel runs are turned off because every test
 * changes the process-wide current directory, and some also change the static
 * GlobalVars.PatchPath.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Win_IPDT;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PatchTests
{
	/// <summary>
	/// The path climbs four levels from the build output folder to the stubs folder. Its trailing
	/// slash lets a request path be appended to it directly.
	/// </summary>
	static readonly string Served = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/");
	static readonly string WebVersion = File.ReadAllText(Served + "patchserver/version.txt").Trim();
	/// <summary>
	/// Static initializers run in textual order, so Served and WebVersion are already set when
	/// Serve runs.
	/// </summary>
	static readonly string Server = Serve();
	static readonly string PatchServer = Server + "patchserver/";

	// Serves stubs/ on 127.0.0.1, as the README's python3 -m http.server does with stubs/patchserver.
	static string Serve()
	{
		// Port 0 lets the system choose a free port. The listener is stopped again so that
		// HttpListener can bind the same port.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(() =>
		{
			// The loop never ends, so the thread is marked as a background thread and does not
			// keep the test process alive.
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				// AbsolutePath begins with "/", which is cut off before the path is joined to
				// Served.
				string file = Served + context.Request.Url.AbsolutePath.Substring(1);
				if (File.Exists(file))
				{
					byte[] data = File.ReadAllBytes(file);
					context.Response.OutputStream.Write(data, 0, data.Length);
				}
				else
				{
					// A 404 for a file that isn't there is what the "missing/" case in
					// DownloadRunsNoPatchThatFailedOrIsUnsigned runs into.
					context.Response.StatusCode = 404;
				}
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
		return url;
	}

	// Starts the program's own way in a new working folder holding ipdtconfig.xml.
	static Form Start(string localVersion, string patchPath)
	{
		// A new random folder for each call keeps files such as ipdt_installed.txt from an earlier
		// test out of later checks.
		Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
		new XElement("ipdtconfig", new XAttribute("ShowPatch_Installer", "YES"), new XAttribute("IPDT_LocalPatchVersion", localVersion), new XAttribute("PatchPath", patchPath)).Save("ipdtconfig.xml");
		return Program.StartForm();
	}

	static Form Shown(Form form)
	{
		form.Show();
		return form;
	}

	// Runs act and returns the main window it shows with ShowDialog, hidden again so that the dialog returns.
	static Form1 MainWindowOpenedBy(Action act)
	{
		Form1 opened = null;
		// A Windows Forms timer ticks on the UI thread, so it keeps running inside the modal loop
		// of ShowDialog. Hiding the found window ends that loop.
		var timer = new System.Windows.Forms.Timer { Interval = 100 };
		timer.Tick += (sender, e) =>
		{
			opened = Application.OpenForms.OfType<Form1>().FirstOrDefault(f => f.Visible);
			if (opened != null)
			{
				timer.Stop();
				opened.Hide();
			}
		};
		timer.Start();
		act();
		// If no visible Form1 ever appeared, this returns null.
		timer.Stop();
		return opened;
	}

	[Fact]
	public void StartOffersNewerPatch()
	{
		Form form = Shown(Assert.IsType<Form_Patch>(Start("1.0", PatchServer)));
		Assert.Equal("IPDT patch version " + WebVersion + " is available for download", form.Controls["label2"].Text);
		foreach (string button in new[] { "button1", "button2", "button3" })
		{
			Assert.Equal(ColorTranslator.FromHtml(GlobalVars.DigitalBlueHex), form.Controls[button].BackColor);
			Assert.Equal(Color.White, form.Controls[button].ForeColor);
		}
		Assert.False(form.Controls["progressBar1"].Visible);
		Assert.False(form.Controls["button3"].Visible);
		Assert.False(form.Controls["label1"].Visible);
	}

	[Fact]
	public void StartOpensMainWindowWithoutNewerPatch()
	{
		// The main window opens in two cases: when the local version equals the served version,
		// and when the server at loopback port 1 cannot be reached.
		Assert.IsType<Form1>(Start(WebVersion, PatchServer));
		Assert.IsType<Form1>(Start("1.0", "http://127.0.0.1:1/"));
	}

	[Fact]
	public void DownloadRunsPatchThenContinueOpensMainWindowWithItsVersion()
	{
		Form form = Shown(Start("1.0", PatchServer));
		((Button)form.Controls["button2"]).PerformClick();
		Assert.True(form.Controls["progressBar1"].Visible);
		// DoEvents runs the download's UI-thread callbacks while this loop waits up to 30 seconds
		// for button3 to appear.
		for (var watch = Stopwatch.StartNew(); !form.Controls["button3"].Visible && watch.Elapsed.TotalSeconds < 30;)
		{
			Application.DoEvents();
		}
		Assert.True(File.Exists("ipdt_" + WebVersion + "_x64.exe"));
		Assert.True(File.Exists("ipdt_installed.txt"));
		Assert.True(form.Controls["label1"].Visible);
		Assert.Equal("Download Completed !", form.Controls["label1"].Text);
		Assert.Equal("IPDT " + WebVersion, MainWindowOpenedBy(((Button)form.Controls["button3"]).PerformClick).Text);
	}

	[Fact]
	public void DownloadRunsNoPatchThatFailedOrIsUnsigned()
	{
		// The stand-in installer's build output in stubs/installer/bin is the unsigned one.
		foreach (string patchPath in new[] { Server + "missing/", Server + "installer/bin/Debug/net48/" })
		{
			Form form = Shown(Start("1.0", PatchServer));
			// PatchPath is set after Start, which has already read the config, so only the
			// download location changes.
			GlobalVars.PatchPath = patchPath;
			((Button)form.Controls["button2"]).PerformClick();
			for (var watch = Stopwatch.StartNew(); !form.Controls["label1"].Visible && watch.Elapsed.TotalSeconds < 30;)
			{
				Application.DoEvents();
			}
			Assert.Equal("No valid Update file found to download.", form.Controls["label1"].Text);
			Assert.False(form.Controls["button3"].Visible);
			Assert.False(File.Exists("ipdt_installed.txt"));
		}
	}

	[Fact]
	public void DownloadFromInvalidAddressSaysNoUpdateFile()
	{
		Form form = Shown(Start("1.0", PatchServer));
		// This string is not a valid address, so the click fails at once, before the progress bar
		// is shown.
		GlobalVars.PatchPath = "not an address/";
		((Button)form.Controls["button2"]).PerformClick();
		Assert.False(form.Controls["progressBar1"].Visible);
		Assert.True(form.Controls["label1"].Visible);
		Assert.Equal("No Update file found to download.", form.Controls["label1"].Text);
	}

	[Fact]
	public void IgnoreOpensMainWindow()
	{
		Form form = Shown(Start("1.0", PatchServer));
		Assert.Equal("IPDT 1.0", MainWindowOpenedBy(((Button)form.Controls["button1"]).PerformClick).Text);
		Assert.False(form.Visible);
	}

	[Fact]
	public void DoNotShowAgainIsSavedAndNextStartOpensMainWindow()
	{
		var box = (CheckBox)Shown(Start("1.0", PatchServer)).Controls["checkBox1"];
		// Each change to the check box writes the config straight away, which the loads below read
		// back.
		box.Checked = true;
		XElement config = XElement.Load("ipdtconfig.xml");
		Assert.Equal("NO", (string)config.Attribute("ShowPatch_Installer"));
		Assert.Equal("1.0", (string)config.Attribute("IPDT_LocalPatchVersion"));
		Assert.Equal(PatchServer, (string)config.Attribute("PatchPath"));
		box.Checked = false;
		Assert.Equal("YES", (string)XElement.Load("ipdtconfig.xml").Attribute("ShowPatch_Installer"));
		box.Checked = true;
		// With ShowPatch_Installer saved as NO, StartForm opens the main window instead of the
		// update window.
		Assert.NotNull(MainWindowOpenedBy(() => Program.StartForm()));
	}
}
