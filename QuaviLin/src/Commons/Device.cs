/*
 * Maps device type names to EDeviceKbn values and back, and answers the many capability questions
 * the rest of the program asks about a device kind. Most predicates take either a type-name string
 * compared with ordinal == against the VALUE_MACHINE_TYPE_* constants, or an EDeviceKbn resolved
 * through the name table. Many first fold IxDb and IxBb onto IxDa and IxBa through
 * DeviceTypeConvertAKM, so those variants share their base kind's answers. ReleaseSeries places
 * each kind in an EVersion series, which DeviceDowngrade uses to pick the kind a device of one
 * series should use in place of a newer one. A few helpers build default adapter terminal numbers
 * and choose a free number from those already taken. All shared state is read-only tables built by
 * static initializers, whose textual order matters.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace QuaviLin.Commons {
	using static IxgConsts;

	/// <summary>
	/// Every member is static, and the private tables below are filled once during type
	/// initialization and never written by any shown code afterward. A failure in any initializer,
	/// for example a duplicate key in DeviceDetailDic, surfaces as TypeInitializationException on
	/// the first use of any member of this class.
	/// </summary>
	public static class Device {
		/// <summary>
		/// Type names are compared with ordinal string equality throughout this class, so callers
		/// must pass these exact strings. A difference in case, spacing or hyphenation makes every
		/// name-based predicate treat the device as unknown, which for most predicates means false
		/// and for a few exclusion-style ones means true.
		/// </summary>
		public const string VALUE_MACHINE_TYPE_DA = "IX-DA";
		public const string VALUE_MACHINE_TYPE_BA = "IX-BA";
		public const string VALUE_MACHINE_TYPE_MV = "IX-MV";
		public const string VALUE_MACHINE_TYPE_MV7 = "IX-MV7";
		public const string VALUE_MACHINE_TYPE_SOFT = "IX-SOFT";
		public const string VALUE_MACHINE_TYPE_RS = "IX-RS";
		public const string VALUE_MACHINE_TYPE_W_MA = "IXW-MA";
		public const string VALUE_MACHINE_TYPE_SPMIC = "IX-SPMIC";
		public const string VALUE_MACHINE_TYPE_DV = "IX-DV";
		public const string VALUE_MACHINE_TYPE_SS = "IX-SS";
		public const string VALUE_MACHINE_TYPE_SS_2G = "IX-SS-2G";
		public const string VALUE_MACHINE_TYPE_EA = "IX-EA";
		public const string VALUE_MACHINE_TYPE_FA = "IX-FA";
		public const string VALUE_MACHINE_TYPE_DVM = "IX-DVM";
		public const string VALUE_MACHINE_TYPE_IPPHONE = "IP-PHONE";
		public const string VALUE_MACHINE_TYPE_2C7 = "IXG-2C7";
		public const string VALUE_MACHINE_TYPE_DM7 = "IXG-DM7";
		public const string VALUE_MACHINE_TYPE_MK = "IXG-MK";
		public const string VALUE_MACHINE_TYPE_LC = "IXGW-LC";
		public const string VALUE_MACHINE_TYPE_GW = "IXGW-GW";
		public const string VALUE_MACHINE_TYPE_ASP = "IXG-ASP";
		/// <summary>
		/// DB and BB are variants that DeviceTypeConvertAKM folds onto DA and BA. Predicates that
		/// fold first answer for them exactly as for DA and BA; predicates that compare raw names
		/// or switch on the unfolded kind do not list them and so return false for them.
		/// </summary>
		public const string VALUE_MACHINE_TYPE_DB = "IX-DB";
		public const string VALUE_MACHINE_TYPE_BB = "IX-BB";

		/// <summary>
		/// Both caps are currently 100. CustomSoundNum returns _CUSTOMSOUND_MAX_IX for IxDa, IxBa
		/// and IxMv (and, through folding, IxDb and IxBb) and _CUSTOMSOUND_MAX_EXTEND for the newer
		/// kinds, so changing one constant affects only its group.
		/// </summary>
		private const int _CUSTOMSOUND_MAX_IX = 100;
		private const int _CUSTOMSOUND_MAX_EXTEND = 100;

		/// <summary>
		/// Keys are case-sensitive type names and each enum value appears exactly once, which lets
		/// EnumToTypeName reverse the lookup without ambiguity. An enum member with no entry
		/// resolves to null in both directions. This field must stay declared above
		/// ContactInputNumMax, because static initializers run in textual order and that
		/// initializer reads this table.
		/// </summary>
		private static readonly ConcurrentDictionary<string, EDeviceKbn> _deviceKbnDic = new ConcurrentDictionary<string, EDeviceKbn>(
			new Dictionary<string, EDeviceKbn> {
				{ VALUE_MACHINE_TYPE_DA, EDeviceKbn.IxDa },
				{ VALUE_MACHINE_TYPE_DB, EDeviceKbn.IxDb },
				{ VALUE_MACHINE_TYPE_BA, EDeviceKbn.IxBa },
				{ VALUE_MACHINE_TYPE_BB, EDeviceKbn.IxBb },
				{ VALUE_MACHINE_TYPE_MV, EDeviceKbn.IxMv },
				{ VALUE_MACHINE_TYPE_MV7, EDeviceKbn.IxMv7 },
				{ VALUE_MACHINE_TYPE_SOFT, EDeviceKbn.IxSoft },
				{ VALUE_MACHINE_TYPE_RS, EDeviceKbn.IxRs },
				{ VALUE_MACHINE_TYPE_W_MA, EDeviceKbn.IxwMa },
				{ VALUE_MACHINE_TYPE_SPMIC, EDeviceKbn.IxSpmic },
				{ VALUE_MACHINE_TYPE_DV, EDeviceKbn.IxDv },
				{ VALUE_MACHINE_TYPE_SS, EDeviceKbn.IxSsa },
				{ VALUE_MACHINE_TYPE_SS_2G, EDeviceKbn.IxSs2g },
				{ VALUE_MACHINE_TYPE_EA, EDeviceKbn.IxEa },
				{ VALUE_MACHINE_TYPE_DVM, EDeviceKbn.IxDvm },
				{ VALUE_MACHINE_TYPE_FA, EDeviceKbn.IxFa },
				{ VALUE_MACHINE_TYPE_IPPHONE, EDeviceKbn.IpPhone },
				{ VALUE_MACHINE_TYPE_2C7, EDeviceKbn.Ixg2c7 },
				{ VALUE_MACHINE_TYPE_DM7, EDeviceKbn.IxgDm7 },
				{ VALUE_MACHINE_TYPE_MK, EDeviceKbn.IxgMk },
				{ VALUE_MACHINE_TYPE_LC, EDeviceKbn.IxgwLc },
				{ VALUE_MACHINE_TYPE_GW, EDeviceKbn.IxgwGw },
				{ VALUE_MACHINE_TYPE_ASP, EDeviceKbn.IxgAsp }
			});

		/// <summary>
		/// Maps a kind to an older kind that stands in for it when the caller's series cannot
		/// handle the original. None of the target values is itself a key, so DeviceDowngrade's
		/// walk takes at most one step with the current table; adding a key for IxMv7, IxEa, IxDv
		/// or IxwMa would turn these into longer chains.
		/// </summary>
		private static readonly ConcurrentDictionary<EDeviceKbn, EDeviceKbn> _deviceDowngradeDic = new ConcurrentDictionary<EDeviceKbn, EDeviceKbn>(
			new Dictionary<EDeviceKbn, EDeviceKbn> {
				{ EDeviceKbn.IxSoft, EDeviceKbn.IxMv7 },
				{ EDeviceKbn.IxDvm, EDeviceKbn.IxEa },
				{ EDeviceKbn.Ixg2c7, EDeviceKbn.IxMv7 },
				{ EDeviceKbn.IxgDm7, EDeviceKbn.IxDv },
				{ EDeviceKbn.IxgMk, EDeviceKbn.IxMv7 },
				{ EDeviceKbn.IxgwLc, EDeviceKbn.IxwMa },
				{ EDeviceKbn.IxgwGw, EDeviceKbn.IxwMa }
			});

		/// <summary>
		/// Only Ixg2c7 is listed; both IsMulticastFWUpdateSupportedDevice overloads read this list
		/// with a linear Contains, so order does not matter.
		/// </summary>
		public static readonly IReadOnlyList<EDeviceKbn> MCastFwUpdateSupporterDevices =
			new List<EDeviceKbn> { EDeviceKbn.Ixg2c7 }.AsReadOnly();


		/// <summary>
		/// Membership list read by IsUserInitSupportedDevice; order has no effect. Kinds not listed
		/// here, including IxDa, IxBa, IxMv, IxDb, IxBb, IxgDm7, IxgwLc, IxgwGw, IxgAsp and
		/// IpPhone, report no support.
		/// </summary>
		public static readonly IReadOnlyList<EDeviceKbn> UserInitSupporterDevices =
			new List<EDeviceKbn> {
				EDeviceKbn.IxFa,
				EDeviceKbn.IxEa,
				EDeviceKbn.IxDvm,
				EDeviceKbn.IxSsa,
				EDeviceKbn.IxDv,
				EDeviceKbn.IxMv7,
				EDeviceKbn.IxSoft,
				EDeviceKbn.IxgMk,
				EDeviceKbn.Ixg2c7,
				EDeviceKbn.IxRs,
				EDeviceKbn.IxSs2g,
				EDeviceKbn.IxSpmic,
				EDeviceKbn.IxwMa
			}.AsReadOnly();

		/// <summary>
		/// Computed once during type initialization: every EDeviceKbn member except IpPhone is
		/// turned into its type name and passed to ContactInputNum, and the largest count is kept.
		/// Members with no name give null, which ContactInputNum counts as 0, and IxDb and IxBb
		/// count as IxDa and IxBa. With the shown tables the result is 8, from Ixg2c7. Because
		/// static initializers run in textual order, this must stay below _deviceKbnDic.
		/// </summary>
		public static int ContactInputNumMax { get; } =
			System.Enum.GetValues(typeof(EDeviceKbn)).Cast<EDeviceKbn>()
				.Where(x => x != EDeviceKbn.IpPhone)
				.Max(x => ContactInputNum(EnumToTypeName(x)));

		/// <summary>
		/// The enum overload never throws; a kind not in the list simply returns false. The string
		/// overload below behaves differently for names it cannot resolve.
		/// </summary>
		public static bool IsMulticastFWUpdateSupportedDevice(EDeviceKbn device) => MCastFwUpdateSupporterDevices.Contains(device);

		/// <summary>
		/// Linear search of UserInitSupporterDevices; any kind not listed there, including values
		/// that name no member, returns false.
		/// </summary>
		public static bool IsUserInitSupportedDevice(EDeviceKbn device) => UserInitSupporterDevices.Contains(device);

		/// <summary>
		/// Resolves the name first and throws ArgumentException for a null or unknown name instead
		/// of returning false, so callers passing arbitrary text must be ready for the exception or
		/// use the enum overload. A known name then gets the same list test as the enum overload.
		/// </summary>
		public static bool IsMulticastFWUpdateSupportedDevice(string device) {
			EDeviceKbn? deviceKbn = DeviceTypeNameToEnum(device);
			if(!deviceKbn.HasValue) {
				throw new System.ArgumentException("The device specified in the argument is invalid.", "device");
			}
			return MCastFwUpdateSupporterDevices.Contains(deviceKbn.Value);
		}

		/// <summary>
		/// Accepts only integers equal to a declared EDeviceKbn member; any other value throws
		/// ArgumentOutOfRangeException rather than producing an unnamed enum value. The
		/// Cast&lt;int&gt; step relies on the enum's underlying type being int, which the (int)
		/// casts elsewhere in this class also assume.
		/// </summary>
		public static EDeviceKbn IntToEnum(int value) {
			var values = System.Enum.GetValues(typeof(EDeviceKbn)).Cast<int>();
			if(values.Contains(value)) {
				return (EDeviceKbn) value;
			} else {
				throw new System.ArgumentOutOfRangeException("value[" + value.ToString() + "] was out of EDeviceKbn range.");
			}
		}

		/// <summary>
		/// ConcurrentDictionary throws on a null key, so a null name is replaced only for the
		/// ContainsKey test. As no key matches it, a null name returns an empty nullable exactly
		/// like any unknown name, and the indexer after the ? is reached only for names confirmed
		/// present.
		/// </summary>
		public static EDeviceKbn? DeviceTypeNameToEnum(string deviceTypeName) {
			return _deviceKbnDic.ContainsKey(deviceTypeName ?? string.Empty) ? _deviceKbnDic[deviceTypeName] : new EDeviceKbn?();
		}

		/// <summary>
		/// Reverse lookup by scanning every entry; since each kind appears once as a value, First
		/// finds the single matching name regardless of enumeration order. A null argument or a
		/// kind with no entry returns null, which every string-based predicate then treats as an
		/// unknown device.
		/// </summary>
		public static string EnumToTypeName(EDeviceKbn? deviceKbn) {
			return _deviceKbnDic.Any(x => x.Value == deviceKbn) ? _deviceKbnDic.First(x => x.Value == deviceKbn).Key : null;
		}

		/// <summary>
		/// Chooses which kind the caller's device (myDeviceKbn) should use for a target device, or
		/// null if none fits. The steps run in a fixed order: IxDb/IxBb targets fold to IxDa/IxBa
		/// for callers of other kinds; NewIx4 and IxgPhase1 callers get fixed substitutes for
		/// IxSoft and IxDvm; a target whose series compares no higher than the caller's is returned
		/// unchanged; otherwise _deviceDowngradeDic is followed until a replacement fits the
		/// caller's series.
		/// </summary>
		public static EDeviceKbn? DeviceDowngrade(EDeviceKbn myDeviceKbn, EDeviceKbn? targetDeviceKbn) {
			// Null targets return null before anything else, so the later .Value reads never see
			// an empty nullable.
			if(targetDeviceKbn == null) return null;
			// Example: caller IxMv7 with target IxDb returns IxDa. When the caller is itself IxDb
			// or IxBb the folding is skipped, so caller IxDb with target IxDb reaches the series
			// test and, both being Ix series, returns IxDb unchanged.
			if(myDeviceKbn != EDeviceKbn.IxDb && myDeviceKbn != EDeviceKbn.IxBb) {
				if(targetDeviceKbn.HasValue && (targetDeviceKbn.GetValueOrDefault() == EDeviceKbn.IxDb || targetDeviceKbn.GetValueOrDefault() == EDeviceKbn.IxBb)) {
					return DeviceTypeConvertAKM(targetDeviceKbn);
				}
			}

			// myRelease is null only for a kind ReleaseSeries does not map. Then no switch case
			// runs and every later <= comparison is false, so the result is null unless the
			// folding step above already returned.
			var myRelease = ReleaseSeries(myDeviceKbn);
			if(myRelease.HasValue) {
				switch(myRelease.Value) {
					// For a NewIx4 caller, which is IxDvm, an IxSoft target is replaced by IxMv7
					// before any series comparison takes place.
					case EVersion.NewIx4:
						if(targetDeviceKbn.HasValue && targetDeviceKbn.GetValueOrDefault() == EDeviceKbn.IxSoft) {
							return EDeviceKbn.IxMv7;
						}
						break;
					// IxgPhase1 callers get two fixed substitutes, IxDvm becoming IxEa and IxSoft
					// becoming IxMv7; because these run first, they override whatever the series
					// test below would have returned for those targets.
					case EVersion.IxgPhase1:
						if(targetDeviceKbn.HasValue) {
							var targetKbn = targetDeviceKbn.GetValueOrDefault();
							if(targetKbn == EDeviceKbn.IxDvm) {
								return EDeviceKbn.IxEa;
							} else if(targetKbn == EDeviceKbn.IxSoft) {
								return EDeviceKbn.IxMv7;
							}
						}
						break;
				}
			}

			// Lifted comparison: if either series is null, <= is false and control falls through
			// to the table walk. Example: caller IxMv7 (NewIx) with target IxEa (NewIx) has equal
			// series, so IxEa is returned unchanged.
			var target = ReleaseSeries(targetDeviceKbn);
			if(target <= myRelease) {
				return targetDeviceKbn;
			}

			// Example: caller IxMv7, target IxgMk; when IxgPhase1 compares above NewIx the test
			// above fails, the table gives IxMv7, whose series equals the caller's, and IxMv7 is
			// returned. Caller IxDa (Ix), target IxgDm7: the table gives IxDv; when NewIx compares
			// above Ix, IxDv has no entry, the loop ends and null is returned.
			while(_deviceDowngradeDic.ContainsKey(targetDeviceKbn.Value)) {
				var ver = _deviceDowngradeDic[targetDeviceKbn.Value];
				var release = ReleaseSeries(ver);
				if(release <= myRelease) {
					return ver;
				} else {
					// Guards an entry that maps a kind to itself, which would otherwise repeat the
					// same lookup forever; such a kind yields null.
					if(targetDeviceKbn.GetValueOrDefault() == ver) {
						return null;
					} else {
						// Continues from the replacement so that a longer chain, if the table ever
						// had one, could step down again on the next pass.
						targetDeviceKbn = ver;
					}
				}
			}

			// Reached when the target has no table entry at all, or when each step taken still
			// compared above the caller's series.
			return null;
		}

		/// <summary>
		/// Both strings are parsed as EDeviceKbn member names or numeric text, not as
		/// VALUE_MACHINE_TYPE_* names, and Enum.Parse throws for null or unparseable input. The
		/// actual kind is downgraded for myDeviceKbn and compared with the parsed check kind; a
		/// null downgrade result never equals it, so the method then returns false.
		/// </summary>
		public static bool DeviceTypeDowngradeEqual(EDeviceKbn myDeviceKbn, string actualDeviceTypeNo, string checkDeviceTypeNo) {
			var actual = (EDeviceKbn) System.Enum.Parse(typeof(EDeviceKbn), actualDeviceTypeNo);
			var check = (EDeviceKbn) System.Enum.Parse(typeof(EDeviceKbn), checkDeviceTypeNo);
			return DeviceDowngrade(myDeviceKbn, actual) == check;
		}

		/// <summary>
		/// Takes an EDeviceKbn member name or number, not a type name like the constants above, and
		/// returns the series as an int. Unparseable text and kinds without a series both give 0.
		/// Enum.TryParse also accepts numbers that no member defines; those parse, match no switch
		/// case and also end at 0.
		/// </summary>
		public static int ReleaseSeries(string deviceKbn) {
			if(System.Enum.TryParse<EDeviceKbn>(deviceKbn, out var type)) {
				var result = ReleaseSeries(type);
				if(result.HasValue) return (int) result.Value;
			}
			return 0;
		}

		/// <summary>
		/// Groups each kind into its EVersion series: IxDb and IxBb belong to Ix with IxDa and
		/// IxBa, and IpPhone counts as NewIx. A null or unlisted kind returns null. Callers compare
		/// results with &lt;, &lt;=, &gt; and &gt;=, which use EVersion's underlying values, so the
		/// enum's declaration order decides which series counts as older.
		/// </summary>
		public static EVersion? ReleaseSeries(EDeviceKbn? deviceKbn) {
			switch(deviceKbn) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv:
				case EDeviceKbn.IxDb:
				case EDeviceKbn.IxBb:
					return EVersion.Ix;
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxwMa:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IpPhone:
					return EVersion.NewIx;
				case EDeviceKbn.IxSoft:
					return EVersion.NewIx3;
				case EDeviceKbn.IxDvm:
					return EVersion.NewIx4;
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
					return EVersion.IxgPhase1;
			}
			return null;
		}
		/// <summary>
		/// Unknown names give a null series, and the lifted &gt; comparison is then false, so they
		/// never count as NewIx or later. Many capability checks below delegate to this, directly
		/// or through aliases such as IsHostNameSupport and CanLineSupervision.
		/// </summary>
		public static bool IsReleaseNewixOrAfter(string deviceTypeName) => ReleaseSeries(DeviceTypeNameToEnum(deviceTypeName)) > EVersion.Ix;


		/// <summary>
		/// Unknown or null names resolve to a null kind and fall into the enum overload's default
		/// case, returning false.
		/// </summary>
		public static bool IsMasterStation(string deviceTypeName) {
			return IsMasterStation(DeviceTypeNameToEnum(deviceTypeName));
		}

		/// <summary>
		/// IxRs and IpPhone are not master stations here; several predicates below add them with
		/// explicit extra checks instead, so changing this list changes all of those callers at
		/// once.
		/// </summary>
		public static bool IsMasterStation(EDeviceKbn? deviceTypeKbn) {
			switch(deviceTypeKbn) {
				case EDeviceKbn.IxMv:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Resolves the name, then defers to the enum overload; unknown names resolve to null and
		/// return false there.
		/// </summary>
		public static bool IsDoorPhone(string deviceTypeName) {
			return IsDoorPhone(DeviceTypeNameToEnum(deviceTypeName));
		}

		/// <summary>
		/// IxDb and IxBb are folded first so they count like IxDa and IxBa. The middle test
		/// compares underlying enum values, so every EDeviceKbn member declared between IxDv and
		/// IxFa counts as a door phone; inserting or reordering members in that enum changes the
		/// answer without any edit here.
		/// </summary>
		public static bool IsDoorPhone(EDeviceKbn? deviceTypeKbn) {
			var deviceType = DeviceTypeConvertAKM(deviceTypeKbn);
			if(deviceType.HasValue) {
				var deviceKbn = deviceType.GetValueOrDefault();
				return deviceKbn == EDeviceKbn.IxDa   //DA
					|| deviceKbn == EDeviceKbn.IxBa     //BA
					|| deviceKbn >= EDeviceKbn.IxDv //IX-DV～IX-FA
							&& deviceKbn <= EDeviceKbn.IxFa
					|| deviceKbn == EDeviceKbn.IxDvm;   //IX-DVM
			}
			return false;
		}

		/// <summary>
		/// Resolves the name and defers to the enum overload; unknown names give false.
		/// </summary>
		public static bool IsAdapter(string deviceTypeName) {
			return IsAdapter(DeviceTypeNameToEnum(deviceTypeName));
		}

		/// <summary>
		/// Only the three adapter kinds return true; IxDb and IxBb need no folding because neither
		/// base kind is an adapter. A null kind, as produced for unknown names, returns false.
		/// </summary>
		public static bool IsAdapter(EDeviceKbn? deviceTypeKbn) {
			if(deviceTypeKbn != null) {
				var deviceKbn = deviceTypeKbn.GetValueOrDefault();
				if(deviceKbn == EDeviceKbn.IxwMa   //MA
					|| deviceKbn == EDeviceKbn.IxgwLc  //LC
					|| deviceKbn == EDeviceKbn.IxgwGw) //GW
					return true;
			}
			return false;
		}

		/// <summary>
		/// The name is folded first so IxDb and IxBb names match the DA and BA entries. Every named
		/// kind except IxMv, IxgAsp and IpPhone is in the list, the same set UseSslCertificate
		/// accepts.
		/// </summary>
		public static bool CanCertificateUploadTarget(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);

			return deviceTypeName == VALUE_MACHINE_TYPE_MK
				|| deviceTypeName == VALUE_MACHINE_TYPE_DM7
				|| deviceTypeName == VALUE_MACHINE_TYPE_2C7
				|| deviceTypeName == VALUE_MACHINE_TYPE_DA
				|| deviceTypeName == VALUE_MACHINE_TYPE_BA
				|| deviceTypeName == VALUE_MACHINE_TYPE_MV7
				|| deviceTypeName == VALUE_MACHINE_TYPE_SOFT
				|| deviceTypeName == VALUE_MACHINE_TYPE_DV
				|| deviceTypeName == VALUE_MACHINE_TYPE_SS
				|| deviceTypeName == VALUE_MACHINE_TYPE_EA
				|| deviceTypeName == VALUE_MACHINE_TYPE_DVM
				|| deviceTypeName == VALUE_MACHINE_TYPE_FA
				|| deviceTypeName == VALUE_MACHINE_TYPE_RS
				|| deviceTypeName == VALUE_MACHINE_TYPE_SS_2G
				|| deviceTypeName == VALUE_MACHINE_TYPE_SPMIC
				|| deviceTypeName == VALUE_MACHINE_TYPE_W_MA
				|| deviceTypeName == VALUE_MACHINE_TYPE_GW
				|| deviceTypeName == VALUE_MACHINE_TYPE_LC;
		}

		public static bool IsLc(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxgwLc;

		public static bool IsGw(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxgwGw;

		public static bool IsMa(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxwMa;

		public static bool IsMobileApp(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxgAsp;

		/// <summary>
		/// True when the name's resolved kind equals no entry of IxgUnavailableDeviceList; the name
		/// is resolved again for each entry the Any call compares.
		/// </summary>
		public static bool IsPhase1PDeviceType(string deviceTypeName) => !IxgUnavailableDeviceList.ToList().Any(s => s == DeviceTypeNameToEnum(deviceTypeName));
		
		/// <summary>
		/// Unknown or null names return false here, before the enum overload is ever reached.
		/// </summary>
		public static bool IsSupportedDeviceKbn(string deviceTypeName) {
			var deviceKbn = DeviceTypeNameToEnum(deviceTypeName);
			return deviceKbn.HasValue && IsSupportedDeviceKbn(deviceKbn.Value);
		}

		/// <summary>
		/// IsDefined rejects integers cast to EDeviceKbn that name no member; IxMv and IxgAsp are
		/// then excluded explicitly. CanFirmwareUpdate starts from this check.
		/// </summary>
		public static bool IsSupportedDeviceKbn(EDeviceKbn deviceKbn) =>
			System.Enum.IsDefined(typeof(EDeviceKbn), (int) deviceKbn)
				&& deviceKbn != EDeviceKbn.IxMv
				&& deviceKbn != EDeviceKbn.IxgAsp;

		/// <summary>
		/// Phase-1 kinds minus the three adapters; each part resolves the name on its own.
		/// </summary>
		public static bool IsPhase1PDeviceTypeNotAdapter(string deviceTypeName) => IsPhase1PDeviceType(deviceTypeName) && !IsAdapter(deviceTypeName);

		/// <summary>
		/// Takes the raw integer kind; every value except IxgAsp and IpPhone, including integers
		/// that name no member, returns true.
		/// </summary>
		public static bool IsHaveNewixFormatData(int deviceKbn) {
			if(deviceKbn == (int) EDeviceKbn.IxgAsp || deviceKbn == (int) EDeviceKbn.IpPhone) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// 端末番号の最大桁を取得する
		/// 拡張システム非対応の装置を選択した時は、5(99999)
		/// 拡張システム対象の装置を選択した時は、24(0002 99 99999999999999999)
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		/// <returns></returns>
		public static int TermNoDigitMax(string deviceTypeName) {
			// CanExpandedSystem is false only for the exact IxMv name, so every other string,
			// unknown or null ones included, is given the 24-digit maximum.
			return CanExpandedSystem(deviceTypeName) ? 24 : 5;
		}

		/// <summary>
		/// The underlying values become the single adapter-type digit written into default terminal
		/// numbers, so each must stay a single digit for the number layout to keep its length.
		/// </summary>
		private enum _EAdapterType : int {
			Lca = 1,
			Gwa = 2,
			Ma = 3
		}

		/// <summary>
		/// Builds touNoCd, then no padded to at least two digits, then the adapter digit, then a
		/// fixed run of nines. Example: touNoCd "01", no 7 and Lca give "01", "07", "1" and then
		/// the nines. Callers pass numbers from 1 to 99, so the D2 field never widens and the
		/// length stays constant.
		/// </summary>
		private static string _TermNoAdapterDefault(_EAdapterType adapterType, string touNoCd, int no)
			=> $"{touNoCd}{no:D2}{(int) adapterType}9999999999999999999";

		/// <summary>
		/// Same layout without a room code, using a four-digit number field instead; callers pass 1
		/// to 500, which always fits. Example: no 12 gives "0012", the Ma digit 3, and then the
		/// nines.
		/// </summary>
		private static string _TermNoMAAdapterDefault(_EAdapterType adapterType, int no)
			=> $"{no:D4}{(int) adapterType}9999999999999999999";

		/// <summary>
		/// With no defaults supplied, a taken termNo goes straight to the five-digit scan in the
		/// overload below.
		/// </summary>
		public static string TermNoGetFreeNo(string termNo, ICollection<string> existsTermNos)
			=> TermNoGetFreeNo(termNo, existsTermNos, new string[0]);

		/// <summary>
		/// Returns termNo if it is not yet used; otherwise the first device default not yet taken;
		/// otherwise the lowest free five-digit number. All matching is exact string equality, so
		/// numbers that differ only in padding count as different.
		/// </summary>
		public static string TermNoGetFreeNo(string termNo, ICollection<string> existsTermNos, IEnumerable<string> deviceTermNoDefaults) {
			if(!existsTermNos.Contains(termNo)) {
				return termNo;
			}

			// Except removes every value found in existsTermNos, and any duplicates in the
			// defaults, before the first remaining default is taken.
			var deviceTermNoDefault = deviceTermNoDefaults
										.Except(existsTermNos)
										.FirstOrDefault();
			if(deviceTermNoDefault != null) {
				return deviceTermNoDefault;
			}

			// The fallback considers only taken numbers of exactly five characters, so long
			// adapter numbers in existsTermNos never block a five-digit slot.
			int termNoLen = "99999".Length;
			var existsTermNosTermNoDigitsEquals = existsTermNos.Where(x => x.Length == termNoLen);
			// Tries "00001" through "99999" in order and returns the first one not taken. Example:
			// taken {"00001", "00002"} gives "00003". If every slot is taken, FirstOrDefault
			// returns null.
			return Enumerable.Range(1, int.Parse("99999"))
				.Select(x => x.ToString("D" + termNoLen))
				.FirstOrDefault(x => !existsTermNosTermNoDigitsEquals.Contains(x));
		}

		public static bool IsMobileCallTermNoConditionTouCount(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxgMk;

		/// <summary>
		/// Any string other than the IxgAsp and IpPhone names counts, including null and unknown
		/// names; many capability checks below use this as their first filter.
		/// </summary>
		public static bool IsDefaultTargetRow(string deviceTypeName) => deviceTypeName != VALUE_MACHINE_TYPE_ASP && deviceTypeName != VALUE_MACHINE_TYPE_IPPHONE;

		/// <summary>
		/// Also drops the IxSoft name; CanIEEE and CanSysLog build on this.
		/// </summary>
		public static bool IsDefaultTargetRowWithoutIxSoft(string deviceTypeName) => IsDefaultTargetRow(deviceTypeName) && deviceTypeName != VALUE_MACHINE_TYPE_SOFT;

		/// <summary>
		/// Immutable pair of a kind and its room category; instances are only created inside
		/// DeviceDetailDic below.
		/// </summary>
		public sealed class DeviceDetail {
			public EDeviceKbn DeviceKbn { get; }
			public ERoomDeviceKbn RoomDeviceKbn { get; }

			public DeviceDetail(EDeviceKbn deviceKbn, ERoomDeviceKbn roomDeviceKbn) {
				DeviceKbn = deviceKbn;
				RoomDeviceKbn = roomDeviceKbn;
			}
		}

		/// <summary>
		/// Keyed by DeviceKbn through ToDictionary, which throws on a duplicate key, so listing a
		/// kind twice makes type initialization fail and every later use of Device throw
		/// TypeInitializationException. The table is read-only, and indexing it with a kind that
		/// has no row throws KeyNotFoundException, so callers must check with TryGetValue or
		/// ContainsKey.
		/// </summary>
		public static IReadOnlyDictionary<EDeviceKbn, DeviceDetail> DeviceDetailDic { get; } =
			new ReadOnlyDictionary<EDeviceKbn, DeviceDetail>(
				new List<DeviceDetail>() {
					new DeviceDetail(EDeviceKbn.IxDa, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxDb, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxBa, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxBb, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxMv, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxMv7, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxSoft, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxRs, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxwMa, ERoomDeviceKbn.NoRoom),
					new DeviceDetail(EDeviceKbn.IxSpmic, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxDv, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxSsa, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxSs2g, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxEa, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxDvm, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IxFa, ERoomDeviceKbn.DoorPhone),
					new DeviceDetail(EDeviceKbn.IpPhone, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.Ixg2c7, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxgDm7, ERoomDeviceKbn.Entrance),
					new DeviceDetail(EDeviceKbn.IxgMk, ERoomDeviceKbn.Master),
					new DeviceDetail(EDeviceKbn.IxgwLc, ERoomDeviceKbn.NoRoom),
					new DeviceDetail(EDeviceKbn.IxgwGw, ERoomDeviceKbn.NoRoom),
					new DeviceDetail(EDeviceKbn.IxgAsp, ERoomDeviceKbn.Mobile)
				}.ToDictionary(x => x.DeviceKbn, x => x));

		/// <summary>
		/// Folds the two variants onto their base kinds and returns every other value, null
		/// included, unchanged; applying it twice gives the same result as once.
		/// </summary>
		public static EDeviceKbn? DeviceTypeConvertAKM(EDeviceKbn? deviceKbn) {
			switch(deviceKbn) {
				case EDeviceKbn.IxDb:
					return EDeviceKbn.IxDa;
				case EDeviceKbn.IxBb:
					return EDeviceKbn.IxBa;
			}
			return deviceKbn;
		}

		/// <summary>
		/// Non-nullable twin of the overload above with the same mapping; all three overloads must
		/// keep their mappings in step or string and enum callers will disagree.
		/// </summary>
		public static EDeviceKbn DeviceTypeConvertAKM(EDeviceKbn deviceKbn) {
			switch(deviceKbn) {
				case EDeviceKbn.IxDb:
					return EDeviceKbn.IxDa;
				case EDeviceKbn.IxBb:
					return EDeviceKbn.IxBa;
			}
			return deviceKbn;
		}
		/// <summary>
		/// Name-based form with the same mapping; a null or unknown name passes through unchanged,
		/// so later == tests against constants simply fail.
		/// </summary>
		public static string DeviceTypeConvertAKM(string deviceTypeName) {
			switch(deviceTypeName) {
				case VALUE_MACHINE_TYPE_DB:
					return VALUE_MACHINE_TYPE_DA;
				case VALUE_MACHINE_TYPE_BB:
					return VALUE_MACHINE_TYPE_BA;
			}
			return deviceTypeName;
		}

		// 緊急押しボタン装置設定できる装置か判定
		public static bool CanEmergencyButtonSetting(EDeviceKbn deviceKbn)
			=> new[] { EDeviceKbn.IxDv, EDeviceKbn.IxSsa }.Contains(deviceKbn);

		// 緊急押しボタン装置か判定
		public static bool IsEmergencyButtonDevice(int deviceKbn)
			=> new[] { 101, 102 }.Contains(deviceKbn);

		/// <summary>
		/// Covers exactly the two kinds CanEmergencyButtonSetting accepts, IxDv and IxSsa, and
		/// returns null for every other kind; adding a kind to one of the two without the other
		/// leaves a kind that can be configured but has no sub-kind.
		/// </summary>
		public static EDeviceSubKbn? DeviceKbnToEmergencyButtonDeviceSubKbn(IxgConsts.EDeviceKbn deviceKbn) {
			switch(deviceKbn) {
				case IxgConsts.EDeviceKbn.IxDv:
					return IxgConsts.EDeviceSubKbn.IxDvRa;
				case IxgConsts.EDeviceKbn.IxSsa:
					return IxgConsts.EDeviceSubKbn.IxSsaRa;
			}
			return null;
		}

		/// <summary>
		/// 複数の端末へregist数が影響するテーブルかどうかを検査する
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns>true:複数の端末へregist数が影響するテーブル</returns>
		public static bool IsMultipleRelationDeleteIxgTable(EDeviceKbn deviceKbn) => IsMobileCallRelationDelete(deviceKbn)
																			|| CanSendReceptionModeNotificationsTerm(deviceKbn)
																			|| CanAutomaticOpen(deviceKbn)
																			|| CanAutomaticOpenUnlockTerm(deviceKbn)
																			|| CanReceiveReceptionModeNotificationsTerm(deviceKbn);

		#region 装置種別を判定する処理
		/// <summary>
		/// 言語IDのFix
		/// </summary>
		/// <param name="deviceType">装置</param>
		/// <param name="language">言語</param>
		/// <returns></returns>
		public static ELanguage LanguageFix(string deviceTypeName, IxgConsts.ELanguage language) {
			// A null series from an unknown name makes >= false, so unknown names take the older
			// branch. Example: for a name whose series compares below IxgPhase1, a language whose
			// value is 9 becomes English while one whose value is 7 is kept; for an IxgMk name any
			// language is returned unchanged.
			if(ReleaseSeries(DeviceTypeNameToEnum(deviceTypeName)) >= EVersion.IxgPhase1) {
				// IXGで使用可能な7言語
				return language;
			} else {
				// 既存Ixで使用可能な言語
				if((int) language <= 7) {
					// 比較した結果、IXGで使用可能な7言語より小さいIDの場合、
					// そのままかえす。
					return language;
				} else {
					// 英語をかえす。
					return ELanguage.English;
				}
			}
		}

		/// <summary>
		/// 機種が長い端末番号をサポートしているか判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:対応|false:非対応</returns>
		public static bool IsLongTermNoSupport(string deviceTypeName) {
			// Exact comparison with the IxMv name only; null, unknown names and the IxDb and IxBb
			// names all count as supporting long terminal numbers.
			return deviceTypeName != VALUE_MACHINE_TYPE_MV;
		}

		/// <summary>
		/// 場所項目があるか判定
		/// </summary>
		/// <param name="deviceType">装置</param>
		public static bool HasLocation(string deviceTypeName) {
			// Only the IxwMa name lacks a location; every other string, unknown ones included,
			// returns true.
			return deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// EDeviceKbn.IxgAspか判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		public static bool CanEditTermNo_ManagerMode(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgAsp;
		}

		/// <summary>
		/// 端末登録において端末番号の入力を常に最大桁数入力とする装置種別であるかどうかを判定する
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns>true:対象の装置種別</returns>
		public static bool IsTermNoAllWaysMaxInputDeviceType(EDeviceKbn deviceKbn) {
			// Only the three kinds listed force maximum-length terminal-number input; IxwMa and
			// every other kind allow shorter input.
			return deviceKbn == EDeviceKbn.IxgAsp ||
				deviceKbn == EDeviceKbn.IxgwLc ||
				deviceKbn == EDeviceKbn.IxgwGw;
		}

		/// <summary>
		/// 通称言語を機種が持っているかを判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:対応|false:非対応</returns>
		public static bool CanPronunciationName(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		public static bool CanIdPassUser(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// ONVIF配信に対応しているか判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:対応|false:非対応</returns>
		public static bool CanUseOnvifDistribution(string deviceTypeName) {
			// HasCamera folds IxDb and IxBb before checking, but the exclusions here compare raw
			// names. Example: an IxDb name passes HasCamera as IxDa, is not excluded, and returns
			// true; Ixg2c7, IxgMk and IxSoft have cameras but are removed by name.
			return IsDefaultTargetRow(deviceTypeName) && HasCamera(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_MK &&
				deviceTypeName != VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanUseRtsp(string deviceTypeName) {
			// Chain of filters: not IxgAsp or IpPhone, not IxMv, not an adapter, then five
			// explicit names. Example: IxDv passes every test and returns true; IxwMa fails
			// IsAdapter; IxDa passes and returns true.
			return IsDefaultTargetRow(deviceTypeName) && CanExpandedSystem(deviceTypeName) && !IsAdapter(deviceTypeName)
				&& deviceTypeName != VALUE_MACHINE_TYPE_MV &&
				deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_MK &&
				deviceTypeName != VALUE_MACHINE_TYPE_ASP &&
				deviceTypeName != VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// Compares against the IxMv name only; TermNoDigitMax, UnlockKeyDigitMax and CanUseRtsp
		/// build on this.
		/// </summary>
		public static bool CanExpandedSystem(string deviceTypeName) => deviceTypeName != VALUE_MACHINE_TYPE_MV;

		/// <summary>
		/// Same answer as IsReleaseNewixOrAfter, so unknown names and Ix-series kinds get false.
		/// </summary>
		public static bool IsHostNameSupport(string deviceTypeName) => IsReleaseNewixOrAfter(deviceTypeName);

		public static bool CanSip(string deviceTypeName) {
			// Starts from IsDefaultTargetRow, then removes IxMv, IxwMa and IxgwLc; IxgwGw keeps
			// SIP, and CanSipServerSetting narrows this further.
			return IsDefaultTargetRow(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_MV &&
				deviceTypeName != VALUE_MACHINE_TYPE_W_MA &&
				deviceTypeName != VALUE_MACHINE_TYPE_LC;
		}

		public static bool CanSipServerSetting(string deviceTypeName) {
			// Narrows CanSip by Ixg2c7 and IxgwGw, so those two use SIP but cannot set a server.
			return CanSip(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		public static bool CanVoiceCommunication(string deviceTypeName) {
			// Unlike CanSip, IxgAsp, IpPhone, IxMv and IxgwGw names all pass; only IxwMa and
			// IxgwLc fail.
			return deviceTypeName != VALUE_MACHINE_TYPE_W_MA &&
				deviceTypeName != VALUE_MACHINE_TYPE_LC;
		}

		public static bool CanMulticastAddress(string deviceTypeName) {
			// Unknown names resolve to null, and a null switch value matches no case, so the
			// default false applies. An IxDb name folds to IxDa and returns true; IxBa and IxBb
			// return false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		public static bool CanVideo(string deviceTypeName) {
			// Same answer as HasCamera, so IxDb counts through IxDa and IxBa does not.
			return HasCamera(deviceTypeName);
		}
		public static bool IsVideoDoorStationOrEntrance(string deviceTypeName) {
			// Camera-equipped door phones plus IxgDm7. Because HasCamera excludes IxBa, IxBb and
			// several door-phone kinds such as IxSsa and IxFa, those return false here; IxDa,
			// IxDb, IxDv, IxEa and IxDvm return true.
			return HasCamera(deviceTypeName) && (IsDoorPhone(deviceTypeName) || deviceTypeName == VALUE_MACHINE_TYPE_DM7);
		}
		public static bool CanVideoStreaming(string deviceTypeName) {
			// Exact names only; IxgMk, Ixg2c7 and the IxSoft-derived kinds other than IxSoft
			// itself return false.
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 || deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanMultiCast(string deviceTypeName) {
			// Narrower than CanMulticastAddress: IxMv7, IxgMk and IxSoft return false here
			// although that method accepts them. An IxDb name folds to IxDa and returns true.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// 映像2RTPポートを使用する機種か判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:使用する|false:使用しない</returns>
		public static bool CanEditVideo2RtpPort(string deviceTypeName) {
			return deviceTypeName != string.Empty;
		}

		/// <summary>
		/// 映像1RTPポートを使用する機種か判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:使用する|false:使用しない</returns>
		public static bool CanEditVideo1RtpPort(string deviceTypeName) {
			// Folds first so an IxDb name matches IxDa; IxBa is not listed, so IxBa and IxBb names
			// return false.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == VALUE_MACHINE_TYPE_DA ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_DV ||
				deviceTypeName == VALUE_MACHINE_TYPE_EA ||
				deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
				deviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		public static bool CanEditVideo1Display(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		public static bool CanEditVideo2Display(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		public static bool CanAudio(string deviceTypeName) {
			// Same rule as CanSip except that IxMv is allowed; IxgwGw also remains allowed, while
			// IxwMa and IxgwLc are refused.
			return IsDefaultTargetRow(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_LC &&
				deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		public static bool CanEditRtpIdleNoticeTimer(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		public static bool CanVideoTos(string deviceTypeName) {
			// Like CanMulticastAddress but with IxgDm7 added and IxSoft removed; unknown names
			// fall to the default false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		public static bool CanAddressBook(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK ||
				deviceTypeName == VALUE_MACHINE_TYPE_ASP;
		}

		public static bool HasAddressBookVer5(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		public static bool CanMobileAddressBook(string deviceTypeName) {
			// The same six names as CanAddressBook, with no folding, so IxDb and IxBb return
			// false.
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_ASP;
		}

		public static bool CanPhoneAddressBook(EDeviceKbn deviceKbn) {
			// Converts back to a type name so the string predicate can be reused; a kind without a
			// name gives null and therefore false.
			return Device.CanMobileAddressBook(EnumToTypeName(deviceKbn));
		}

		/// <summary>
		/// True if the source is NewIx or later, or the target is anything other than IxwMa; so
		/// only an older-series or unknown source is barred, and only from listing IxwMa.
		/// </summary>
		public static bool CanAddressBookTarget(string deviceTypeName, string targetDeviceTypeName) => IsReleaseNewixOrAfter(deviceTypeName) || CanAddressBookTargetIx(targetDeviceTypeName);

		public static bool CanAddressBookTargetIx(string deviceTypeName) => deviceTypeName != VALUE_MACHINE_TYPE_W_MA;

		public static bool CanAddressBookAddIpPhone(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanLineSupervision(string deviceTypeName) => IsReleaseNewixOrAfter(deviceTypeName);

		public static bool CanMaxCameraTerminal(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV;
		}
		/// <summary>
		/// PTZ操作しない装置か判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:しない|false:する</returns>
		public static bool CanNotPtzOperation(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// インターホン端末呼び出し不可装置
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns></returns>
		public static bool IsEntryAddressBook_NoInterphone(int deviceKbn) {
			// Takes the raw integer kind; only IxgDm7 and IxgAsp return true, and any other
			// integer, defined or not, returns false.
			return deviceKbn == (int) EDeviceKbn.IxgDm7 || deviceKbn == (int) EDeviceKbn.IxgAsp;
		}

		/// <summary>
		/// アドレス呼び出し先への登録が出来ない種別の判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:できない|false:できる</returns>
		public static bool CanNotAddressCallSetTerminal(string deviceTypeName) {
			// Exactly the two IXGW adapters and IxgAsp by name; CanCallAddressBookTerm negates
			// this and also drops IxwMa.
			return deviceTypeName == VALUE_MACHINE_TYPE_GW ||
				deviceTypeName == VALUE_MACHINE_TYPE_LC ||
				deviceTypeName == VALUE_MACHINE_TYPE_ASP;
		}

		/// <summary>
		/// 端末呼出の先へのデフォルト判定
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns>true:できる</returns>
		public static bool IsDefaultCalleeMasterStations(IxgConsts.EDeviceKbn deviceKbn) {
			// Master stations plus IxRs and IpPhone; IsCalleeMasterStationsQuickSelection uses the
			// same set, so the two should change together.
			return IsMasterStation(deviceKbn) ||
				deviceKbn == IxgConsts.EDeviceKbn.IxRs ||
				deviceKbn == IxgConsts.EDeviceKbn.IpPhone;
		}

		/// <summary>
		/// アドレス呼び出し・アドレス登録に、ネットワークカメラを登録できない装置種別の判定
		/// </summary>
		/// <param name="deviceType">対象装置情報</param>
		/// <returns>true:できない|false:できる</returns>
		public static bool CanNotAddressCallSetNetworkCamera(string deviceTypeName, string targetDeviceTypeName) {
			// The first test depends only on the target; the second applies only when the source
			// is IxgMk. Example: source IxgMk with target IxSpmic returns true; source IxMv7 with
			// the same target returns false; any source with target Ixg2c7 returns true.
			return targetDeviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
				(deviceTypeName == VALUE_MACHINE_TYPE_MK && targetDeviceTypeName == VALUE_MACHINE_TYPE_SPMIC);
		}

		/// <summary>
		/// モバイルアドレス帳登録対象の装置種別か?(親機として使用できるか)
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns>true:使用可能,false:使用不可能</returns>
		public static bool CanMobileAddressBookSettingTerminal(int deviceKbn) {
			return deviceKbn != (int) EDeviceKbn.IxgAsp && deviceKbn != (int) EDeviceKbn.IpPhone;
		}

		/// <summary>
		/// モバイル呼で設定されるテーブル が影響する装置種別かどうかを検査する
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns>true:影響を受ける</returns>
		public static bool IsMobileCallRelationDelete(EDeviceKbn deviceKbn) {
			// True if any of seven checks holds. The four string checks need a type name, so
			// EnumToTypeName runs for each, and a kind without a name fails those four. Example:
			// IxgDm7 is true through CanReceptionCallSetting, IxMv7 through CanDelayTransfer and
			// CanAbsentTransfer, and IxgMk through CanSpeedDialSettingIxg; IxDv fails all seven.
			return Device.CanReceptionCallSetting(deviceKbn)
						 || Device.CanQuickSelection(deviceKbn)
						 || CanSgCallRestrictionDet(deviceKbn)
						 || CanSpeedDialSettingIxg(EnumToTypeName(deviceKbn))
						 || CanDelayTransfer(EnumToTypeName(deviceKbn))
						 || CanAbsentTransfer(EnumToTypeName(deviceKbn))
						 || CanContactInputCallSendRoom(EnumToTypeName(deviceKbn));
		}

		/// <summary>
		/// アドレス帳 のオートセッティング実施の対象となる装置か判断する
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <param name="roomKbn">設置区分</param>
		/// <returns>true:対象になる|false:対象にならない</returns>
		public static bool CanAutoSettingOtherBuildingAddressBook(EDeviceKbn deviceKbn, ERoomKbn roomKbn) =>
			(Room.CanAutoSettingOtherBuildingTermRoom(roomKbn) && (deviceKbn == EDeviceKbn.IxgMk || deviceKbn == EDeviceKbn.IxgAsp));

		/// <summary>
		/// モバイルで呼びだされる可能性の有る 端末の条件取得
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanCalledByMobile(EDeviceKbn deviceKbn) {
			// Master stations plus IxRs; unlike IsDefaultCalleeMasterStations, IpPhone is not
			// included. IsAWSMasterStation returns the same set.
			return Device.IsMasterStation(deviceKbn) || deviceKbn == EDeviceKbn.IxRs;
		}

		public static bool CanGroupList(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanGroupMember(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// グループメンバに設定できない機種かを判定する
		///※LC,MA,GW相互ではグループ登録できない
		/// </summary>
		/// <param name="deviceType"></param>
		/// <returns></returns>
		public static bool CanNotGroupMember(string deviceTypeName) {
			// Exactly the three adapter kinds by name. CanGroupMember only excludes IxwMa, so
			// IxgwLc and IxgwGw pass that check while failing this one.
			return deviceTypeName == VALUE_MACHINE_TYPE_W_MA ||
				deviceTypeName == VALUE_MACHINE_TYPE_LC ||
				//※LC,MA,GW相互ではグループ登録できない
				deviceTypeName == VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// テレビ通話できる機種を判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:できる|false:できない</returns>
		public static bool CanVideoCommunication(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 応答短縮カスタム音設定数を取得する
		/// 0：カスタム音未サポート
		/// </summary>
		/// <param name="deviceType"></param>
		/// <returns></returns>
		public static int CustomSoundNum(string deviceTypeName) {
			// Every listed kind except IxwMa, IpPhone, Ixg2c7, IxgwLc, IxgwGw and IxgAsp gets one
			// of the two caps; unknown names fall to the default 0, and IxDb and IxBb take their
			// base kind's cap after folding.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
					return _CUSTOMSOUND_MAX_IX;
				case EDeviceKbn.IxBa:
					return _CUSTOMSOUND_MAX_IX;
				case EDeviceKbn.IxMv:
					return _CUSTOMSOUND_MAX_IX;
				case EDeviceKbn.IxMv7:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxSoft:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxRs:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxwMa:
					return 0;
				case EDeviceKbn.IxSpmic:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxDv:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxSsa:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxSs2g:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxEa:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxDvm:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxFa:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IpPhone:
				case EDeviceKbn.Ixg2c7:
					return 0;
				case EDeviceKbn.IxgDm7:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxgMk:
					return _CUSTOMSOUND_MAX_EXTEND;
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
					return 0;
				default:
					return 0;
			}
		}

		public static bool CanCustomSound(string deviceTypeName) {
			// Both filters must pass. Example: an IxMv name gets a nonzero cap from CustomSoundNum
			// but is not in the list below, so it returns false; an IxDb name folds to IxDa and
			// returns true.
			if(CustomSoundNum(deviceTypeName) != 0) {
				switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
					case EDeviceKbn.IxDa:
					case EDeviceKbn.IxBa:
					case EDeviceKbn.IxMv7:
					case EDeviceKbn.IxRs:
					case EDeviceKbn.IxDv:
					case EDeviceKbn.IxSsa:
					case EDeviceKbn.IxSs2g:
					case EDeviceKbn.IxEa:
					case EDeviceKbn.IxFa:
					case EDeviceKbn.IxgDm7:
					case EDeviceKbn.IxgMk:
					case EDeviceKbn.IxDvm:
					case EDeviceKbn.IxSoft:
					case EDeviceKbn.IxSpmic:
						return true;
					default:
						break;
				}
			}
			return false;
		}

		/// <summary>
		/// SDｶｰﾄﾞｽﾛｯﾄを装置種別が持っているかを判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:対応|false:非対応</returns>
		public static bool HasSdCardSlot(string deviceTypeName) {
			// No folding here, so IxDb and IxBb names return false; IxDa, IxBa, IxRs and IxSs2g
			// are not listed either, nor is IxSoft.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// カスタム音再生時間整合性チェックを行うかを判定
		/// </summary>
		/// <param name="deviceType"></param>
		/// <returns></returns>
		public static bool IsCheckCustomSoundTotalPlayTime(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_SOFT && deviceTypeName != VALUE_MACHINE_TYPE_MV7 && deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// コール機能を持っている装置かを判定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:持っている|false:持っていない</returns>
		public static bool HasCallButton(string deviceTypeName) {
			// No folding; only the seven listed kinds have a call button, so IxSpmic, the
			// Ix-series door phones and every master station return false.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		public static bool CanCalleeByDoorSubStations(string deviceTypeName) {
			// Folds first; every named kind except IxwMa, IxSpmic, IxgwLc, IxgwGw and IxgAsp can
			// be called by door substations, and unknown names return false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IpPhone:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// 旧Ix・旧I2机器がないかを判定
		/// </summary>
		/// <param name="kind"></param>
		/// <returns></returns>
		public static bool IsDefaultCallDoorSubStationsIx(string deviceTypeName) {
			// True only for IxDa and IxBa, with IxDb and IxBb folded onto them; all other kinds,
			// including newer door phones, use the NewIx default check below instead.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
					return true;
			}
			return false;
		}

		public static bool IsDefaultCallDoorSubStationsNewix(string deviceTypeName) {
			// No folding; the eight listed kinds return true, so IxDb, IxBb, IxDa and IxBa names
			// return false here.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		public static bool IsDefaultCalleeByDoorSubStations(string deviceTypeName) {
			// Master stations first, then IxRs; IpPhone is not a default callee here, unlike in
			// IsDefaultCalleeMasterStations.
			if(IsMasterStation(deviceTypeName)) {
				return true;
			}
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
					return true;
			}
			return false;
		}

		/// <summary>
		/// 呼出し先にインターホンが端末無し装置に、登録できるか
		/// </summary>
		public static bool CanCallSettingNotInterPhoneDevice(string deviceTypeName) {
			// Folds first; only the ten listed kinds return true, so master stations, IxgDm7,
			// adapters, IxgAsp and IpPhone return false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		/// <summary>
		/// 解錠設定に使用できない装置かの判定
		/// </summary>
		/// <param name="deviceKbn">装置コード</param>
		/// <returns>true:設定できる|false:設定できない</returns>
		public static bool CanUnlockSettingNotCallDevice_RS(EDeviceKbn deviceKbn) {
			// IsDoorPhone already folds IxDb and IxBb, so those count; IxgDm7 is added explicitly
			// because IsDoorPhone does not include it.
			return IsDoorPhone(deviceKbn) || deviceKbn == EDeviceKbn.IxgDm7;
		}

		public static bool CanCallSend(string deviceTypeName) {
			// Folds first; IxMv, IxwMa, IpPhone, the two IXGW adapters and IxgAsp return false, as
			// do unknown names.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		public static bool CanCallAddressBookTerm(string deviceTypeName) {
			// 'ダミー装置以外
			return deviceTypeName != VALUE_MACHINE_TYPE_W_MA &&
				// 'アドレス呼出し先に設定できない機種(LC,MA,GW)
				!Device.CanNotAddressCallSetTerminal(deviceTypeName);
		}

		public static bool IsCallSendDM7Sounds(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		public static bool IsCallSend2C7Sounds(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7;

		}

		public static bool IsCallSendDefaultSoundsVer3(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DV ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS ||
				deviceTypeName == VALUE_MACHINE_TYPE_EA ||
				deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
				deviceTypeName == VALUE_MACHINE_TYPE_FA ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS_2G ||
				deviceTypeName == VALUE_MACHINE_TYPE_SPMIC ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool IsCallSendDefaultSounds(string deviceTypeName) {
			// Folds first so IxDb and IxBb names count as IxDa and IxBa; every other kind uses one
			// of the other default-sound checks.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == VALUE_MACHINE_TYPE_DA || deviceTypeName == VALUE_MACHINE_TYPE_BA;
		}

		public static bool IsNotCallingTimeUnlimited(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7 || deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		public static bool CanSettingCallSendSounds(string deviceTypeName) {
			// Same set as CanCallSend without Ixg2c7 and IxgMk; folding lets IxDb and IxBb
			// qualify.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		public static bool CanCallSendTimeAndCount(string deviceTypeName) {
			// IsDoorPhone(string) resolves and folds the name, while the other tests compare raw
			// names, so IxDb and IxBb qualify through IsDoorPhone alone.
			return Device.IsDoorPhone(deviceTypeName)
					|| deviceTypeName == VALUE_MACHINE_TYPE_MV7
					|| deviceTypeName == VALUE_MACHINE_TYPE_SOFT
					|| deviceTypeName == VALUE_MACHINE_TYPE_DM7
					|| deviceTypeName == VALUE_MACHINE_TYPE_2C7
					|| deviceTypeName == VALUE_MACHINE_TYPE_RS
					|| deviceTypeName == VALUE_MACHINE_TYPE_SPMIC;
		}

		public static bool CanCallSendDestination(string deviceTypeName) {
			// No folding; the seven listed kinds return true, and IxDa, IxBa, IxSpmic and master
			// stations return false.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		public static bool CanCallSendPriority(string deviceTypeName) {
			// Folds first; door-side kinds and IxRs return true, while IxSpmic, master stations
			// and adapters return false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		public static bool CanContactInputCallSendDestination(string deviceTypeName) {
			// Folds first; same as CanCallSendPriority plus IxMv7.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		public static bool CanContactInputCallSendRoom(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		public static bool CanContactInputCallSendPriority(string deviceTypeName) {
			// Adds IxgMk, which CanContactInputCallSendDestination does not list, so IxgMk can set
			// priority without setting a destination.
			return CanContactInputCallSendDestination(deviceTypeName) || deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// Returns the full contact-input count for the eight listed names and 0 for every other.
		/// Example: IxDv gives 6 and the VALUE_MACHINE_TYPE_SS name, which resolves to IxSsa, gives
		/// 6; IxMv7 gives 0 here despite having 4 inputs.
		/// </summary>
		public static int ContactInputScheduledSendCall(string deviceTypeName) {
			int chNum = 0;
			if(deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_DV ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS_2G ||
				deviceTypeName == VALUE_MACHINE_TYPE_EA ||
				deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
				deviceTypeName == VALUE_MACHINE_TYPE_FA ||
				deviceTypeName == VALUE_MACHINE_TYPE_SPMIC) {

				chNum = ContactInputNum(deviceTypeName);
			}
			return chNum;
		}

		public static bool CanNotContactInputCallHaveSettingKey(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		public static bool IsCallSendDoorPhone(string deviceTypeName) {
			// Same resolution as IsDoorPhone(string), plus the IxRs name; IxgDm7 is not included.
			return IsDoorPhone(DeviceTypeNameToEnum(deviceTypeName)) ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS;
		}

		public static bool CanCalledByRoomCallSend(string deviceTypeName) {
			// Master stations plus IxRs and IpPhone by name; CanCalledByCallRestriction,
			// CanCalledByRoomTransfer and CanCalledByRoomSpeedDialBtn test the same set.
			return IsMasterStation(deviceTypeName) ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_IPPHONE;
		}

		public static bool CanCalledByCallRestriction(string deviceTypeName) {
			return IsMasterStation(deviceTypeName) ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_IPPHONE;
		}

		public static bool CanSettingCallMode(string deviceTypeName) {
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		public static bool CanSettingCallModeContactInput1(string deviceTypeName) {
			// Same as CanSettingCallMode without IxSpmic.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		public static bool CanSettingCallModeContactInput2_6(string deviceTypeName) {
			// Only IxDv and IxSsa, the two kinds with six contact inputs in ContactInputNum.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
					return true;
			}
			return false;
		}

		/// <summary>
		/// 着信時の話し中表示機能を持つ装置ならば正を返す。
		/// </summary>
		public static bool CanCallBusyTone(string deviceTypeName) {
			// Device.VALUE_MACHINE_TYPE_2C7以外は持っている
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		public static bool CanCalleeRinging(string deviceTypeName) {
			// Folding happens before both checks, so an IxDb name is rejected as IxDa. Example:
			// IxMv7 passes; IxgwLc fails CanCallAddressBookTerm; IxwMa fails both checks.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			//アドレス呼出し先に設定できる機種(ダミー装置以外)
			return Device.CanCallAddressBookTerm(deviceTypeName)
					//親子鳴動設定不可機種(IxDA、IxBA、アダプタ)
					&& !(deviceTypeName == VALUE_MACHINE_TYPE_DA ||
					deviceTypeName == VALUE_MACHINE_TYPE_BA ||
					Device.IsAdapter(deviceTypeName)
					);
		}

		public static bool CanContactInputCallSend(string deviceTypeName) {
			// Built from exclusions only, so null and unknown names pass every test and return
			// true.
			return !IsAdapter(deviceTypeName) &&
				IsDefaultTargetRow(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_SPMIC &&
				deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 着信設定の編集しない装置を考慮して、編集可能な機種だろうか
		/// </summary>
		public static bool CanEditIncomingCall(string deviceTypeName) {
			// Folds first, so IxDb and IxBb are excluded along with IxDa and IxBa;
			// CanEditIncomingCallMode and CanEditIpcallPriority build on this.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return !IsAdapter(deviceTypeName) &&
				IsDefaultTargetRow(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_DA &&
				deviceTypeName != VALUE_MACHINE_TYPE_BA;
		}

		/// <summary>
		/// 着信モードが自動のみの機種だろうか
		/// </summary>
		public static bool IsIncomingCallModeAutoOn(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == VALUE_MACHINE_TYPE_BA || deviceTypeName == VALUE_MACHINE_TYPE_DA;
		}

		/// <summary>
		/// 着信モードを編集出来る機種だろうか
		/// </summary>
		public static bool CanEditIncomingCallMode(string deviceTypeName) {
			// Adds IxgMk to the exclusions of CanEditIncomingCall, so IxgMk can edit incoming
			// calls but not the incoming mode.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return Device.CanEditIncomingCall(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_DA &&
				deviceTypeName != VALUE_MACHINE_TYPE_BA &&
				deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		public static bool CanEditIncomingCallModeRS(string deviceTypeName, ERoomKbn roomKbn) {
			// Only IxRs is restricted, and only outside ERoomKbn.Residence; any other kind,
			// unknown names included, returns true.
			if(DeviceTypeNameToEnum(deviceTypeName) == EDeviceKbn.IxRs &&
				(roomKbn != ERoomKbn.Residence))
				return false;
			return true;
		}

		/// <summary>
		/// 着信呼び出し音と鳴動回数を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditRingRingtoneAndRingingCount(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_DV ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS ||
				deviceTypeName == VALUE_MACHINE_TYPE_EA ||
				deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
				deviceTypeName == VALUE_MACHINE_TYPE_FA ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_SS_2G;
		}

		public static bool CanEditRingingCount(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanEditCallBtnAndContactInputRingRingTone(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanEditIpcallPriority(string deviceTypeName) {
			// CanEditIncomingCall folds its own copy of the name, but the Ixg2c7 test uses the
			// caller's string, which folding never changes for that kind.
			return CanEditIncomingCall(deviceTypeName) &&
				deviceTypeName != Device.VALUE_MACHINE_TYPE_2C7;
		}

		public static bool CanGuardBtn(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.Ixg2c7 ||
				deviceKbn == EDeviceKbn.IxgDm7 ||
				deviceKbn == EDeviceKbn.IxgAsp;
		}

		public static bool CanGuardCallTerm(EDeviceKbn deviceKbn) {
			return IxgConsts.RoomMasterDeviceAvailableDic[ERoomKbn.MasterRoom].Contains(deviceKbn) ||	// マスター側の装置は取得可能
					deviceKbn == EDeviceKbn.IxMv7 ||
					deviceKbn == EDeviceKbn.IxSoft;
		}

		public static bool CanGuardCalleeTerm(EDeviceKbn deviceKbn) {
			// IP Phone以外は共通
			return deviceKbn != EDeviceKbn.IpPhone;
		}

		public static bool HasTofSensor(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_DVM;

		public static bool CanContactInputToDisplay(string deviceTypeName) {
			// A device shows contact inputs only if it has at least one; IxSpmic has one but is
			// excluded by name, and IxSoft, IpPhone and the adapters other than IxwMa have none.
			return ContactInputNum(deviceTypeName) >= 1 && deviceTypeName != VALUE_MACHINE_TYPE_SPMIC;
		}

		public static int ContactInputNum(string deviceTypeName) {
			// Counts per kind after folding; unknown names and kinds without inputs return 0.
			// ContactInputNumMax is the maximum of these values, so raising any count above 8
			// changes that maximum.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
					return 1;
				case EDeviceKbn.IxBa:
					return 1;
				case EDeviceKbn.IxMv:
					return 1;
				case EDeviceKbn.IxMv7:
					return 4;
				case EDeviceKbn.IxSoft:
					return 0;
				case EDeviceKbn.IxRs:
					return 1;
				case EDeviceKbn.IxwMa:
					return 4;
				case EDeviceKbn.IxSpmic:
					return 1;
				case EDeviceKbn.IxDv:
					return 6;
				case EDeviceKbn.IxSsa:
					return 6;
				case EDeviceKbn.IxSs2g:
					return 1;
				case EDeviceKbn.IxEa:
					return 1;
				case EDeviceKbn.IxDvm:
					return 1;
				case EDeviceKbn.IxFa:
					return 1;
				case EDeviceKbn.IpPhone:
					return 0;
				case EDeviceKbn.Ixg2c7:
					return 8;
				case EDeviceKbn.IxgDm7:
					return 4;
				case EDeviceKbn.IxgMk:
					return 4;
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
					return 0;
				default:
					return 0;
			}
		}

		public static bool ContEditUsegeOther1(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 最大通話時間の時間単位テキストを編集出来る機種だろうか
		/// </summary>
		public static bool CanEditDecisionTimeUnit(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			// Folds before both tests; CanEditDecisionTime only excludes Ixg2c7, so the result is
			// true for every kind except Ixg2c7, IxDa, IxBa and, through folding, IxDb and IxBb.
			return Device.CanEditDecisionTime(deviceTypeName) && deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA;
		}

		public static bool CanEditDecisionTime(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 通話時間をユーザー設定できる機種だろうか
		/// </summary>
		public static bool CanSelectablePaging(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		public static int ContactOutputNum(string deviceTypeName) {
			// Relay output counts after folding; IxwMa has 10 and IxgwLc 20. Many editing checks
			// below treat 0 as having no outputs and stop there.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
					return 1;
				case EDeviceKbn.IxBa:
					return 1;
				case EDeviceKbn.IxMv:
					return 1;
				case EDeviceKbn.IxMv7:
					return 2;
				case EDeviceKbn.IxSoft:
					return 0;
				case EDeviceKbn.IxRs:
					return 1;
				case EDeviceKbn.IxwMa:
					return 10;
				case EDeviceKbn.IxSpmic:
					return 0;
				case EDeviceKbn.IxDv:
					return 2;
				case EDeviceKbn.IxSsa:
					return 2;
				case EDeviceKbn.IxSs2g:
					return 1;
				case EDeviceKbn.IxEa:
					return 1;
				case EDeviceKbn.IxDvm:
					return 1;
				case EDeviceKbn.IxFa:
					return 1;
				case EDeviceKbn.IpPhone:
					return 0;
				case EDeviceKbn.Ixg2c7:
					return 2;
				case EDeviceKbn.IxgDm7:
					return 2;
				case EDeviceKbn.IxgMk:
					return 2;
				case EDeviceKbn.IxgwLc:
					return 20;
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
					return 0;
				default:
					return 0;
			}
		}

		public static bool CanUseContactOutputOptionRelay(string deviceTypeName) {
			// Example: IxDa has one output but is in the Ix series, so it returns false; IxMv7 has
			// two and returns true when its series compares above Ix; Ixg2c7 has outputs but is
			// excluded by name.
			return ContactOutputNum(deviceTypeName) != 0 &&
					IsReleaseNewixOrAfter(deviceTypeName) &&
					deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}
		public static bool CanUseContactOutputOptionRelayIfFeatureIsSet(string deviceTypeName) {
			// Removes IxwMa from CanUseContactOutputOptionRelay.
			return CanUseContactOutputOptionRelay(deviceTypeName) && deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		public static bool CanEditOutputTime(string deviceTypeName) {
			// Output-bearing kinds except Ixg2c7; IxgwGw, IxSoft and IxSpmic have no outputs and
			// return false.
			return ContactOutputNum(deviceTypeName) != 0 && deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 開錠キーを編集出来る機種だろうか
		/// </summary>
		public static bool CanEditUnlockKey(string deviceTypeName) {
			// Output-bearing kinds minus Ixg2c7, IxgwLc and IxwMa; IxgwGw already fails the first
			// test because it has no outputs.
			return ContactOutputNum(deviceTypeName) != 0 && deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// 入力音再生を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditUnlockSound(string deviceTypeName) {
			return ContactOutputNum(deviceTypeName) != 0 && deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// 着信開始時の音声音出力（受信開始音）を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditOptionSoundStart(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			// Folds first so IxDb and IxBb are excluded along with IxDa and IxBa; the remaining
			// names also need at least one output.
			return ContactOutputNum(deviceTypeName) != 0 && deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA
				&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// 着信終了時の音声音出力（受信終了音）を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditOptionSoundEnd(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return ContactOutputNum(deviceTypeName) != 0 && deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA
				&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// リレーの利用/未利用を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditOptionrelayKey(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		public static bool IsNotUnlockFunction(string deviceTypeName) {
			return Device.IsAdapter(deviceTypeName) //親機
					|| deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7
					|| deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// SIFクライアントノードになることが出来る装置かどうかを判定する
		/// </summary>
		/// <param name="deviceTypeKbn">装置種別</param>
		/// <returns>true:出来る</returns>
		public static bool CanSifEventNodeTerm(EDeviceKbn deviceTypeKbn) {

			//SIF機能
			switch(deviceTypeKbn) {
				// Only these three kinds are refused; the default true covers every other value,
				// including integers that name no member.
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxgwGw:
					return false;

				default:
					return true;
			}
		}

		/// <summary>
		/// 扉開放でき装置と判定
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanDoorRelease(string deviceTypeName) => CanDoorRelease(DeviceTypeNameToEnum(deviceTypeName));

		/// <summary>
		/// 扉開放できる装置かを判定する。
		/// （アダプタならfalse）
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:出来る</returns>
		public static bool CanDoorRelease(EDeviceKbn? deviceTypeKbn) {
			// A null kind, which the string overload yields for unknown names, matches no case and
			// returns true, as does every kind not listed, such as IxMv and IxRs.
			switch(deviceTypeKbn) {
				case EDeviceKbn.IxwMa:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IpPhone:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
				case EDeviceKbn.IxSoft:
					//SPMIC：利用者は扉開放不可
					//IpPhone：IpPhoneには返信側のみ
					//2C7、LC、GW、ASP：完成形にはできるが、使用禁止。
					//MA：親機の為、対象外
					return false;
			}
			return true;
		}

		/// <summary>
		/// 来訪者表示部にステータス操作状態を持てるか
		/// </summary>
		public static bool CanStatusOutputInOutgoingPage(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				 deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// モニタ中の装置ステータス操作状態を持てるか
		/// </summary>
		public static bool CanStatusOutputInMonitored(string deviceTypeName) {
			// No folding; the eight listed kinds return true.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[呼出し]
		/// </summary>
		public static bool CanEditContactOutput_AlermCallSend(string deviceTypeName) {
			return ContactOutputNum(deviceTypeName) != 0
					&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
					&& deviceTypeName != VALUE_MACHINE_TYPE_DM7
					&& deviceTypeName != VALUE_MACHINE_TYPE_LC
					&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[着信]
		/// </summary>
		public static bool CanEditContactOutput_AlermCallRecieve(string deviceTypeName) {
			// Unlike the call-send, calling and paging-receive variants, Ixg2c7 is allowed here
			// when it has outputs.
			return ContactOutputNum(deviceTypeName) != 0
					&& deviceTypeName != VALUE_MACHINE_TYPE_DM7
					&& deviceTypeName != VALUE_MACHINE_TYPE_LC
					&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[通話中]
		/// </summary>
		public static bool CanEditContactOutput_AlermCalling(string deviceTypeName) {
			return ContactOutputNum(deviceTypeName) != 0
					&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
					&& deviceTypeName != VALUE_MACHINE_TYPE_DM7
					&& deviceTypeName != VALUE_MACHINE_TYPE_LC
					&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[ﾁｬｲﾑﾊﾟﾈﾙ呼出し]
		/// </summary>
		public static bool CanEditContactOutput_AlermPagingSend(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[ﾁｬｲﾑﾊﾟﾈﾙ着]
		/// </summary>
		public static bool CanEditContactOutput_AlermPagingRecieve(string deviceTypeName) {
			return ContactOutputNum(deviceTypeName) != 0
					&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
					&& deviceTypeName != VALUE_MACHINE_TYPE_DM7
					&& deviceTypeName != VALUE_MACHINE_TYPE_LC
					&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// ステータス操作状態　の編集が出来る機種だろうか[モニタ中]
		/// </summary>
		public static bool CanEditContactOutput_AlermMonitored(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DV ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS ||
					deviceTypeName == VALUE_MACHINE_TYPE_EA ||
					deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
					deviceTypeName == VALUE_MACHINE_TYPE_FA ||
					deviceTypeName == VALUE_MACHINE_TYPE_RS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS_2G;
		}

		/// <summary>
		/// ステータス操作状態　の保存が出来る機種だろうか[モニタ中]
		/// </summary>
		public static bool CanSaveContactOutput_AlermMonitored(string deviceTypeName) {
			// Extends the editable monitored set with IxSpmic and IxgDm7, so those two save the
			// state without editing it.
			return CanEditContactOutput_AlermMonitored(deviceTypeName) ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_RS ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SPMIC ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// bug749
		/// ステータス操作状態　の保存が出来る機種だろうか[ﾁｬｲﾑﾊﾟﾈﾙ呼出し]
		/// </summary>
		public static bool CanSaveContactOutput_AlermPagingSend(string deviceTypeName) {
			return Device.CanEditContactOutput_AlermPagingSend(deviceTypeName);
		}

		/// <summary>
		/// 着信時動作　の編集が出来る機種だろうか[ﾁｬｲﾑﾊﾟﾈﾙ呼出し]
		/// </summary>
		public static bool CanEditContactOutput_CallSendUsuallyUrgent(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DV ||
					deviceTypeName == VALUE_MACHINE_TYPE_EA ||
					deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
					deviceTypeName == VALUE_MACHINE_TYPE_FA ||
					deviceTypeName == VALUE_MACHINE_TYPE_RS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS_2G;
		}

		/// <summary>
		/// 着信時動作　の編集が出来る機種だろうか[通話中]
		/// </summary>
		public static bool CanEditContactOutput_CallingUsuallyUrgent(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DV ||
					deviceTypeName == VALUE_MACHINE_TYPE_EA ||
					deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
					deviceTypeName == VALUE_MACHINE_TYPE_FA ||
					deviceTypeName == VALUE_MACHINE_TYPE_RS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS_2G;
		}

		/// <summary>
		/// 着信レコード動作　の編集が出来る機種だろうか[復帰方法]
		/// </summary>
		public static bool CanEditContactOutput_RecoveryMethod(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DV ||
					deviceTypeName == VALUE_MACHINE_TYPE_EA ||
					deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
					deviceTypeName == VALUE_MACHINE_TYPE_FA ||
					deviceTypeName == VALUE_MACHINE_TYPE_RS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS ||
					deviceTypeName == VALUE_MACHINE_TYPE_SS_2G ||
					deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		public static bool IsContactOutputUnlockDM7Sounds(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// ステータス操ス作　の時刻予約設定ができるか判定する。
		/// </summary>
		public static bool CanContactOutputScheduling(string deviceTypeName) {
			// A null series for unknown names fails the first test, so they return false; IxgwGw
			// is not excluded by name.
			if(IsReleaseNewixOrAfter(deviceTypeName) &&
				deviceTypeName != Device.VALUE_MACHINE_TYPE_2C7 &&
				deviceTypeName != Device.VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != Device.VALUE_MACHINE_TYPE_LC) {
				return true;
			}
			return false;
		}

		public static int ScheduleContactOutputNum(string deviceTypeName) {
			return ContactOutputNum(deviceTypeName);
		}
		/// <summary>
		/// Example: IxMv7 gives 2 and IxwMa gives 10 when their series compares above Ix; IxgwLc
		/// gives 0 despite 20 outputs because it is excluded by name.
		/// </summary>
		public static int ContactOutputScheduling(string deviceTypeName) {
			int result = 0;
			if(CanContactOutputScheduling(deviceTypeName)) {
				result = ScheduleContactOutputNum(deviceTypeName);
			}
			return result;
		}

		public static bool CanDoorReleaseContactOutput2(string deviceTypeName) {
			// Example: IxDv has two outputs and can release a door, so it returns true; IxwMa has
			// 10 outputs but CanDoorRelease excludes it.
			if(Device.ContactOutputNum(deviceTypeName) >= 2 //ファサード、GW、2C7だと入力1しかないので、2以下は候補に挙がらない
					&& Device.CanDoorRelease(deviceTypeName)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// QRコード開設を編集出来る機種だろうか
		/// </summary>
		public static bool CanEditUnlockQrCode(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_DM7;

		public static bool CanPagingBaseSetting(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				 deviceTypeName == VALUE_MACHINE_TYPE_MK ||
				 deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanPagingMax(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				 deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanUrgentCallFunc(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		public static bool CanAllPaging(string deviceTypeName) {
			// Exact names only; IxgMk is included, Ixg2c7 is not.
			return deviceTypeName == VALUE_MACHINE_TYPE_MV ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// IxMv passes CanAllPaging but, being in the Ix series, fails the second test because Ix
		/// is not greater than itself.
		/// </summary>
		public static bool CanAllPagingNewixOrAfter(string deviceTypeName) =>
				CanAllPaging(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName);

		/// <summary>
		/// Default rows minus the three adapters; CanCallTouPaging below applies the same rule.
		/// </summary>
		public static bool CanCallAllPaging(string deviceTypeName) =>
				IsDefaultTargetRow(deviceTypeName)
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;

		public static bool CanAllPagingSelectKeyNameVer5(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 部屋単位放送が設定できる装置かどうか判定する。
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:部屋単位放送を設定可能</returns>
		public static bool CanTouPaging(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_MK;

		public static bool CanCallTouPaging(string deviceTypeName) =>
				IsDefaultTargetRow(deviceTypeName)
				&& deviceTypeName != VALUE_MACHINE_TYPE_W_MA
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;

		public static bool CanContactInputPaging(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				 deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		public static bool CanPagingType(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgMk ? true : false;
		}

		/// <summary>
		/// 電気錠設定できる装置か判定
		/// </summary>
		public static bool CanElectrickSetting(string deviceTypeName) {
			return IsMasterStation(deviceTypeName);
		}

		/// <summary>
		/// ダイヤル開錠の開錠装置になることが出来る装置種別かを判定する。
		/// </summary>
		/// <param name="deviceType">装置種別名</param>
		/// <returns>true:扉開放できる装置or親機</returns>
		public static bool CanElectricKeyUnlockTarget(string deviceTypeName) {
			// Adds IxSoft, which CanDoorRelease refuses; unknown names are also accepted because
			// CanDoorRelease returns true for them.
			return Device.CanDoorRelease(deviceTypeName) ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// ダイヤル開錠の開錠装置になることが出来る装置種別かを判定する。
		/// </summary>
		public static bool CanElectricKeyUnlockTarget(EDeviceKbn deviceKbn) => CanElectricKeyUnlockTarget(EnumToTypeName(deviceKbn));

		/// <summary>
		/// 開錠キーの最大桁を取得する。
		/// 拡張システム非対応の装置を選択した時は、4(9999)
		/// 拡張システム対象の装置を選択した時は、20(99999999999999999999)
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static int UnlockKeyDigitMax(string deviceTypeName) {
			return !CanExpandedSystem(deviceTypeName) ? 4 : 20;
		}
		/// <summary>
		/// 開錠キー2が開錠待受時間と開錠キー2を編集出来る装置かどうかを判定します
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanUnlockKey2Setting(string deviceTypeName) {
			// Same test as CanDoorReleaseContactOutput2: the kind must be able to release a door
			// and have at least two outputs.
			if(CanDoorRelease(deviceTypeName) && ContactOutputNum(deviceTypeName) >= 2) {
				return true;
			} else {
				return false;
			}
		}
		/// <summary>
		/// 電気錠の一括設定の画面で表示するか判定する。
		/// </summary>
		/// <param name="device">装置種別</param>
		/// <returns>true:表示する</returns>
		public static bool CanElectricKeyBatchSettingToDisplay(IxgConsts.EDeviceKbn deviceKbn) {
			// Folds first so IxDb and IxBb appear on the batch screen as IxDa and IxBa.
			deviceKbn = Device.DeviceTypeConvertAKM(deviceKbn);
			return deviceKbn == IxgConsts.EDeviceKbn.IxDa
				|| deviceKbn == IxgConsts.EDeviceKbn.IxBa
				|| deviceKbn == IxgConsts.EDeviceKbn.IxDv
				|| deviceKbn == IxgConsts.EDeviceKbn.IxSsa
				|| deviceKbn == IxgConsts.EDeviceKbn.IxEa
				|| deviceKbn == IxgConsts.EDeviceKbn.IxDvm
				|| deviceKbn == IxgConsts.EDeviceKbn.IxFa
				|| deviceKbn == IxgConsts.EDeviceKbn.IxgDm7
				|| deviceKbn == IxgConsts.EDeviceKbn.IxSs2g;
		}
		#endregion ///////////////////////////////////////////////

		/// <summary>
		/// ネットワークカメラ連携 設定ができる装置か判定する 
		/// </summary>
		public static bool CanNetworkCameraIntegration(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV ||
			deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
			deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
			deviceTypeName == VALUE_MACHINE_TYPE_2C7 ||
			deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// ネットワークカメラ連携のイベント設定ができる装置か判定する
		/// </summary>
		public static bool CanEditNetworkCameraEvents(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
			deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
			deviceTypeName == VALUE_MACHINE_TYPE_MK ||
			deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 応答アクションを操作出来る装置かどうかを判定する。
		/// </summary>
		public static bool CanSelectCallAction(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 呼出し返信装置情報選択に設定出来る装置種別かどうかを判定する。
		/// </summary>
		/// <param name="deviceType">判定したい装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanSetCallTerminal(string deviceTypeName)
				=> deviceTypeName != VALUE_MACHINE_TYPE_2C7
					&& !Device.IsAdapter(deviceTypeName);

		/// <summary>
		/// チャイムパネルで設定できる装置か判定されます。
		/// </summary>
		public static bool CanPagingSetTarget(string deviceTypeName) {
			// Folds first; door-side kinds, IxgDm7, IxRs and IxSpmic are paging targets, while
			// master stations and adapters are not.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
					deviceTypeName == VALUE_MACHINE_TYPE_DV ||     //IX DV
					deviceTypeName == VALUE_MACHINE_TYPE_SS ||     //IX SS
					deviceTypeName == VALUE_MACHINE_TYPE_EA ||     //IX EA
					deviceTypeName == VALUE_MACHINE_TYPE_DVM ||    //IX DVM
					deviceTypeName == VALUE_MACHINE_TYPE_FA ||     //IX FA
					deviceTypeName == VALUE_MACHINE_TYPE_DA ||     //IX DA
					deviceTypeName == VALUE_MACHINE_TYPE_BA ||     //IX BA
					deviceTypeName == VALUE_MACHINE_TYPE_RS ||     //IX RS
					deviceTypeName == VALUE_MACHINE_TYPE_SS_2G ||  //IX SS-2G
					deviceTypeName == VALUE_MACHINE_TYPE_SPMIC;    //IXMIC
		}

		/// <summary>
		/// メール送信で設定できる装置かどうかを判定する。
		/// </summary>
		/// <param name="deviceType">装置種別名</param>
		/// <returns>true:送信で設定できる</returns>
		public static bool CanMailSetTarget(string deviceTypeName) {
			// Folds first; includes the IxwMa and IxgwLc adapters but not IxgwGw, IxMv, Ixg2c7,
			// IxgAsp or IpPhone.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == VALUE_MACHINE_TYPE_DA               //IX DA
					|| deviceTypeName == VALUE_MACHINE_TYPE_BA            //IX BA
					|| deviceTypeName == VALUE_MACHINE_TYPE_MV7           //IX MV7
					|| deviceTypeName == VALUE_MACHINE_TYPE_SOFT          //IX SOFT
					|| deviceTypeName == VALUE_MACHINE_TYPE_DV            //IX DV
					|| deviceTypeName == VALUE_MACHINE_TYPE_SS            //IX SS
					|| deviceTypeName == VALUE_MACHINE_TYPE_EA            //IX EA
					|| deviceTypeName == VALUE_MACHINE_TYPE_DVM           //IX DVM
					|| deviceTypeName == VALUE_MACHINE_TYPE_FA            //IX FA
					|| deviceTypeName == VALUE_MACHINE_TYPE_SS_2G         //IX SS-2G
					|| deviceTypeName == VALUE_MACHINE_TYPE_RS            //IX RS
					|| deviceTypeName == VALUE_MACHINE_TYPE_DM7           //IX DM7
					|| deviceTypeName == VALUE_MACHINE_TYPE_MK            //IX MK
					|| deviceTypeName == VALUE_MACHINE_TYPE_SPMIC         //IX SPMIC
					|| deviceTypeName == VALUE_MACHINE_TYPE_W_MA          //IX-MA,W-MA
					|| deviceTypeName == VALUE_MACHINE_TYPE_LC;           //IXGW-LC
		}
		/// <summary>
		/// 通常呼サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanNormalCall(string deviceTypeName) {
			// This and the following notification checks exclude by exact name only, so null and
			// unknown names all return true.
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				 deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 通常呼受サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanNormalCallReceive(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 優先呼サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanPriorCall(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				 deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 優先呼受サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanPriorCallReceive(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 緊急呼サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanUrgentCall(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				 deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 緊急呼受サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanUrgentCallReceive(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 解錠通知サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanUnlockStateNotify(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// 呼不通サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanCallFail(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7 &&
				 deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// サービス復帰通知サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanRestoredNotify(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// データリンク異常サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanDatalinkError(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// 再起動サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanDeviceRestart(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// 回線監視正常時サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanLineSupervisionNormal(string deviceTypeName) {
			// The line and trouble supervision checks exclude IxgMk and IxgwGw by exact name.
			return deviceTypeName != VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}
		/// <summary>
		/// 回線監視異常時サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanLineSupervisionAbnormal(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}
		/// <summary>
		/// 装置不調検出時サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanTroubleSupervisionNormal(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}
		/// <summary>
		/// 装置不調検出時サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanTroubleSupervisionAbnormal(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW;
		}
		/// <summary>
		/// 周期ログ送信不着時サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanPeriodicSendLog(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// 開閉時刻の表記がサポートしている機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanCgi(string deviceTypeName) {
			// Folds first; unlike most lists it includes IxwMa and IxgwLc, and excludes IxMv,
			// Ixg2c7, IxgwGw, IxgAsp and IpPhone.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxwMa:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// SIFグループ情報、SIFクライアントノード情報、SIFルート番号情報の
		/// 　編集出来る機種だろうか(バインダ情報出力を操作した時だけ送られる)
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSif(string deviceTypeName) {
			// Default rows except IxMv; unknown names pass.
			return IsDefaultTargetRow(deviceTypeName) && deviceTypeName != VALUE_MACHINE_TYPE_MV;
		}

		/// <summary>
		/// 回線監視/装置不調関連設定を編集可能な機器かどうか取得する
		/// </summary>
		public static bool CanEditLineSupervisionAndTroubleSupervision(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}

		#region 録音
		/// <summary>
		/// 録音設定出来る機種かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanRecording(string deviceTypeName) {
			// No folding; the older Ix kinds, IxRs, IxSs2g, IxSpmic and the adapters cannot
			// record.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.Ixg2c7:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxDvm:
				case EDeviceKbn.IxSoft:
					return true;
			}
			return false;
		}

		/// <summary>
		/// モード切替（録音対象）_録音種別の編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanModeSwitchRecording(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7 ||
				 deviceTypeName == VALUE_MACHINE_TYPE_DV ||
				 deviceTypeName == VALUE_MACHINE_TYPE_SS ||
				 deviceTypeName == VALUE_MACHINE_TYPE_EA ||
				 deviceTypeName == VALUE_MACHINE_TYPE_DVM ||
				 deviceTypeName == VALUE_MACHINE_TYPE_FA;
		}

		/// <summary>
		/// 録音編集機種かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanScheduledRecording(string deviceTypeName) {
			// Recording kinds minus the four master-type names, leaving IxDv, IxSsa, IxEa, IxFa,
			// IxDvm and IxgDm7.
			return CanRecording(deviceTypeName) &&
							 deviceTypeName != VALUE_MACHINE_TYPE_MV7 &&
							 deviceTypeName != VALUE_MACHINE_TYPE_SOFT &&
							 deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
							 deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音監視トリガー_着信を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecSupervisionTriggerCallreceive(string deviceTypeName) {
			// The recording option checks in this region exclude Ixg2c7, IxgMk or both by exact
			// name, so unknown names return true.
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7 && deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音監視トリガー_通話を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecSupervisionTriggerCalling(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音監視トリガー_モニタを編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecSupervisionTriggerMonitor(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音上書き機能_上書き条件を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecOverwrittenFunc(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7 && deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音時間区切り機能を編集出来る装置かどうかを判定する
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecDividetime(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// オート停止_録音替えを編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecAutostopTime(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7 && deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音手操作時の録音手動操作を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecManualControlFunc(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7 && deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 録音追加機能を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanEditRecAddFunc(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}
		#endregion ////////////////////////////////////////////

		/// <summary>
		/// 場所案内文サポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanLocationMessage(string deviceTypeName) {
			// Folds first; IxDb and IxBb return false because IxDa and IxBa are not listed.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxDvm:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// チャイム８種編集・チャイム機能選択を編集出来る機種だろうか
		/// </summary>
		public static bool CanChime(string deviceTypeName) {
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}
		/// <summary>
		/// SSL証明書を設定可能な装置か
		/// </summary>
		/// <param name="deviceTypeName"></param>
		public static bool UseSslCertificate(string deviceTypeName) {
			// Folds first; every named kind except IxMv, IxgAsp and IpPhone may take a
			// certificate, the same set CanCertificateUploadTarget accepts.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_DA ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_BA ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_MK ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DV ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SS ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_EA ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DVM ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_FA ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SS_2G ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_W_MA ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SPMIC ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DM7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_LC ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_GW;
		}

		/// <summary>
		/// IEEE設定ができる装置か判定する
		/// </summary>
		/// <param name="deviceTypeName"></param>
		public static bool CanIEEE(string deviceTypeName) {
			return IsDefaultTargetRowWithoutIxSoft(deviceTypeName);
		}

		#region 機能選択
		/// <summary>
		/// 画面モードの編集が出来るか判定する。
		/// </summary>
		public static bool CanScreenMode(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK
					|| deviceTypeName == VALUE_MACHINE_TYPE_MV7
					|| deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 受付モードが設定できるか判定する。
		/// </summary>
		public static bool CanReceptionistMode(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}

		/// <summary>
		/// 画面モードの変更が出来るか判定する。
		/// </summary>
		public static bool CanChangeScreenMode(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}

		/// <summary>
		/// 機能選択 左上ボタンの表示可否(画面モード - 起動時)
		/// </summary>
		/// <param name=""></param>
		public static bool CanScreenModeTop(string deviceTypeName) {
			// Removes Ixg2c7 from CanScreenMode, leaving only IxgMk and IxMv7.
			return Device.CanScreenMode(deviceTypeName) &&
				deviceTypeName != Device.VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 各表記の自動開設表記表示可否判定
		/// </summary>
		public static bool CanDisplayAutomaticOpen(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 受付モードの表記名の編集が出来八機種だろうか
		/// </summary>
		public static bool CanDisplayReceptionMode(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// トイレ使用状況文
		/// </summary>
		public static bool CanUseToilet(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_SPMIC;
		}

		/// <summary>
		/// 浴室待機表示
		/// </summary>
		public static bool CanBathroomIndicator(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_W_MA;
		}

		/// <summary>
		/// 自動開設
		/// </summary>
		public static bool CanAutomaticOpen(EDeviceKbn deviceKbn) {
			// Both this and CanAutomaticOpenUnlockTerm feed IsMultipleRelationDeleteIxgTable.
			return deviceKbn == EDeviceKbn.Ixg2c7;
		}

		/// <summary>
		/// 自動開設の解除
		/// </summary>
		public static bool CanAutomaticOpenUnlockTerm(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgDm7;
		}
		#endregion ////////////////////////////////////////////

		/// <summary>
		/// 転送先に親機以外に装置も設定できるか判断する。
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <returns>true:親機以外も設定できる|false:親機以外設定出来ない</returns>
		public static bool CanCallTransferTarget(string deviceTypeName) {
			return !IsAdapter(deviceTypeName);
		}

		/// <summary>
		/// 転送複数指定がサポートしているか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanMultipleTransferTargets(string deviceTypeName)
			=> (CanScheduledTransfer(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName));

		/// <summary>
		/// 通話中転送が設定できないか判定する。
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanReTransfer(string deviceTypeName) {
			// CanScheduledTransfer is IsMasterStation, so IxMv passes it but fails the NewIx test;
			// the other master stations then depend on their series.
			return CanScheduledTransfer(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName);
		}

		public static bool CanCalledByRoomTransfer(string deviceTypeName) {
			return IsMasterStation(deviceTypeName) ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_IPPHONE;
		}
		public static bool CanSettingTransferRoom(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 不在時転送が設定できるか判定する。
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanAbsentTransfer(string deviceTypeName) {
			// No folding; CanDelayTransfer returns the same answer, and both feed
			// IsMobileCallRelationDelete.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxSoft:
					return true;
			}
			return false;
		}

		/// <summary>
		/// 転送待ち設定が必要な機種か判定
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <returns></returns>
		public static bool CanDelayTransfer(string deviceTypeName) =>
				CanAbsentTransfer(deviceTypeName);

		/// <summary>
		/// 予約転送が地ていできる装置得るか判定する。
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanScheduledTransfer(string deviceTypeName) {
			return IsMasterStation(deviceTypeName);
		}

		public static bool CanScheduledTransferToDisplay(string deviceTypeName) {
			// Unlike CanScheduledTransfer, Ixg2c7 and IxMv are not shown here even though both are
			// master stations.
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxgMk:
				case EDeviceKbn.IxSoft:
					return true;
			}
			return false;
		}

		public static bool CanMultipleTransferTargetsToDisplay(string deviceTypeName) =>
				CanScheduledTransferToDisplay(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName);

		public static bool CanReTransferToDisplay(string deviceTypeName) =>
				CanScheduledTransferToDisplay(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName);

		public static bool CanIndividualScheduledTransfer(string deviceTypeName) =>
				CanScheduledTransferToDisplay(deviceTypeName) && IsReleaseNewixOrAfter(deviceTypeName);

		public static bool CanWeeklyScheduledTransfer(string deviceTypeName) => CanScheduledTransferToDisplay(deviceTypeName);

		public static bool CanWeeklyScheduledTransferKeyNameVer4(string deviceTypeName) => deviceTypeName == Device.VALUE_MACHINE_TYPE_MK;


		public static bool CanScheduledTransferRoom(string deviceTypeName) => CanSettingTransferRoom(deviceTypeName);

		public static bool CanTransferSettingLock(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 受付デバイスの受付呼び出し・ﾓﾊﾞｲﾙｸｴｽﾄ設定が可能か判定する
		/// </summary>
		/// <param name="deviceKbn">受付デバイス装置種別</param>
		/// <returns>設定可能か</returns>
		public static bool CanReceptionCallSetting(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgDm7;
		}

		/// <summary>
		/// 受付モード通知端末か判定する
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <param name="roomKbn">設置区分</param>
		public static bool CanReceptionTerm(EDeviceKbn deviceKbn, IxgConsts.ERoomKbn roomKbn) {
			// Requires both IxgMk and ERoomKbn.MasterRoom; CanSendReceptionModeNotificationsTerm
			// checks the kind alone.
			return deviceKbn == IxgConsts.EDeviceKbn.IxgMk && roomKbn == IxgConsts.ERoomKbn.MasterRoom;
		}

		/// <summary>
		/// 受付モード通知を送信する端末か判定する
		/// </summary>
		/// <param name="deviceKbn"></param>
		public static bool CanSendReceptionModeNotificationsTerm(EDeviceKbn deviceKbn) {
			return deviceKbn == IxgConsts.EDeviceKbn.IxgMk;
		}

		/// <summary>
		/// 受付モード通知を受信する端末か判定する
		/// </summary>
		/// <param name="deviceKbn"></param>
		public static bool CanReceiveReceptionModeNotificationsTerm(EDeviceKbn deviceKbn) {
			return deviceKbn == IxgConsts.EDeviceKbn.IxgDm7;
		}


		/// <summary>
		/// 短縮ダイヤル設定の編集が出来る機種だろうか(with New Addressbook)
		/// </summary>
		public static bool CanSpeedDialSettingNewIx(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_MV7 || deviceTypeName == VALUE_MACHINE_TYPE_SOFT;

		/// <summary>
		/// 短縮ダイヤル設定が設定(定義)できるか
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns></returns>
		public static bool CanSpeedDialSettingIxg(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_MK;

		/// <summary>
		/// No folding; IxSoft has 50 keys, and any unlisted or unknown kind has 0.
		/// </summary>
		public static int SpeedDialNum(string deviceTypeName) {
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxMv:
					return 6;
				case EDeviceKbn.IxMv7:
				case EDeviceKbn.IxgMk:
					return 8;
				case EDeviceKbn.IxSoft:
					return 50;
			}
			return 0;
		}

		/// <summary>
		/// 短縮ダイヤルに指定できるターゲットは、誰だろうか？
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		public static bool CanSpeedDialTarget(string deviceTypeName) => !IsAdapter(deviceTypeName);

		/// <summary>
		/// 短縮ダイヤルにループチャイムが指定できるかの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialGroupPaging(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 短縮ダイヤルにオールチャイムが指定できるかの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialAllPaging(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 短縮ダイヤルにビル単位呼び出しが指定できるかの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialBuildPaging(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 短縮ダイヤルにモニタが指定できるかの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialMonitoring(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 短縮ダイヤルにネットワークカメラモニタが指定できるかの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialNetworkCameraMonitoring(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 短縮ダイヤルキーで号室呼出のサポート機種かの判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:サポート|false:非サポート</returns>
		public static bool CanSpeedDialCallRoom(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// 短縮ダイヤルボタンから呼び出される端末が設定できるか判定する
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanCalledByRoomSpeedDialBtn(string deviceTypeName) {
			return IsMasterStation(deviceTypeName) ||
				deviceTypeName == VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == VALUE_MACHINE_TYPE_IPPHONE;
		}

		/// <summary>
		/// プライバシー設定ができる装置かどうか判定する。
		/// </summary>
		/// <param name="deviceType">装置種別</param>
		/// <returns>true:できる</returns>
		public static bool CanPrivacy(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 音声テーブルが必要な装置かどうかを判定する
		/// </summary>
		/// <param name="deviceType">装置種別名</param>
		/// <returns>true:使用する</returns>
		public static bool CanSound(string deviceTypeName) {
			// Not an adapter and not IxgAsp or IpPhone; the hands-free volume checks start from
			// this.
			return !Device.IsAdapter(deviceTypeName) && Device.IsDefaultTargetRow(deviceTypeName);
		}

		/// <summary>
		/// 送信音量設定を送信できる装置かどうか判定する
		/// </summary>
		public static bool CanSndVolume(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 送信音量設定(受話器)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditHandsetSendSoundVolume(string deviceTypeName) => deviceTypeName == Device.VALUE_MACHINE_TYPE_RS
												|| deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7;

		/// <summary>
		/// 受信音量設定(受話器)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditHandsetReceiveSoundVolume(string deviceTypeName) => deviceTypeName == Device.VALUE_MACHINE_TYPE_RS
												|| deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7;

		/// <summary>
		/// 送信音量設定(ハンドフリー)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditHandsFreeSendSoundVolume(string deviceTypeName) {
			// The send and receive variants differ only in their last exclusion: IxSoft here,
			// Ixg2c7 for receive.
			return Device.CanSound(deviceTypeName)
				&& deviceTypeName != Device.VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != Device.VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 受信音量設定(ハンドフリー)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditHandsFreeReceiveSoundVolume(string deviceTypeName) {
			return Device.CanSound(deviceTypeName)
				&& deviceTypeName != Device.VALUE_MACHINE_TYPE_MK
				&& deviceTypeName != Device.VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 送信音量設定(ピンジャック)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditPinjackSendSoundVolume(string deviceTypeName) => deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7;

		/// <summary>
		/// 受信音量設定(ピンジャック)を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditPinjackReceiveSoundVolume(string deviceTypeName) => deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7;

		/// <summary>
		/// IP端末向けトラフィック制御比率を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditIpTerminalRatio(string deviceTypeName) {
			return Device.VALUE_MACHINE_TYPE_2C7 != deviceTypeName;
		}

		/// <summary>
		/// 呼び出し音量設定を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditCallSoundVolume(string deviceTypeName)
			=> deviceTypeName != Device.VALUE_MACHINE_TYPE_2C7 && deviceTypeName != Device.VALUE_MACHINE_TYPE_MK;

		/// <summary>
		/// 操作設定を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditOperation(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}

		/// <summary>
		/// タイムアウト設定を編集出来る装置種別かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		/// <returns>true:出来る</returns>
		public static bool CanEditTimeout(string deviceTypeName) {
			// Folds first; CanEditEndNotice and CanEditEndAutoReceive apply the same three
			// exclusions.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA && deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 終了予告設定が出来る装置種別かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanEditEndNotice(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA && deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 自動着信設定が出来る装置種別かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanEditEndAutoReceive(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName != VALUE_MACHINE_TYPE_DA && deviceTypeName != VALUE_MACHINE_TYPE_BA && deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}


		/// <summary>
		/// キー来訪受付設定が出来る装置種別かどうか判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns>true:設定できる</returns>
		public static bool CanEditKeyReception(string deviceTypeName) {
			// Same exclusions as CanEditTimeout plus IxSpmic.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName != VALUE_MACHINE_TYPE_DA &&
					deviceTypeName != VALUE_MACHINE_TYPE_BA &&
					deviceTypeName != VALUE_MACHINE_TYPE_2C7 &&
					deviceTypeName != VALUE_MACHINE_TYPE_SPMIC;
		}

		/// <summary>
		/// 受音出力設定を編集出来る装置種別かを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditReceiveSoundOutput(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_RS ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DV ||   //IX DV
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SS ||   //IX SS
				deviceTypeName == Device.VALUE_MACHINE_TYPE_EA ||   //IX EA
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DVM ||  //IX DVM
				deviceTypeName == Device.VALUE_MACHINE_TYPE_FA ||   //IX FA
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DA ||   //IX DA
				deviceTypeName == Device.VALUE_MACHINE_TYPE_BA ||   //IX BA
				deviceTypeName == Device.VALUE_MACHINE_TYPE_DM7 ||  //IXG DM7
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SPMIC;  //IXG SPMIC
		}

		/// <summary>
		/// パージングアンプ使用時に、入出切替をオフにするか？
		/// </summary>
		/// <param name="deviceTypeName">装置名</param>
		/// <returns></returns>
		public static bool CanUsePagingAmp(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_RS &&
						 deviceTypeName != VALUE_MACHINE_TYPE_SPMIC;
		}

		/// <summary>
		/// 通話設定関連設定の編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns></returns>
		public static bool CanTalk(string deviceTypeName) {
			// Folds first, so IxDb and IxBb count through IxDa and IxBa; CanEditTalkTime is this
			// list without IxgDm7.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_DM7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DV ||   //IX DV
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SS ||   //IX SS
					deviceTypeName == Device.VALUE_MACHINE_TYPE_EA ||   //IX EA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DVM ||  //IX DVM
					deviceTypeName == Device.VALUE_MACHINE_TYPE_FA ||   //IX FA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DA ||   //IX DA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_BA ||   //IX BA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_RS ||   //IX RS
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SS_2G ||//IX SS-2G
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SPMIC;  //IXG-SPMIC
		}

		public static bool CanEditTalkTime(string deviceTypeName) {
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7 ||
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DV ||   //IX DV
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SS ||   //IX SS
					deviceTypeName == Device.VALUE_MACHINE_TYPE_EA ||   //IX EA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DVM ||  //IX DVM
					deviceTypeName == Device.VALUE_MACHINE_TYPE_FA ||   //IX FA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DA ||   //IX DA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_BA ||   //IX BA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_RS ||   //IX RS
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SS_2G ||//IX SS-2G
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SPMIC;  //IXG-SPMIC
		}

		/// <summary>
		/// 通話時間を時間無制限とすることができるか判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:無制限にとば設定できる|false:無制限に設定できない</returns>
		public static bool CanSetTalkTimeUnlimited(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}

		/// <summary>
		/// 通話開始音ファイルをリストに追加する処理が必要な機種かを返す
		/// </summary>
		public static bool CanUseCreateDefaultSoundsListVer3_Entrance(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_DM7;

		/// <summary>
		/// 通話開始音の内蔵同期音を扱う機種かどうか
		/// </summary>
		/// <returns></returns>
		public static bool IsTalkStartSoundsDM7(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// コンボボックスの値を取得する処理が必要な機種かを返す
		/// </summary>
		public static bool CanUseGetComboValue_Entrance(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_DM7;

		/// <summary>
		/// 通話開始音に特別な処理が必要な機種かを返す
		/// </summary>
		public static bool CanUseTalkStartSounds_DM7(string deviceTypeName) => IsTalkStartSoundsDM7(deviceTypeName);


		/// <summary>
		/// プッシュトーク設定を編集出来る装置種別かにを判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanEditPushTalk(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT;
		}
		#region モニタ設定
		/// <summary>
		/// モニタが出来ない装置だろうか
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:出来る|false:出来ない</returns>
		public static bool CanMonitoring(string deviceTypeName) {
			// The name is folded before it is resolved, so IxDb and IxBb return false as IxDa and
			// IxBa. A null or unknown name resolves to null, matches no case and returns true.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			switch(DeviceTypeNameToEnum(deviceTypeName)) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxwMa:
				case EDeviceKbn.IpPhone:
				case EDeviceKbn.IxgwLc:
				case EDeviceKbn.IxgwGw:
				case EDeviceKbn.IxgAsp:
					return false;
			}
			return true;
		}

		/// <summary>
		/// モニタが出来ない装置だろうか(SPMIC)
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:出来る|false:出来ない</returns>
		public static bool CanMonitoringSPMIC(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// スキャンモニタ項目を指定可能か判定する
		/// </summary>
		/// <param name="deviceTypeName">装置種別</param>
		/// <returns></returns>
		public static bool CanScanMonitoring(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// スキャンモニタの単独/2面/自動切替機能有効なチェックを入れられるか判定する
		/// </summary>
		/// <param name="deviceTypeName">装置名</param>
		public static bool CanScanMonitoringSPMIC(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MK;
		}

		/// <summary>
		/// スキャンモニタ対象可能な装置種別か判定する
		/// </summary>
		/// <param name="deviceTypeName">装置名</param>
		/// <returns></returns>
		public static bool CanScanMonitoringTarget(string deviceTypeName) {
			// Folds first; master stations, adapters, IxgAsp and IpPhone are not scan targets, and
			// unknown names return false.
			switch(DeviceTypeConvertAKM(DeviceTypeNameToEnum(deviceTypeName))) {
				case EDeviceKbn.IxDa:
				case EDeviceKbn.IxBa:
				case EDeviceKbn.IxRs:
				case EDeviceKbn.IxSpmic:
				case EDeviceKbn.IxDv:
				case EDeviceKbn.IxSsa:
				case EDeviceKbn.IxSs2g:
				case EDeviceKbn.IxEa:
				case EDeviceKbn.IxFa:
				case EDeviceKbn.IxgDm7:
				case EDeviceKbn.IxDvm:
					return true;
			}
			return false;
		}

		/// <summary>
		/// モニタ中通知が編集出来ない機種だろうか
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:編集できない|false:出来る</returns>
		public static bool CanNotMonitoringNotice(string deviceTypeName) => deviceTypeName == string.Empty;

		/// <summary>
		/// モニタ中受信ランプが編集出来ない機種だろうか
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:編集できない|false:出来る</returns>
		public static bool CanNotMonitoringReceiveLed(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// モニタ時間を時間無制限とすることができるか判定
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		/// <returns>true:無制限にとば設定できる|false:無制限に設定できない</returns>
		public static bool CanSetMonitorTimeUnlimited(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_2C7;
		}
		#endregion ////////////////////////////////////////////////

		#region 画面設定
		/// <summary>
		/// 自動着信・着信選択表示パターンが存在するか判定する。
		/// </summary>
		/// <param name="deviceType">判定したい装置種別</param>
		/// <returns>true:ある|false:ない</returns>
		public static bool HasInterphoneScreen(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV ||
				deviceTypeName == VALUE_MACHINE_TYPE_MV7 ||
				deviceTypeName == VALUE_MACHINE_TYPE_MK ||
				deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}
		/// <summary>
		/// LCD明るさが編集出来る装置か判定する
		/// </summary>
		/// <param name="deviceType">判定したい装置種別</param>
		/// <returns>true:出来る|false:出来ない</returns>
		public static bool CanLcdBrightness(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}

		/// <summary>
		/// 通常時状態LEDが編集出来る装置か判定する
		/// </summary>
		/// <param name="deviceType">判定したい装置種別</param>
		/// <returns>true:出来る|false:出来ない</returns>
		public static bool CanNormalTimeStatusLed(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}
		#endregion ////////////////////////////////////////////


		#region IXGW GW画面設定
		/// <summary>
		/// 搭載カメラ設定を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <param name="devicePrefix"></param>
		/// <param name="deviceNumber"></param>
		/// <returns></returns>
		public static bool HasCamera(string deviceTypeName) {
			// Folds first so IxDb counts as IxDa; IxBa and IxBb have no camera here. CanVideo,
			// CanUseOnvifDistribution and IsVideoDoorStationOrEntrance rely on this list.
			deviceTypeName = DeviceTypeConvertAKM(deviceTypeName);
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_DA ||   //IX DA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_MV7 ||   //IX MV7
					deviceTypeName == Device.VALUE_MACHINE_TYPE_SOFT ||   //IX SOFT
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DV ||    //IX DV
					deviceTypeName == Device.VALUE_MACHINE_TYPE_EA ||    //IX EA
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DVM ||   //IX DVM
					deviceTypeName == Device.VALUE_MACHINE_TYPE_MK || //IXG MK MASTERだがカメラ付き
					deviceTypeName == Device.VALUE_MACHINE_TYPE_2C7 || //IXG 2C7 MASTERだがカメラ付き
					deviceTypeName == Device.VALUE_MACHINE_TYPE_DM7; //IXG DM7 POLLINGだがカメラ付き;
		}

		/// <summary>
		/// 解錠ボタン装置設定を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <param name="devicePrefix"></param>
		/// <param name="deviceNumber"></param>
		/// <returns></returns>
		public static bool HasUnlockButton(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_RS;
		}
		#endregion ////////////////////////////////////////////


		/// <summary>
		/// 画質設定を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceType">装置</param>
		public static bool CanSurveillanceSetting(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7 || deviceTypeName == VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// クイック選択を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <param name="devicePrefix"></param>
		/// <param name="deviceNumber"></param>
		/// <returns></returns>
		public static bool CanQuickSelection(EDeviceKbn deviceKbn) {
			// Only IxgDm7; this is one of the checks combined in IsMobileCallRelationDelete.
			return deviceKbn == EDeviceKbn.IxgDm7;
		}
		/// <summary>
		/// SG呼出規制(発)を編集出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName"></param>
		/// <param name="devicePrefix"></param>
		/// <param name="deviceNumber"></param>
		/// <returns></returns>
		public static bool CanSgCallRestrictionDet(EDeviceKbn? deviceKbn) {
			// Takes a nullable kind; null returns false.
			return deviceKbn == EDeviceKbn.IxgDm7;
		}

		/// <summary>
		/// クイック選択可能の呼出し先端末判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool IsCalleeMasterStationsQuickSelection(EDeviceKbn deviceKbn) {
			return IsMasterStation(deviceKbn) ||
				 deviceKbn == EDeviceKbn.IxRs ||
				 deviceKbn == EDeviceKbn.IpPhone;
		}

		/// <summary>
		/// スケジュール開錠カード登録できる機種だろうか
		/// </summary>
		/// <returns></returns>
		public static bool CanSgSchedUnlockCard(EDeviceKbn? deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgDm7;
		}

		/// <summary>
		/// 衝撃感知警報の装置の警報設定ができるか
		/// </summary>
		/// <returns></returns>
		public static bool CanShockSensorWarningSettingTerminal(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		#region お知らせ設定

		/// <summary>
		/// お知らせ設定が出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanFirmwareUpdate(string deviceTypeName) {
			// IsSupportedDeviceKbn already drops unknown names, IxMv and IxgAsp; the remaining
			// tests drop IpPhone and IxSoft.
			return IsSupportedDeviceKbn(deviceTypeName) &&
				deviceTypeName != VALUE_MACHINE_TYPE_IPPHONE &&
				deviceTypeName != VALUE_MACHINE_TYPE_ASP &&
				deviceTypeName != VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// ファームウェアファイルがgzip形式かどうか判設定する
		/// </summary>
		/// <param name="deviceType">装置情報</param>
		public static bool IsFirmwareFileGzip(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_MV7 || deviceTypeName == VALUE_MACHINE_TYPE_MK || deviceTypeName == VALUE_MACHINE_TYPE_GW;

		public static bool ImagesArchiveAvailable(EDeviceKbn? deviceKbn) => deviceKbn == EDeviceKbn.IxgDm7;

		/// <summary>
		/// シスログの設定が出来る機種だろうか
		/// </summary>
		/// <param name="deviceTypeName">装置種別名</param>
		public static bool CanSysLog(string deviceTypeName) {
			// Needs a NewIx-or-later series and a name other than IxgAsp, IpPhone, IxSoft and
			// IxgwGw.
			return IsReleaseNewixOrAfter(deviceTypeName) && IsDefaultTargetRowWithoutIxSoft(deviceTypeName) &&
				 deviceTypeName != VALUE_MACHINE_TYPE_GW; //ARMは未対応
		}

		#endregion ////////////////////////////////////////////

		/// <summary>
		/// Raw integer form; every value except IxgAsp and IpPhone passes, including integers that
		/// name no member.
		/// </summary>
		public static bool CanSettingAssociation(int deviceKbn) => deviceKbn != (int) EDeviceKbn.IxgAsp && deviceKbn != (int) EDeviceKbn.IpPhone;

		/// <summary>
		/// ソフトフォン転送時に転送元・転送先の装置種別をチェック
		/// </summary>
		/// <param name="strTargetKind">装置種別の値</param>
		/// <param name="strSelectKind">装置種別の値</param>
		/// <returns></returns>

		public static bool CheckAssociationDeviceType(string strTargetKind, string strSelectKind) {
			//akmをなおす時に変更
			return DeviceTypeConvertAKM(strTargetKind).Equals(DeviceTypeConvertAKM(strSelectKind));
		}

		/// <summary>
		/// Siadrecテーブルの書き戻し処理対象かを返す
		/// <param name="deviceType">装置</param>
		/// <returns></returns>
		public static bool IsRestoreTarget_SI_ADDRESS_BOOK_VER3_TO_T_MOBILE_CALL(IxgConsts.EDeviceKbn deviceKbn) {
			return (
				//IXGW-LCはモバイル呼びを有する端末にならないので拒否)
				deviceKbn != IxgConsts.EDeviceKbn.IxgwLc &&

				//IX MA(主時機器のみ)
				deviceKbn != IxgConsts.EDeviceKbn.IxwMa    //MA
				);
		}

		/// <summary>
		/// 局・号室設定が必要な装置種別かを判定
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns></returns>
		public static bool HasTouRoomSetting(IxgConsts.EDeviceKbn deviceKbn) {

			return
				//GW(宅外機器)には局・号室設定なし
				deviceKbn != IxgConsts.EDeviceKbn.IxgwGw &&

				//MA(主時機器のみ)
				deviceKbn != IxgConsts.EDeviceKbn.IxwMa    //MA

				;
		}

		/// <summary>
		/// 設置区分設定が必要な装置種別かを判定
		/// </summary>
		/// <param name="deviceKbn">装置種別</param>
		/// <returns></returns>
		public static bool HasRoomSetting(IxgConsts.EDeviceKbn deviceKbn) {

			return
				//GW(宅外機器)には局・号室設定なし
				deviceKbn != IxgConsts.EDeviceKbn.IxgwGw &&

				//LC(住戸機器)には局・号室設定あるが使用しない
				deviceKbn != IxgConsts.EDeviceKbn.IxgwLc &&

				//MA(主時機器のみ)
				deviceKbn != IxgConsts.EDeviceKbn.IxwMa    //MA
				;
		}

		/// <summary>
		///アドレス帳情報の一部修正をするか判定
		/// </summary>
		public static bool IsRestoreFixAddressBook(IxgConsts.EDeviceKbn deviceKbn) {
			return
				//IX-MV7、IX-SOFTは対象外
				deviceKbn != IxgConsts.EDeviceKbn.IxMv7 &&
				deviceKbn != IxgConsts.EDeviceKbn.IxSoft;
		}

		/// <summary>
		///Siadrecの着信モードを着信保留固定にするか判定
		/// </summary>
		public static bool IsRestoreFixIncomingCallMode(IxgConsts.EDeviceKbn deviceKbn) {
			return
				//IXG 2C7
				deviceKbn == IxgConsts.EDeviceKbn.Ixg2c7;
		}

		/// <summary>
		/// SFTP,SCPを使用可能か判定
		/// </summary>
		public static bool CanUseSFTP(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_SOFT;
		}

		/// <summary>
		/// 指定日時までに更新されたファイルで更新可能か判定しない装置
		/// </summary>
		public static bool IsNeedCheckFirmwareVersionScheduleRequest(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_DM7;
		}

		/// <summary>
		/// 入力画像設定を行うことができるか判定
		/// </summary>
		public static bool CanUseConfigInputCameraProfile(string deviceTypeName) {
			return deviceTypeName != VALUE_MACHINE_TYPE_MV;
		}

		/// <summary>
		/// 入力画像を設定することができる装置かどうかを判定する。
		/// </summary>
		/// <param name="device"></param>
		/// <returns>true：設定可能</returns>
		public static bool CanUploadImageFile(string deviceTypeName) {
			return deviceTypeName == VALUE_MACHINE_TYPE_MV7;
		}

		/// <summary>
		/// 解錠設定をアップロードできるか判定する（GW専用）
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanUploadUnlockSet_Gw(EDeviceKbn deviceKbn) {
			// Refuses the two IXGW adapters, IxgAsp and IpPhone; IxwMa and every other kind return
			// true.
			return deviceKbn != EDeviceKbn.IxgwLc
						 && deviceKbn != EDeviceKbn.IxgwGw
						 && deviceKbn != EDeviceKbn.IxgAsp
						 && deviceKbn != EDeviceKbn.IpPhone;
		}

		/// <summary>
		/// IVR設定が行えるかどうかを確認する
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanIVRSetting(EDeviceKbn deviceKbn) => deviceKbn == EDeviceKbn.IxgwGw;

		public static bool CanEditUploadFirstLastNameSetting(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_DM7;

		/// <summary>
		/// 予約設定をアップロードできるか判定する
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanUploadScheduledFile(string deviceTypeName) {
			// Default rows of NewIx or later series, minus Ixg2c7 and the two IXGW adapters; IxwMa
			// is not excluded by name.
			return IsDefaultTargetRow(deviceTypeName)
				&& IsReleaseNewixOrAfter(deviceTypeName)
				&& deviceTypeName != VALUE_MACHINE_TYPE_2C7
				&& deviceTypeName != VALUE_MACHINE_TYPE_GW
				&& deviceTypeName != VALUE_MACHINE_TYPE_LC;
		}

		public static bool IsGetFWversionFileTmpPath(string deviceTypeName) => deviceTypeName == VALUE_MACHINE_TYPE_MK
										  || deviceTypeName == VALUE_MACHINE_TYPE_2C7
										  || deviceTypeName == VALUE_MACHINE_TYPE_MV7;

		#region 配線設定
		/// <summary>
		/// TermNoLcaGetFreeNo tries the default for lcaNo, then the defaults for numbers 1 to 99
		/// under the same touNoCd, then the five-digit scan. termNos is copied to an array because
		/// TermNoGetFreeNo takes an ICollection.
		/// </summary>
		private static string _TermNoLcaDefault(string touNoCd, int lcaNo) => _TermNoAdapterDefault(_EAdapterType.Lca, touNoCd, lcaNo);

		/// <summary>
		/// 引数で渡された中で、指定数を超えない端末番号が空いている端末番号を返す。
		/// </summary>
		public static string TermNoLcaGetFreeNo(string touNoCd, int lcaNo, IEnumerable<string> termNos) => TermNoGetFreeNo(
																							 _TermNoLcaDefault(touNoCd, lcaNo),
																							 termNos.ToArray(),
																							 Enumerable.Range(1, 99).Select(x => _TermNoLcaDefault(touNoCd, x)));
		#endregion /////////////////////////////////////////

		#region GW配線設定
		/// <summary>
		/// Gwa defaults always use room code "00". TermNoGwaGetFreeNo, whose lcaNo argument is used
		/// as the Gwa number, tries that default, then numbers 1 to 99, then the five-digit scan.
		/// </summary>
		private static string _TermNoGwaDefault(int gwaNo) => _TermNoAdapterDefault(_EAdapterType.Gwa, "00", gwaNo);

		/// <summary>
		/// 引数で渡された中で、指定数を超えない端末番号が空いている端末番号を返す。
		/// </summary>
		public static string TermNoGwaGetFreeNo(int lcaNo, IEnumerable<string> termNos) => TermNoGetFreeNo(
																							 _TermNoGwaDefault(lcaNo),
																							 termNos.ToArray(),
																							 Enumerable.Range(1, 99).Select(_TermNoGwaDefault));
		/// <summary>
		/// Update履歴の電話番号を管理するGWの場合はTrue
		/// </summary>
		public static bool CanHoldPhoneNo(string deviceTypeName) {
			return deviceTypeName == Device.VALUE_MACHINE_TYPE_GW;
		}
		#endregion /////////////////////////////////////

		#region MA配線設定
		/// <summary>
		/// MA defaults have no room code. TermNoMaGetFreeNo tries maNo, then numbers 1 to 500, then
		/// the five-digit scan. Example: with maNo 1 and the defaults for 1, 2 and 3 already taken,
		/// the result is the default for 4.
		/// </summary>
		private static string _TermNoMaDefault(int maNo) => _TermNoMAAdapterDefault(_EAdapterType.Ma, maNo);

		/// <summary>
		/// 引数で渡された中で、指定数を超えない端末番号が空いている端末番号を返す。
		/// </summary>
		public static string TermNoMaGetFreeNo(int maNo, IEnumerable<string> termNos) => TermNoGetFreeNo(
																							 _TermNoMaDefault(maNo),
																							 termNos.ToArray(),
																							 Enumerable.Range(1, 500).Select(_TermNoMaDefault));
		#endregion /////////////////////////////////////

		/// <summary>
		/// ログ取得可能装置か判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanLogGet(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgDm7 ||
						 deviceKbn == EDeviceKbn.IxgMk ||
						 deviceKbn == EDeviceKbn.IxgwLc ||
						 deviceKbn == EDeviceKbn.IxgwGw ||
						 deviceKbn == EDeviceKbn.Ixg2c7;
		}

		/// <summary>
		/// 入退室ログ取得可能装置か判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanAccessControlLogGet(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.IxgDm7;
		}

		public static bool CanSendNotification(EDeviceKbn deviceKbn) {
			return deviceKbn == EDeviceKbn.Ixg2c7 || deviceKbn == EDeviceKbn.IxgAsp;
		}


		/// <summary>
		/// AWSサーバーとやり取りを行う親機か判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool IsAWSMasterStation(EDeviceKbn deviceKbn) {

			// Same set as CanCalledByMobile: master stations plus IxRs.
			return
				Device.IsMasterStation(deviceKbn) ||
				deviceKbn == EDeviceKbn.IxRs;
		}

		/// <summary>
		/// モバイルリンクのQRコード表示を行える親機か判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanMobileLinkQrCodeShow(EDeviceKbn deviceKbn) {

			return
				deviceKbn == EDeviceKbn.Ixg2c7;
		}

		/// <summary>
		/// モバイルリンクにて離脱時の親機となれる機種か判定
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanLeaveMasterDevice(EDeviceKbn deviceKbn) {

			return
				deviceKbn == EDeviceKbn.Ixg2c7;
		}

		/// <summary>
		/// 端末の作成日時と紐づく初期表示順を取得する
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static ETermInitialDisplayOrder TermInitialDisplayOrderGet(EDeviceKbn deviceKbn) {
			// Only the three adapter kinds get their own order value; every other kind, including
			// IxgAsp, maps to Other.
			switch(deviceKbn) {
				case EDeviceKbn.IxgwLc:
					return ETermInitialDisplayOrder.IxgwLc;
				case EDeviceKbn.IxgwGw:
					return ETermInitialDisplayOrder.IxgwGw;
				case EDeviceKbn.IxwMa:
					return ETermInitialDisplayOrder.IxwMa;
				default:
					return ETermInitialDisplayOrder.Other;
			}
		}
		#region 回線監視・装置不調検出設定
		/// <summary>
		/// 回線監視・装置不調検出出来る装置かどうか
		/// noticed задачи :6543
		/// noticed задачи :6546
		/// </summary>
		/// <param name="deviceKbn"></param>
		/// <returns></returns>
		public static bool CanSupervisionMonitor(EDeviceKbn deviceKbn) {
			// True when the kind equals no entry of IxgUnavailableDeviceList, the same test
			// IsPhase1PDeviceType makes from a name.
			return !(IxgUnavailableDeviceList.ToList().Any(x => x == deviceKbn));
		}
		#endregion ////////////////////////////////////////////
	}
}
