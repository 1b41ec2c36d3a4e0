/*
 * Builds a status table for a set of server roles by probing the registry, the service control
 * manager and user settings. GetAllServiceInfo merges the tables from the RDP, SQL, FTP, IIS and
 * application probes. Each probe adds its row first, fills its flags, and then calls
 * GetFinalStatusCode to reduce those flags to one status byte. The FTP and IIS probes also call
 * CheckRequiredWindowsComponents, whose result is cached in static fields for five minutes and
 * shared by every caller. Probe exceptions are swallowed, so a failing probe still returns its row
 * with whatever was set before the failure.
 */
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
		/// <summary>
		/// Event source name passed to LogManager.WriteLog. It is set once in the static
		/// constructor.
		/// </summary>
		private static string App_NameSpace;

		/// <summary>
		/// Time of the last real registry check. It starts at DateTime.MinValue, so the first call
		/// always reads the registry.
		/// </summary>
		private static DateTime LCL_LAST_WINDOWS_COMPONENTS_CHECK;

		/// <summary>
		/// Result returned while the five-minute cache window is open. It is false until a check
		/// has run.
		/// </summary>
		private static bool LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT;

		private static List<string> lstWSBDlls;

		/// <summary>
		/// Returns true only when the named service exists and reports Running. Any exception, such
		/// as one from an unknown service name, yields false. The finally block disposes the
		/// controller on every path, including both early returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsServiceRunning(string ServiceName)
		{
			ServiceController serviceController = null;
			try
			{
				try
				{
					serviceController = new ServiceController(ServiceName);
					if (serviceController.Status == ServiceControllerStatus.Running)
					{
						return true;
					}
				}
				catch
				{
					return false;
				}
			}
			finally
			{
				if (serviceController != null)
				{
					serviceController.Dispose();
				}
			}
			return false;
		}

		/// <summary>
		/// The checks run in order of precedence, and the first failing one decides the result. For
		/// example, a row that is installed, needs a missing add-on and is also not running reports
		/// AddOnNotInstalled, not NotWorking. Working is returned only when all four checks pass.
		/// </summary>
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

		/// <summary>
		/// True when any checked registry value is absent or differs from its expected text.
		/// Callers negate it to decide IsAddOnInstalled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsAnyRequiredWindowsComponents()
		{
			return ServiceHelper.CheckRequiredWindowsComponents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool CheckRequiredWindowsComponents()
		{
			// Cache window: if the last check ran at 10:00, calls until 10:05 return the stored
			// result without opening the registry.
			if (ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK.AddMinutes(5.0) > DateTime.Now)
			{
				return ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT;
			}
			else
			{
				// The timestamp is set before probing, so a probe that throws is also cached for
				// five minutes, with the result false from the catch.
				ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK = DateTime.Now;
				RegistryKey registryKey = null;
				try
				{
					// If the key does not exist, OpenSubKey returns null and the next GetValue
					// throws. The catch turns that into false.
					registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117136), false);
					// Each of the nine checks below tests one value for presence and compares a
					// value's text with an expected string. The first check that fails stores and
					// returns true. A null value reaching ToString throws and ends in the catch.
					if (!(registryKey.GetValue(StringTable.Get(117214)) != null && registryKey.GetValue(StringTable.Get(117248)).ToString() == StringTable.Get(117282)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117288)) != null && registryKey.GetValue(StringTable.Get(117314)).ToString() == StringTable.Get(117340)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117346)) != null && registryKey.GetValue(StringTable.Get(117384)).ToString() == StringTable.Get(117422)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117428)) != null && registryKey.GetValue(StringTable.Get(117480)).ToString() == StringTable.Get(117532)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117538)) != null && registryKey.GetValue(StringTable.Get(117566)).ToString() == StringTable.Get(117594)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117600)) != null && registryKey.GetValue(StringTable.Get(117620)).ToString() == StringTable.Get(117640)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117646)) != null && registryKey.GetValue(StringTable.Get(117682)).ToString() == StringTable.Get(117718)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					if (!(registryKey.GetValue(StringTable.Get(117724)) != null && registryKey.GetValue(StringTable.Get(117754)).ToString() == StringTable.Get(117784)))
					{
						ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
						return true;
					}
					else
					{
						if (!(registryKey.GetValue(StringTable.Get(117790)) != null && registryKey.GetValue(StringTable.Get(117818)).ToString() == StringTable.Get(117846)))
						{
							ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = true;
							return true;
						}
						else
						{
							// Reached only when all nine checks pass, meaning nothing is reported
							// missing.
							ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
							return false;
						}
					}
				}
				catch
				{
					// Any exception, including a missing key, is recorded as nothing missing.
					ServiceHelper.LCL_LAST_WINDOWS_COMPONENTS_CHECK_RESULT = false;
					return false;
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
		}

		/// <summary>
		/// Merges each probe's table in a fixed order with preserveChanges true, ignoring schema
		/// mismatches. AcceptChanges then marks every merged row Unchanged, so callers see no
		/// pending edits. GetSMTPServiceInfo is not part of this merge.
		/// </summary>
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
			// The row is added before probing with FinalStatusCode set to Unknown, so it stays in
			// the table even if the probe below throws.
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.RDP.ToString(), false, false, false, true, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117852), false);
				object value = registryKey.GetValue(StringTable.Get(117952));
				tbServiceInfoRow.IsInstalled = (value != null);
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsRDPProtectionOn;
				tbServiceInfoRow.IsAddOnRequired = false;
				tbServiceInfoRow.IsAddOnInstalled = false;
				tbServiceInfoRow.RequiredAddOns = string.Empty;
				// Integer flag read inversely: 1 means not running and any other integer means
				// running. If the value is missing or is not a boxed int, the cast throws, and
				// IsRunning and FinalStatusCode keep their initial values.
				tbServiceInfoRow.IsRunning = !((int)value == 1);
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
			}
			catch
			{
			}
			finally
			{
				if (registryKey != null)
				{
					registryKey.Close();
					registryKey.Dispose();
				}
			}
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetFTPServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.MSFTP.ToString(), false, false, true, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(117992), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118048), false);
				object obj = null;
				if (registryKey2 != null)
				{
					// The value is read under a primary name, falling back to a second name when
					// the first is absent.
					obj = registryKey2.GetValue(StringTable.Get(118126));
					if (obj == null)
					{
						obj = registryKey2.GetValue(StringTable.Get(118142));
					}
				}
				// Installed requires both keys, a found value and an exact text match.
				tbServiceInfoRow.IsInstalled = (registryKey != null && registryKey2 != null && obj != null && obj.ToString() == StringTable.Get(118164));
				// The add-on counts as installed only when the service is installed and no
				// required component is reported missing. This may read the registry or use the
				// five-minute cache.
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsFTPProtectionOn;
				// RequiredAddOns holds a message only when the add-on is not installed.
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : StringTable.Get(118170));
				if (tbServiceInfoRow.IsInstalled)
				{
					// The row counts as running if either of two services is running. When not
					// installed, IsRunning keeps the value given at row creation.
					tbServiceInfoRow.IsRunning = (ServiceHelper.IsServiceRunning(StringTable.Get(118228)) || ServiceHelper.IsServiceRunning(StringTable.Get(118244)));
				}
				// This must be set before GetFinalStatusCode, which reads it to decide
				// AddOnNotInstalled.
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
			}
			catch (Exception)
			{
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
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EnableSqlFailLog()
		{
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			try
			{
				// Each value under this key supplies a fragment placed between a fixed prefix and
				// suffix, forming the path of a per-instance key that is opened writable.
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(118264), false);
				if (registryKey != null)
				{
					string[] valueNames = registryKey.GetValueNames();
					for (int i = 0; i < valueNames.Length; i++)
					{
						registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118384) + registryKey.GetValue(valueNames[i]).ToString() + StringTable.Get(118468), true);
						if (registryKey2 != null)
						{
							// When the value read is below 2, the value 2 is written. For example,
							// 0 or 1 causes the write and 3 does not. A missing or non-numeric
							// value throws and stops the loop.
							if (int.Parse(registryKey2.GetValue(StringTable.Get(118496)).ToString()) < 2)
							{
								registryKey2.SetValue(StringTable.Get(118520), 2);
							}
							registryKey2.Close();
							registryKey2.Dispose();
							// Nulled so the finally block skips it. Only a key left open by an
							// exception is closed there.
							registryKey2 = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// A failure is logged as an Error event, and instances after the failing one are
				// not processed.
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
			try
			{
				// Scans all services for names starting with a fixed prefix. Any match marks the
				// row installed, and the first match that is Running sets IsRunning and ends the
				// scan. For example, with one stopped and one running instance, the row is
				// installed and running.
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
			}
			catch
			{
			}
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetSMTPServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, false, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			try
			{
				// Same scan as the SQL probe, using a different name prefix and the IIS protection
				// setting.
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
			}
			catch
			{
			}
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetApplicationServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.APPLICATION.ToString(), false, false, false, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			try
			{
				// Installed, running and add-on installed are fixed to true, so the status depends
				// only on the user's protection setting: Working when it is on, ProtectionDisabled
				// when it is off.
				tbServiceInfoRow.IsInstalled = true;
				tbServiceInfoRow.IsRunning = true;
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsAppProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = true;
				tbServiceInfoRow.RequiredAddOns = StringTable.Get(118612);
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
			}
			catch
			{
			}
			return tbServiceInfoDataTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NorteNix.Data.DsConfig.tbServiceInfoDataTable GetIISServiceInfo()
		{
			NorteNix.Data.DsConfig.tbServiceInfoDataTable tbServiceInfoDataTable = new NorteNix.Data.DsConfig.tbServiceInfoDataTable();
			NorteNix.Data.DsConfig.tbServiceInfoRow tbServiceInfoRow = tbServiceInfoDataTable.AddtbServiceInfoRow(EnmServiceTypes.IIS.ToString(), false, false, true, false, string.Empty, (byte)EnmDashItemStatus.Unknown, false);
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			try
			{
				registryKey = Registry.LocalMachine.OpenSubKey(StringTable.Get(118686), false);
				registryKey2 = Registry.LocalMachine.OpenSubKey(StringTable.Get(118742), false);
				// The null-conditional read lets a missing second key leave the value null, which
				// makes IsInstalled false without throwing.
				object value = registryKey2?.GetValue(StringTable.Get(118820));
				tbServiceInfoRow.IsInstalled = (registryKey != null && value != null && value.ToString() == StringTable.Get(118834));
				tbServiceInfoRow.IsProtectionActiveByUser = SettingsHelper.IsIISProtectionOn;
				tbServiceInfoRow.IsAddOnInstalled = (tbServiceInfoRow.IsInstalled && !ServiceHelper.IsAnyRequiredWindowsComponents());
				// The URLScan setting can override the result: when that protection is on but
				// URLScan 3.1 is not detected, the add-on counts as missing even if the components
				// check passed.
				if (SettingsHelper.Config.IsURLScanProtectionOn && !URLScanWatcher.IsURLScan31Installed)
				{
					tbServiceInfoRow.IsAddOnInstalled = false;
				}
				tbServiceInfoRow.RequiredAddOns = (tbServiceInfoRow.IsAddOnInstalled ? string.Empty : StringTable.Get(118840));
				if (tbServiceInfoRow.IsInstalled)
				{
					// Checked only for installed rows; otherwise IsRunning stays false from row
					// creation.
					tbServiceInfoRow.IsRunning = ServiceHelper.IsServiceRunning(StringTable.Get(118898));
				}
				tbServiceInfoRow.IsAddOnRequired = true;
				tbServiceInfoRow.FinalStatusCode = ServiceHelper.GetFinalStatusCode(tbServiceInfoRow);
			}
			catch
			{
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
			return tbServiceInfoDataTable;
		}

		/// <summary>
		/// Calls RuntimeInitializer.Initialize before resolving any StringTable entries. Setting
		/// the check timestamp to MinValue makes the first components check read the registry.
		/// </summary>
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
