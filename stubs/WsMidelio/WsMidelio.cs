// Stand-in for the maker's web service WsMidelio.asmx (SOAP, namespace http://tempuri.org/, document/literal),
// called by NorteNix.pxServer.WsMidelio; hosted here on loopback by XspHost (Debian's xsp4 cannot start on this Mono).
// The licence methods always refuse: nothing here makes a licence.
// SD does the sync work: it keeps what clients upload (block logs, error logs, local black lists, new firewall
// block counts) in store.xml in the folder named by WSMIDELIO_STORE (else App_Data beside the .asmx), and answers
// the global black list made of the addresses that clients reported in their local black lists.
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Services;
using NorteNix.Data;
using NorteNix.Service;
using NorteNix.Types;

namespace NorteNix.Stubs
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WsMidelio : WebService
    {
        private static readonly object Gate = new object();

        // activation: the stand-in knows no product key
        [WebMethod]
        public int AL(byte[] inp, out byte[] op)
        {
            op = null;
            return (int)EnmLicControlResults.InvalidProductKey;
        }

        // online licence check
        [WebMethod]
        public int OLC(byte[] inp)
        {
            return (int)EnmLicControlResults.InvalidProductKey;
        }

        // release of a licence
        [WebMethod]
        public bool UNL(byte[] inp)
        {
            return false;
        }

        [WebMethod]
        public byte[] SD(byte[] inp)
        {
            MidelioSyncData data = LicMan.DeCompressSyncObject<MidelioSyncData>(inp);
            if (data == null) return null;
            string dir = Environment.GetEnvironmentVariable("WSMIDELIO_STORE") ?? Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data");
            string file = Path.Combine(dir, "store.xml");
            DataTable count = new DataTable("tbFirewallCount");
            count.Columns.Add("NewFirewallBlockCount", typeof(int));
            count.Rows.Add(data.ctsNewFirewallBlockCount);
            DsList.tbGlobalBlackListDataTable gbl = new DsList.tbGlobalBlackListDataTable();
            lock (Gate)
            {
                DataSet store = new DataSet("WsMidelio");
                if (File.Exists(file)) store.ReadXml(file, XmlReadMode.ReadSchema);
                DataSet sent = data.ctsClientDataSet ?? new DataSet();
                data.IsBlockLogSaved = Keep(store, sent.Tables["tbBlockLog"], data.ProductKey);
                data.IsErrorLogSaved = Keep(store, sent.Tables["tbLog"], data.ProductKey);
                data.IsLocalBlackListSaved = Keep(store, sent.Tables["tbLocalBlackListWs"], data.ProductKey);
                data.IsFirewallCountSaved = Keep(store, count, data.ProductKey);
                Directory.CreateDirectory(dir);
                store.WriteXml(file, XmlWriteMode.WriteSchema);
                DataTable reported = store.Tables["tbLocalBlackListWs"];
                for (int i = 0; reported != null && i < reported.Rows.Count; i++)
                {
                    DataRow row = reported.Rows[i];
                    // every address answered may be downloaded (AccessToDownload 1)
                    if (gbl.FindByIPAddress((string)row["IPorRange"]) == null)
                        gbl.AddtbGlobalBlackListRow((string)row["IPorRange"], string.Empty, string.Empty, (DateTime)row["SyncDate"], false, string.Empty, 1);
                }
            }
            data.ctsClientDataSet = new DataSet();
            data.stcServerDataSet = new DataSet();
            data.stcServerDataSet.Tables.Add(gbl);
            return LicMan.CompressSyncObject(data);
        }

        // appends the rows a client sent to the store's table of that name, with the client's product key and the time
        private static bool Keep(DataSet store, DataTable sent, string productKey)
        {
            if (sent == null) return false;
            DataTable kept = store.Tables[sent.TableName];
            if (kept == null)
            {
                kept = store.Tables.Add(sent.TableName);
                kept.Columns.Add("ProductKey", typeof(string));
                kept.Columns.Add("SyncDate", typeof(DateTime));
                foreach (DataColumn c in sent.Columns)
                    kept.Columns.Add(c.ColumnName, c.DataType);
            }
            foreach (DataRow row in sent.Rows)
            {
                DataRow r = kept.Rows.Add(productKey, DateTime.Now);
                foreach (DataColumn c in sent.Columns)
                    r[c.ColumnName] = row[c];
            }
            return true;
        }
    }
}
