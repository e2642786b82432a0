/*
 * Builds the building and terminal lists for a settings upload from a local SQLite settings
 * database. IxTermInfo.LoadList reads each terminal's per-terminal key/value table into a
 * dictionary keyed by terminal number. That dictionary has to be loaded first, because
 * CreateBuildingInfo, CreateTermListByRoom and ConvertToClientInfoList all look up network and
 * login details in it. Buildings gather their terminals through M_LCA rows and then M_TERM rows.
 * Rooms query M_TERM directly. The extension methods map a country's ordered address and phone
 * fields onto the positional columns of M_THING.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin.SupportTool;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// Every method here is stateless. The SQLite connection and the terminal dictionary are passed
    /// in by the caller and are only read.
    /// </summary>
    public static class AwsSettingUploadUtil
    {
        /* -------------------------------------------------------
         * Buildingの一覧を作成する
         * -------------------------------------------------------*/
        public static Dictionary<string, BuildingInfoDetail> CreateBuildingInfo(SQLiteConnection sqlConn,
                                                                                IEnumerable<M_TOU> touList,
                                                                                IReadOnlyDictionary<string, IxTermInfo> ixTermList)
            => touList.ToDictionary(k => k.TOU_ID.ToString(),
                                    v => new BuildingInfoDetail()
                                    {
                                        /* 棟番号 */
                                        BuildingNo = v.TOU_NO_CD,

                                        /* 棟名称 */
                                        BuildingName = new List<string>() {
                                            v.TOU_NM
                                        },

                                        /* 所属端末一覧 */
                                        LcList = _CreateLcList(sqlConn,
                                                               ixTermList,
                                                               v)
                                    }
                                );

        /* -------------------------------------------------------
         * 棟コードから接続端末一覧を作成する
         *   Building = M_TOU
         *   Client   = M_LCA
         * -------------------------------------------------------*/
        private static List<ClientInfoDetail> _CreateLcList(SQLiteConnection sqlConn,
                                                            IReadOnlyDictionary<string, IxTermInfo> ixTermList,
                                                            M_TOU tou)
        {
            // Fetches this building's M_LCA rows and turns each LCA_ID into a numbered parameter.
            // For example, two rows become @TERM_ID_0 and @TERM_ID_1. These parameters become the
            // value list of the TERM_ID IN clause below.
            var paramTerm = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_LCA>
                            (
                                sqlConn
                                , "TOU_ID=@TOU_ID"
                                , null
                                , null
                                , new SQLiteParameter("@TOU_ID", tou.TOU_ID)
                            )
                            .Select((term, index) => new SQLiteParameter("@TERM_ID_" + index, term.LCA_ID))
                            .ToArray();


            // Returning early here avoids building the clause "TERM_ID IN ()", which is not valid
            // SQL when the building has no M_LCA rows.
            if (!paramTerm.Any())
            {
                return new List<ClientInfoDetail>();
            }

            // ToList forces the lazy conversion to run now. Any missing terminal number or
            // unparsable IP version therefore throws here, while CreateBuildingInfo is running,
            // rather than later.
            return ConvertToClientInfoList
                   (
                       DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(
                            sqlConn
                            , "TERM_ID IN (" + string.Join(",", paramTerm.Select(x => x.ParameterName)) + ")"
                            , null
                            , null
                            , paramTerm.Cast<SQLiteParameter>().ToArray())
                         , ixTermList
                    )
                   .ToList();
        }

        /// <summary>
        /// This is an iterator, so nothing is looked up until the result is enumerated. Each M_TERM
        /// is matched to its IxTermInfo by TERM_NO_CD. The output comes back in the same order as
        /// the input.
        /// </summary>
        public static IEnumerable<ClientInfoDetail> ConvertToClientInfoList(IEnumerable<M_TERM> terms,
                                                                            IReadOnlyDictionary<string, IxTermInfo> ixTermList)
        {
            foreach (var lc in terms)
            {
                // In this method a terminal without an entry in the dictionary is an error, not
                // something to skip. Callers that want to tolerate such terminals must filter them
                // out beforehand, as CreateTermListByRoom does.
                if (!ixTermList.TryGetValue(lc.TERM_NO_CD, out var lcIx))
                {
                    throw new KeyNotFoundException("TermNo[" + lc.TERM_NO_CD + "]: NOT FOUND IN TermNoList");
                }

                // The IP version is parsed with int.Parse, so a non-numeric value in the terminal
                // table throws a FormatException during enumeration. The device type goes through
                // Device's enum conversion before being cast to int.
                yield return new ClientInfoDetail
                             {
                                 /* LC番号 */
                                 ClientNo = lcIx.TermNo,

                                 /* LC名称 */
                                 ClientName = new List<string>() { lc.TERM_NM },

                                 /* 端末種別 */
                                 DeviceType = (int) Device.DeviceTypeConvertAKM(Device.IntToEnum(lc.TERM_KBN)),

                                 /* IPバージョン */
                                 IpVersion = int.Parse(lcIx.IpVersion),

                                 /* IPv4アドレス */
                                 IpV4Address = lcIx.IpV4Address,

                                 /* IPv6アドレス */
                                 IpV6Address = lcIx.IpV6Address,

                                 /* ホスト名 */
                                 HostName = lcIx.HostName,

                                 /* MACアドレス */
                                 MacAddress = lcIx.MacAddress,

                                 /* ログインID */
                                 LoginId = lcIx.AdminId,

                                 /* ログインパスワード */
                                 LoginPw = lcIx.AdminPassword
                             };
            }
        }

        /* -------------------------------------------------------
         * 部屋の端末一覧を作成する (端末テーブルを持つ機器のみ)
         * -------------------------------------------------------*/
        public static List<ClientInfoDetail> CreateTermListByRoom(SQLiteConnection sqlConn,
                                                                  IReadOnlyDictionary<string, IxTermInfo> ixTermList,
                                                                  M_ROOM room)
            => ConvertToClientInfoList(DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, "ROOM_ID=@ROOM_ID", null, null, new SQLiteParameter("@ROOM_ID", room.ROOM_ID))
                                           .Where(x => ixTermList.ContainsKey(x.TERM_NO_CD)),
                                       ixTermList)
               .ToList();

        /* -------------------------------------------------------
         * 国の欄の並びで物件の住所・電話番号を取り出す
         *   n番目の住所欄 = THING_ADDRESS(_n)_TEXT, n番目の電話番号欄 = THING_PHONE_NO_n_TEXT
         *   国にない欄はnull
         * -------------------------------------------------------*/
        public static string AddressFieldGet(this M_THING thing, CountryAddressFieldInfo countryInfo, ECountryAddressField field)
        {
            // The field's position in the country's field list decides which address column is
            // read. For example, a field at index 2 reads THING_ADDRESS_3_TEXT. A field the
            // country lacks gives -1 and so null. An index of 6 or more falls outside the
            // six-column array and throws IndexOutOfRangeException.
            var index = countryInfo.AddressFields.FindIndex(x => x.Field == field);
            return index < 0 ? null : new[] { thing.THING_ADDRESS_TEXT, thing.THING_ADDRESS_2_TEXT, thing.THING_ADDRESS_3_TEXT,
                                              thing.THING_ADDRESS_4_TEXT, thing.THING_ADDRESS_5_TEXT, thing.THING_ADDRESS_6_TEXT }[index];
        }

        /// <summary>
        /// This follows the same position rule as the address lookup, but there are only two phone
        /// columns. Index 0 reads THING_PHONE_NO_1_TEXT and index 1 reads THING_PHONE_NO_2_TEXT.
        /// Any index from 2 up throws, and a missing field returns null.
        /// </summary>
        public static string PhoneNoFieldGet(this M_THING thing, CountryAddressFieldInfo countryInfo, ECountryPhoneNoField field)
        {
            var index = countryInfo.PhoneNoFields.FindIndex(x => x.Field == field);
            return index < 0 ? null : new[] { thing.THING_PHONE_NO_1_TEXT, thing.THING_PHONE_NO_2_TEXT }[index];
        }

        /* -------------------------------------------------------
         * 端末固有情報
         * -------------------------------------------------------*/
        public class IxTermInfo
        {
            public string TermTableName { get; }

            public string TermNo { get; }

            /// <summary>
            /// IpVersion is kept exactly as stored. ConvertToClientInfoList turns it into a number
            /// later.
            /// </summary>
            public string IpVersion { get; }

            public string IpV4Address { get; }

            public string IpV6Address { get; }

            public string HostName { get; }

            public string MacAddress { get; }

            public string AdminId { get; }

            /// <summary>
            /// AdminPassword holds the value after DPAPI decryption, not the encrypted text stored
            /// in the table.
            /// </summary>
            public string AdminPassword { get; }

            /// <summary>
            /// The constructor is private, so instances are created only by LoadList, one for each
            /// row of the terminal number list.
            /// </summary>
            private IxTermInfo(SQLiteConnection sqlConn,
                               string termNo,
                               string termTableName)
            {
                try
                {
                    // Reads only the listed keys from the terminal's own table, whose name comes
                    // from the TABLENAME column of the terminal number list.
                    var keys = NewixTermTable.SelectFetchByKeyName(sqlConn,
                                                                   termTableName,
                                                                   "NE_IP_VERSION",
                                                                   "NE_IPV4_SRC_ADDR",
                                                                   "NE_IPV6_SRC_ADDR",
                                                                   "NE_HOST_NAME",
                                                                   "BI_ASSOCIATION_KEY",
                                                                   "BI_ADMIN_ID",
                                                                   "BI_ADMIN_PASS_ENC");

                    TermTableName = termTableName;
                    TermNo = termNo;
                    // First throws if a required key is absent. The catch below turns that error
                    // into one that names the terminal.
                    IpVersion = keys.First(x => x.KEYNAME == "NE_IP_VERSION").VALUE;
                    IpV4Address = keys.First(x => x.KEYNAME == "NE_IPV4_SRC_ADDR").VALUE;
                    IpV6Address = keys.First(x => x.KEYNAME == "NE_IPV6_SRC_ADDR").VALUE;
                    // NE_HOST_NAME is the only optional key. When it is missing, HostName becomes
                    // an empty string instead of throwing.
                    HostName = keys.FirstOrDefault(x => x.KEYNAME == "NE_HOST_NAME")?.VALUE ?? string.Empty;
                    MacAddress = keys.First(x => x.KEYNAME == "BI_ASSOCIATION_KEY").VALUE;
                    AdminId = keys.First(x => x.KEYNAME == "BI_ADMIN_ID").VALUE;
                    AdminPassword = DecryptDPAPIUtil.Decrypt(keys.First(x => x.KEYNAME == "BI_ADMIN_PASS_ENC").VALUE);
                }
                catch (Exception ex)
                {
                    // Every failure while loading, whether a missing key, a failed query or a
                    // failed decryption, becomes an InvalidDataException prefixed with the
                    // terminal number. The original error is kept as the inner exception.
                    throw new InvalidDataException("TermNo[" + termNo + "]: " + ex.Message, ex);
                }
            }

            public static Dictionary<string, IxTermInfo> LoadList(SQLiteConnection sqlConn)
            {
                // Builds every terminal eagerly, so a single bad terminal table stops the whole
                // load. ToDictionary throws ArgumentException if the terminal number list contains
                // the same TERMNO twice.
                return TermNoList.SelectFetchAll(sqlConn)
                                 .ToDictionary(k => k.TERMNO,
                                               v => new IxTermInfo(sqlConn,
                                                                   v.TERMNO,
                                                                   v.TABLENAME));
            }
        }
    }
}
