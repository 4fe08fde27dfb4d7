/*
 * Command-line tool that asks a remoting service on local TCP port 8089 to switch the language to
 * German, English or Chinese. Main checks the arguments and then calls IsRunningOpenPCS, which
 * asks a running openpcs process to close through COM. It then calls the remote object and deletes
 * a per-user registry tree. Message boxes report each outcome unless the second argument is
 * "silent", and the exit code is 0 in every path.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;

namespace LanguageSwitch
{
	public class LanguageSwitch
	{
		static int Main(string[] sParams)
		{
			if (sParams.Length == 0)
			{
				MessageBox.Show("No language selected.", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return 0;
			}

			String sLanguage = sParams[0];
			Boolean bSilent = false;

			// Silent mode needs exactly two arguments, so a third argument leaves the message
			// boxes on.
			if ((sParams.Length == 2) && (sParams[1].Equals("silent")))
			{
				bSilent = true;
			}


			if ((sLanguage != "German")
				&& (sLanguage != "English")
				&& (sLanguage != "Chinese")
				)
			{
				MessageBox.Show("Invalid language " + sLanguage + ".", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return 0;
			}

			LanguageSwitchServiceDLL LanguageSwitchServiceObj = null;

			// A true result ends the run before any remote call, but a process found and closed
			// yields false, so the switch goes ahead.
			if (IsRunningOpenPCS())
			{
				return 0;
			}

			if (!bSilent)
			{
				MessageBox.Show("Changing langue to " + sLanguage + "...", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			LanguageSwitchServiceObj = (LanguageSwitchServiceDLL)Activator.GetObject(typeof(LanguageSwitchServiceDLL), "tcp://localhost:8089/myLanguageSwitch");
			Boolean bSwitched = false;

			if (LanguageSwitchServiceObj != null)
			{
				try
				{
					bSwitched = LanguageSwitchServiceObj.SwitchLanguage(sLanguage);
				}
				catch (Exception)
				{
					MessageBox.Show("Can not connect to server.", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return 0;
				}
				// Runs after any call that does not throw, even when SwitchLanguage returned
				// false; a missing key or other failure is ignored.
				try 
				{
					Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Rogue Wave Stingray\\jalvolio OpenPCS");
				} 
				catch (Exception) 
				{
				}
			}
			else
			{
				MessageBox.Show("Can not connect to server.", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			if (!bSilent)
			{
				if (bSwitched)
				{
					MessageBox.Show("Successfully changed language.", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("Error when switching language.", "LanguageSwitchService", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			return 0;
		}

		public static bool IsRunningOpenPCS()
		{
			System.Diagnostics.Process[] processes = Process.GetProcessesByName("openpcs");

			if(processes.GetLength(0) > 0)
			{
				System.Diagnostics.Process proc = processes[0];

				// Only the first matching process is looked at, and CloseEx(0) goes through a
				// newly created COM interface.
				OpenPCSLib.OpenPCS pOpenPCSApp = new OpenPCSLib.OpenPCSClass();

				((OpenPCSLib.IOpenPCSRemoteCtl)pOpenPCSApp.CreateOpenPCSInterface()).CloseEx(0);

				return false;
			}

			// Reached only when the first lookup found no process.
			processes = Process.GetProcessesByName("openpcs");
			if(processes.GetLength(0) > 0)
			{
				System.Windows.Forms.MessageBox.Show("OpenPCS still running", "OpenPCS", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				System.Diagnostics.Process proc1 = processes[0];
				return true;
			}
			else
			{
				return false;
			}
		}
  }
}
