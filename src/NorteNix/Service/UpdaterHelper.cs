using NGitVxqkVKg0xRcUx8;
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void KickStartAutoUpdater()
		{
			ServiceController serviceController = null;
			try
			{
				try
				{
					serviceController = new ServiceController(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119498));
					if (serviceController.Status != ServiceControllerStatus.Running)
					{
						serviceController.Start();
						serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
					}
				}
				catch (Exception ex)
				{
					LogManager.WriteLog(UpdaterHelper.App_NameSpace, Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119540), ex.Message, EventLogEntryType.Error);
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
				Process.Start(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119596), Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119614));
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void CheckForNewUpdater(object State)
		{
			string directoryName = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
			string text = Path.Combine(directoryName, Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119674));
			string path = Path.Combine(directoryName, Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119732));
			if (File.Exists(text))
			{
				ServiceController serviceController = null;
				try
				{
					try
					{
						serviceController = new ServiceController(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119782));
						if (serviceController.Status != ServiceControllerStatus.Stopped)
						{
							serviceController.Stop();
							serviceController.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
						}
						File.Delete(path);
						File.Move(text, path);
						serviceController.Start();
						serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
					}
					catch (Exception ex)
					{
						LogManager.WriteLog(UpdaterHelper.App_NameSpace, Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119824), ex.Message, EventLogEntryType.Error);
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
			F1VdAe7dwGIv4SwLFP.fvevFqr0WhOVW3byKV.aML3l59zy1tbS();
			UpdaterHelper.App_NameSpace = Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119864);
		}
	}
}
