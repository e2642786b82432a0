/*
 * Flags enumeration for the terminal select dialog, combining device-kind bits 1 to 23, older IX
 * model bits 32 to 40, and dialog behaviour bits 48 to 52 into one long value, so a caller ORs
 * kinds with options, e.g. DA | AllowMultipleSelect.
 */
using System;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// 端末選択ダイアログの表示対象と動作
    /// 機種のビットは 1 &lt;&lt; (int)IxgConsts.EDeviceKbn、旧IX機種と動作指定はその上のビット
    /// </summary>
    [Flags]
    public enum TerminalSelectMode : long
    {
        /// <summary>
        /// Shifts are on 1L because several bits lie above 31, which needs the long base type.
        /// </summary>
        DA = 1L << 1, BA = 1L << 2, MV = 1L << 3, MV7 = 1L << 4, RS = 1L << 5, W_MA = 1L << 6, SPMIC = 1L << 7,
        DV = 1L << 8, SS = 1L << 9, SS_2G = 1L << 10, EA = 1L << 11, FA = 1L << 12, IP = 1L << 13, G2C7 = 1L << 14,
        DM7 = 1L << 15, MK = 1L << 16, LC = 1L << 17, GW = 1L << 18, DVM = 1L << 20, SOFT = 1L << 21, DB = 1L << 22, BB = 1L << 23,
        // 旧IX機種
        MA = 1L << 32, RE_DV = 1L << 33, CD = 1L << 34, BD = 1L << 35, VM = 1L << 36, PS = 1L << 37, CS = 1L << 38, CA = 1L << 39, OP_CL = 1L << 40,
        /// <summary>複数選択可</summary>
        AllowMultipleSelect = 1L << 48,
        /// <summary>未選択で確定可</summary>
        AllowSelectNone = 1L << 49,
        /// <summary>SIP設定端末を除く</summary>
        ExceptSipSetting = 1L << 50,
        /// <summary>自端末を除く</summary>
        ExcludeOwn = 1L << 51,
        /// <summary>戻し先の選択</summary>
        SELECT_BACK = 1L << 52,
    }
}
