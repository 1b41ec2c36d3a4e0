using Microsoft.Win32;
using Protection;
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
			if (!dr.IsInstalled)
			{
				return (byte)EnmDashItemStatus.NotInstalled;
			}
			if (dr.IsAddOnRequired && !dr.IsAddOnInstalled)
			{
				return (byte)EnmDashItemStatus.AddOnNotInstalled;
			}
			if (!dr.IsProtectionActiveByUser)
			{
				return (byte)EnmDashItemStatus.ProtectionDisabled;
			}
			if (!dr.IsRunning)
			{
				return (byte)EnmDashItemStatus.NotWorking;
			}
			return (byte)EnmDashItemStatus.Working;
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
					registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117136), false);
					flag = (registryKey.GetValue(StringTable.Get(117214)) != null && registryKey.GetValue(StringTable.Get(117248)).ToString() == StringTable.Get(117282));
					if (!flag)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag2 = (registryKey.GetValue(StringTable.Get(117288)) != null && registryKey.GetValue(StringTable.Get(117314)).ToString() == StringTable.Get(117340));
					if (!flag2)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag3 = (registryKey.GetValue(StringTable.Get(117346)) != null && registryKey.GetValue(StringTable.Get(117384)).ToString() == StringTable.Get(117422));
					if (!flag3)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag4 = (registryKey.GetValue(StringTable.Get(117428)) != null && registryKey.GetValue(StringTable.Get(117480)).ToString() == StringTable.Get(117532));
					if (!flag4)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag5 = (registryKey.GetValue(StringTable.Get(117538)) != null && registryKey.GetValue(StringTable.Get(117566)).ToString() == StringTable.Get(117594));
					if (!flag5)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag6 = (registryKey.GetValue(StringTable.Get(117600)) != null && registryKey.GetValue(StringTable.Get(117620)).ToString() == StringTable.Get(117640));
					if (!flag6)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag7 = (registryKey.GetValue(StringTable.Get(117646)) != null && registryKey.GetValue(StringTable.Get(117682)).ToString() == StringTable.Get(117718));
					if (!flag7)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
						return result;
					}
					flag8 = (registryKey.GetValue(StringTable.Get(117724)) != null && registryKey.GetValue(StringTable.Get(117754)).ToString() == StringTable.Get(117784));
					if (!flag8)
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						result = true;
					}
					else
					{
						flag9 = (registryKey.GetValue(StringTable.Get(117790)) != null && registryKey.GetValue(StringTable.Get(117818)).ToString() == StringTable.Get(117846));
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.RDP.ToString(), false, false, false, true, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117852), false);
				object value = registryKey.GetValue(StringTable.Get(117952));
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.MSFTP.ToString(), false, false, true, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117992), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118048), false);
				object obj = null;
				if (registryKey2 != null)
				{
					obj = registryKey2.GetValue(StringTable.Get(118126));
					if (obj == null)
					{
						obj = registryKey2.GetValue(StringTable.Get(118142));
					}
				}
				tbServiceInfoRow.IsInstalled = (registryKey != null && registryKey2 != null && obj != null && obj.ToString() == StringTable.Get(118164));
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsFTPProtectionOn;
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : StringTable.Get(118170));
				if (tbServiceInfoRow.IsInstalled)
				{
					tbServiceInfoRow.IsRunning = (ServiceHelper.IsServiceRunning(StringTable.Get(118228)) || ServiceHelper.IsServiceRunning(StringTable.Get(118244)));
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
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(118264), false);
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					for (int i = 0; i < valueNames.Length; i++)
					{
						registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118384) + registryKey.GetValue(valueNames[i]).ToString() + StringTable.Get(118468), true);
						if (registryKey2 != null)
						{
							if (int.Parse(registryKey2.GetValue(StringTable.Get(118496)).ToString()) < 2)
							{
								registryKey2.SetValue(StringTable.Get(118520), 2);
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
				LogManager.WriteLog(ServiceHelper.App_NameSpace, StringTable.Get(118544), ex.Message, EventLogEntryType.Error);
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.MSSQLSERVER.ToString(), false, false, false, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				ServiceController[] services = ServiceController.GetServices();
				for (int i = 0; i < services.Length; i++)
				{
					if (services[i].ServiceName.StartsWith(StringTable.Get(118580)))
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, false, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				ServiceController[] services = ServiceController.GetServices();
				for (int i = 0; i < services.Length; i++)
				{
					if (services[i].ServiceName.StartsWith(StringTable.Get(118594)))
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.APPLICATION.ToString(), false, false, false, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				tbServiceInfoRow.IsInstalled = true;
				tbServiceInfoRow.IsRunning = true;
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsAppProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = true;
				tbServiceInfoRow.RequiredAddOns = StringTable.Get(118612);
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
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, true, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			NorteNix.Data.DsConfig.tbServiceInfoDataTable result;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(118686), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118742), false);
				object value = registryKey2.GetValue(StringTable.Get(118820));
				tbServiceInfoRow.IsInstalled = (registryKey != null && value != null && value.ToString() == StringTable.Get(118834));
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsIISProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				if (SettingsHelper.Config.IsURLScanProtectionOn && !URLScanWatcher.IsURLScan31Installed)
				{
					tbServiceInfoRow.IsAddOnInstalled = false;
				}
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : StringTable.Get(118840));
				if (tbServiceInfoRow.IsInstalled)
				{
					tbServiceInfoRow.IsRunning = ServiceHelper.IsServiceRunning(StringTable.Get(118898));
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
			RuntimeInitializer.Initialize();
			ServiceHelper.App_NameSpace = StringTable.Get(118912);
			ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK = DateTime.MinValue;
			ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
			ServiceHelper.lstWSBDlls = new List<string>
			{
				StringTable.Get(118942),
				StringTable.Get(118998),
				StringTable.Get(119040),
				StringTable.Get(119074),
				StringTable.Get(119134),
				StringTable.Get(119180),
				StringTable.Get(119240),
				StringTable.Get(119286),
				StringTable.Get(119352),
				StringTable.Get(119396),
				StringTable.Get(119424),
				StringTable.Get(119462)
			};
		}
	}
}
