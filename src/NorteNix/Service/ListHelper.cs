/*
 * Keeps the database's block table (tbBlockTemp) in step with several IP lists and turns
 * failed-access events into timed or permanent blocks. RefreshAllList rebuilds that table from
 * scratch: unexpired dynamic blocks, denied global entries, and expanded local blacklist entries
 * are merged, then expanded whitelist addresses are removed. AddNewEvent counts failures per
 * address and, once the threshold is reached, adds the address to the block table and the dynamic
 * list, or to the local blacklist after repeated blocks. The static WhiteListExtracted table is
 * filled only by RefreshAllList through ExtractWhiteList and is read by the event and block
 * methods, so it stays empty until the first refresh. Every method takes a connection from
 * DbHelper, returns it in finally, and logs and swallows exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorteNix.Data;
using NorteNix.Data.DsListTableAdapters;
using System.Diagnostics;
using System.Net;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NorteNix.Service
{
    /// <summary>
    /// All members are static; the methods marked Synchronized lock on this type, so
    /// RefreshAllList, AddNewEvent, DoBlockLocal and DoBlockDynamic never run at the same time as
    /// each other.
    /// </summary>
    public class ListHelper
    {
        /// <summary>
        /// Passed as the first argument of every LogManager.WriteLog call in this class.
        /// </summary>
        private readonly static String LogDomain = "";
        /// <summary>
        /// In-memory copy of the expanded whitelist, one row per address, keyed by IPAddress
        /// (FindByIPAddress is looked up on it). Its content dates from the last ExtractWhiteList
        /// run.
        /// </summary>
        private static DsList.tbExtractedWhiteListDataTable WhiteListExtracted = new DsList.tbExtractedWhiteListDataTable();

        /// <summary>
        /// Reads every stored block table row into a new table; if loading fails, the error is
        /// logged and the rows loaded so far, possibly none, are returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DsList.tbBlockTempDataTable GetAllBlock()
        {
            DsList.tbBlockTempDataTable tbBlockTemp = new DsList.tbBlockTempDataTable();
            tbBlockTempTableAdapter _tbBlockTempTableAdapter = new tbBlockTempTableAdapter();
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _tbBlockTempTableAdapter.Connection = conn;
                _tbBlockTempTableAdapter.Fill(tbBlockTemp);
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "GetAllBlock", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                tbBlockTemp.Dispose();
            }
            return tbBlockTemp;
        }

        /// <summary>
        /// Listelerin yeniden yükleneceği yer.
        /// 1. Ön işlem olarak dynamicblocklisttekiler TBBLOCKTEMPe aktarılacak, 
        /// 2. global blackListtekiler TBBLOCKTEMPe aktarılacak,
        /// 3. IP kuralları yerel blackListi kullanarak GetIPRange yordamı yardımıyla tbExtractedLocalBlackList'e aktarılacak,
        /// 4. yerel blacklisttekiler tblocktemp'e  aktarılacak
        /// 5. whitelist ip kuralları, GetIPRange yordamı yardımıyla WhiteListExtracted tablosuna aktarılacak.
        /// 6. Daha sonra, whiteListtekiler TBBLOCKTEMP'ten silinecek;
        /// 7. Veritabanındaki TBBLOCKTEMP temizlenip yeni içerikle güncellenecek
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static Boolean RefreshAllList()
        {
            // Each adapter is given the single connection opened below, so all reads and writes in
            // this method share it.
            tbGlobalBlackListTableAdapter _tbGlobalBlackListTableAdapter = new tbGlobalBlackListTableAdapter();
            tbDynamicBlockListTableAdapter _tbDynamicBlockListTableAdapter = new tbDynamicBlockListTableAdapter();
            tbLocalBlackListTableAdapter _tbLocalBlackListTableAdapter = new tbLocalBlackListTableAdapter();
            tbWhiteListTableAdapter _tbWhiteListTableAdapter = new tbWhiteListTableAdapter();
            tbBlockTempTableAdapter _tbBlockTempTableAdapter = new tbBlockTempTableAdapter();
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            // The in-memory tbBlockTemp starts empty, so only the rows added in this method end up
            // in the database after the clear and update steps.
            DsList dsLists = new DsList();
            SqlCeConnection connLists = null;
            try
            {
                connLists = DbHelper.GetOpenedConnection();

                _tbDynamicBlockListTableAdapter.Connection = connLists;
                _tbGlobalBlackListTableAdapter.Connection = connLists;
                _tbLocalBlackListTableAdapter.Connection = connLists;
                _tbWhiteListTableAdapter.Connection = connLists;
                _tbDynamicBlockListTableAdapter.Fill(dsLists.tbDynamicBlockList);
                _tbGlobalBlackListTableAdapter.Fill(dsLists.tbGlobalBlackList);
                // Only active local blacklist rows are loaded here; ExtractIPRules also checks
                // IsActive on each row.
                _tbLocalBlackListTableAdapter.FillActiveBlackList(dsLists.tbLocalBlackList);//get Active raw
                _tbWhiteListTableAdapter.Fill(dsLists.tbWhiteList);

                //store active dynamic blocks in temporary block table
                for (int i = 0; i < dsLists.tbDynamicBlockList.Count; i++)
                {
                    // Dynamic blocks whose removal date has passed are left out, so a rebuild
                    // drops them. A block removed at 10:00 is kept by a refresh at 09:30 and
                    // dropped by one at 10:30.
                    if (dsLists.tbDynamicBlockList[i].BlockRemoveDate > DateTime.Now)
                    {
                        // IPAddress is the table's key, so an address is added only once; adding
                        // it a second time would break that key.
                        if (dsLists.tbBlockTemp.FindByIPAddress(dsLists.tbDynamicBlockList[i].IPAddress) == null)
                        {
                            dsLists.tbBlockTemp.AddtbBlockTempRow(dsLists.tbDynamicBlockList[i].IPAddress);
                        }
                    }
                }
                // Global entries count only when the setting is on, and rows with IsAllow set are
                // never added.
                if (SettingsHelper.Config.IsGlobalBlackListActive)
                {
                    for (int i = 0; i < dsLists.tbGlobalBlackList.Count; i++)
                    {
                        if (!dsLists.tbGlobalBlackList[i].IsAllow)
                        {
                            if (dsLists.tbBlockTemp.FindByIPAddress(dsLists.tbGlobalBlackList[i].IPAddress) == null)
                            {
                                dsLists.tbBlockTemp.AddtbBlockTempRow(dsLists.tbGlobalBlackList[i].IPAddress);
                            }
                        }
                    }
                }
                // Expands local blacklist rules into single addresses in
                // tbExtractedLocalBlackList. A malformed rule throws out of ExtractIPRules into
                // the catch below, before the stored table is cleared.
                ExtractIPRules(ref dsLists);
                for (int i = 0; i < dsLists.tbExtractedLocalBlackList.Count; i++)
                {
                    if (dsLists.tbBlockTemp.FindByIPAddress(dsLists.tbExtractedLocalBlackList[i].IPAddress) == null)
                    {
                        dsLists.tbBlockTemp.AddtbBlockTempRow(dsLists.tbExtractedLocalBlackList[i].IPAddress);
                    }
                }


                // Rebuilds the shared WhiteListExtracted. If its lock cannot be taken within five
                // seconds, the previous content stays and is used in the loop below.
                ExtractWhiteList(ref dsLists);
                //Delete WhiteListedItems from tempblockList
                for (int i = 0; i < WhiteListExtracted.Count; i++)
                {
                    // Every row here was added in this run, so Delete drops it from the table
                    // entirely and Update will not write it.
                    if (dsLists.tbBlockTemp.FindByIPAddress(WhiteListExtracted[i].IPAddress) != null)
                    {
                        dsLists.tbBlockTemp.FindByIPAddress(WhiteListExtracted[i].IPAddress).Delete();
                    }
                }

                // The stored table is cleared first, then Update inserts every remaining row,
                // because all of them are in the Added state. If Update throws, the method returns
                // false and the table keeps whatever was written before the error.
                _QueriesTableAdapter.SetConnection(connLists);
                _QueriesTableAdapter.ClearBlockTemp();
                _tbBlockTempTableAdapter.Connection = connLists;
                _tbBlockTempTableAdapter.Update(dsLists.tbBlockTemp);

            }
            catch (Exception ex)
            {
                // Failure is reported only by the false return and the log entry; the finally
                // block still releases the connection and adapters.
                LogManager.WriteLog(LogDomain, "RefreshAllList", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                return false;
            }
            finally
            {
                DbHelper.GiveConnection(connLists);
                _QueriesTableAdapter.Dispose();
                _tbDynamicBlockListTableAdapter.Dispose();
                _tbGlobalBlackListTableAdapter.Dispose();
                _tbLocalBlackListTableAdapter.Dispose();
                _tbWhiteListTableAdapter.Dispose();
                _tbBlockTempTableAdapter.Dispose();
            }
            return true;
        }


        /// <summary>
        /// Sayi is the number of failures this event adds. Whitelisted addresses are only noted in
        /// history. Below the threshold, the event is stored and the method returns. At or over the
        /// threshold, the address goes into the block table once, and then, even if it was already
        /// blocked, into the dynamic list or the local blacklist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static void AddNewEvent(IPAddress IPAddress, int RuleId, string ServiceName, string ProviderName, string DnsName, int Sayi)
        {
            // Loopback addresses and IPHelper.IPBos are never counted or blocked.
            if (IPAddress.IsLoopback(IPAddress) || IPAddress.Equals(IPHelper.IPBos)) return;

            String SIP = IPAddress.ToString();
            DateTime NowD = DateTime.Now;
            SqlCeConnection conn = null;
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            Boolean isIPBlockAdded = false;
            try
            {
                conn = DbHelper.GetOpenedConnection();

                _QueriesTableAdapter.SetConnection(conn);
                // Checked against the whitelist from the last refresh, not the database.
                if (WhiteListExtracted.FindByIPAddress(SIP) != null)
                {
                    if (SettingsHelper.Config.IsAddWhiteListedEventHistory)
                    {
                        _QueriesTableAdapter.AddEventToHistory(SIP, ServiceName, ProviderName, NowD, DnsName, "WhiteListed", Sayi);
                    }
                    // Returning inside try still runs finally, so the connection is released on
                    // every exit path.
                    return;
                }


                // The stored failure count plus this event's count is compared with the threshold.
                // With FailBlockCount 5, a stored count of 3 and Sayi 2 give 5 and block the
                // address; with Sayi 1 they give 4 and only record the event.
                if ((Int32)_QueriesTableAdapter.GetIPFailCountInAllEvents(SIP) + Sayi >= SettingsHelper.FailBlockCount)
                {
                    // When the address is already in the block table, none of the steps below run:
                    // no firewall refresh, no block log entry, no mail. The code still goes on to
                    // the list update further down.
                    if (_QueriesTableAdapter.IsIPInBlockTemp(SIP).Value == 0) //eklendiğinde 1
                    {
                        _QueriesTableAdapter.AddIPToBlockTemp(SIP);
                        // Called after the row is inserted so the rebuilt rule includes the new
                        // address.
                        FireWallHelper.RefreshFirewallRule();
                        _QueriesTableAdapter.AddIPToBlockLog(SIP, NowD, ServiceName);
                        // Removing the address's stored events resets its failure count, so
                        // counting starts again from zero.
                        _QueriesTableAdapter.DeleteIPFromAllEvents(SIP);
                        _QueriesTableAdapter.AddEventToHistory(SIP, ServiceName, ProviderName, NowD, DnsName, "Blocked", Sayi);
                        isIPBlockAdded = true;
                    }
                }
                else
                {
                    _QueriesTableAdapter.AddIPToAllEvents(SIP, RuleId, NowD);
                    _QueriesTableAdapter.AddEventToHistory(SIP, ServiceName, ProviderName, NowD, DnsName, "EventLog", Sayi);
                    return;
                }


                // Escalation is on only when AutoBlackListCount is positive. With
                // AutoBlackListCount 3, a block count of 3 or more sends the address to the local
                // blacklist, while 2 keeps it on the dynamic list.
                Int32? iBlockCount = _QueriesTableAdapter.GetIPBlockCount(SIP);
                Boolean addBlackList = SettingsHelper.AutoBlackListCount > 0 && !(iBlockCount.Value < SettingsHelper.AutoBlackListCount);
                if (addBlackList)
                {
                    // The dynamic entry is removed so the address is held only by the local
                    // blacklist. An existing local entry gets its date updated instead of a second
                    // row.
                    _QueriesTableAdapter.DeleteIPFromDynamicBlockList(SIP);
                    if (_QueriesTableAdapter.IsIPInLocalBlackList(SIP).Value == 0)
                        _QueriesTableAdapter.AddIPToLocalBlackList(SIP, NowD);
                    else
                        _QueriesTableAdapter.UpdateIPInLocalBlackList(NowD, SIP);
                }
                else
                {
                    // An existing dynamic entry has its removal time pushed to now plus
                    // BlockHours; otherwise a new entry is added. With BlockHours 24 at 10:00,
                    // removal is 10:00 the next day.
                    if (_QueriesTableAdapter.IsIPInDynamicBlockList(SIP).Value > 0)
                        _QueriesTableAdapter.UpdateIPBlockRemoveDateInDynamicBlockList(NowD.AddHours((double)(SettingsHelper.Config.BlockHours)), SIP);
                    else
                        _QueriesTableAdapter.AddIPToDynamicBlockList(SIP, NowD.AddHours((double)(SettingsHelper.Config.BlockHours)));
                }

                // Mail goes out only when this call created the block. It is queued on the thread
                // pool so the database work here does not wait for sending.
                if (isIPBlockAdded && SettingsHelper.Config.IsSendMailWhenBlocked)
                {
                    MailHelper.BlockedMailData mailData = new MailHelper.BlockedMailData();
                    mailData.IPAddress = SIP;
                    mailData.IsAddBlackList = addBlackList;
                    mailData.ProviderName = ProviderName;
                    mailData.ServiceName = ServiceName;
                    System.Threading.ThreadPool.QueueUserWorkItem(MailHelper.SendBlockedMail, mailData);
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so callers cannot tell whether the event was
                // stored.
                LogManager.WriteLog(LogDomain, "AddNewEvent", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
        }

        /// <summary>
        /// Turns each active local blacklist rule into single addresses in
        /// tbExtractedLocalBlackList, each tagged with the rule's RecordNo. A rule may be a single
        /// address, a range with "/", or parts joined by "==" that are handled one by one. There is
        /// no per-row catch, so one bad rule ends the whole refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExtractIPRules(ref DsList dsList)
        {
            List<String> ipArray = null;
            for (int i = 0; i < dsList.tbLocalBlackList.Count; i++)
            {
                if (dsList.tbLocalBlackList[i].IsActive)
                {
                    //IP - korumalı rakamlar ve / korumasız rakamlar kullanılarak randge tanımlanirsa
                    if (dsList.tbLocalBlackList[i].IPorRange.Contains("=="))
                    {
                        var splittedString = dsList.tbLocalBlackList[i].IPorRange.Split(("==").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        for (int j = 0; j < splittedString.Length; j++)
                        {
                            //IP-protecteddan sonrası range tespit edilir
                            if (splittedString[j].Contains("/"))
                            {
                                // Parts with "/" are handed to IPHelper.GetIPRange, and each
                                // address it returns becomes a row. The cast expects the result to
                                // be a List<string>.
                                ipArray = (List<string>)IPHelper.GetIPRange(splittedString[j]);
                                for (int k = 0; k < ipArray.Count; k++)
                                {
                                    // An address already produced by an earlier rule keeps the
                                    // RecordNo of that first rule.
                                    if (dsList.tbExtractedLocalBlackList.FindByIPAddress(ipArray[k]) == null)
                                        dsList.tbExtractedLocalBlackList.AddtbExtractedLocalBlackListRow(ipArray[k], dsList.tbLocalBlackList[i].RecordNo);
                                }
                            }
                            else
                            {
                                //İP-korumalı takdirde
                                if (dsList.tbExtractedLocalBlackList.FindByIPAddress(splittedString[j]) == null)
                                    dsList.tbExtractedLocalBlackList.AddtbExtractedLocalBlackListRow(splittedString[j], dsList.tbLocalBlackList[i].RecordNo);
                            }
                        }
                    }
                    else if (dsList.tbLocalBlackList[i].IPorRange.Contains("/"))
                    {
                        //IP - protectsiz range
                        ipArray = (List<string>)IPHelper.GetIPRange(dsList.tbLocalBlackList[i].IPorRange);
                        for (int j = 0; j < ipArray.Count; j++)
                        {
                            if (dsList.tbExtractedLocalBlackList.FindByIPAddress(ipArray[j]) == null)
                                dsList.tbExtractedLocalBlackList.AddtbExtractedLocalBlackListRow(ipArray[j], dsList.tbLocalBlackList[i].RecordNo);
                        }
                    }
                    else
                    {
                        // Values with neither marker are stored exactly as written, without any
                        // format check.
                        if (dsList.tbExtractedLocalBlackList.FindByIPAddress(dsList.tbLocalBlackList[i].IPorRange) == null)
                            dsList.tbExtractedLocalBlackList.AddtbExtractedLocalBlackListRow(dsList.tbLocalBlackList[i].IPorRange, dsList.tbLocalBlackList[i].RecordNo);
                    }
                }
            }
            // Marks the rows unchanged; the table is only read after this.
            dsList.tbExtractedLocalBlackList.AcceptChanges();
        }

        /// <summary>
        /// Rebuilds the shared WhiteListExtracted from every tbWhiteList row, using the same "=="
        /// and "/" parsing as ExtractIPRules but without an IsActive check. A failing row is logged
        /// and skipped, not fatal. If the lock is not taken within 5000 ms, the method does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExtractWhiteList(ref DsList dsList)
        {
            if (Monitor.TryEnter(WhiteListExtracted, 5000))
            {
                try
                {
                    // Cleared first so addresses removed from the whitelist stop being exempt.
                    WhiteListExtracted.Clear();
                    IList<String> ipArray = null;
                    for (int i = 0; i < dsList.tbWhiteList.Count; i++)
                    {
                        try
                        {
                            //IP - korumalı rakamlar ve / korumasız rakamlar kullanılarak randge tanımlanirsa
                            if (dsList.tbWhiteList[i].IPorRange.Contains("=="))
                            {
                                var splittedString = dsList.tbWhiteList[i].IPorRange.Split(("==").ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                for (int j = 0; j < splittedString.Length; j++)
                                {
                                    //IP-protecteddan sonrası rangedır tespit edilir ve range yordamı kullanarak eklenir
                                    if (splittedString[j].Contains("/"))
                                    {
                                        ipArray = IPHelper.GetIPRange(splittedString[j]);
                                        for (int k = 0; k < ipArray.Count; k++)
                                        {
                                            if (WhiteListExtracted.FindByIPAddress(ipArray[k]) == null)
                                                WhiteListExtracted.AddtbExtractedWhiteListRow(ipArray[k], dsList.tbWhiteList[i].RecordNo);
                                        }

                                    }
                                    else
                                    {
                                        //İP-korumalı Farklı durumda
                                        if (WhiteListExtracted.FindByIPAddress(splittedString[j]) == null)
                                            WhiteListExtracted.AddtbExtractedWhiteListRow(splittedString[j], dsList.tbWhiteList[i].RecordNo);
                                    }
                                }
                            }
                            else if (dsList.tbWhiteList[i].IPorRange.Contains("/"))
                            {
                                //IP-protectsız range
                                ipArray = IPHelper.GetIPRange(dsList.tbWhiteList[i].IPorRange);
                                for (int k = 0; k < ipArray.Count; k++)
                                {
                                    if (WhiteListExtracted.FindByIPAddress(ipArray[k]) == null)
                                        WhiteListExtracted.AddtbExtractedWhiteListRow(ipArray[k], dsList.tbWhiteList[i].RecordNo);
                                }

                            }
                            else
                            {
                                if (WhiteListExtracted.FindByIPAddress(dsList.tbWhiteList[i].IPorRange) == null)
                                    WhiteListExtracted.AddtbExtractedWhiteListRow(dsList.tbWhiteList[i].IPorRange, dsList.tbWhiteList[i].RecordNo);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.WriteLog(LogDomain, "ExtractWhiteList", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                        }
                    }
                    // Marks the rows unchanged; the table is only looked up afterwards.
                    WhiteListExtracted.AcceptChanges();
                }
                finally
                {
                    // Releases the lock only if this thread holds it.
                    if (Monitor.IsEntered(WhiteListExtracted))
                    {
                        Monitor.Exit(WhiteListExtracted);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when ClearBlockLogMonths is positive. The cutoff is now minus that many
        /// months, so 3 at 15 June gives 15 March. ClearBlockLogMax runs after the date-based clear
        /// on the same connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearExpiredBlockLog()
        {
            if (SettingsHelper.Config.ClearBlockLogMonths > 0)
            {
                QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
                SqlCeConnection conn = null;
                try
                {
                    conn = DbHelper.GetOpenedConnection();
                    _QueriesTableAdapter.SetConnection(conn);
                    _QueriesTableAdapter.ClearBlockLog(DateTime.Now.AddMonths((int)(SettingsHelper.Config.ClearBlockLogMonths) * (-1)));
                    _QueriesTableAdapter.ClearBlockLogMax();
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(LogDomain, "ClearExpiredBlockLog", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    DbHelper.GiveConnection(conn);
                    _QueriesTableAdapter.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears the block log without any setting check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearBlockLogAll()
        {
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);
                _QueriesTableAdapter.ClearBlockLogAll();
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "ClearBlockLogAll", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
        }

        /// <summary>
        /// uFirewall holds the number of rows removed from the block table and stays 0 if an error
        /// comes first. The firewall rule is rebuilt only when rows were removed, after the
        /// connection has been released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearExpiredBlocks()
        {
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            Int32 uFirewall = 0;
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);
                uFirewall = _QueriesTableAdapter.RemoveExpiredIPFromBlockTemp();
                _QueriesTableAdapter.ClearExpiredBlocks();
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "ClearExpiredBlocks", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
            if (uFirewall > 0)
                FireWallHelper.RefreshFirewallRule();
        }

        /// <summary>
        /// Runs only when AutoResetCounterHours is positive. The cutoff is now minus those hours,
        /// so 12 at 20:00 gives 08:00 the same day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ResetEventCounters()
        {
            if (SettingsHelper.Config.AutoResetCounterHours > 0)
            {
                QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
                SqlCeConnection conn = null;
                try
                {
                    conn = DbHelper.GetOpenedConnection();
                    _QueriesTableAdapter.SetConnection(conn);
                    _QueriesTableAdapter.ResetEventCounters(DateTime.Now.AddHours((double)(SettingsHelper.Config.AutoResetCounterHours) * (-1)));
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(LogDomain, "ResetEventCounters", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    DbHelper.GiveConnection(conn);
                    _QueriesTableAdapter.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs only when ClearAllEventsDay is positive. The cutoff is now minus that many days,
        /// then ClearEventHistoryMax runs on the same connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearEventHistory()
        {
            if (SettingsHelper.Config.ClearAllEventsDay > 0)
            {
                QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
                SqlCeConnection conn = null;
                try
                {
                    conn = DbHelper.GetOpenedConnection();
                    _QueriesTableAdapter.SetConnection(conn);
                    _QueriesTableAdapter.ClearEventHistory(DateTime.Now.AddDays((double)(SettingsHelper.Config.ClearAllEventsDay) * (-1)));
                    _QueriesTableAdapter.ClearEventHistoryMax();
                }
                catch (Exception ex)
                {
                    LogManager.WriteLog(LogDomain, "ClearEventHistory", ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    DbHelper.GiveConnection(conn);
                    _QueriesTableAdapter.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the ClearAllEventUnDeleteds query with no setting check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearAllEventUnDeleteds()
        {
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);
                _QueriesTableAdapter.ClearAllEventUnDeleteds();
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "ClearAllEventUnDeleteds", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
        }

        /// <summary>
        /// Skips loopback, IPHelper.IPBos and whitelisted addresses. The address goes into the
        /// block table only when this call inserted a new local blacklist row (i &gt; 0). An
        /// address already on the list causes no change and no firewall refresh.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal static void DoBlockLocal(IPAddress IP, EnmServiceTypes ServiceType, string ProviderName)
        {
            if (IPAddress.IsLoopback(IP) || IP.Equals(IPHelper.IPBos)) return;


            if (WhiteListExtracted.FindByIPAddress(IP.ToString()) != null) return;

            tbLocalBlackListTableAdapter _tbLocalBlackListTableAdapter = new tbLocalBlackListTableAdapter();
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            Int32 i = 0;
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);
                if (_QueriesTableAdapter.IsIPInLocalBlackList(IP.ToString()).Value == 0)
                {
                    i = _QueriesTableAdapter.AddIPToLocalBlackList(IP.ToString(), DateTime.Now);
                }
                if (i > 0)
                {
                    if (_QueriesTableAdapter.IsIPInBlockTemp(IP.ToString()).Value == 0)
                    {
                        _QueriesTableAdapter.AddIPToBlockTemp(IP.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "DoBlockLocal", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }

            // The firewall refresh happens after the connection is released and only when a row
            // was added.
            if (i > 0)
            {
                FireWallHelper.RefreshFirewallRule();
            }
        }

        /// <summary>
        /// Works like DoBlockLocal, but with the dynamic list and a removal time of now plus
        /// BlockHours. An address already on the dynamic list keeps its old removal time, whereas
        /// AddNewEvent extends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        internal static void DoBlockDynamic(IPAddress IP, EnmServiceTypes ServiceType, string ProviderName)
        {
            if (IPAddress.IsLoopback(IP) || IP.Equals(IPHelper.IPBos)) return;
            if (WhiteListExtracted.FindByIPAddress(IP.ToString()) != null) return;

            SqlCeConnection conn = null;
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            Int32 i = 0;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);

                if (_QueriesTableAdapter.IsIPInDynamicBlockList(IP.ToString()).Value == 0)
                {
                    i = _QueriesTableAdapter.AddIPToDynamicBlockList(IP.ToString(), DateTime.Now.AddHours((double)(SettingsHelper.Config.BlockHours)));
                }
                if (i > 0)
                {
                    if (_QueriesTableAdapter.IsIPInBlockTemp(IP.ToString()).Value == 0)
                    {
                        _QueriesTableAdapter.AddIPToBlockTemp(IP.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "DoBlockDynamic", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
            // The firewall is refreshed only when a new dynamic entry was inserted.
            if (i > 0)
            {
                FireWallHelper.RefreshFirewallRule();
            }
        }


        /// <summary>
        /// Deletes the address's stored events, which resets its failure count toward
        /// FailBlockCount. Existing blocks and list entries are left as they are, and no loopback
        /// or whitelist check is made.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoUnDefend(IPAddress IP, EnmServiceTypes ServiceType, string ProviderName)
        {
            QueriesTableAdapter _QueriesTableAdapter = new QueriesTableAdapter();
            Int32 i = 0;
            SqlCeConnection conn = null;
            try
            {
                conn = DbHelper.GetOpenedConnection();
                _QueriesTableAdapter.SetConnection(conn);
                i = _QueriesTableAdapter.DeleteIPFromAllEvents(IP.ToString());
            }
            catch (Exception ex)
            {
                LogManager.WriteLog(LogDomain, "DoUnDefend", ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
            finally
            {
                DbHelper.GiveConnection(conn);
                _QueriesTableAdapter.Dispose();
            }
        }

        /// <summary>
        /// Counts one failure through AddNewEvent, using the enum's numeric value as the rule id,
        /// its name as the service name, and "Default" as DnsName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoAttackDefault(IPAddress IP, EnmServiceTypes ServiceType, string ProviderName)
        {
            AddNewEvent(IP, (Int32)ServiceType, ServiceType.ToString(), ProviderName, "Default", 1);
        }

    }
}
