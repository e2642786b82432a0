/*
 * Deletes a database entity together with the rows in other tables that point at it. A static
 * table, built once in the static constructor, maps each parent entity type to a list of relation
 * entries. RelationDelete looks up the entity's type, hands each entry to _RelationDeleteChild,
 * and only then deletes the entity itself. For any child type that has its own entry,
 * _RelationDeleteChild first fetches the child rows and recurses into them, so descendants are
 * handled before the child statement runs. Each entry then deletes child rows, resets the
 * referencing column to a fixed value, or calls one of the hand-written SQL helpers below through
 * delegates stored in the entry, and the isSpecifyPrimaryKeyOnly flag travels down the recursion
 * to decide whether those helpers narrow their WHERE clause by a second column.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting {
    /// <summary>
    /// 設定関連のメソッドが格納されているEXTENTION_METHODです。
    /// </summary>
    public static class SettingMethodExtensions {
        /// <summary>
        /// 構造体の役割として利用するクラス
        /// </summary>
        private class _RelationInfo {
            /// <summary>
            /// Chooses what _RelationDeleteChild does with the child rows. Delete removes rows
            /// whose WhereField matches the parent's serial value, and Update overwrites that
            /// column with UpdateValue. UserUpdate calls UserUpdateDelegate, and
            /// UserUpdateBasedOnPrimaryKeyDelegate calls the delegate that also receives the
            /// isSpecifyPrimaryKeyOnly flag. The two user kinds also switch the fetch for recursion
            /// from the default WHERE select to UserSelectDelegate.
            /// </summary>
            public enum EMethod {
                Delete,
                Update,
                UserUpdate,
                UserUpdateBasedOnPrimaryKeyDelegate
            }

            /// <summary>
            /// Set only by the constructors and has no setter, so the overload used to build the
            /// entry fixes its operation for good.
            /// </summary>
            public EMethod Method { get; }

            /// <summary>
            /// Its class name is written verbatim as the table name in the Delete and Update SQL.
            /// It is instantiated with Activator.CreateInstance when the child type has its own
            /// entry in the relation table, so on that path it needs a public parameterless
            /// constructor.
            /// </summary>
            public Type EntityType { get; }

            /// <summary>
            /// Column in the child table that holds the parent's key. It is written straight into
            /// SQL text rather than bound, so it must be a plain column name; the user-delegate
            /// entries carry it too, but their own SQL decides whether it is used.
            /// </summary>
            public string WhereField { get; }

            public object UpdateValue { get; }

            /// <summary>
            /// Builds the command that fetches child rows before recursion for both user-delegate
            /// operations, in place of the default WHERE on WhereField; Delete and Update entries
            /// leave it null and never read it.
            /// </summary>
            public _UserSelectDelegate UserSelectDelegate { get; }

            /// <summary>
            /// Runs the child statement for UserUpdate entries; its return value is the affected
            /// row count that only goes to the debug log.
            /// </summary>
            public _UserUpdateDelegate UserUpdateDelegate { get; }

            /// <summary>
            /// Runs the child statement for the primary-key variant; unlike UserUpdateDelegate it
            /// also receives isSpecifyPrimaryKeyOnly, so it can drop its second filter column.
            /// </summary>
            public UserUpdateBasedOnPrimaryKeyDelegate UserUpdateBasedOnPrimaryKeyDelegate { get; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="entityType">Entityのタイプ</param>
            /// <param name="whereField">条件列名</param>
            public _RelationInfo(Type entityType, string whereField) : this(entityType, whereField, null) {
                // The chained constructor runs first and sets Method to Update with a null
                // UpdateValue; this body then overwrites Method, so a two-argument entry ends up
                // as Delete.
                Method = EMethod.Delete;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="entityType">Entityのタイプ</param>
            /// <param name="whereField">条件列名</param>
            /// <param name="updateValue">更新値</param>
            public _RelationInfo(Type entityType, string whereField, object updateValue) {
                // Reached directly for three-argument entries, and also through chaining from the
                // two-argument constructor, whose body runs afterwards and replaces this Update
                // value with Delete.
                Method = EMethod.Update;
                EntityType = entityType;
                WhereField = whereField;
                UpdateValue = updateValue;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="entityType">Entityのタイプ</param>
            /// <param name="selectDelegate">SELECTデリゲート</param>
            /// <param name="updateDelegate">UPDATEデリゲート</param>
            public _RelationInfo(Type entityType, string whereField, _UserSelectDelegate selectDelegate, _UserUpdateDelegate updateDelegate) {
                // UpdateValue and the primary-key delegate stay null here; _RelationDeleteChild
                // reads only the members that belong to the chosen Method.
                Method = EMethod.UserUpdate;
                EntityType = entityType;
                WhereField = whereField;
                UserSelectDelegate = selectDelegate;
                UserUpdateDelegate = updateDelegate;
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="entityType">Entityのタイプ</param>
            /// <param name="selectDelegate">SELECTデリゲート</param>
            /// <param name="userUpdateBasedOnPrimaryKeyDelegate">UPDATEデリゲート（主キー基準）</param>
            public _RelationInfo(Type entityType, string whereField, _UserSelectDelegate selectDelegate, UserUpdateBasedOnPrimaryKeyDelegate userUpdateBasedOnPrimaryKeyDelegate) {
                // Chosen over the UserUpdate overload by delegate signature: a method group that
                // takes the extra bool converts only to UserUpdateBasedOnPrimaryKeyDelegate, so
                // the four-parameter helpers in the static table land here.
                Method = EMethod.UserUpdateBasedOnPrimaryKeyDelegate;
                EntityType = entityType;
                WhereField = whereField;
                UserSelectDelegate = selectDelegate;
                UserUpdateBasedOnPrimaryKeyDelegate = userUpdateBasedOnPrimaryKeyDelegate;
            }
        }

        /// <summary>
        /// 自テーブルの外部キーを保持しているテーブル一覧
        /// </summary>
        private static IReadOnlyDictionary<Type, List<_RelationInfo>> _relationshipDic;

        private delegate DbCommand _UserSelectDelegate(_RelationInfo relationInfo, DbConnection dbConn, INorveviaDbEntityLight parentEntity);
        /// <summary>
        /// Returns the affected row count, which callers only log.
        /// </summary>
        private delegate int _UserUpdateDelegate(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn);
        /// <summary>
        /// The bool is the isSpecifyPrimaryKeyOnly value of the current recursion level; the
        /// helpers below leave out their second column filter when it is true.
        /// </summary>
        private delegate int UserUpdateBasedOnPrimaryKeyDelegate(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly);

        #region Extenders for manipulating


        /// <summary>
        /// 自テーブルの外部キーを保持しているテーブル一覧を作業配列へ追加します。
        /// </summary>
        /// <param name="list">作業配列</param>
        /// <param name="entityType">Entityのタイプ</param>
        private static void Add(this ICollection<_RelationInfo> list, Type entityType, string whereField) {
            // These Add overloads let the static constructor fill each List<_RelationInfo> with
            // collection-initializer braces. The pair {type, column} reaches this overload and
            // makes a Delete entry; the other overloads are picked by argument count and delegate
            // type.
            list.Add(new _RelationInfo(entityType, whereField));
        }

        /// <summary>
        /// 自テーブルの外部キーを保持しているテーブル一覧を作業配列へ追加します。
        /// </summary>
        /// <param name="list">作業配列</param>
        /// <param name="entityType">Entityのタイプ</param>
        /// <param name="updateValue">更新値</param>
        private static void Add(this ICollection<_RelationInfo> list, Type entityType, string whereField, object updateValue) {
            // Three-argument braces make an Update entry, and updateValue is stored as given for
            // later binding as @NEW_VALUE.
            list.Add(new _RelationInfo(entityType, whereField, updateValue));
        }

        /// <summary>
        /// 自テーブルの外部キーを保持しているテーブル一覧を作業配列へ追加します。
        /// </summary>
        /// <param name="list">作業配列</param>
        /// <param name="entityType">Entityのタイプ</param>
        /// <param name="userSelectDelegate">ユーザーデリゲート</param>
        /// <param name="userUpdateDelegate">ユーザーデリゲート</param>
        private static void Add(this ICollection<_RelationInfo> list, Type entityType, string whereField, _UserSelectDelegate userSelectDelegate, _UserUpdateDelegate userUpdateDelegate) {
            // Four-argument braces whose last method takes three parameters make a UserUpdate
            // entry.
            list.Add(new _RelationInfo(entityType, whereField, userSelectDelegate, userUpdateDelegate));
        }

        /// <summary>
        /// 自テーブルの外部キーを保持しているテーブル一覧を作業配列へ追加します。
        /// </summary>
        /// <param name="list">作業配列</param>
        /// <param name="entityType">Entityのタイプ</param>
        /// <param name="userSelectDelegate">ユーザーデリゲート</param>
        /// <param name="userUpdateBasedOnPrimaryKeyDelegate">ユーザーデリゲート（主キー基準）</param>
        private static void Add(this ICollection<_RelationInfo> list, Type entityType, string whereField, _UserSelectDelegate userSelectDelegate, UserUpdateBasedOnPrimaryKeyDelegate userUpdateBasedOnPrimaryKeyDelegate) {
            // Four-argument braces whose last method also takes the bool flag make an entry of the
            // primary-key variant.
            list.Add(new _RelationInfo(entityType, whereField, userSelectDelegate, userUpdateBasedOnPrimaryKeyDelegate));
        }

        /// <summary>
        /// エンティティに紐づくエンティティを削除します。
        /// </summary>
        /// <param name="entity">エンティティ</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        public static void RelationDelete(this INorveviaDbEntityLight entity, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly = false) {
            // The lookup uses the exact runtime type, so a subclass of a listed type gets no
            // cascade, only its own Delete.
            var baseType = entity.GetType();
            // A type without an entry skips straight to deleting the entity itself.
            if (_relationshipDic.ContainsKey(baseType)) {

                // Entries run in list order, and each one finishes its recursion and statement
                // before the next begins, so later entries see rows that earlier ones already
                // removed. No transaction is opened here: if a step throws, statements already
                // executed stay executed unless the caller wrapped the call in one, and the entity
                // itself is not deleted.
                _relationshipDic[baseType].ForEach(x => _RelationDeleteChild(entity, x, dbConn, isSpecifyPrimaryKeyOnly));
            }
            // Runs last, so the dependents listed for this type are handled before the parent row
            // itself goes.
            entity.Delete(dbConn);
        }

        /// <summary>
        /// エンティティに紐づく子エンティティの削除を行います。
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static void _RelationDeleteChild(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            // The parent's serial value, read by reflection, becomes @KEY_VALUE for the default
            // child select and for the Delete and Update statements. If the entity reports no
            // serial column the value is null, and since an SQL comparison with NULL is never
            // true, those statements then match no rows.
            var _parentEntitySerial = parentEntity.SerialColumnProperty()?.GetValue(parentEntity, null);
            // Recursion happens only when the child type has its own entry in the relation table.
            // The type test keeps an entry that points back at the parent's own type, such as
            // M_ROOM resetting GUARD_MOBILE_ROOM_ID, from re-entering that type's list; only the
            // direct parent is compared, so the table must not form longer type cycles.
            if (_relationshipDic.ContainsKey(relationInfo.EntityType) && parentEntity.GetType() != relationInfo.EntityType) {
                // Instance used only to build the default select for the child table.
                var recurEntity = Activator.CreateInstance(relationInfo.EntityType) as INorveviaDbEntityLight;
                // User-delegate entries supply their own select; Delete and Update entries select
                // child rows whose WhereField equals the parent's serial value.
                using (DbCommand cmd = (relationInfo.Method == _RelationInfo.EMethod.UserUpdate || relationInfo.Method == _RelationInfo.EMethod.UserUpdateBasedOnPrimaryKeyDelegate) ?
                        relationInfo.UserSelectDelegate(relationInfo, dbConn, parentEntity) :
                        recurEntity.SelectPrepareWhere(dbConn, $"{relationInfo.WhereField}=@KEY_VALUE")) {
                    // Whatever the select builder bound is replaced by a single @KEY_VALUE holding
                    // the parent's serial. The user selects in this class put their values into
                    // the SQL text and do not reference it.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(new SQLiteParameter("@KEY_VALUE", _parentEntitySerial));

                    // DIコンテナ化に伴い、Reflectionに置き換え
                    // MethodInfoエラー回避のため、dynamicにキャスト
                    dynamic relationList = NorveviaDbEntityLight.FetchToNewInstances(relationInfo.EntityType, cmd);
                    // A UserUpdate entry forces false for the whole subtree, so helpers reached
                    // through it always filter by both columns and run once per fetched row. Any
                    // other entry passes the caller's flag through unchanged.
                    bool _isSpecifyPrimaryKeyOnly = (relationInfo.Method == _RelationInfo.EMethod.UserUpdate) ? false : isSpecifyPrimaryKeyOnly;
                    // The outer loop is over the child type's relation entries and the inner loop
                    // over the fetched rows, so one relation is applied to every row before the
                    // next relation starts. With no rows fetched nothing recurses, but the child
                    // statement below still runs.
                    foreach (var recurRelationInfo in _relationshipDic[relationInfo.EntityType]) {
                        foreach (var obj in relationList) {
                            // Each grandchild call again recurses before its own statement, so the
                            // cascade reaches the deepest rows first.
                            _RelationDeleteChild(obj, recurRelationInfo, dbConn, _isSpecifyPrimaryKeyOnly);
                            // 主キー基準UPDATEさせる場合は、ループを抜ける
                            if(_isSpecifyPrimaryKeyOnly && recurRelationInfo.Method == _RelationInfo.EMethod.UserUpdateBasedOnPrimaryKeyDelegate) {
                                // With the flag true, the primary-key helpers drop their per-row
                                // second filter, so only the first fetched row is passed for that
                                // entry. Example: three T_MOBILE_CALL rows, all with TERM_ID 5,
                                // fetched under a plain entry with the flag true give one
                                // T_ABSENCE_TRANSFER delete limited to TERM_ID 5 and TRANSFER_KBN
                                // 1 or 2. With the flag false they give three deletes, each also
                                // limited to that row's BOOK_ROOM_ID.
                                break;
                            }
                        }
                    }
                }
            }
            // Affected row count from whichever branch runs; it is used only in the debug log.
            int cnt;
            // Runs after the recursion above, so rows depending on these child rows are already
            // removed or reset.
            switch (relationInfo.Method) {
                case _RelationInfo.EMethod.Delete: {
                    using (var cmd = dbConn.CreateCommand()) {
                        // For example, an M_ROOM parent whose serial is 12 and the entry {T_GUARD,
                        // ROOM_ID} run DELETE FROM T_GUARD WHERE ROOM_ID=@KEY_VALUE with 12 bound.
                        cmd.CommandText = $"DELETE FROM {relationInfo.EntityType.Name} WHERE {relationInfo.WhereField}=@KEY_VALUE";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SQLiteParameter("@KEY_VALUE", _parentEntitySerial));
                        // Zero affected rows is not treated as an error.
                        cnt = cmd.ExecuteNonQuery();
                    }
                    break;
                }
                case _RelationInfo.EMethod.Update: {
                    using (var cmd = dbConn.CreateCommand()) {
                        // Rewrites the reference instead of removing the row. The M_ROOM entry
                        // with "0" sets GUARD_MOBILE_ROOM_ID to "0" in each room whose
                        // GUARD_MOBILE_ROOM_ID equals the deleted room's serial.
                        cmd.CommandText = $"UPDATE {relationInfo.EntityType.Name} SET {relationInfo.WhereField}=@NEW_VALUE WHERE {relationInfo.WhereField}=@KEY_VALUE";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(new SQLiteParameter("@KEY_VALUE", _parentEntitySerial));
                        cmd.Parameters.Add(new SQLiteParameter("@NEW_VALUE", relationInfo.UpdateValue));
                        cnt = cmd.ExecuteNonQuery();
                    }
                    break;
                }
                case _RelationInfo.EMethod.UserUpdate: {
                    // The delegate builds and runs its own SQL; this branch applies neither
                    // WhereField nor @KEY_VALUE.
                    cnt = relationInfo.UserUpdateDelegate(parentEntity, relationInfo, dbConn);
                    break;
                }
                case _RelationInfo.EMethod.UserUpdateBasedOnPrimaryKeyDelegate: {
                    // Passes this level's own parameter, which for a recursive call is the value
                    // the caller already adjusted under the UserUpdate rule.
                    cnt = relationInfo.UserUpdateBasedOnPrimaryKeyDelegate(parentEntity, relationInfo, dbConn, isSpecifyPrimaryKeyOnly);
                    break;
                }
                default:
                    // Reached only if an EMethod member has no branch here.
                    throw new ArgumentOutOfRangeException("relationInfo.Method", relationInfo.Method, "Unknown method");
            }
            // Logs parent type, child type, key column with the parent serial, the operation and
            // the affected row count.
            AppCommon.Logger.Debug($"Parent:[{parentEntity.GetType().Name}], Me:[{relationInfo.EntityType.Name}, Key:[{relationInfo.WhereField}={_parentEntitySerial}]], {relationInfo.Method}RowCnt:[{cnt}]");
        }

        /// <summary>
        /// 子エンティティを参照するSELECT文を作成(内線規制詳細情報TERMテーブル削除)
        /// </summary>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="parentEntity">親エンティティ</param>
        private static DbCommand _RelationDeleteChild_TouLcaSelect(_RelationInfo relationInfo, DbConnection dbConn, INorveviaDbEntityLight parentEntity) {

            // Unsaved instance used only to read M_TERM's column list and table name for the
            // select text.
            var childEntityDummy = new M_TERM();
            var cmd = dbConn.CreateCommand();
            // Selects M_TERM rows whose TERM_ID appears as LCA_ID in an M_LCA row with the
            // parent's TOU_ID, which is written into the text. Every column carries the TERM
            // alias, so the join cannot make names ambiguous.
            cmd.CommandText = new StringBuilder()
                .Append("SELECT")
                .Append($" {string.Join(",", childEntityDummy.ColumnProperties().Select(x => $"TERM.{childEntityDummy.RealColumnName(x)}"))}")
                .Append($" FROM {childEntityDummy.RealTableName()} AS TERM")
                .Append($"  INNER JOIN M_LCA AS LCA")
                .Append($"   ON (LCA.LCA_ID=TERM.TERM_ID)")
                .Append($" WHERE")
                .Append($"  LCA.TOU_ID={((M_TOU)parentEntity).TOU_ID}")
                .ToString();
            // Returned unexecuted; _RelationDeleteChild runs it and disposes it in its using
            // block.
            return cmd;
        }

        /// <summary>
        /// 親エンティティ<see cref="M_TOU"/>に紐付く子エンティティ<see cref="M_TERM"/>の削除を行います(内線規制詳細情報TERMテーブル削除)
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        private static int _RelationDeleteChild_TouLcaDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn) {
            int cnt;
            using (var cmd = dbConn.CreateCommand()) {
                // Removes M_TERM rows with TERM_KBN 17 that have no M_LCA row with the same id;
                // the condition is table-wide and takes nothing from the parent. It relies on
                // order: _RelationDeleteChild first recursed through each selected M_TERM row, and
                // M_TERM's list includes {M_LCA, LCA_ID}, so M_LCA rows keyed by those terms'
                // serials were removed before this NOT IN test runs.
                cmd.CommandText = new StringBuilder()
                    .Append("DELETE FROM M_TERM")
                    .Append($" WHERE")
                    .Append("  TERM_KBN=17")
                    .Append($"  AND TERM_ID NOT IN (")
                    .Append($"   SELECT LCA_ID FROM M_LCA")
                    .Append($"  )")
                    .ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@KEY_VALUE", ((M_TOU)parentEntity).TOU_ID));
                // Returns the number of M_TERM rows removed, which the caller only logs.
                cnt = cmd.ExecuteNonQuery();
            }

            return cnt;
        }

        /// <summary>
        /// 子エンティティを参照するSELECT文を作成(モバイル着信停止装置の関連解除)
        /// </summary>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="parentEntity">親エンティティ</param>
        private static DbCommand _RelationDeleteChild_MobileNothingSelect(_RelationInfo relationInfo, DbConnection dbConn, INorveviaDbEntityLight parentEntity) {

            // Unsaved instance used only for T_MOBILE_CALL's column list and table name.
            var childEntityDummy = new T_MOBILE_CALL();
            var cmd = dbConn.CreateCommand();
            // Fetches, as one UNION, two sets of T_MOBILE_CALL rows. The first set is rows booked
            // to a room with PHONE_USE_KBN 0 that has no TERM_KBN 19 terminal other than the
            // parent. The second is rows whose TERM_ID is the parent's TERM_ID, which is inlined
            // into the text. UNION drops rows that appear identically in both sets, so such a row
            // recurses only once.
            cmd.CommandText = new StringBuilder()
                .Append("SELECT")
                .Append($" {string.Join(",", childEntityDummy.ColumnProperties().Select(x => $"MOBILE.{childEntityDummy.RealColumnName(x)}"))}")
                .Append($" FROM {childEntityDummy.RealTableName()} AS MOBILE")
                .Append($"  INNER JOIN (")
                .Append($"    SELECT")
                .Append($"      ROOM.ROOM_ID")
                .Append($"    FROM")
                .Append($"      M_ROOM ROOM")
                .Append($"    WHERE")
                .Append($"      NOT EXISTS (")
                .Append($"        SELECT")
                .Append($"          1")
                .Append($"        FROM")
                .Append($"          M_TERM TERM")
                .Append($"        WHERE")
                .Append($"          ROOM.ROOM_ID = TERM.ROOM_ID")
                .Append("          AND TERM.TERM_KBN = 19")
                .Append($"          AND TERM.{_RelationDeleteChild_MobileNothingSelect_TERM_ID} <> {((M_TERM)parentEntity).TERM_ID}")
                .Append($"      )")
                .Append($"      AND ROOM.{_RelationDeleteChild_MobileCallDelete_PhoneUseKbn} = 0")
                .Append($"  ) ROOM")
                .Append($" WHERE")
                .Append($"  MOBILE.BOOK_ROOM_ID = ROOM.ROOM_ID")
                .Append($" UNION")
                .Append($" SELECT")
                .Append($" {string.Join(",", childEntityDummy.ColumnProperties().Select(x => $"MOBILE.{childEntityDummy.RealColumnName(x)}"))}")
                .Append($" FROM {childEntityDummy.RealTableName()} AS MOBILE")
                .Append($" WHERE")
                .Append($"   MOBILE.{_RelationDeleteChild_MobileNothingSelect_TERM_ID} = {((M_TERM)parentEntity).TERM_ID}")
                .ToString();
            // Returned unexecuted; _RelationDeleteChild runs it and disposes it.
            return cmd;
        }
        /// <summary> モバイル着信停止装置テーブルの内線番号カラム名 </summary>
        private const string _RelationDeleteChild_MobileNothingSelect_TERM_ID = "TERM_ID";

        /// <summary>
        /// 親エンティティ<see cref="M_TERM"/>に紐付く子エンティティ<see cref="T_MOBILE_CALL"/>の削除を行います(モバイル着信停止装置の関連解除)
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        private static int _RelationDeleteChild_MobileCallDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn) {
            int cnt;
            using (var cmd = dbConn.CreateCommand()) {
                // Deletes only the first set of the matching select: mobile rows booked to a room
                // with PHONE_USE_KBN 0 where, apart from the parent terminal, no TERM_KBN 19
                // terminal remains. Rows keyed by TERM_ID are handled by the plain {T_MOBILE_CALL,
                // TERM_ID} entry, which comes first in M_TERM's list and therefore runs first.
                cmd.CommandText = new StringBuilder()
                    .Append(" DELETE")
                    .Append(" FROM")
                    .Append("   T_MOBILE_CALL ")
                    .Append(" WHERE")
                    .Append("   EXISTS ( ")
                    .Append("     SELECT")
                    .Append("       1")
                    .Append("     FROM")
                    .Append("       M_ROOM ROOM")
                    .Append("     WHERE")
                    .Append("       NOT EXISTS ( ")
                    .Append("         SELECT")
                    .Append("           1 ")
                    .Append("         FROM")
                    .Append("           M_TERM TERM")
                    .Append("         WHERE")
                    .Append($"           ROOM.ROOM_ID = TERM.ROOM_ID ")
                    .Append("           AND TERM.TERM_KBN = 19")
                    .Append($"           AND TERM.{_RelationDeleteChild_MobileCallDelete_TERM_ID} <> @TERM_ID")
                    .Append($"       )")
                    .Append($"      AND ROOM.{_RelationDeleteChild_MobileCallDelete_PhoneUseKbn} = 0")
                    .Append($"      AND BOOK_ROOM_ID = ROOM.ROOM_ID")
                    .Append("   )  ")
                    .ToString();
                cmd.Parameters.Clear();
                // The parent is cast to M_TERM, so this helper works only under an M_TERM entry;
                // here the id is bound as a parameter, whereas the matching select inlines it.
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((M_TERM)parentEntity).TERM_ID));
                cnt = cmd.ExecuteNonQuery();
            }

            return cnt;
        }
        /// <summary> モバイル着信停止装置テーブルの内線番号カラム名 </summary>
        private const string _RelationDeleteChild_MobileCallDelete_TERM_ID = "TERM_ID";
        /// <summary> モバイル着信停止装置テーブルのモバイル利用可カラム名 </summary>
        private const string _RelationDeleteChild_MobileCallDelete_PhoneUseKbn = "PHONE_USE_KBN";
        /// <summary> 転送テーブルの転送区分カラム名 </summary>
        private const string _RelationDeleteChild_MobileTransferDelete_TRANSFER_KBN = "TRANSFER_KBN";

        /// <summary>
        /// 子エンティティを削除（不在転送 TRANSFER_KBN IN (1,2) のレコード削除）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int _RelationDeleteChild_MobileCallAbsenceDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Removes absence transfer rows of the parent mobile row's TERM_ID with
                // TRANSFER_KBN 1 or 2; other transfer kinds of the same terminal are kept.
                var appBuilder = new StringBuilder()
                    .Append("DELETE FROM T_ABSENCE_TRANSFER")
                    .Append(" WHERE")
                    .Append("  TERM_ID=@TERM_ID")
                    .Append($"  AND {_RelationDeleteChild_MobileTransferDelete_TRANSFER_KBN} IN(1,2)");
                // With the flag false, the delete is also limited to the room the mobile row is
                // booked to, so each mobile row removes only its own room's entries. With the flag
                // true, every room's entries for the terminal go at once, which is why
                // _RelationDeleteChild passes only the first row in that case.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.Append("  AND ROOM_ID=@ROOM_ID");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                // The parent must be a T_MOBILE_CALL; TERM_ID and BOOK_ROOM_ID are both bound
                // whether or not the room condition was appended.
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((T_MOBILE_CALL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@ROOM_ID", ((T_MOBILE_CALL)parentEntity).BOOK_ROOM_ID));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 子エンティティを削除（遅延転送 TRANSFER_KBN IN (1,2) のレコード削除）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int _RelationDeleteChild_MobileCallDelayDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Same pattern as the absence helper, applied to T_DELAY_TRANSFER with the same
                // TRANSFER_KBN 1 or 2 restriction.
                var appBuilder = new StringBuilder()
                    .Append("DELETE FROM T_DELAY_TRANSFER")
                    .Append(" WHERE")
                    .Append("  TERM_ID=@TERM_ID")
                    .Append($"  AND {_RelationDeleteChild_MobileTransferDelete_TRANSFER_KBN} IN(1,2)");
                // Same room narrowing as the absence helper, matched on ROOM_ID against the mobile
                // row's BOOK_ROOM_ID.
                if (!isSpecifyPrimaryKeyOnly) { 
                appBuilder.Append("  AND ROOM_ID=@ROOM_ID");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((T_MOBILE_CALL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@ROOM_ID", ((T_MOBILE_CALL)parentEntity).BOOK_ROOM_ID));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 子エンティティを削除（曜日転送 TRANSFER_KBN IN (1,2) のレコード削除）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int _RelationDeleteChild_MobileCallWeeklyDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Same pattern as the absence helper, applied to T_WEEKLY_TRANSFER.
                var appBuilder = new StringBuilder()
                    .Append("DELETE FROM T_WEEKLY_TRANSFER")
                    .Append(" WHERE")
                    .Append("  TERM_ID=@TERM_ID")
                    .Append($"  AND {_RelationDeleteChild_MobileTransferDelete_TRANSFER_KBN} IN(1,2)");
                // Flag false narrows the delete to the mobile row's booked room.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.Append("  AND ROOM_ID=@ROOM_ID");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((T_MOBILE_CALL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@ROOM_ID", ((T_MOBILE_CALL)parentEntity).BOOK_ROOM_ID));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 子エンティティを削除（個別転送 TRANSFER_KBN IN (1,2) のレコード削除）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int _RelationDeleteChild_MobileCallIndividualDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Same pattern as the absence helper, applied to T_INDIVIDUAL_TRANSFER.
                var appBuilder = new StringBuilder()
                    .Append("DELETE FROM T_INDIVIDUAL_TRANSFER")
                    .Append(" WHERE")
                    .Append("  TERM_ID=@TERM_ID")
                    .Append($"  AND {_RelationDeleteChild_MobileTransferDelete_TRANSFER_KBN} IN(1,2)");
                // Flag false narrows the delete to the mobile row's booked room.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.Append("  AND ROOM_ID=@ROOM_ID");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((T_MOBILE_CALL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@ROOM_ID", ((T_MOBILE_CALL)parentEntity).BOOK_ROOM_ID));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 子エンティティを削除（グループ詳細のレコード削除）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int _RelationDeleteChild_MobileCallGroupDelete(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Group detail rows have no TRANSFER_KBN condition; every group entry of the
                // mobile row's TERM_ID qualifies.
                var appBuilder = new StringBuilder()
                    .Append("DELETE FROM T_GROUP_DET")
                    .Append(" WHERE")
                    .Append("  TERM_ID=@TERM_ID");
                // Flag false limits the delete to group entries whose MEMBER_ROOM_ID is the mobile
                // row's BOOK_ROOM_ID.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.Append("  AND MEMBER_ROOM_ID=@MEMBER_ROOM_ID");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((T_MOBILE_CALL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@MEMBER_ROOM_ID", ((T_MOBILE_CALL)parentEntity).BOOK_ROOM_ID));
                return cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// 子エンティティをUPDATE（フルキー呼出のサムネイルNo初期化）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int RelationUpdate_FullkeyCallThumbnailNo(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Keeps the full-key call rows and only sets their THUMBNAIL_NO to 0 for the
                // thumbnail's terminal.
                var appBuilder = new StringBuilder()
                    .AppendLine("UPDATE T_FULLKEY_CALL ")
                    .AppendLine("  SET THUMBNAIL_NO=0 ")
                    .AppendLine("  WHERE TERM_ID=@TERM_ID");
                // With the flag false, only rows pointing at this thumbnail's number are reset.
                // Example: a thumbnail with TERM_ID 3 and THUMBNAIL_NO 2 resets only rows with
                // TERM_ID 3 and THUMBNAIL_NO 2, while the flag true resets every row of TERM_ID 3.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.AppendLine("    AND THUMBNAIL_NO=@THUMBNAIL_NO");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                // The parent is cast to M_THUMBNAIL, so the helper is valid only under the
                // M_THUMBNAIL entry.
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((M_THUMBNAIL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@THUMBNAIL_NO", ((M_THUMBNAIL)parentEntity).THUMBNAIL_NO));
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 子エンティティをUPDATE（クイック選択のサムネイルNo初期化）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int RelationUpdate_QuickSelectionThumbnailNo(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Same reset as the full-key helper, applied to T_QUICK_SELECTION rows of the
                // thumbnail's terminal.
                var appBuilder = new StringBuilder()
                    .AppendLine("UPDATE T_QUICK_SELECTION ")
                    .AppendLine("  SET THUMBNAIL_NO=0 ")
                    .AppendLine("  WHERE TERM_ID=@TERM_ID");
                // Flag false limits the reset to rows holding this thumbnail's number.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.AppendLine("    AND THUMBNAIL_NO=@THUMBNAIL_NO");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((M_THUMBNAIL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@THUMBNAIL_NO", ((M_THUMBNAIL)parentEntity).THUMBNAIL_NO));
                return cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 子エンティティをUPDATE（選択発信規制詳細のサムネイルNo初期化）
        /// </summary>
        /// <param name="parentEntity">親エンティティ</param>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="isSpecifyPrimaryKeyOnly">外部キーが複合キーの場合、true:複合キーで絞込を行う。false:複合キーで絞込を行わない</param>
        private static int RelationUpdate_SgCallRestrictionDetThumbnailNo(INorveviaDbEntityLight parentEntity, _RelationInfo relationInfo, DbConnection dbConn, bool isSpecifyPrimaryKeyOnly) {
            using (var cmd = dbConn.CreateCommand()) {
                // Detail rows have no TERM_ID of their own, so they are reached through the
                // RESTRICTION_ID of the T_SG_CALL_RESTRICTION rows that belong to the thumbnail's
                // terminal.
                var appBuilder = new StringBuilder()
                    .AppendLine("UPDATE T_SG_CALL_RESTRICTION_DET ")
                    .AppendLine("  SET THUMBNAIL_NO=0 ")
                    .AppendLine("  WHERE ")
                    .AppendLine("    RESTRICTION_ID  IN (")
                    .AppendLine("      SELECT RESTRICTION_ID")
                    .AppendLine("      FROM T_SG_CALL_RESTRICTION")
                    .AppendLine("      WHERE TERM_ID=@TERM_ID ) ");
                // AppendLine places this condition after the closing parenthesis of the IN
                // subquery, so it joins the outer WHERE with AND.
                if (!isSpecifyPrimaryKeyOnly) {
                    appBuilder.AppendLine("    AND THUMBNAIL_NO=@THUMBNAIL_NO");
                }
                cmd.CommandText = appBuilder.ToString();
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new SQLiteParameter("@TERM_ID", ((M_THUMBNAIL)parentEntity).TERM_ID));
                cmd.Parameters.Add(new SQLiteParameter("@THUMBNAIL_NO", ((M_THUMBNAIL)parentEntity).THUMBNAIL_NO));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 子エンティティを参照するSELECT文を生成（何もしないSELECT文）
        /// </summary>
        /// <param name="relationInfo">子エンティティの情報</param>
        /// <param name="dbConn">データベース接続</param>
        /// <param name="parentEntity">親エンティティ</param>
        private static DbCommand _RelationDeleteChild_DummySelect(_RelationInfo relationInfo, DbConnection dbConn, INorveviaDbEntityLight parentEntity) {

            var cmd = dbConn.CreateCommand();
            // Produces a command with empty text; it fills the select slot that the four-argument
            // entries in the static table require.
            cmd.CommandText = new StringBuilder()
                .ToString();
            return cmd;
        }

        #endregion Extenders for manipulating

        /// <summary>
        /// Runs once, before first use of the class, so RelationDelete can rely on _relationshipDic
        /// being set. Each inner brace resolves to one of the Add extension overloads above. A
        /// duplicate outer key would make the dictionary initializer throw and fail type
        /// initialization.
        /// </summary>
        static SettingMethodExtensions() {
            // Seven parent types have entries, and order within a list is execution order: under
            // M_TOU the M_ROOM entry runs before the M_TERM entry, and under M_TERM the plain
            // T_MOBILE_CALL entry runs before the one using the mobile helpers. A type may appear
            // in several lists, or several times in one list with different columns, and each
            // entry issues its own statement.
            var work = new Dictionary<Type, List<_RelationInfo>> {
                {
                    typeof(M_TOU), new List<_RelationInfo> {
                        {typeof(M_ROOM), "TOU_ID" },
                        {typeof(M_TERM), "TERM_ID", _RelationDeleteChild_TouLcaSelect, _RelationDeleteChild_TouLcaDelete },
                        {typeof(T_SPEEDDIAL_BTN), "TOU_PAGING_TOU_ID" },
                        {typeof(T_SPEEDDIAL_BTN), "TOU_MESSAGE_PAGING_TOU_ID" },
                        {typeof(T_TOU_PAGING), "TOU_ID" },
                    }
                },
                {
                    typeof(M_ROOM), new List<_RelationInfo>{
                        {typeof(M_TERM), "ROOM_ID" },
                        {typeof(T_FULLKEY_CALL), "ROOM_ID" },
                        {typeof(T_NAME_SEARCH), "ROOM_ID" },
                        {typeof(T_QUICK_SELECTION), "ROOM_ID" },
                        { typeof(T_UNLOCK_TENKEY), "ROOM_ID" },
                        {typeof(T_GUARD), "ROOM_ID" },
                        { typeof(T_SG_CALL_RESTRICTION_DET), "ROOM_ID" },
                        { typeof(T_QR_CODE_UNLOCK_AREA), "ROOM_ID" },
                        { typeof(T_AUTOMATIC_OPEN_CONTACT_OUTPUT), "ROOM_ID" },
                        { typeof(T_LCA_FLOOR), "ROOM_ID" },
                        { typeof(T_LCA_OUT), "ROOM_ID" },
                        { typeof(T_ADDRESS_BOOK), "BOOK_ROOM_ID" },
                        { typeof(T_MOBILE_CALL), "BOOK_ROOM_ID" },
                        { typeof(T_DP_CONTACT), "BOOK_ROOM_ID" },
                        { typeof(T_GROUP_DET), "MEMBER_ROOM_ID" },
                        { typeof(T_CALL_SEND), "CALL_ROOM_ID" },
                        {typeof(M_ROOM), "GUARD_MOBILE_ROOM_ID", /*UPDATE*/ "0" },
                        { typeof(T_SPEEDDIAL_BTN), "CALL_ROOM_ID" },
                        { typeof(T_ABSENCE_TRANSFER), "ROOM_ID" },
                        { typeof(T_DELAY_TRANSFER), "ROOM_ID" },
                        { typeof(T_INDIVIDUAL_TRANSFER), "ROOM_ID" },
                        { typeof(T_WEEKLY_TRANSFER), "ROOM_ID" },
                        { typeof(T_RECEPTION_CALL), "CALL_ROOM_ID" },
                        { typeof(T_RECEPTION_CALL), "RECEPTION_ROOM_ID" },
                        { typeof(T_RECEPTION_MODE_NOTIFICATION), "ROOM_ID" },
                        { typeof(T_CARD), "CARD_ROOM_ID" },
                        { typeof(M_CARD_BASE), "CARD_BASE_ROOM_ID" },
                        { typeof(T_PHONE_NUMBER), "ROOM_ID" },
                        { typeof(T_PHONE_NUMBER_BACKUP), "ROOM_ID" },
                    }
                },
                {
                    typeof(M_TERM), new List<_RelationInfo>{
                        {typeof(M_SG), "TERM_ID" },
                        {typeof(M_WALLPAPER), "TERM_ID" },
                        {typeof(M_THUMBNAIL), "TERM_ID" },
                        {typeof(T_FULLKEY_CALL), "TERM_ID" },
                        {typeof(T_NAME_SEARCH), "TERM_ID" },
                        {typeof(T_QUICK_SELECTION), "TERM_ID" },
                        { typeof(T_UNLOCK_TENKEY), "TERM_ID" },
                        {typeof(T_GUARD), "TERM_ID" },
                        { typeof(T_SG_CALL_RESTRICTION), "TERM_ID" },
                        { typeof(T_QR_CODE_UNLOCK_AREA), "SCAN_TERM_ID" },
                        { typeof(T_AUTOMATIC_OPEN_CONTACT_OUTPUT), "OPEN_TERM_ID" },
                        { typeof(T_LCA_WELCOME), "TERM_ID" },
                        { typeof(T_ADDRESS_BOOK), "TERM_ID" },
                        { typeof(T_ADDRESS_BOOK), "BOOK_TERM_ID" },
                        { typeof(T_MOBILE_CALL), "TERM_ID" },
                        { typeof(T_MOBILE_CALL), "TERM_ID", _RelationDeleteChild_MobileNothingSelect, _RelationDeleteChild_MobileCallDelete },
                        { typeof(T_DP_CONTACT), "TERM_ID" },
                        { typeof(T_DP_CONTACT), "BOOK_TERM_ID" },
                        { typeof(T_GROUP_DET), "TERM_ID" },
                        { typeof(T_CALL_SEND), "TERM_ID" },
                        { typeof(T_SPEEDDIAL_BTN), "TERM_ID" },
                        { typeof(T_TOU_PAGING), "TERM_ID" },
                        { typeof(T_TOU_PAGING), "PAGING_TERM_ID" },
                        { typeof(T_UNLOCK_BATCH), "TERM_ID" },
                        { typeof(M_LCA), "LCA_ID" },
                        { typeof(T_LCA_WELCOME), "LCA_ID" },
                        { typeof(T_LCA_OUT), "LCA_ID" },
                        { typeof(T_LCA_FLOOR), "LCA_ID" },
                        { typeof(M_GWA), "GWA_ID" },
                        { typeof(M_GWA_SIM), "GWA_ID" },
                        { typeof(T_ABSENCE_TRANSFER), "TERM_ID" },
                        { typeof(T_DELAY_TRANSFER), "TERM_ID" },
                        { typeof(T_INDIVIDUAL_TRANSFER), "TERM_ID" },
                        { typeof(T_WEEKLY_TRANSFER), "TERM_ID" },
                        { typeof(T_RECEPTION_CALL), "TERM_ID" },
                        { typeof(T_RECEPTION_MODE_NOTIFICATION), "NOTIFICATION_TERM_ID" },
                        { typeof(M_MA), "MA_ID" },
                        { typeof(T_CARD), "TERM_ID" },
                        { typeof(T_UNLOCK_CARD), "TERM_ID" },
                    }
                },
                {
                    typeof(T_MOBILE_CALL), new List<_RelationInfo>{
                        {typeof(T_ABSENCE_TRANSFER), "TERM_ID", _RelationDeleteChild_DummySelect, _RelationDeleteChild_MobileCallAbsenceDelete }
                        ,{ typeof(T_DELAY_TRANSFER), "TERM_ID", _RelationDeleteChild_DummySelect, _RelationDeleteChild_MobileCallDelayDelete }
                        ,{ typeof(T_WEEKLY_TRANSFER), "TERM_ID", _RelationDeleteChild_DummySelect, _RelationDeleteChild_MobileCallWeeklyDelete }
                        ,{ typeof(T_INDIVIDUAL_TRANSFER), "TERM_ID", _RelationDeleteChild_DummySelect, _RelationDeleteChild_MobileCallIndividualDelete }
                        ,{ typeof(T_GROUP_DET), "TERM_ID", _RelationDeleteChild_DummySelect, _RelationDeleteChild_MobileCallGroupDelete }
                    }
                },
                {
                    typeof(T_SG_CALL_RESTRICTION), new List<_RelationInfo>{
                        {typeof(T_SG_CALL_RESTRICTION_DET), "RESTRICTION_ID" },
                    }
                },
                {
                    typeof(T_UNLOCK_CARD), new List<_RelationInfo>{
                        { typeof(T_WEEKLY_SET_TIME_UNLOCK_CARD), "UNLOCK_CARD_SCHED_ID" },
                        { typeof(T_INDIVIDUAL_UNLOCK_CARD), "UNLOCK_CARD_SCHED_ID" }
                    }
                },
                {
                    typeof(M_THUMBNAIL), new List<_RelationInfo>{
                        { typeof(T_FULLKEY_CALL), "THUMBNAIL_ID", _RelationDeleteChild_DummySelect, RelationUpdate_FullkeyCallThumbnailNo },
                        { typeof(T_QUICK_SELECTION), "THUMBNAIL_ID", _RelationDeleteChild_DummySelect, RelationUpdate_QuickSelectionThumbnailNo },
                        { typeof(T_SG_CALL_RESTRICTION_DET), "THUMBNAIL_ID", _RelationDeleteChild_DummySelect, RelationUpdate_SgCallRestrictionDetThumbnailNo },
                    }
                }
            };
            
            // Exposed only as IReadOnlyDictionary, so the rest of the class reads it and iterates
            // its lists without adding entries.
            _relationshipDic = work;
        }
    }
}
