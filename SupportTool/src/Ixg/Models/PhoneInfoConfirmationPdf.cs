/*
 * Writes one PDF with a phone information sheet for each room in a list. Each sheet is a title
 * followed by label and value rows built from the room and the shared unlock key. Labels come from
 * the loaded header captions, and some values are decrypted from stored cipher text. The file is
 * saved only after every room is drawn.
 */
using QuaviLin.Entities.Setting;
using QuaviLin.Security;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Displays;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 電話情報確認の PDF 出力(部屋ごとに1ページ)
    /// </summary>
    public class PhoneInfoConfirmationPdf
    {
        /// <summary>
        /// folder に PhoneInfo_日時.pdf を出力する
        /// </summary>
        public void OutputPdf(string folder, List<ListPhoneInfoConfirmation.ListItem> rooms, T_PHONE_UNLOCK_KEY phoneUnlockKey)
        {
            var pdf = new IxgC1PdfDocument();
            for (int i = 0; i < rooms.Count; i++)
            {
                var room = rooms[i];
                // The document starts with a page, so a new page is added only before the second
                // and later rooms.
                if (i > 0)
                {
                    pdf.NewPage();
                }
                pdf.OutputText(new IxgC1PdfDocument.TextInfo(_Caption("PHONE_INFO_CONFIRMATION"))
                {
                    TextPosition = IxgC1PdfDocument.ETextPosition.Center, FontStyle = FontStyle.Bold, FontSize = IxgC1PdfDocument.TITLE_DEFAULT_FONT_SIZE
                });
                pdf.InsertLineFeed(2);
                var rows = new List<List<IxgC1PdfDocument.TextInfo>>();
                // The phone number is decrypted twice, through DPAPI first and IxCmdEncryptor
                // second, so the DPAPI layer is the outer one. A null phoneUnlockKey passes null
                // to Decrypt instead of failing on member access. An exception from any decryption
                // leaves before Save, so no file is written.
                foreach (var item in new[]
                {
                    new[] { "PHONE_INFO_TOU_NO_CD", room.TouNo },
                    new[] { "PHONE_INFO_ROOM_NO_CD", room.RoomData.ROOM_NO_CD },
                    new[] { "PHONE_INFO_ROOM_NM", room.RoomData.ROOM_NM },
                    new[] { "PHONE_INFO_PHONE_REGISTER", IxCmdEncryptor.DecryptString(DecryptDPAPIUtil.Decrypt(room.PhoneNum)) },
                    new[] { "PHONE_INFO_IVR_PASS", room.IvrPass },
                    new[] { "PHONE_INFO_IVR_ONETIME_PASS", room.IvrOneTimePass },
                    new[] { "PHONE_INFO_GWA_NM", room.GwaNm },
                    new[] { "PHONE_INFO_GWA_PHONE_NUMBER", room.GwaPhoneNumDisplay },
                    new[] { "GWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1", DecryptDPAPIUtil.Decrypt(phoneUnlockKey?.CONTACT_OUTPUT1_CIPHER_TEXT) },
                    new[] { "GWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2", DecryptDPAPIUtil.Decrypt(phoneUnlockKey?.CONTACT_OUTPUT2_CIPHER_TEXT) },
                })
                {
                    rows.Add(new List<IxgC1PdfDocument.TextInfo> { new IxgC1PdfDocument.TextInfo(_Caption(item[0]) + " : " + item[1]) });
                }
                pdf.OutputTextGroup(rows, true);
            }
            pdf.Save(Path.Combine(folder, "PhoneInfo_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".pdf"));
        }

        /// <summary>一覧の見出し(無ければキー)</summary>
        private static string _Caption(string key)
        {
            // Uses the caption's Code1 text, falling back to the raw key such as
            // "PHONE_INFO_IVR_PASS" when no caption is loaded.
            return MainDataList.HeaderCaptions.TryGetValue(key, out var caption) ? caption.Code1 : key;
        }
    }
}
