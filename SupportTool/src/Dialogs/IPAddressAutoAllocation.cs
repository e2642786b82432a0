/*
 * Assigns consecutive addresses to checked terminals. IPv4 addresses count up from a start address
 * within its subnet, skipping the network address and any address shown for an unchecked terminal.
 * IPv6 addresses count up from their own start. The constructor fills the grid with each
 * terminal's stored addresses over a read-only connection. Apply validates every input and
 * computes all IPv4 addresses before asking for confirmation, so nothing is written unless every
 * checked terminal can get one. It then writes each terminal in one transaction and shows the new
 * addresses in the grid.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// IPアドレス自動割り振りダイアログ。選択した端末に開始アドレスから順にIPv4（サブネットマスク付き）・IPv6アドレスを割り振り、DBと設定ファイルに保存する
    /// </summary>
    public class IPAddressAutoAllocation : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        private readonly TextBox txtIpv4 = new TextBox { Width = 120 };
        private readonly TextBox txtSubnet = new TextBox { Width = 120 };
        private readonly TextBox txtIpv6 = new TextBox { Width = 260 };

        /// <param name="blnSelectAll">true:全端末を選択した状態で開く</param>
        public IPAddressAutoAllocation(bool blnSelectAll)
            : base(SSConstLanguage.LanguageData.IpAutoLblDisplayTitle, SSConstLanguage.LanguageData.IpAutoLblText_1, 720, 560)
        {
            btnExe.Text = SSConstLanguage.LanguageData.IpAutoBtnExec;
            InitCols((COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5, 50), ("BI_NODE_NO", MainDataList.HeaderCaptions["BI_NODE_NO"].Code5, 80),
                ("BI_DEVICE_NAME", MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5, 160), ("BI_DEVICE_TYPE", MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5, 100),
                ("NE_IPV4_SRC_ADDR", SSConstLanguage.LanguageData.DlgGridIpv4, 110), ("NE_IPV6_SRC_ADDR", SSConstLanguage.LanguageData.DlgGridIpv6, 200));
            CheckCol(COL_SELECT);
            AddInput(SSConstLanguage.LanguageData.IpAutoLblIPv4Address, txtIpv4);
            AddInput(SSConstLanguage.LanguageData.IpAutoLblSubNetMask, txtSubnet);
            AddInput(SSConstLanguage.LanguageData.IpAutoLblIPv6Address, txtIpv6);
            var SqlConn = SQLCommon.ROpenDataBese();
            try
            {
                foreach (var term in MainDataList.TerminalBaseList)
                {
                    // blnSelectAll sets the initial check state of every row. The last two columns
                    // hold the stored addresses, which Apply treats as taken for unchecked rows.
                    AddRow(blnSelectAll, term.Key, SSCommon.TBDataListRead(term.Value, "BI_DEVICE_NAME"), MainDataList.DeviceTypes[SSCommon.TBDataListRead(term.Value, "BI_DEVICE_TYPE")].TypeName,
                        SSCommon.DBDataRead(SqlConn, term.Key, "NE_IPV4_SRC_ADDR"), SSCommon.DBDataRead(SqlConn, term.Key, "NE_IPV6_SRC_ADDR"));
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        private static uint _ToUInt(IPAddress ip) => BitConverter.ToUInt32(ip.GetAddressBytes().Reverse().ToArray(), 0);

        private static string _ToText(uint ip) => new IPAddress(BitConverter.GetBytes(ip).Reverse().ToArray()).ToString();

        /// <summary>IPv6アドレスに加算する</summary>
        private static string _AddV6(IPAddress ip, int iAdd)
        {
            byte[] bytes = ip.GetAddressBytes();
            // Adds from the last byte with carry and stops once nothing is left to carry. For
            // example, ::ff plus 1 sets the last byte to 0 and carries 1 into the next byte,
            // giving ::100. A carry past the first byte is dropped.
            for (int i = bytes.Length - 1; i >= 0 && iAdd > 0; i--)
            {
                int sum = bytes[i] + iAdd;
                bytes[i] = (byte)sum;
                iAdd = sum >> 8;
            }
            return new IPAddress(bytes).ToString();
        }

        /// <summary>
        /// Shows the warning, moves focus to the input at fault and returns false, so the dialog
        /// stays open.
        /// </summary>
        private bool _Warn(string strMessage, Control control)
        {
            SSCommon.MessageWarning(strMessage);
            control.Focus();
            return false;
        }

        protected override bool Apply()
        {
            var rows = Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).ToList();
            var selected = rows.Where(r => IsChecked(r, COL_SELECT)).ToList();
            if (selected.Count == 0)
            {
                return _Warn(MessageCommon.MsgWarIPAutoNotSelect, gdList);
            }
            // At least one of IPv4 or IPv6 must be given. Each address family is then handled only
            // when its box is filled.
            if (txtIpv4.Text.Trim() == string.Empty && txtIpv6.Text.Trim() == string.Empty)
            {
                return _Warn(MessageCommon.MsgWarIPAutoNoInputIP, txtIpv4);
            }
            var ipv4 = new Dictionary<int, string>();
            if (txtIpv4.Text.Trim() != string.Empty)
            {
                if (!IPAddress.TryParse(txtIpv4.Text.Trim(), out IPAddress start) || start.AddressFamily != AddressFamily.InterNetwork)
                {
                    return _Warn(MessageCommon.MsgWarIPAutoInputIPErr, txtIpv4);
                }
                if (txtSubnet.Text.Trim() == string.Empty)
                {
                    return _Warn(MessageCommon.MsgWarIPAutoNoInputSubnet, txtSubnet);
                }
                // サブネットマスクは上位から連続した1
                if (!IPAddress.TryParse(txtSubnet.Text.Trim(), out IPAddress mask) || mask.AddressFamily != AddressFamily.InterNetwork || ((~_ToUInt(mask) + 1) & ~_ToUInt(mask)) != 0 || _ToUInt(mask) == 0)
                {
                    return _Warn(MessageCommon.MsgWarIPAutoInputSubnetErr, txtSubnet);
                }
                uint uMask = _ToUInt(mask), uNet = _ToUInt(start) & uMask, uBroadcast = uNet | ~uMask;
                // 選択していない端末のアドレスは使わない
                var used = new HashSet<string>(rows.Except(selected).Select(r => GetText(r, "NE_IPV4_SRC_ADDR")));
                ulong host = _ToUInt(start);
                foreach (int r in selected)
                {
                    // Skips the network address and any address shown for an unchecked terminal.
                    // Addresses of checked terminals may be reassigned.
                    while (host == uNet || used.Contains(_ToText((uint)host)))
                    {
                        host++;
                    }
                    // Reaching the broadcast address stops the whole run. In the example, five
                    // checked terminals get .250 to .254, and a sixth triggers this warning.
                    if (host >= uBroadcast)
                    {
                        return _Warn(MessageCommon.MsgWarIPAutoNoAllocIpv4, txtIpv4);
                    }
                    // The post-increment leaves host at the next candidate for the following
                    // terminal.
                    ipv4[r] = _ToText((uint)host++);
                }
            }
            IPAddress startV6 = null;
            // The IPv6 start is only parsed here; it is not compared with any existing address.
            if (txtIpv6.Text.Trim() != string.Empty && (!IPAddress.TryParse(txtIpv6.Text.Trim(), out startV6) || startV6.AddressFamily != AddressFamily.InterNetworkV6))
            {
                return _Warn(MessageCommon.MsgWarIPAutoInputIPErr, txtIpv6);
            }
            // Confirmation comes after all validation, so cancelling writes nothing and keeps the
            // dialog open.
            if (SSCommon.MessageConfirm(MessageCommon.MsgConfIPAuto) != DialogResult.OK)
            {
                return false;
            }

            SQLiteConnection SqlConn = null;
            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);
                SQLCommon.Transaction(SqlConn, (_, trans) =>
                {
                    for (int i = 0; i < selected.Count; i++)
                    {
                        int r = selected[i];
                        string strTermNo = GetText(r, "BI_NODE_NO");
                        TerminalDataList data = null;
                        SSCommon.SettingDataInit(ref data);
                        SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref data, "NE_ADDRESS_SET_METHOD", false);
                        if (ipv4.TryGetValue(r, out string strIp))
                        {
                            // Writes the address and the mask as typed, and each one split at the
                            // dots into four numbered per-octet fields.
                            string[] octets = strIp.Split('.'), maskOctets = txtSubnet.Text.Trim().Split('.');
                            SSCommon.TDataListWrite(ref data, "NE_IPV4_SRC_ADDR", strIp);
                            SSCommon.TDataListWrite(ref data, "NE_SUBNET_MASK", txtSubnet.Text.Trim());
                            for (int j = 0; j < 4; j++)
                            {
                                SSCommon.TDataListWrite(ref data, "NE_IPV4_SRC_ADDR_" + (j + 1), octets[j]);
                                SSCommon.TDataListWrite(ref data, "NE_SUBNET_MASK_" + (j + 1), maskOctets[j]);
                            }
                            // The grid is updated as each terminal is written, so a later run
                            // treats these addresses as taken whenever these terminals are
                            // unchecked.
                            gdList.SetData(r, "NE_IPV4_SRC_ADDR", strIp);
                        }
                        if (startV6 != null)
                        {
                            // The offset i is the terminal's position among checked rows,
                            // regardless of any IPv4 skipping. Start ::1 with three checked
                            // terminals gives ::1, ::2 and ::3.
                            SSCommon.TDataListWrite(ref data, "NE_IPV6_SRC_ADDR", _AddV6(startV6, i));
                            gdList.SetData(r, "NE_IPV6_SRC_ADDR", _AddV6(startV6, i));
                        }
                        SSCommon.ReadWriteSettingFile(SqlConn, strTermNo, data, MainDataList.TerminalBaseList[strTermNo], new List<string> { "NE" }, MainDataList.SupportData.bConfigFileOutput);
                    }
                    // Commit runs only after every checked terminal has been written.
                    trans.Commit();
                });
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
            return true;
        }
    }
}
