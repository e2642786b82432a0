/*
 * Reads and writes a line-based key=value setting format in which one value can hold several
 * fields. Whole lines go through KeyValueCombine and LineDecode/KeyValueSplit (key, first '=',
 * optionally quoted value). Fields inside a value go through ValueEncode and ValueDecode, which
 * join on '&&&' and escape CRLF as '#&#'. Each nested ISettingData class maps one record type to
 * and from its ordered field list, and the generic helpers turn record sequences into value lines
 * and back, creating each record with Activator. Other helpers give fixed per-key overrides, a
 * two-way boolean mapping for listed keys, and term numbers taken from file names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DravoDex.Net.Application;
using Newtonsoft.Json;
// ReSharper disable UnusedMember.Global
// ReSharper disable RedundantBoolCompare
// ReSharper disable ClassNeverInstantiated.Global

namespace QuaviLin.Commons
{
	/// <summary>
	/// Stateless: every member is static or a nested type, so the helpers can be called in any
	/// order, and the only shared value is the get-only TextEncoding.
	/// </summary>
	public static class SettingFile
	{
		// ===============================================================
		// =================== primitive constants ======================
		// ===============================================================
		public const string LINE_COMMENT_MARK = "#";
		/// <summary>
		/// Only the first '=' on a line splits key from value, so any later '=' stays inside the
		/// value.
		/// </summary>
		public const string KEYVALUE_SEPARATOR = "=";
		/// <summary>
		/// Removed from the start of a value, and from its end only when it was also at the start;
		/// quotes inside the value are kept.
		/// </summary>
		public const string VALUE_QUOTE_MARK = "\"";
		/// <summary>
		/// GetTermNoIncludedInFileName returns the text between the first and second occurrence of
		/// this character in a file name.
		/// </summary>
		public const char SETTING_FILENAME_DELIMITER = '-';
		/// <summary>
		/// Field separator inside one value; a field that itself contains this text cannot
		/// round-trip, because ValueDecode splits on every occurrence.
		/// </summary>
		public const string VALUE_SEPARATOR = "&&&";
		/// <summary>
		/// Stands for a CRLF inside a field so that a multi-line field fits on one line; a lone CR
		/// or LF is not escaped.
		/// </summary>
		public const string VALUE_NEWLINE = "#&#";
		/// <summary>
		/// Only this exact pair is escaped, and ValueDecode turns every '#&amp;#' back into it,
		/// including one that was literal text in a field.
		/// </summary>
		public const string NEWLINE = "\r\n";

		/// <summary>
		/// Returns a fixed value that stands in for the stored one on a few keys, or null when the
		/// key has no override. The device-type key returns deviceKbn's number, and the language
		/// and time-zone keys return fixed texts whatever order and device are.
		/// </summary>
		public static string KeyNameSpecialValueGet(string keyName, int order
			, IxgConsts.EDeviceKbn deviceKbn)
		{
			switch (keyName)
			{
				// 機器種別
				case "BI_DEVICE_TYPE":
					return ((int)deviceKbn).ToString();
				// 言語（新）
				case "BI_LANGUAGE":
					return "2";
				// 言語
				case "BI_LANGUAGE_VER2":
					return "2";
				// タイムゾーン（新）
				case "BI_TIMEZONE":
					return "7";
				// タイムゾーン
				case "BI_TIMEZONE_VER2":
					return "7";
				// 呼出音（インターホン単体宅内機）
				case "CA_CONTACT_INPUT1_CALL_TONE_KIND":
					// The contact-input tone keys are overridden only when order is 1 and the
					// device is neither IxMv7 nor IxgMk; otherwise the case breaks and null is
					// returned. INPUTn gives n+1, e.g. INPUT3 with order 1 on another device gives
					// "4", and with order 2 gives null.
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk ) return
						"2";
					break;
				case "CA_CONTACT_INPUT2_CALL_TONE_KIND":
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk) return
						"3";
					break;
				case "CA_CONTACT_INPUT3_CALL_TONE_KIND":
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk) return
						"4";
					break;
				case "CA_CONTACT_INPUT4_CALL_TONE_KIND":
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk) return
						"5";
					break;
				case "CA_CONTACT_INPUT5_CALL_TONE_KIND":
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk) return
						"6";
					break;
				case "CA_CONTACT_INPUT6_CALL_TONE_KIND":
					if (order == 1 && deviceKbn != IxgConsts.EDeviceKbn.IxMv7
						&& deviceKbn != IxgConsts.EDeviceKbn.IxgMk) return
						"7";
					break;
			}

			return null;
		}

		/// <summary>
		/// Wraps an already encoded value as KEY="value" without escaping it, e.g. key A with
		/// "x&amp;&amp;&amp;y" gives A="x&amp;&amp;&amp;y"; a raw field holding CRLF would put a
		/// line break into the line.
		/// </summary>
		public static string KeyValueCombine(string keyName, string encodedValue)
		{
			return keyName + KEYVALUE_SEPARATOR + VALUE_QUOTE_MARK +
				   encodedValue + VALUE_QUOTE_MARK;
		}

		/// <summary>
		/// Each argument is one field; with no arguments the line is KEY="" because ValueEncode of
		/// nothing is empty.
		/// </summary>
		public static string KeyValueCombine(string keyName, params string[] values)
		{
			return KeyValueCombine(keyName, values.AsEnumerable());
		}

		/// <summary>
		/// Encodes the fields first, e.g. key K with "1", null, "b" gives
		/// K="1&amp;&amp;&amp;&amp;&amp;&amp;b", with the null written as an empty middle field.
		/// </summary>
		public static string KeyValueCombine(string keyName, IEnumerable<string> values)
		{
			return keyName + KEYVALUE_SEPARATOR + VALUE_QUOTE_MARK +
				   ValueEncode(values) + VALUE_QUOTE_MARK;
		}

		/// <summary>
		/// Forwards to the sequence overload, so both overloads share one escaping rule.
		/// </summary>
		public static string ValueEncode(params string[] values)
		{
			return ValueEncode(values.AsEnumerable());
		}

		/// <summary>
		/// Each field has CRLF replaced by '#&amp;#' and null turned into an empty string, then the
		/// fields are joined with '&amp;&amp;&amp;'. Example: "a", CRLF, "b" as one field, then
		/// null, then "c" gives "a#&amp;#b&amp;&amp;&amp;&amp;&amp;&amp;c", which ValueDecode
		/// splits back into three fields. An empty sequence gives "", which ValueDecode reads as
		/// one empty field, not as zero fields.
		/// </summary>
		public static string ValueEncode(IEnumerable<string> values)
		{
			return String.Join(VALUE_SEPARATOR, values.Select(x => x?.Replace(NEWLINE, VALUE_NEWLINE) ?? string.Empty));
		}

		public static string ValueEncodeAdd(string value, params string[] values)
		{
			return ValueEncodeAdd(value, values.AsEnumerable());
		}

		/// <summary>
		/// value is taken as already encoded and is not escaped again; a null value becomes an
		/// empty first field, and an empty values sequence leaves a trailing separator, e.g. "X"
		/// with nothing gives "X&amp;&amp;&amp;".
		/// </summary>
		public static string ValueEncodeAdd(string value, IEnumerable<string> values)
		{
			return String.Join(VALUE_SEPARATOR, new[] { value, ValueEncode(values) });
		}

		/// <summary>
		/// Trims first, so indented comments are recognised. Blank lines and lines starting with
		/// '#' give null, as does a line without '='; otherwise KeyValueSplit's [key, value] pair
		/// is returned. A null lineText throws at Trim.
		/// </summary>
		public static string[] LineDecode(string lineText)
		{
			var text = lineText.Trim();

			// 空行はNG
			if (!text.Any()) return null;
			// コメント行はNG
			if (text.StartsWith(LINE_COMMENT_MARK)) return null;

			return KeyValueSplit(text);
		}

		/// <summary>
		/// Finds the first '=' with an ordinal search, trims both sides and strips the value's
		/// quotes, returning [key, value], or null when there is no '='. Example: '  KEY =
		/// "a=b&amp;&amp;&amp;c" ' gives ["KEY", "a=b&amp;&amp;&amp;c"], and 'KEY="x' gives ["KEY",
		/// "x"]. The value is not split into fields; ValueDecode does that.
		/// </summary>
		public static string[] KeyValueSplit(string settingText)
		{
			var sep = settingText.IndexOf(KEYVALUE_SEPARATOR, StringComparison.Ordinal);
			if (sep < 0) return null;

			// valueが「"」で囲まれていたら除去する
			var value = (settingText.Substring(sep + 1)).Trim();
			// The closing quote is removed only in this branch, so an unquoted value ending in a
			// quote, such as ab", keeps it.
			if (value.StartsWith(VALUE_QUOTE_MARK))
			{
				value = value.Substring(1);
				if (value.EndsWith(VALUE_QUOTE_MARK))
					value = value.Substring(0, value.Length - 1);
			}

			return new[]
			{
			(settingText.Substring(0, sep)).Trim(),
			 value
			};
		}

		/// <summary>
		/// Inverse of ValueEncode: Split runs at once and keeps empty fields, and CRLF is restored
		/// lazily as the sequence is read. The result always has at least one element ("" gives one
		/// empty field), and a null settingValue throws.
		/// </summary>
		public static IEnumerable<string> ValueDecode(string settingValue)
		{
			return settingValue.Split(new[] { VALUE_SEPARATOR }, StringSplitOptions.None)
				.Select(x => x.Replace(VALUE_NEWLINE, NEWLINE));
		}
		
		// ===============================================================
		// ======================== temp dir =============================
		// ===============================================================
		public static string TempDirGet(string systemDir, string termNo)
		{
			// Per-term folder under systemDir; Path.Combine returns termNo alone when termNo is a
			// rooted path, and throws on null arguments.
			return Path.Combine(systemDir, termNo);
		}

		// ===============================================================
		// ======================== bool value ===========================
		// ===============================================================
		public static bool ValueToBool(string value, string keyName, int columnNo = 0)
		{
			// Keys unknown to _BoolValueTypeGet throw ArgumentOutOfRangeException before value is
			// looked at. For the listed keys the result is true for any text other than
			// EYesNo.No's number, so "2" gives false while "1", "0" or "" give true.
			switch (_BoolValueTypeGet(keyName, columnNo))
			{
				case _EBoolValueType.YesEq1:
					return value != ((int)EYesNo.No).ToString();
				case _EBoolValueType.YesEq2:
					return value != ((int)EYesNo.Yes).ToString();
				default:
					throw new ArgumentOutOfRangeException($"{nameof(keyName)}[{keyName}], {nameof(columnNo)}[{columnNo}]");
			}
		}

		public static string BoolToValue(bool value, string keyName, int columnNo = 0)
		{
			// Inverse of ValueToBool for the same keys: with YesEq1, true is written as "1"
			// (EYesNo.Yes) and false as "2" (EYesNo.No), so reading the text back gives the
			// original bool. Other keys throw.
			switch (_BoolValueTypeGet(keyName, columnNo))
			{
				case _EBoolValueType.YesEq1:
					return value == false ? ((int)EYesNo.No).ToString() : ((int)EYesNo.Yes).ToString();
				case _EBoolValueType.YesEq2:
					return value == false ? ((int)EYesNo.Yes).ToString() : ((int)EYesNo.No).ToString();
				default:
					throw new ArgumentOutOfRangeException($"{nameof(keyName)}[{keyName}], {nameof(columnNo)}[{columnNo}]");
			}
		}

		/// <summary>
		/// The listed keys are BI_SYSTEM_EXTEND_MODE and LC_GO_OUT_USE, both YesEq1; any other key
		/// throws, and columnNo appears only in the exception message.
		/// </summary>
		private static _EBoolValueType _BoolValueTypeGet(string keyName, int columnNo)
		{
			if (keyName == "BI_SYSTEM_EXTEND_MODE" ||
				keyName == "LC_GO_OUT_USE")
			{
				return _EBoolValueType.YesEq1;
			}

			throw new ArgumentOutOfRangeException($"{nameof(keyName)}[{keyName}], {nameof(columnNo)}[{columnNo}]");
		}

		/// <summary>
		/// YesEq1 stores true as EYesNo.Yes; YesEq2 swaps the two numbers, as BoolToValue shows.
		/// </summary>
		private enum _EBoolValueType
		{
			YesEq1 = 0,
			YesEq2 = 1,
		}

		// ===============================================================
		// ======================= setting data ==========================
		// ===============================================================
		public interface ISettingData
		{
			/// <summary>
			/// Fills the properties from one encoded value; most implementations here decode it
			/// with ValueDecode and assign fields by position, so too few fields throw
			/// IndexOutOfRangeException.
			/// </summary>
			void FromSettingValue(string value);
			/// <summary>
			/// For a round trip, fields must be written in the same order FromSettingValue reads
			/// them.
			/// </summary>
			string ToSettingValue();
		}

		/// <summary>
		/// Constrained to ISettingData, so the interface method is called, which for
		/// SI_ADDRESS_BOOK_VER4_VER5 is its own re-implemented version.
		/// </summary>
		public static string DataToSettingValue<T>(T data) where T : ISettingData
		{
			return data.ToSettingValue();
		}

		/// <summary>
		/// Yields one value line per record. An empty input yields a single empty string so the key
		/// still gets one line, and SettingValueLinesToDatas reads that back as no records. Being
		/// an iterator, it enumerates datas on the first MoveNext, not at the call.
		/// </summary>
		public static IEnumerable<string> DatasToSettingValueLines<T>(IEnumerable<T> datas) where T : ISettingData
		{
			var arrayDatas = datas.ToArray();

			if (arrayDatas.Any())
			{
				foreach (var value in arrayDatas) yield return value.ToSettingValue();
			}
			else
			{
				yield return string.Empty;
			}
		}

		public static IEnumerable<T> SettingValueLinesToDatas<T>(IEnumerable<string> lines) where T : ISettingData
		{
			// Uses the type's simple name as key name, e.g. "SG_FULLKEY_SETTING" for that class.
			return SettingValueLinesToDatas<T>(typeof(T).Name, lines);
		}

		/// <summary>
		/// Lazily builds one record per line through SettingValueToData. Only the first line is
		/// checked: an empty first line ends the sequence with no records, matching the single
		/// empty line written for an empty list, while a later empty line still reaches
		/// FromSettingValue. A null line throws at Any().
		/// </summary>
		public static IEnumerable<T> SettingValueLinesToDatas<T>(string keyName, IEnumerable<string> lines) where T : ISettingData
		{
			var cnt = 1;

			foreach (var line in lines)
			{
				// １行目に値がなければ空とみなす

				if (cnt == 1 && !line.Any()) break;

				yield return SettingValueToData<T>(line);

				++cnt;
			}
		}

		/// <summary>
		/// Creates T through its public parameterless constructor, the implicit one for every class
		/// here, so property initialisers such as defaults run before FromSettingValue overwrites
		/// fields.
		/// </summary>
		public static T SettingValueToData<T>(string value) where T : ISettingData
		{
			var data = Activator.CreateInstance<T>();

			data.FromSettingValue(value);

			return data;
		}

		// ===============================================================
		// ========================= file I/O ============================
		// ===============================================================
		public static Encoding TextEncoding { get; } = new UTF8Encoding(false);

		/// <summary>
		/// File.ReadLines is lazy, so the file is opened when the result is enumerated and read
		/// again on each enumeration. Lines go straight to KeyValueSplit, not LineDecode: lines
		/// without '=' are dropped, but a '#' comment line containing '=' comes through as a pair.
		/// </summary>
		public static IEnumerable<string[]> LoadFromFile(string filePath)
		{
			return File.ReadLines(filePath).Select(KeyValueSplit).Where(x => x != null);
		}

		public static string SingleValueGet(IEnumerable<string[]> keyValues, string keyName)
		{
			// First pair whose key equals keyName exactly (ordinal, case-sensitive), or null when
			// none; later duplicates are ignored.
			return keyValues.FirstOrDefault(x => x[0] == keyName)?[1];
		}

		public static string GetTermNoIncludedInFileName(string fileName)
		{
			// Strips any directory, then takes the piece after the first '-': "setting-0012-A.txt"
			// gives "0012", "setting-0012.txt" gives "0012.txt" with its extension, and a name
			// without '-' throws IndexOutOfRangeException.
			fileName = Path.GetFileName(fileName);
			return fileName.Split(SETTING_FILENAME_DELIMITER)[1];
		}

		// ===============================================================
		// ==================== setting content ==========================
		// ===============================================================
		public enum EYesNo
		{
			/// <summary>
			/// Stored as these numbers: ValueToBool and BoolToValue compare and write them as text,
			/// and GW_SIM_SETTING uses No as its PIN default.
			/// </summary>
			Yes=1,
			No=2,
		}

		// 1変数のみ（トーンファイル、※トーンファイル自体にトーンデータが含まれている
		public class XX_1FIELD : ISettingData
		{
			public string Value { get; set; }

			/// <summary>
			/// Keeps only the first field and drops any after it; an empty value gives an empty
			/// string.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				Value= data[0];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { Value });
			}

		}

		// 住棟情報共通設定
		public class BK_BUILD_INFO_SG : ISettingData
		{
			public string TouNo { get; set; }
			public string TouName { get; set; }
			public string TouKanaName { get; set; }
			public string TouNameOtherLang { get; set; }

			/// <summary>
			/// Needs at least three fields or indexing throws; the fourth is optional, and when it
			/// is absent TouNameOtherLang keeps whatever it held before.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				TouName = data[1];
				TouKanaName = data[2];

				if (data.Length > 3)
				{
					TouNameOtherLang = data[3];
				}
			}

			/// <summary>
			/// Always writes four fields, a null TouNameOtherLang as empty, so a three-field record
			/// comes back with an empty fourth field.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new [] { TouNo, TouName, TouKanaName, TouNameOtherLang });
			}
		}

		// 表札共通設定（居室No）
		public class BK_ROOM_INFO_SG : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public IxgConsts.ERoomKbn RoomKbn { get; set; }
			public string RoomName { get; set; }
			public string RoomKanaName { get; set; }
			public string FirstName { get; set; }
			public string LastName { get; set; }
			public IxgConsts.ETrue1False2 HasMobile { get; set; }

			/// <summary>今のところGW用としてだけ利用する前提。バッティングしないように後ろにつけていく</summary>
			public string MobileEmail { get; set; }
			/// <summary>
			/// Null when the field is absent or does not parse; ToSettingValue_Gw writes null as an
			/// empty field.
			/// </summary>
			public IxgConsts.ELanguage? MobileLanguage { get; set; }

			/// <summary>
			/// Reads eight fixed fields: RoomKbn through Enum.Parse, which throws on empty text,
			/// and HasMobile through TryParse, which falls back to False. Anything after the eighth
			/// field is the email/language pair, so a record needs eight or ten fields; with nine,
			/// reading the language throws.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				TouNo = data[cnt++];
				RoomNo = data[cnt++];
				RoomKbn = (IxgConsts.ERoomKbn)Enum.Parse(typeof(IxgConsts.ERoomKbn), data[cnt++]);
				RoomName = data[cnt++];
				RoomKanaName = data[cnt++];
				FirstName = data[cnt++];
				LastName = data[cnt++];
				HasMobile = Enum.TryParse(data[cnt++], out IxgConsts.ETrue1False2 value3) ?
					value3 : IxgConsts.ETrue1False2.False;

				// cnt is 8 here; a longer record is the form written by ToSettingValue_Gw.
				if (data.Length > cnt)
				{
					MobileEmail = data[cnt++];
					MobileLanguage = Enum.TryParse(data[cnt++], out IxgConsts.ELanguage value4) ?
					(IxgConsts.ELanguage?)value4 : null;
				}
				else
				{
					MobileEmail = null;
					MobileLanguage = null;
				}
			}

			/// <summary>
			/// Writes only the eight base fields; MobileEmail and MobileLanguage are written only
			/// by ToSettingValue_Gw.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					TouNo, RoomNo, ((int)RoomKbn).ToString(),
					RoomName, RoomKanaName, FirstName, LastName,((int)HasMobile).ToString()
				});
			}

			/// <summary>
			/// Appends email and language to the base string through ValueEncodeAdd, so the base is
			/// not escaped twice. With neither set, the record ends in two empty fields, which
			/// FromSettingValue reads back as an empty email and a null language.
			/// </summary>
			public string ToSettingValue_Gw()
			{
				var value = this.ToSettingValue();

				return ValueEncodeAdd(value, new[] {MobileEmail ?? String.Empty, ((int?)MobileLanguage)?.ToString() ?? String.Empty});
			}
		}

		// 表札共通設定（居室No）
		public class BK_ROOM_INFO_SG_VER5 : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public IxgConsts.ERoomKbn RoomKbn { get; set; }
			public string RoomName { get; set; }
			public string RoomKanaName { get; set; }
			public string FirstName { get; set; }
			public string LastName { get; set; }
			public IxgConsts.ETrue1False2 HasMobile { get; set; }
			public string FirstNameOtherLang { get; set; }
			public string LastNameOtherLang { get; set; }
			public IxgConsts.EPhoneUseKbn HasPhone { get; set; }

			/// <summary>
			/// Needs all eleven fields, with no optional tail. RoomKbn throws on empty text and
			/// HasMobile falls back to False, while HasPhone is Use only when the field equals
			/// Use's number exactly, so "" or any other text gives NotUse.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				TouNo = data[cnt++];
				RoomNo = data[cnt++];
				RoomKbn = (IxgConsts.ERoomKbn)Enum.Parse(typeof(IxgConsts.ERoomKbn), data[cnt++]);
				RoomName = data[cnt++];
				RoomKanaName = data[cnt++];
				FirstName = data[cnt++];
				LastName = data[cnt++];
				HasMobile = Enum.TryParse(data[cnt++], out IxgConsts.ETrue1False2 value3) ?
					value3 : IxgConsts.ETrue1False2.False;
				FirstNameOtherLang = data[cnt++];
				LastNameOtherLang = data[cnt++];
				HasPhone = data[cnt++] == ((int)IxgConsts.EPhoneUseKbn.Use).ToString() ? IxgConsts.EPhoneUseKbn.Use : IxgConsts.EPhoneUseKbn.NotUse;
			}

			/// <summary>
			/// Writes the eleven fields in read order, enums as numbers.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					TouNo, RoomNo, ((int)RoomKbn).ToString(),
					RoomName, RoomKanaName, FirstName, LastName,((int)HasMobile).ToString(),
					FirstNameOtherLang, LastNameOtherLang, ((int)HasPhone).ToString()
				});
			}
		}

		// 通話先共通設定
		public class CA_DP_CALL_DST : ISettingData
		{
			public string TermNo { get; set; }
			public string Ipv4OrHostName { get; set; }
			public string Ipv6OrHostName { get; set; }
			public IxgConsts.ECommunicationMethod CommunicationMethod { get; set; }

			/// <summary>
			/// Four fields; CommunicationMethod uses Enum.Parse, which accepts a member name or any
			/// integer text and throws on empty or other text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TermNo = data[0];
				Ipv4OrHostName = data[1];
				Ipv6OrHostName = data[2];
				CommunicationMethod = (IxgConsts.ECommunicationMethod)Enum.Parse(typeof(IxgConsts.ECommunicationMethod), data[3]);
			}

			/// <summary>
			/// The enum is written as its number, which Enum.Parse reads back.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TermNo, Ipv4OrHostName, Ipv6OrHostName
				,((int)CommunicationMethod).ToString()
			});
			}
		}

		// 接点呼出通話グループ設定(,VER3)

		public class CA_DP_CONTACT_GROUPnn_VER3 : ISettingData
		{
			public string TermNo { get; set; }
			public string Ipv4OrHostName { get; set; }
			public string Ipv6OrHostName { get; set; }
			public IxgConsts.EDeviceKbn DeviceKbn { get; set; }
			public IxgConsts.ECommunicationMethod CommunicationMethod { get; set; }

			/// <summary>
			/// Same layout as CA_DP_CALL_DST with DeviceKbn in the fourth field and the method
			/// moved to the fifth; both enums must parse or this throws.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TermNo = data[0];
				Ipv4OrHostName = data[1];
				Ipv6OrHostName = data[2];
				DeviceKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), data[3]);
				CommunicationMethod = (IxgConsts.ECommunicationMethod)Enum.Parse(typeof(IxgConsts.ECommunicationMethod), data[4]);
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TermNo, Ipv4OrHostName, Ipv6OrHostName
				,((int)DeviceKbn).ToString()
				,((int)CommunicationMethod).ToString()
			});
			}
		}

		// CA_CONTACT_INPUT? の CA_CONTACT_INPUTnn_DST_GRUP 系
		public class CA_CONTACT_INPUTnn_DST_GRUP : ISettingData
		{
			public string GroupNo { get; set; }
			public string Priority { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			/// <summary>
			/// Needs at least two fields. TouNo and RoomNo are read only when at least four fields
			/// exist; with two or three they keep their previous values, and a lone third field is
			/// ignored.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				GroupNo = data[0];
				Priority = data[1];

				if (data.Length > 3)
				{
					TouNo = data[2];
					RoomNo = data[3];
				}
			}

			/// <summary>
			/// Always writes four fields, nulls as empty, so a two-field record comes back as four
			/// and, when read again, sets TouNo and RoomNo to empty strings.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				GroupNo, Priority, TouNo, RoomNo
			});
			}
		}

		// スピードダイヤルボタン設定
		public class DS_SPEEDDIAL_BTN_nn_VERx : ISettingData
		{
			public string BtnName { get; set; }
			public string Mode { get; set; }
			public string Tno { get; set; }
			public string TnoPri { get; set; }
			public string GrpGno { get; set; }
			public string GrpPri { get; set; }
			public string GpaGno { get; set; }
			public string GpaPri { get; set; }
			public string ApaPri { get; set; }
			public string MpaGno { get; set; }
			public string MpaNo { get; set; }
			public string MpaCustom { get; set; }
			public string MpaPri { get; set; }
			public string MpaCount { get; set; }
			public string AmpaNo { get; set; }
			public string AmpaCustom { get; set; }
			public string AmpaPri { get; set; }
			public string AmpaCount { get; set; }
			public string MonTermNo { get; set; }
			public string NwkCamera { get; set; }
			public string OptTime { get; set; }
			public string OptSecure { get; set; }
			public string OptKey { get; set; }
			public string Lock { get; set; }
			public string RoomCallTouNo { get; set; }
			public string RoomCallRoomNo { get; set; }
			public string RoomCallPri { get; set; }
			public string TpaTouNo { get; set; }
			public string TpaPri { get; set; }
			public string TmpaTouNo { get; set; }
			public string TmpaNo { get; set; }
			public string TmpaCustom { get; set; }
			public string TmpaPri { get; set; }
			public string TmpaCount { get; set; }

			public string ApaType { get; set; }
			public string TpaType { get; set; }

			/// <summary>
			/// Indexes 0–23 are required. The room-call and TPA/TMPA block (24–33) is read only
			/// when more than 24 fields exist and then needs all ten, and ApaType/TpaType (34–35)
			/// only when more than 34 exist; an absent block leaves its properties as they were.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				BtnName = data[0];
				Mode = data[1];
				Tno = data[2];
				TnoPri = data[3];
				GrpGno = data[4];
				GrpPri = data[5];
				GpaGno = data[6];
				GpaPri = data[7];
				ApaPri = data[8];
				MpaGno = data[9];
				MpaNo = data[10];
				MpaCustom = data[11];
				MpaPri = data[12];
				MpaCount = data[13];
				AmpaNo = data[14];
				AmpaCustom = data[15];
				AmpaPri = data[16];
				AmpaCount = data[17];
				MonTermNo = data[18];
				NwkCamera = data[19];
				OptTime = data[20];
				OptSecure = data[21];
				OptKey = data[22];
				Lock = data[23];
				if (data.Length > 24)
				{
					RoomCallTouNo = data[24];
					RoomCallRoomNo = data[25];
					RoomCallPri = data[26];
					TpaTouNo = data[27];
					TpaPri = data[28];
					TmpaTouNo = data[29];
					TmpaNo = data[30];
					TmpaCustom = data[31];
					TmpaPri = data[32];
					TmpaCount = data[33];
				}

				if (data.Length > 34)
				{
					ApaType = data[34];
					TpaType = data[35];
				}
			}

			/// <summary>
			/// Always writes all 36 fields, nulls as empty, so a 24-field record grows to 36 and
			/// reads back with empty strings in the added properties.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					BtnName, Mode, Tno, TnoPri, GrpGno, GrpPri, GpaGno, GpaPri, ApaPri, MpaGno,
					MpaNo, MpaCustom, MpaPri, MpaCount, AmpaNo, AmpaCustom, AmpaPri, AmpaCount, MonTermNo,
					NwkCamera, OptTime, OptSecure, OptKey, Lock, RoomCallTouNo, RoomCallRoomNo, RoomCallPri,
					TpaTouNo, TpaPri, TmpaTouNo, TmpaNo, TmpaCustom, TmpaPri, TmpaCount, ApaType, TpaType
				});
			}

			/// <summary>
			/// Writes the first 24 fields only; FromSettingValue can read this form too and then
			/// leaves the later properties untouched.
			/// </summary>
			public string ToSettingNewixDbValue()
			{
				// 各カラムの順序はDB構成と合わせること
				return ValueEncode(new[]
				{
					BtnName, Mode, Tno, TnoPri, GrpGno, GrpPri, GpaGno, GpaPri, ApaPri, MpaGno,
					MpaNo, MpaCustom, MpaPri, MpaCount, AmpaNo, AmpaCustom, AmpaPri, AmpaCount, MonTermNo,
					NwkCamera, OptTime, OptSecure, OptKey, Lock
				});
			}
		}

		// ガードボタン表示登録内容（端末毎）　順序は変更しない
		public class DS_GUARD_BTN_LIST : ISettingData
		{
			public string TermNo { get; set; }

			/// <summary>
			/// Takes the value as-is without ValueDecode, so '&amp;&amp;&amp;' or '#&amp;#' in it
			/// stay part of TermNo, while ToSettingValue escapes CRLF; a single term number
			/// round-trips unchanged.
			/// </summary>
			public void FromSettingValue(string value)
			{
				TermNo = value;
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { TermNo });
			}
		}

		public class DS_GUARD_BTN_ROOM_NO : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			/// <summary>
			/// Two fields; extra fields are ignored and fewer throw.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { TouNo, RoomNo });
			}
		}

		// ガードボタン通知　ゲートウェイ宅内機
		public class DS_GATEWAY_GUARD_BTN_LIST : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			/// <summary>
			/// Cleared and refilled in place by FromSettingValue, so a caller holding this list
			/// sees the new nodes.
			/// </summary>
			public List<string> GuardBtnNodeList { get; private set; } = new List<string>();
			public string MobileTouNo { get; set; }
			public string MobileRoomNo { get; set; }

			/// <summary>
			/// Fixed twelve-field layout: TouNo and RoomNo at 0–1, eight guard-button nodes at 2–9,
			/// mobile TouNo and RoomNo at 10–11. A shorter record throws after the list may already
			/// be partly refilled.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];

				GuardBtnNodeList.Clear();

				var offset = 2;
				const int loopCount = 8;
				for (var i = 0; i < loopCount; i++)
				{
					GuardBtnNodeList.Add(data[i + offset]);
				}

				MobileTouNo = data[10];
				MobileRoomNo = data[11];

			}

			/// <summary>
			/// Writes as many nodes as the list holds, so only a list of exactly eight keeps the
			/// mobile fields at 10–11; with fewer nodes the mobile fields shift down and reading
			/// the record back throws at index 11.
			/// </summary>
			public string ToSettingValue()
			{
				var valueList = new List<string>
				{
					TouNo, RoomNo
				};

				valueList.AddRange(GuardBtnNodeList.Select(x => x));

				valueList.Add(MobileTouNo);
				valueList.Add(MobileRoomNo);

				return ValueEncode(valueList);
			}
		}

		// ================ FU ====================
		// 電話通話先共通設定
		public class FU_DP_CONTACT_GROUPnn : CA_DP_CALL_DST
		{
		}

		// 鍵自動解錠接点出力タイミング設定
		public class FU_AUTOMATIC_OPEN_CONTACT_OUTPUT : ISettingData
		{
			public string TermNo { get; set; }

			/// <summary>接点出力１</summary>
			public int ContactOutput1 { get; set; }
			/// <summary>接点出力２</summary>
			public int ContactOutput2 { get; set; }

			/// <summary>
			/// Three fields; both outputs go through int.Parse, so empty or non-numeric text throws
			/// FormatException, and they are written back as plain ToString.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TermNo = data[0];
				ContactOutput1 = int.Parse(data[1]);
				ContactOutput2 = int.Parse(data[2]);
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					TermNo, ContactOutput1.ToString(), ContactOutput2.ToString()
				});
			}
		}

		// ================= GW ===================
		// ゲートウェイ宅内機情報
		public class GW_GATEWAY_INFO : ISettingData
		{
			public int GwaNo { get; set; }
			public string Ipv4 { get; set; }
			public string Ipv6 { get; set; }

			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();

				// An empty or non-numeric first field gives GwaNo 0 rather than an error.
				GwaNo = int.TryParse(data[0], out var value4) ?
					value4 : 0;
				Ipv4 = data[1];
				Ipv6 = data[2];
			}

			public string ToSettingValue()
			{
				// GwaNo 0 writes three empty fields ("&&&&&&") whatever Ipv4 and Ipv6 hold, which
				// reads back as GwaNo 0 with empty addresses.
				if (GwaNo == 0)
				{
					return ValueEncode(Enumerable.Repeat(String.Empty, 3));
				}

				return ValueEncode(new[]
				{
					GwaNo.ToString(), Ipv4, Ipv6
				});
			}
		}

		// ゲートウェイ宅内機情報(VER5)
		public class GW_GATEWAY_INFO_VER5 : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public int PrimaryGwaNo { get; set; }
			public int SecondaryGwaNo { get; set; }

			/// <summary>
			/// Four fields; both gateway numbers fall back to 0 when empty or non-numeric.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
				PrimaryGwaNo = int.TryParse(data[2], out var value2) ? value2 : 0;
				SecondaryGwaNo = int.TryParse(data[3], out var value3) ? value3 : 0;
			}

			public string ToSettingValue()
			{
				// D2 pads to at least two digits: 3 becomes "03", 0 becomes "00", 123 stays "123".
				// "00" reads back as 0, so an unset number is stored as "00" rather than as an
				// empty field.
				return ValueEncode(new[]
				{
					TouNo, RoomNo,
					PrimaryGwaNo.ToString("D2"),
					SecondaryGwaNo.ToString("D2")
				});
			}
		}

		// 電話解錠鍵設定
		public class GW_PHONE_UNLOCK_KEY : ISettingData
		{
			public string ContactOutput1 { get; set; }
			public string ContactOutput2 { get; set; }

			/// <summary>
			/// Two fields kept as text, without the int.Parse used in
			/// FU_AUTOMATIC_OPEN_CONTACT_OUTPUT.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				ContactOutput1 = data[0];
				ContactOutput2 = data[1];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { ContactOutput1, ContactOutput2 });
			}
		}

		// SIM詳細設定
		public class GW_SIM_SETTING : ISettingData
		{
			public string ApnText { get; set; }
			public string ApnUserNm { get; set; }
			public string ApnPassword { get; set; }
			public string ApnAuthenticationKbn { get; set; }
			public string ApnConnectionKbn { get; set; }
			public string ApnCommunicationKbn { get; set; }
			public string ApnMccMncSettingKbn { get; set; }
			public string ApnMccText { get; set; }
			public string ApnMncText { get; set; }
			/// <summary>
			/// Starts at EYesNo.No's number (2) and falls back to it when the stored field is not
			/// an integer.
			/// </summary>
			public int PinSettingKbn { get; set; } = (int) EYesNo.No;
			public string PinCd { get; set; }

			/// <summary>
			/// Eleven fields in fixed order, all kept as text except PinSettingKbn.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				ApnText = data[cnt++];
				ApnUserNm = data[cnt++];
				ApnPassword = data[cnt++];
				ApnAuthenticationKbn = data[cnt++];
				ApnConnectionKbn = data[cnt++];
				ApnCommunicationKbn = data[cnt++];
				ApnMccMncSettingKbn = data[cnt++];
				ApnMccText = data[cnt++];
				ApnMncText = data[cnt++];
				PinSettingKbn = int.TryParse(data[cnt++], out var value10) ? value10 : (int)EYesNo.No;
				PinCd = data[cnt++];
			}

			/// <summary>
			/// Writes the same eleven fields in read order; nulls become empty.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					ApnText
					, ApnUserNm
					, ApnPassword
					, ApnAuthenticationKbn
					, ApnConnectionKbn
					, ApnCommunicationKbn
					, ApnMccMncSettingKbn
					, ApnMccText
					, ApnMncText
					, PinSettingKbn.ToString()
					, PinCd
				});
			}
		}

		// ================= LC ==================
		// エレベータ呼出接点内容設定
		public class LC_GETTING_OFF_LIST_ROOM : ISettingData
		{
			public string RoomNo { get; set; }
			/// <summary>
			/// Has no initial value and a private setter, so FromSettingValue must run before
			/// ToSettingValue; Take on a null array throws ArgumentNullException.
			/// </summary>
			public IxgConsts.ETrue1False2[] Contacts { get; private set; }

			/// <summary>
			/// Field 0 is the room; up to Device.ContactOutputNum("IXGW-LC") following fields
			/// become contacts. Extra fields are dropped, a short record gives a shorter array, and
			/// text that does not parse becomes False.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cntMax = Device.ContactOutputNum("IXGW-LC");

				RoomNo = data[0];
				Contacts = data.Skip(1).Take(cntMax)
					.Select(x => Enum.TryParse(x,out IxgConsts.ETrue1False2 value2) ? value2 :
						IxgConsts.ETrue1False2.False).ToArray();
			}

			/// <summary>
			/// Joins the room with at most that many contacts. With no contacts ValueEncode gives
			/// "" and the result ends in a separator, e.g. "101&amp;&amp;&amp;", which reads back
			/// as one False contact when the limit is at least one, since the empty field fails to
			/// parse.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncodeAdd(
					ValueEncode(new[] { RoomNo })
					, Contacts.Take(Device.ContactOutputNum("IXGW-LC"))
						.Select(x => ((int)x).ToString())
				);
			}
		}

		// エレベータ降り口接点内容設定
		public class LC_GO_OUT_LIST : ISettingData
		{
			public string TermNo { get; set; }
			public IxgConsts.ETrue1False2[] Contacts { get; private set; }

			/// <summary>
			/// Same parsing as LC_GETTING_OFF_LIST_ROOM, with a terminal number in field 0;
			/// Contacts must be set this way before ToSettingValue.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cntMax = Device.ContactOutputNum("IXGW-LC");

				TermNo = data[0];
				Contacts = data.Skip(1).Take(cntMax)
					.Select(x => Enum.TryParse(x, out IxgConsts.ETrue1False2 value2) ? value2 :
						IxgConsts.ETrue1False2.False).ToArray();
			}

			/// <summary>
			/// Same encoding as LC_GETTING_OFF_LIST_ROOM, contacts capped at the same count.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncodeAdd(
					ValueEncode(new[] { TermNo })
					, Contacts.Take(Device.ContactOutputNum("IXGW-LC"))
						.Select(x => ((int)x).ToString())
				);
			}
		}

		// 面会者通知接点内容設定
		public class LC_MEETING_LIST : ISettingData
		{
			public string TermNo { get; set; }
			public IxgConsts.ETrue1False2[] Contacts { get; private set; }

			/// <summary>
			/// Same parsing as LC_GO_OUT_LIST; unparsable contacts become False.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cntMax = Device.ContactOutputNum("IXGW-LC");

				TermNo = data[0];
				Contacts = data.Skip(1).Take(cntMax)
					.Select(x => Enum.TryParse(x, out IxgConsts.ETrue1False2 value2) ? value2 :
						IxgConsts.ETrue1False2.False).ToArray();
			}

			/// <summary>
			/// Same encoding as LC_GO_OUT_LIST, including the trailing separator when Contacts is
			/// empty.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncodeAdd(
					ValueEncode(new[] { TermNo })
					, Contacts.Take(Device.ContactOutputNum("IXGW-LC"))
						.Select(x => ((int)x).ToString())
				);
			}
		}

		// ================= LC VER5 =================
		// エレベータ制御装置
		public class LC_LIFTCONTROL_INFO : ISettingData
		{
			public string TouNo { get; set; }
			public int LcaNo { get; set; }
			public string Ipv4 { get; set; }
			public string Ipv6 { get; set; }

			/// <summary>
			/// Four fields; LcaNo uses int.Parse, so an empty number throws here, unlike the
			/// fallback to 0 in GW_GATEWAY_INFO.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				LcaNo = int.Parse(data[1]);
				Ipv4 = data[2];
				Ipv6 = data[3];
			}

			/// <summary>
			/// LcaNo is written unpadded, e.g. 3 as "3".
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, LcaNo.ToString(), Ipv4, Ipv6
			});
			}
		}

		// ================= SG =================
		// オートロック鍵設定
		public class SG_FULLKEY_SETTING : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string FileName { get; set; }

			/// <summary>
			/// Three text fields; fewer throw and extra ones are ignored.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
				FileName = data[2];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
					TouNo, RoomNo, FileName
				});
			}
		}

		// 表札検索（居室名検索）
		public class SG_NAME_SEARCH_ROOM : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public IxgConsts.ETrue1False2 Hideen { get; set; }

			/// <summary>
			/// Hideen uses Enum.Parse, so a missing third field throws and an empty one throws as
			/// well, instead of falling back to False as in SG_TOP_DISPLAY_SETTING.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
				Hideen = (IxgConsts.ETrue1False2)Enum.Parse(typeof(IxgConsts.ETrue1False2), data[2]);
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, RoomNo
				, ((int)Hideen).ToString()
			});
			}
		}

		// テンキー用アンロック鍵設定
		public class SG_TENKEY_UNLOCKCODE : ISettingData
		{
			public string UnlockCode { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			/// <summary>
			/// The code comes first, then TouNo and RoomNo; this order differs from records such as
			/// SG_FULLKEY_SETTING and must match ToSettingValue.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				UnlockCode = data[0];
				TouNo = data[1];
				RoomNo = data[2];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				UnlockCode, TouNo, RoomNo
			});
			}
		}

		// 呼出中画面設定
		public class SG_TOP_DISPLAY_SETTING : ISettingData
		{
			public IxgConsts.ETrue1False2 ShowKbn { get; set; }
			public string FileName { get; set; }

			/// <summary>
			/// ShowKbn falls back to False for empty or unparsable text; FileName must still be
			/// present as a second field.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();

				ShowKbn = Enum.TryParse(data[0], out IxgConsts.ETrue1False2 value2) ?
					value2 : IxgConsts.ETrue1False2.False;
				FileName = data[1];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { ((int)ShowKbn).ToString(), FileName });
			}
		}

		// カード解錠設定値
		public class SG_UNLOCK_CARD : ISettingData
		{
			public string ConsNum { get; set; }
			public IxgConsts.ECardType CardType { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string GroupNo { get; set; }
			public string GroupName { get; set; }
			public IxgConsts.ECardUnlockModeKbn UnlockModeKbn { get; set; }
			public string CardSchedNo { get; set; }
			public string CardNo1 { get; set; }
			public string CardNo2 { get; set; }
			public string CardNo3 { get; set; }
			public string CardNo4 { get; set; }
			public string CardNo5 { get; set; }
			public string CardNo6 { get; set; }
			public string CardNo7 { get; set; }
			public string CardNo8 { get; set; }
			public string CardNo9 { get; set; }
			public string CardNo10 { get; set; }
			public string ContactOutput1 { get; set; }
			public string ContactOutput2 { get; set; }

			/// <summary>
			/// Twenty positional fields; cnt advances after each read, and the last read leaves it
			/// unchanged since nothing follows. CardType and UnlockModeKbn use Enum.Parse and throw
			/// on empty text, while the card numbers and contact outputs stay text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				ConsNum = data[cnt++];
				CardType = (IxgConsts.ECardType)Enum.Parse(typeof(IxgConsts.ECardType), data[cnt++]);
				TouNo = data[cnt++];
				RoomNo = data[cnt++];
				GroupNo = data[cnt++];
				GroupName = data[cnt++];
				UnlockModeKbn = (IxgConsts.ECardUnlockModeKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockModeKbn), data[cnt++]);
				CardSchedNo = data[cnt++];
				CardNo1 = data[cnt++];
				CardNo2 = data[cnt++];
				CardNo3 = data[cnt++];
				CardNo4 = data[cnt++];
				CardNo5 = data[cnt++];
				CardNo6 = data[cnt++];
				CardNo7 = data[cnt++];
				CardNo8 = data[cnt++];
				CardNo9 = data[cnt++];
				CardNo10 = data[cnt++];
				ContactOutput1 = data[cnt++];
				ContactOutput2 = data[cnt];
			}

			/// <summary>
			/// Writes the same twenty fields in read order, the two enums as numbers.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				ConsNum, ((int)CardType).ToString(), TouNo, RoomNo, GroupNo, GroupName, ((int)UnlockModeKbn).ToString()
				, CardSchedNo
				, CardNo1, CardNo2, CardNo3, CardNo4, CardNo5, CardNo6, CardNo7, CardNo8, CardNo9, CardNo10
				, ContactOutput1, ContactOutput2
			});
			}
		}

		// カード解錠設定時間登録情報
		public class SG_UNLOCK_CARD_SCHED_INFO : ISettingData
		{
			public int CardSchedNo { get; set; }
			public string CardSchedName { get; set; }
			/// <summary>
			/// Each day starts as UnlockTime, so a new record written unchanged stores UnlockTime's
			/// number for all seven days.
			/// </summary>
			public IxgConsts.ECardUnlockSchedKbn SunKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn MonKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn TueKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn WedKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn ThrKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn FriKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;
			public IxgConsts.ECardUnlockSchedKbn SatKbn { get; set; } = IxgConsts.ECardUnlockSchedKbn.UnlockTime;

			/// <summary>
			/// Nine fields: number (int.Parse), name, then Sunday through Saturday, each day
			/// through Enum.Parse, which throws on empty text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				CardSchedNo = int.Parse(data[cnt++]);
				CardSchedName = data[cnt++];
				SunKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				MonKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				TueKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				WedKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				ThrKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				FriKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				SatKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt]);
			}

			/// <summary>
			/// Days are written in the same Sunday-first order they are read.
			/// </summary>
			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				CardSchedNo.ToString(), CardSchedName
				, ((int)SunKbn).ToString(), ((int)MonKbn).ToString(), ((int)TueKbn).ToString(), ((int)WedKbn).ToString(), ((int)ThrKbn).ToString()
				, ((int)FriKbn).ToString(), ((int)SatKbn).ToString()
			});
			}
		}

		// カード解錠設定時間登録情報_週間スケジュール
		public class SG_UNLOCK_CARD_WEEKLY_SCHED : ISettingData
		{
			public int CardSchedNo { get; set; }
			public int RangeKbn { get; set; }
			public string StartTime { get; set; }
			public string EndTime { get; set; }

			/// <summary>
			/// Four fields; the first two go through int.Parse and throw on empty text, while the
			/// times are kept as text without format checks.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				CardSchedNo = int.Parse(data[cnt++]);
				RangeKbn = int.Parse(data[cnt++]);
				StartTime = data[cnt++];
				EndTime = data[cnt];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				CardSchedNo.ToString(), RangeKbn.ToString(), StartTime, EndTime
			});
			}
		}

		// カード解錠設定時間登録情報_個別スケジュール
		public class SG_UNLOCK_CARD_INDIVIDUAL_SCHED : ISettingData
		{
			public int CardSchedNo { get; set; }
			public int RangeKbn { get; set; }
			public IxgConsts.ECardUnlockSchedKbn IndividualKbn { get; set; }
			public string DateText { get; set; }
			public string StartTime { get; set; }
			public string EndTime { get; set; }

			/// <summary>
			/// Six fields: two integers through int.Parse, IndividualKbn through Enum.Parse, then
			/// date, start and end as unchecked text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;
				CardSchedNo = int.Parse(data[cnt++]);
				RangeKbn = int.Parse(data[cnt++]);
				IndividualKbn = (IxgConsts.ECardUnlockSchedKbn)Enum.Parse(typeof(IxgConsts.ECardUnlockSchedKbn), data[cnt++]);
				DateText = data[cnt++];
				StartTime = data[cnt++];
				EndTime = data[cnt];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				CardSchedNo.ToString(), RangeKbn.ToString(), ((int)IndividualKbn).ToString(), DateText, StartTime, EndTime
			});
			}
		}

		// 表札画面クイック選択グループ設定値
		public class SG_QUICK_SELECTION_GROUP : ISettingData
		{
			public string QuickId { get; set; }
			public string ParentQuickId { get; set; }
			public IxgConsts.ESgQuickSelectionKbn QuickKbn { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string GroupName { get; set; }
			public string GroupNameOtherLang { get; set; }
			public string FileName { get; set; }

			/// <summary>
			/// Eight fields; QuickKbn uses Enum.Parse and throws on empty text, and every other
			/// field stays text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				QuickId = data[0];
				ParentQuickId = data[1];
				QuickKbn = (IxgConsts.ESgQuickSelectionKbn)Enum.Parse(typeof(IxgConsts.ESgQuickSelectionKbn), data[2]);
				TouNo = data[3];
				RoomNo = data[4];
				GroupName = data[5];
				GroupNameOtherLang = data[6];
				FileName = data[7];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				QuickId, ParentQuickId, ((int)QuickKbn).ToString(), TouNo, RoomNo, GroupName, GroupNameOtherLang
				, FileName
			});
			}
		}

		// 警報音ファイル設定
		public class SG_SHOCK_SENSOR_WARNING_SOUND : ISettingData
		{
			/// <summary>
			/// A new record holds SoundNo 7 and an empty CustomNo, which ToSettingValue writes as
			/// "7&amp;&amp;&amp;".
			/// </summary>
			public int SoundNo { get; set; } = 7;
			public string CustomNo { get; set; } = "";

			/// <summary>
			/// SoundNo uses int.Parse; the second field must exist or indexing throws.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				var cnt = 0;

				SoundNo = int.Parse(data[cnt++]);
				CustomNo = data[cnt];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				SoundNo.ToString(), CustomNo
			});
			}
		}

		// 画面呼出規制設定
		public class SG_CALL_RESTRICTION_WEEKLY_SCHED : ISettingData
		{
			public string StartTime { get; set; }
			public string EndTime { get; set; }
			/// <summary>
			/// Cleared and refilled in place by FromSettingValue.
			/// </summary>
			public List<CallRoom> CallRoomList { get; private set; } = new List<CallRoom>();

			/// <summary>
			/// After StartTime and EndTime, every three fields make one CallRoom. An incomplete
			/// trailing group is logged through AppCommon.Logger and dropped, keeping the rooms
			/// already added: with seven fields, indexes 2–4 give one room, then at i = 5 only two
			/// fields remain, so the loop logs and returns.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				StartTime = data[0];
				EndTime = data[1];
				CallRoomList.Clear();

				for (var i = 2; data.Length > i; i += 3)
				{
					if (data.Length < i + 3)
					{
						AppCommon.Logger.Error($"Invalid data[{value}]. (IGNORED)");
						return;
					}

					CallRoomList.Add(new CallRoom
					{
						TouNo = data[i], RoomNo = data[i + 1], FileName = data[i + 2]
					});
				}
			}

			/// <summary>
			/// Writes two fields plus three per room, nulls as empty; an empty list gives
			/// "start&amp;&amp;&amp;end", which reads back with no rooms.
			/// </summary>
			public string ToSettingValue()
			{
				var valueList = new List<string>
				{
					StartTime, EndTime
				};

				valueList.AddRange(CallRoomList.SelectMany(x => new[] { x.TouNo, x.RoomNo, x.FileName }));

				return ValueEncode(valueList);
			}

			// ReSharper disable once MemberHidesStaticFromOuterClass
			public class CallRoom
			{
				public string TouNo { get; set; }
				public string RoomNo { get; set; }
				public string FileName { get; set; }
			}
			// ReSharper restore MemberHidesStaticFromOuterClass
		}

		// ================= SI =================
		// 情報アドレス帳Ver.3
		public class SI_ADDRESS_BOOK_VER3 : ISettingData
		{
			public string TermNo { get; set; }
			public string TermName { get; set; }
			public string TermKanaName { get; set; }
			public string Location { get; set; }
			public IxgConsts.EDeviceKbn DeviceKbn { get; set; }
			public string Ipv4OrHostName { get; set; }
			public string Ipv6OrHostName { get; set; }
			public string NetworkCameraNo { get; set; }

			/// <summary>
			/// Eight fields; DeviceKbn uses Enum.Parse and throws on empty text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TermNo = data[0];
				TermName = data[1];
				TermKanaName = data[2];
				Location = data[3];
				DeviceKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), data[4]);
				Ipv4OrHostName = data[5];
				Ipv6OrHostName = data[6];
				NetworkCameraNo = data[7];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TermNo, TermName, TermKanaName, Location
				, ((int)DeviceKbn).ToString()
				, Ipv4OrHostName, Ipv6OrHostName, NetworkCameraNo
			});
			}
		}

		// 情報アドレス帳Ver.4_Ver.5
		public class SI_ADDRESS_BOOK_VER4_VER5 : SI_ADDRESS_BOOK_VER3, ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			/// <summary>
			/// Hides the base method, and because the class lists ISettingData again it
			/// re-implements the interface, so calls through ISettingData or the generic helpers
			/// reach this version, while a call through an SI_ADDRESS_BOOK_VER3 reference runs the
			/// eight-field base method. A null or empty value leaves every property unchanged;
			/// otherwise all ten fields are required.
			/// </summary>
			public new void FromSettingValue(string value)
			{
				if (string.IsNullOrEmpty(value))
				{
					return;
				}

				var data = ValueDecode(value).ToArray();
				TermNo = data[0];
				TermName = data[1];
				TermKanaName = data[2];
				Location = data[3];
				DeviceKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), data[4]);
				Ipv4OrHostName = data[5];
				Ipv6OrHostName = data[6];
				NetworkCameraNo = data[7];
				TouNo = data[8];
				RoomNo = data[9];
			}

			/// <summary>
			/// Writes ten fields; DeviceKbn is always written as its number, e.g. "0" for an unset
			/// value.
			/// </summary>
			public new string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TermNo, TermName, TermKanaName, Location
				, ((int)DeviceKbn).ToString()
				, Ipv4OrHostName, Ipv6OrHostName, NetworkCameraNo
				, TouNo, RoomNo
			});
			}
		}

		/// <summary>
		/// 通信方式未設定はサポートしない
		/// </summary>
		public class SI_CALL_GROUP_COM_MODE : ISettingData
		{
			/// <summary>
			/// One called terminal with separate audio and video methods, written as a three-field
			/// group.
			/// </summary>
			public class Callee
			{
				public string TermNo { get; set; }
				public IxgConsts.ECommunicationMethod AudioCommunicationMethod { get; set; }
				public IxgConsts.ECommunicationMethod VideoCommunicationMethod { get; set; }
			}

			public int GroupNo { get; set; }
			/// <summary>
			/// Cleared and refilled in place by FromSettingValue.
			/// </summary>
			public List<Callee> CalleeList { get; private set; } = new List<Callee>();

			/// <summary>
			/// Field 0 is the group number (int.Parse), then each three fields make a Callee whose
			/// two methods use Enum.Parse. A trailing group of fewer than three fields is logged
			/// and dropped, keeping earlier callees, but an unparsable method throws.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				GroupNo = int.Parse(data[0]);
				CalleeList.Clear();

				for (var i = 1; data.Length > i; i += 3)
				{
					if (data.Length < i + 3)
					{
						AppCommon.Logger.Error($"Invalid data[{value}]. (IGNORED)");
						return;
					}

					CalleeList.Add(new Callee
					{
						TermNo = data[i]
						,
						AudioCommunicationMethod =
						(IxgConsts.ECommunicationMethod)
						Enum.Parse(typeof(IxgConsts.ECommunicationMethod), data[i + 1])
						,
						VideoCommunicationMethod =
						(IxgConsts.ECommunicationMethod)
						Enum.Parse(typeof(IxgConsts.ECommunicationMethod), data[i + 2])
					});
				}
			}

			public string ToSettingValue()
			{
				var valueList = new List<string>
				{
					GroupNo.ToString("D2")
				};

				valueList.AddRange(CalleeList.SelectMany(x => new[]
				{
					x.TermNo, ((int)x.AudioCommunicationMethod).ToString(), ((int)x.VideoCommunicationMethod).ToString()
				}));

				return ValueEncode(valueList);
			}
		}

		// 情報携帯電話表示登録内容
		public class SI_MOBILE_LIST : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string TermNo { get; set; }
			public string TermName { get; set; }
			public string TermKanaName { get; set; }
			public IxgConsts.EDeviceKbn DeviceKbn { get; set; }

			/// <summary>
			/// Six fields, the room first and the terminal after it; DeviceKbn uses Enum.Parse and
			/// throws on empty text.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
				TermNo = data[2];
				TermName = data[3];
				TermKanaName = data[4];
				DeviceKbn = (IxgConsts.EDeviceKbn)Enum.Parse(typeof(IxgConsts.EDeviceKbn), data[5]);
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, RoomNo, TermNo, TermName, TermKanaName, ((int)DeviceKbn).ToString()
			});
			}
		}

		// 情報IP電話表示登録内容
		public class SI_IPPHONE_LIST : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string TermNo { get; set; }
			public string TermName { get; set; }
			public string TermKanaName { get; set; }

			/// <summary>
			/// Five text fields, the same layout as SI_MOBILE_LIST without DeviceKbn.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
				TermNo = data[2];
				TermName = data[3];
				TermKanaName = data[4];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, RoomNo, TermNo, TermName, TermKanaName
			});
			}
		}


		// ================= TS ====================
		public class TS_ABSENCE_TRANSFER_RE_ROOM_NO : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			/// <summary>
			/// Two text fields; extra fields are ignored and fewer throw.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, RoomNo
			});
			}
		}

		/// <summary>
		/// Same two-field layout and rules as TS_ABSENCE_TRANSFER_RE_ROOM_NO.
		/// </summary>
		public class TS_DELAY_TRANSFER_RE_ROOM_NO : ISettingData
		{
			public string TouNo { get; set; }
			public string RoomNo { get; set; }

			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				TouNo = data[0];
				RoomNo = data[1];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				TouNo, RoomNo
			});
			}
		}

		// 週間スケジュール転送機能 検索転送先機番号情報(TouNo,RoomNoはVer5以降のみ)
		public class TS_WEEKLY_SCHED_TRANSFER : ISettingData
		{
			public string StartTime { get; set; }
			public string EndTime { get; set; }
			public List<string> TransNodeList { get; private set; } = new List<string>();
			public string ReTransNode { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string ReTouNo { get; set; }
			public string ReRoomNo { get; set; }

			/// <summary>
			/// Thirteen required fields: times at 0–1, ten transfer nodes at 2–11, ReTransNode at
			/// 12. More than thirteen fields means the room block at 13–16, which then needs all
			/// four; a thirteen-field record leaves TouNo, RoomNo, ReTouNo and ReRoomNo as they
			/// were.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				StartTime = data[0];
				EndTime = data[1];
				TransNodeList.Clear();

				var offset = 2;
				const int loopCount = 10;
				for (var i = 0; i < loopCount; i++)
				{
					TransNodeList.Add(data[i + offset]);
				}

				ReTransNode = data[12];

				if (data.Length > 13)
				{
					TouNo = data[13];
					RoomNo = data[14];
					ReTouNo = data[15];
					ReRoomNo = data[16];
				}
			}

			/// <summary>
			/// The room block is written only when TouNo is not null, so a fresh object read from a
			/// thirteen-field record writes back thirteen fields; once TouNo is set, null room
			/// fields are written empty. Nodes are written at the list's current length, so it must
			/// hold ten to keep ReTransNode at index 12.
			/// </summary>
			public string ToSettingValue()
			{
				var valueList = new List<string>();
				valueList.Add(StartTime);
				valueList.Add(EndTime);

				valueList.AddRange(TransNodeList.Select(x => x));

				valueList.Add(ReTransNode);

				if (TouNo != null)
				{
					valueList.Add(TouNo);
					valueList.Add(RoomNo);
					valueList.Add(ReTouNo);
					valueList.Add(ReRoomNo);
				}

				return ValueEncode(valueList);
			}
		}

		// 個別スケジュール転送機能 検索転送先機番号情報(TouNo,RoomNoはVer5以降のみ)
		public class T_INDIVIDUAL_SCHED_TRANSFER : ISettingData
		{

			public string StartTime { get; set; }
			public string EndTime { get; set; }
			public List<string> TransNodeList { get; private set; } = new List<string>();
			public string ReTransNode { get; set; }
			public string TouNo { get; set; }
			public string RoomNo { get; set; }
			public string ReTouNo { get; set; }
			public string ReRoomNo { get; set; }

			/// <summary>
			/// Same thirteen-plus-four layout and rules as TS_WEEKLY_SCHED_TRANSFER.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				StartTime = data[0];
				EndTime = data[1];
				TransNodeList.Clear();

				var offset = 2;
				const int loopCount = 10;
				for (var i = 0; i < loopCount; i++)
				{
					TransNodeList.Add(data[i + offset]);
				}

				ReTransNode = data[12];

				if (data.Length > 13)
				{
					TouNo = data[13];
					RoomNo = data[14];
					ReTouNo = data[15];
					ReRoomNo = data[16];
				}
			}

			/// <summary>
			/// Same encoding as TS_WEEKLY_SCHED_TRANSFER: the room block only when TouNo is not
			/// null, and the nodes at the list's current length.
			/// </summary>
			public string ToSettingValue()
			{
				var valueList = new List<string>();
				valueList.Add(StartTime);
				valueList.Add(EndTime);

				valueList.AddRange(TransNodeList.Select(x => x));

				valueList.Add(ReTransNode);

				if (TouNo != null)
				{
					valueList.Add(TouNo);
					valueList.Add(RoomNo);
					valueList.Add(ReTouNo);
					valueList.Add(ReRoomNo);
				}

				return ValueEncode(valueList);
			}
		}

		// 受付機能 受付呼出先の表札番号・居室番号情報
		public class TS_RECEPTION_CALL_ROOM_NO : ISettingData
		{
			public string CallTouNo { get; set; }
			public string CallRoomNo { get; set; }
			public string RcptTouNo { get; set; }
			public string RcptRoomNo { get; set; }

			/// <summary>
			/// Four text fields: the call-target TouNo and RoomNo, then the reception TouNo and
			/// RoomNo; fewer throw.
			/// </summary>
			public void FromSettingValue(string value)
			{
				var data = ValueDecode(value).ToArray();
				CallTouNo = data[0];
				CallRoomNo = data[1];
				RcptTouNo = data[2];
				RcptRoomNo = data[3];
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[]
				{
				CallTouNo, CallRoomNo, RcptTouNo, RcptRoomNo
			});
			}
		}

		// 受付機能 受付通知対象の機番号情報
		public class TS_RECEPTION_NOTIFICATION_NODE_NO : ISettingData
		{
			public string TermNo { get; set; }

			public void FromSettingValue(string value)
			{
				// Like DS_GUARD_BTN_LIST, stores the raw value without decoding, while
				// ToSettingValue escapes CRLF; a plain term number round-trips unchanged.
				TermNo = value;
			}

			public string ToSettingValue()
			{
				return ValueEncode(new[] { TermNo });
			}
		}
	}
}
