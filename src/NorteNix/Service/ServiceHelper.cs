using Microsoft.Win32;
using NGitVxqkVKg0xRcUx8;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceProcess;

namespace NorteNix.Service
{
	public class ServiceHelper
	{
		private static string App_NameSpace;

		private static DateTime LCL_LAST_WINDOWS_COMPONENTS_CHECK;

		private static bool LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT;

		private static List<string> lstWSBDlls;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsServiceRunning(string ServiceName)
		{
			ServiceController serviceController = null;
			bool result;
			try
			{
				try
				{
					serviceController = new ServiceController(ServiceName);
					if (serviceController.Status == ServiceControllerStatus.Running)
					{
						result = true;
						return result;
					}
				}
				catch
				{
					result = false;
					return result;
				}
			}
			finally
			{
				if (serviceController != null)
				{
					serviceController.Dispose();
				}
			}
			result = false;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte GetFinalStatusCode(NorteNix.Data.DsConfig.tbServiceInfoRow dr)
		{
			byte result;
			if (!dr.IsInstalled)
			{
				result = 3;
				return result;
			}
			if (dr.IsAddOnRequired && !dr.IsAddOnInstalled)
			{
				result = 5;
				return result;
			}
			if (!dr.IsProtectionActiveByUser)
			{
				result = 4;
				return result;
			}
			if (!dr.IsRunning)
			{
				result = 2;
				return result;
			}
			result = 1;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAnyRequiredWindowsComponents()
		{
			return ServiceHelper.CheckRequiredWindowsComponents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckRequiredWindowsComponents()
		{
			bool result;
			if (ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK.AddMinutes(5.0) > DateTime.Now)
			{
				result = ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT;
			}
			else
			{
				ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK = DateTime.Now;
				RegistryKey registryKey = null;
				bool flag = false;
				bool flag2 = false;
				bool flag3 = false;
				bool flag4 = false;
				bool flag5 = false;
				bool flag6 = false;
				bool flag7 = false;
				bool flag8 = false;
				bool flag9 = false;
				try
				{
					registryKey = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117136), false);
					flag = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117214)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117248)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117282));
					if (!flag)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag2 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117288)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117314)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117340));
					if (!flag2)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag3 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117346)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117384)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117422));
					if (!flag3)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag4 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117428)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117480)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117532));
					if (!flag4)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag5 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117538)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117566)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117594));
					if (!flag5)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag6 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117600)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117620)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117640));
					if (!flag6)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag7 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117646)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117682)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117718));
					if (!flag7)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag8 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117724)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117754)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117784));
					if (!flag8)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
					}
					else
					{
						flag9 = (registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117790)) != null && registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117818)).ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117846));
						if (!flag9)
						{
							ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
							result = true;
						}
						else
						{
							ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
							result = false;
						}
					}
				}
				catch
				{
					ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
					result = false;
				}
				finally
				{
					if (registryKey != null)
					{
						registryKey.Close();
						registryKey.Dispose();
						registryKey = null;
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetAllServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			tbServiceInfoDataTable.Merge(ServiceHelper.GetRDPServiceInfo(), true, MissingSchemaAction.Ignore);
			tbServiceInfoDataTable.Merge(ServiceHelper.GetSQLServiceInfo(), true, MissingSchemaAction.Ignore);
			tbServiceInfoDataTable.Merge(ServiceHelper.GetFTPServiceInfo(), true, MissingSchemaAction.Ignore);
			tbServiceInfoDataTable.Merge(ServiceHelper.GetIISServiceInfo(), true, MissingSchemaAction.Ignore);
			tbServiceInfoDataTable.Merge(ServiceHelper.GetApplicationServiceInfo(), true, MissingSchemaAction.Ignore);
			tbServiceInfoDataTable.AcceptChanges();
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetRDPServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			RegistryKey registryKey = null;
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.RDP.ToString(), false, false, false, true, string.Empty, 99, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117852), false);
				object value = registryKey.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117952));
				tbServiceInfoRow.IsInstalled = (value != null);
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsRDPProtectionOn;
				tbServiceInfoRow.IsAddOnRequired = false;
				tbServiceInfoRow.IsAddOnInstalled = false;
				tbServiceInfoRow.RequiredAddOns = string.Empty;
				tbServiceInfoRow.IsRunning = !((int)value == 1);
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch
			{
				result = tbServiceInfoDataTable;
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
					registryKey.Dispose();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetFTPServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.MSFTP.ToString(), false, false, true, false, string.Empty, 99, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(117992), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118048), false);
				object obj = null;
				if (registryKey2 != null)
				{
					obj = registryKey2.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118126));
					if (obj == null)
					{
						obj = registryKey2.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118142));
					}
				}
				tbServiceInfoRow.IsInstalled = (registryKey != null && registryKey2 != null && obj != null && obj.ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118164));
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsFTPProtectionOn;
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118170));
				if (tbServiceInfoRow.IsInstalled)
				{
					tbServiceInfoRow.IsRunning = (ServiceHelper.IsServiceRunning(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118228)) || ServiceHelper.IsServiceRunning(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118244)));
				}
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch (Exception)
			{
				result = tbServiceInfoDataTable;
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
					registryKey = null;
				}
				if (registryKey2 != null)
				{
					registryKey2.Close();
					registryKey2.Dispose();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnableSqlFailLog()
		{
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118264), false);
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					for (int i = 0; i < valueNames.Length; i++)
					{
						registryKey2 = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118384) + registryKey.GetValue(valueNames[i]).ToString() + Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118468), true);
						if (registryKey2 != null)
						{
							if (int.Parse(registryKey2.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118496)).ToString()) < 2)
							{
								registryKey2.SetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118520), 2);
							}
							registryKey2.Close();
							registryKey2.Dispose();
							registryKey2 = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteLog(ServiceHelper.App_NameSpace, Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118544), ex.Message, EventLogEntryType.Error);
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
					registryKey.Dispose();
					registryKey = null;
				}
				if (registryKey2 != null)
				{
					registryKey2.Close();
					registryKey2.Dispose();
					registryKey2 = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetSQLServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.MSSQLSERVER.ToString(), false, false, false, false, string.Empty, 99, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				ServiceController[] services = ServiceController.GetServices();
				for (int i = 0; i < services.Length; i++)
				{
					if (services[i].ServiceName.StartsWith(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118580)))
					{
						tbServiceInfoRow.IsInstalled = true;
						if (services[i].Status == ServiceControllerStatus.Running)
						{
							tbServiceInfoRow.IsRunning = true;
							break;
						}
					}
				}
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsSQLProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = false;
				tbServiceInfoRow.RequiredAddOns = string.Empty;
				tbServiceInfoRow.IsAddOnRequired = false;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch
			{
				result = tbServiceInfoDataTable;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetSMTPServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, false, false, string.Empty, 99, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				ServiceController[] services = ServiceController.GetServices();
				for (int i = 0; i < services.Length; i++)
				{
					if (services[i].ServiceName.StartsWith(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118594)))
					{
						tbServiceInfoRow.IsInstalled = true;
						if (services[i].Status == ServiceControllerStatus.Running)
						{
							tbServiceInfoRow.IsRunning = true;
							break;
						}
					}
				}
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsIISProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = false;
				tbServiceInfoRow.RequiredAddOns = string.Empty;
				tbServiceInfoRow.IsAddOnRequired = false;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch
			{
				result = tbServiceInfoDataTable;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetApplicationServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.APPLICATION.ToString(), false, false, false, false, string.Empty, 99, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				tbServiceInfoRow.IsInstalled = true;
				tbServiceInfoRow.IsRunning = true;
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsAppProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = true;
				tbServiceInfoRow.RequiredAddOns = Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118612);
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch
			{
				result = tbServiceInfoDataTable;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetIISServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, true, false, string.Empty, 99, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118686), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118742), false);
				object value = registryKey2.GetValue(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118820));
				tbServiceInfoRow.IsInstalled = (registryKey != null && value != null && value.ToString() == Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118834));
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsIISProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				if (SettingsHelper.Config.IsURLScanProtectionOn && !URLScanWatcher.IsURLScan31Installed)
				{
					tbServiceInfoRow.IsAddOnInstalled = false;
				}
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118840));
				if (tbServiceInfoRow.IsInstalled)
				{
					tbServiceInfoRow.IsRunning = ServiceHelper.IsServiceRunning(Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118898));
				}
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
				result = tbServiceInfoDataTable;
			}
			catch
			{
				result = tbServiceInfoDataTable;
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
					registryKey = null;
				}
				if (registryKey2 != null)
				{
					registryKey2.Close();
					registryKey2.Dispose();
				}
			}
			return result;
		}

		static ServiceHelper()
		{
			F1VdAe7dwGIv4SwLFP.fvevFqr0WhOVW3byKV.aML3l59zy1tbS();
			ServiceHelper.App_NameSpace = Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118912);
			ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK = DateTime.MinValue;
			ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
			ServiceHelper.lstWSBDlls = new List<string>
			{
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118942),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(118998),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119040),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119074),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119134),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119180),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119240),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119286),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119352),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119396),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119424),
				Ds6nMVoJOVU8YH6eNX.zWstyJlj49(119462)
			};
		}
	}
}
