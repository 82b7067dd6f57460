/*
 * Offers a newer patch before the main form opens. If the ShowPatch_Installer setting is "NO", the
 * constructor goes straight to Form1; otherwise the user can skip or download. A download saves
 * the versioned executable from GlobalVars.PatchPath into the working directory, with progress
 * shown in the bar. On completion the file's digital certificate is checked, and the file is run
 * and waited on before Continue appears. Continue records the web version as the local one. The
 * checkbox saves the skip choice to ipdtconfig.xml, and closing the form ends the process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security;
using System.Windows.Forms;
using System.Xml;
using Parallel_Module;

namespace Win_IPDT
{
	public partial class Form_Patch : Form
	{


		public Form_Patch()
		{
			Color CustomColorDigitalBlue = System.Drawing.ColorTranslator.FromHtml(GlobalVars.DigitalBlueHex);
			Color CustomColorDigitalBlueHover = System.Drawing.ColorTranslator.FromHtml(GlobalVars.DigitalBlueHoverHex);
			Color CustomColorHeader1Blue = System.Drawing.ColorTranslator.FromHtml(GlobalVars.Header1BlueHex);
			Color CustomColorHeader1Gray = System.Drawing.ColorTranslator.FromHtml(GlobalVars.Header1GrayHex);

			// Because of ToUpper the match ignores case. Form1 is then shown modally before this
			// form's controls exist, and the constructor resumes only after Form1 closes.
			if (GlobalVars.ShowPatch_Installer.ToUpper() == "NO") 
			{
				this.Hide();
				new Form1().ShowDialog();

			}

			InitializeComponent();

			button1.BackColor = CustomColorDigitalBlue;
			button2.BackColor = CustomColorDigitalBlue;
			button3.BackColor = CustomColorDigitalBlue;
			button1.ForeColor = Color.White;
			button2.ForeColor = Color.White;
			button3.ForeColor = Color.White;
			// Continue and the status label stay hidden until a download attempt finishes.
			button3.Visible = false;
			label1.Visible = false;
			label2.Text = "IPDT patch version " + GlobalVars.IPDT_WebPatchVersion + " is available for download";
			checkBox1.Checked = false;
			progressBar1.Visible = false;

		}




		private void button1_Click(object sender, EventArgs e)
		{
			
			this.Hide();
			new Form1().ShowDialog();

		}

		private void button2_Click(object sender, EventArgs e)
		{
			progressBar1.Visible = true;

			try
			{
				var dir = Directory.GetCurrentDirectory();
				// For example, web patch version 1.2 gives "ipdt_1.2_x64.exe", which is appended
				// to PatchPath for the URL and to the working directory for the target. Completed
				// rebuilds the same path, so both must stay in step.
				string exefilename = "ipdt_" + GlobalVars.IPDT_WebPatchVersion + "_x64.exe";

				string strFilePath = dir + "\\" + exefilename;
				WebClient wc = new WebClient();
				wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
				wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
				// The call returns at once, so the catch only sees errors raised while starting,
				// such as a malformed URI. Transfer failures arrive in Completed through e.Error.
				wc.DownloadFileAsync(new Uri(GlobalVars.PatchPath + exefilename), strFilePath);
			}
			catch
			{
				progressBar1.Visible = false;
				label1.Text = "No Update file found to download.";
				label1.Visible = true;
			}





		}

		private void button3_Click(object sender, EventArgs e)
		{
			// Copying the web version into the local version marks the patch as applied for later
			// readers of GlobalVars.
			GlobalVars.IPDT_LocalPatchVersion = GlobalVars.IPDT_WebPatchVersion;
			this.Hide();
			new Form1().ShowDialog();
		}

		private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			//Update the Progresbar
			progressBar1.Value = e.ProgressPercentage;
		}

		private void Completed(object sender, AsyncCompletedEventArgs e)
		{
			((WebClient)sender).Dispose();
			var dir = Directory.GetCurrentDirectory();
			string exefilename = "ipdt_" + GlobalVars.IPDT_WebPatchVersion + "_x64.exe";
			string strFilePath = dir + "\\" + exefilename;
			// An error, a cancellation or a file whose certificate fails validation all stop here,
			// before the file is run.
			if (e.Error != null || e.Cancelled || !ValidateInput.ValidateDigCert(strFilePath))
			{
				progressBar1.Visible = false;
				label1.Text = "No valid Update file found to download.";
				label1.Visible = true;
				return;
			}
			if (File.Exists(strFilePath))
			{
				try
				{
					var proc = new Process
					{
						StartInfo = { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true, Arguments = "", FileName = strFilePath }
					};
					proc.Start();
					// Reading all output before WaitForExit keeps the child from blocking on a
					// full pipe, and the form waits until the installer exits.
					proc.StandardOutput.ReadToEnd();
					proc.WaitForExit();
					proc.Dispose();


				}

				catch
				{
					label1.Text = "Update file could not be run.";
					label1.Visible = true;
					return;
				}

			}
			
			label1.Text = "Download Completed !";
			label1.Visible = true;
			button3.Visible = true;


		}

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
			if (checkBox1.Checked)
			{
				GlobalVars.ShowPatch_Installer = "NO";
			}
			else
			{
				GlobalVars.ShowPatch_Installer = "YES";
			}

			try
			{


				string configFile = Directory.GetCurrentDirectory() + "\\" + "ipdtconfig.xml";
				XmlDocument xdoc = new XmlDocument();
				// With a null resolver, Load does not fetch external entities or DTDs.
				xdoc.XmlResolver = null;
				xdoc.Load(configFile);

				XmlAttributeCollection rootAttributes = xdoc.DocumentElement.Attributes;

				// Only an existing root attribute named ShowPatch_Installer is changed. If it is
				// absent nothing is added, and if load or save fails only the in-memory setting
				// changes.
				for (int i = 0; i < rootAttributes.Count; i++)
				{
					if (rootAttributes[i].Name == "ShowPatch_Installer")
					{
						rootAttributes[i].Value = GlobalVars.ShowPatch_Installer;
					}
				}

				xdoc.Save(configFile);
			}
			catch
			{


			}
		}

        /// <summary>
        /// Closing this form ends the whole process with exit code 0.
        /// </summary>
        private void Form_Patch_FormClosed(object sender, FormClosedEventArgs e)
        {
			try
			{ Environment.Exit(0); }
			catch { }
			Environment.Exit(0);
		}
    }
}
