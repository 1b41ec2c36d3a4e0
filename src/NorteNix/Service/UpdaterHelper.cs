/*
 * Keeps a service running and swaps in a new executable for it when one appears.
 * CheckForNewUpdater, whose object parameter fits a timer or thread-pool callback, looks beside
 * the running process for a new file. If the file exists, it stops the service, replaces the old
 * file and restarts the service. If no new file exists, or the swap fails, KickStartAutoUpdater
 * starts a service if needed and then launches a fixed process. Failures are logged under
 * App_NameSpace.
 */
using Protection;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace NorteNix.Service
{
	public class UpdaterHelper
	{
		private static string App_NameSpace;

		/// <summary>
		/// Starts the service only if it is not Running and waits up to 30 seconds. A start failure
		/// or timeout is logged. The extra process is launched either way, and its failures are
		/// ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void KickStartAutoUpdater()
		{
			ServiceController serviceController = null;
			try
			{
				try
				{
					serviceController = new ServiceController(StringTable.Get(119498));
					if (serviceController.Status != ServiceControllerStatus.Running)
					{
						serviceController.Start();
						serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteLog(UpdaterHelper.App_NameSpace, StringTable.Get(119540), ex.Message, EventLogEntryType.Error);
				}
			}
			finally
			{
				if (serviceController != null)
				{
					serviceController.Dispose();
					serviceController = null;
				}
			}
			try
			{
				Process.Start(StringTable.Get(119596), StringTable.Get(119614));
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CheckForNewUpdater(object State)
		{
			// Both file paths are resolved in the running executable's own directory.
			string directoryName = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
			string newUpdaterPath = Path.Combine(directoryName, StringTable.Get(119674));
			string updaterPath = Path.Combine(directoryName, StringTable.Get(119732));
			if (File.Exists(newUpdaterPath))
			{
				ServiceController serviceController = null;
				try
				{
					try
					{
						serviceController = new ServiceController(StringTable.Get(119782));
						// The service is stopped before the file is replaced. File.Delete does not
						// throw when the old file is absent, so the move still proceeds.
						if (serviceController.Status != ServiceControllerStatus.Stopped)
						{
							serviceController.Stop();
							serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
						}
						File.Delete(updaterPath);
						File.Move(newUpdaterPath, updaterPath);
						serviceController.Start();
						serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
					}
					catch (Exception ex)
					{
						// Any failure in stop, replace or restart is logged, and the code falls
						// back to starting the service directly.
						LogManager.WriteLog(UpdaterHelper.App_NameSpace, StringTable.Get(119824), ex.Message, EventLogEntryType.Error);
						UpdaterHelper.KickStartAutoUpdater();
					}
				}
				finally
				{
					if (serviceController != null)
					{
						serviceController.Dispose();
						serviceController = null;
					}
				}
			}
			else
			{
				UpdaterHelper.KickStartAutoUpdater();
			}
		}

		static UpdaterHelper()
		{
			RuntimeInitializer.Initialize();
			UpdaterHelper.App_NameSpace = StringTable.Get(119864);
		}
	}
}
