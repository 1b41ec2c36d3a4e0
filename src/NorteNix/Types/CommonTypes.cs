/*
 * Defines two serializable data carriers made of public fields. One holds license data, the other
 * sync data with two DataSets and save flags. Each also has five generic int, string and bool
 * fields. The constructors give every field a value, so all strings start empty rather than null
 * and both DataSets start empty; stcSignData is the one field left null.
 */
using System;
using System.Data;
using NorteNix.Service;

namespace NorteNix.Types
{
[Serializable]
    public class MidelioWsLicData
    {
        
        /// <summary>
        /// Default values: customer id −1, server machine true, one computer, license type 1, trial
        /// off, and sign data null.
        /// </summary>
        public MidelioWsLicData()
        {
            ctsProductKey = string.Empty;
            ctsMachineKey = string.Empty;
            ctsCustomerId = -1;
            ctsCustomerPasswordForActivation = string.Empty;
            ctsMachineNameForActivation = string.Empty;
            ctsIsServerMachine = true;
            IntOp1 = 0;
            IntOp2 = 0;
            IntOp3 = 0;
            IntOp4 = 0;
            IntOp5 = 0;
            StrOp1 = string.Empty;
            StrOp2 = string.Empty;
            StrOp3 = string.Empty;
            StrOp4 = string.Empty;
            StrOp5 = string.Empty;
            IsOp1 = false;
            IsOp2 = false;
            IsOp3 = false;
            IsOp4 = false;
            IsOp5 = false;

            stcIsTrial = false;
            // The three dates come from separate DateTime.Now calls, so they are local times that
            // can differ by the moments between the calls.
            stcTrialStart = DateTime.Now;
            stcTrialEnd = DateTime.Now;
            stcLicenseDate = DateTime.Now;
            stcCustomerName = string.Empty;
            stcCustomerEmail = string.Empty;
            stcNameSurname = string.Empty;
            stcNumberOfComputers = 1;
            stcLicenseType = 1;
            // stcSignData is the only field left null, so readers must check it before use.
            stcSignData = null;
        }
        public string ctsProductKey;
        public string ctsMachineKey;
        public int ctsCustomerId;
        public string ctsCustomerPasswordForActivation;
        public string ctsMachineNameForActivation;
        public bool ctsIsServerMachine;

        public int IntOp1;
        public int IntOp2;
        public int IntOp3;
        public int IntOp4;
        public int IntOp5;
        public string StrOp1;
        public string StrOp2;
        public string StrOp3;
        public string StrOp4;
        public string StrOp5;
        public bool IsOp1;
        public bool IsOp2;
        public bool IsOp3;
        public bool IsOp4;
        public bool IsOp5;

        public bool stcIsTrial;
        public DateTime stcTrialStart;
        public DateTime stcTrialEnd;
        public DateTime stcLicenseDate;
        public string stcCustomerName;
        public string stcCustomerEmail;
        public string stcNameSurname;
        public int stcNumberOfComputers;
        public int stcLicenseType;
        public byte[] stcSignData;
}

/// <summary>
/// Marked Serializable like the license class, so its DataSets travel with it when serialized.
/// </summary>
[Serializable]
    public class MidelioSyncData
    {
        public MidelioSyncData()
        {
            IsBlockLogSaved = false;
            IsErrorLogSaved = false;
            IsLocalBlackListSaved = false;
            ProductKey = string.Empty;
            // Both DataSets are created empty, so callers can add tables without null checks.
            ctsClientDataSet = new DataSet();
            stcServerDataSet = new DataSet();
            IsFirewallCountSaved = false;
            // Every save flag starts false and the block count starts at 0 until a sync fills them
            // in.
            ctsNewFirewallBlockCount = 0;

            IntOp1 = 0;
            IntOp2 = 0;
            IntOp3 = 0;
            IntOp4 = 0;
            IntOp5 = 0;
            StrOp1 = string.Empty;
            StrOp2 = string.Empty;
            StrOp3 = string.Empty;
            StrOp4 = string.Empty;
            StrOp5 = string.Empty;
            IsOp1 = false;
            IsOp2 = false;
            IsOp3 = false;
            IsOp4 = false;
            IsOp5 = false;
        }
        public bool IsBlockLogSaved;
        public bool IsErrorLogSaved;
        public bool IsLocalBlackListSaved;
        public string ProductKey;
        public DataSet ctsClientDataSet;
        public DataSet stcServerDataSet;
        public bool IsFirewallCountSaved;
        public int ctsNewFirewallBlockCount;

        public int IntOp1;
        public int IntOp2;
        public int IntOp3;
        public int IntOp4;
        public int IntOp5;
        public string StrOp1;
        public string StrOp2;
        public string StrOp3;
        public string StrOp4;
        public string StrOp5;
        public bool IsOp1;
        public bool IsOp2;
        public bool IsOp3;
        public bool IsOp4;
        public bool IsOp5;
}
}
