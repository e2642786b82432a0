/*
 * Holds the on-screen state for several schedule settings: weekday flags per feature, plus start
 * and end integers for weekly and individual schedules. Each weekly flag dictionary is keyed 0 to
 * 6, Sunday first, and every key starts true. Every start value starts at 1 and every end value at
 * 3. The field initializers and AllInitialize give the same defaults, so a new instance and a
 * reset one hold identical state. The properties do no validation, and dictionaries are handed out
 * and stored by reference.
 */
using System.Collections.Generic;
namespace SupportTool.ConfigFiles
{
    public class ScheduleDispData
    {
        #region プロパティ
        /// <summary>
        /// 外線応答の週間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> OutputWeekly
        {
            get { return m_OutputWeekly; }
            // Stores the given reference as it is, null included, without copying. Later edits the
            // caller makes to that dictionary show up here.
            set { m_OutputWeekly = value; }
        }
        /// <summary>
        /// Each instance gets its own dictionary from this initializer. The getter returns this
        /// same object, so a caller that edits the returned dictionary changes this instance's
        /// state directly.
        /// </summary>
        private Dictionary<int, bool> m_OutputWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間の外線応答の使用スケジュール開始
        /// </summary>
        public int OutputWeeklyStart
        {
            get { return m_OutputWeeklyStart; }
            set { m_OutputWeeklyStart = value; }
        }
        /// <summary>
        /// Accepts any int. Nothing here checks it against OutputWeeklyEnd, whose default 3 pairs
        /// with this default 1.
        /// </summary>
        private int m_OutputWeeklyStart = 1;

        /// <summary>
        /// 週間の外線応答の使用スケジュール終了
        /// </summary>
        public int OutputWeeklyEnd
        {
            get { return m_OutputWeeklyEnd; }
            set { m_OutputWeeklyEnd = value; }
        }
        private int m_OutputWeeklyEnd = 3;



        /// <summary>
        /// 個別外線応答の個別スケジュール開始
        /// </summary>
        public int OutputIndiStart
        {
            get { return m_OutputIndiStart; }
            set { m_OutputIndiStart = value; }
        }
        /// <summary>
        /// The individual pair defaults to 1 and 3 like the weekly pair and is stored separately
        /// from it.
        /// </summary>
        private int m_OutputIndiStart = 1;

        /// <summary>
        /// 個別外線応答の個別スケジュール終了
        /// </summary>
        public int OutputIndiEnd
        {
            get { return m_OutputIndiEnd; }
            set { m_OutputIndiEnd = value; }
        }
        private int m_OutputIndiEnd = 3;

        /// <summary>
        /// 通話送出の週間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> CallSendWeekly
        {
            get { return m_CallSendWeekly; }
            set { m_CallSendWeekly = value; }
        }
        /// <summary>
        /// Same seven-key, all-true default as OutputWeekly, but a separate dictionary, so changing
        /// one feature's days leaves the others alone.
        /// </summary>
        private Dictionary<int, bool> m_CallSendWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間の通話送出の使用スケジュール開始
        /// </summary>
        public int CallSendWeeklyStart
        {
            get { return m_CallSendWeeklyStart; }
            set { m_CallSendWeeklyStart = value; }
        }
        private int m_CallSendWeeklyStart = 1;

        /// <summary>
        /// 週間の通話送出の使用スケジュール終了
        /// </summary>
        public int CallSendWeeklyEnd
        {
            get { return m_CallSendWeeklyEnd; }
            set { m_CallSendWeeklyEnd = value; }
        }
        private int m_CallSendWeeklyEnd = 3;

        /// <summary>
        /// 個別通話送出の個別スケジュール開始
        /// </summary>
        public int CallSendIndiStart
        {
            get { return m_CallSendIndiStart; }
            set { m_CallSendIndiStart = value; }
        }
        private int m_CallSendIndiStart = 1;

        /// <summary>
        /// 個別通話送出の個別スケジュール終了
        /// </summary>
        public int CallSendIndiEnd
        {
            get { return m_CallSendIndiEnd; }
            set { m_CallSendIndiEnd = value; }
        }
        private int m_CallSendIndiEnd = 3;

        /// <summary>
        /// 録音の週間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> RecWeekly
        {
            get { return m_RecWeekly; }
            set { m_RecWeekly = value; }
        }
        /// <summary>
        /// Recording has a weekly day set and a weekly start and end, but no individual start and
        /// end in this class.
        /// </summary>
        private Dictionary<int, bool> m_RecWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間の録音スケジュール開始
        /// </summary>
        public int RecWeeklyStart
        {
            get { return m_RecWeeklyStart; }
            set { m_RecWeeklyStart = value; }
        }
        private int m_RecWeeklyStart = 1;

        /// <summary>
        /// 週間の録音スケジュール終了
        /// </summary>
        public int RecWeeklyEnd
        {
            get { return m_RecWeeklyEnd; }
            set { m_RecWeeklyEnd = value; }
        }
        private int m_RecWeeklyEnd = 3;

        /// <summary>
        /// チャイムの週間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> ChimeWeekly
        {
            get { return m_ChimeWeekly; }
            set { m_ChimeWeekly = value; }
        }
        /// <summary>
        /// The chime day set and its start and end values follow the same defaults as every other
        /// weekly group.
        /// </summary>
        private Dictionary<int, bool> m_ChimeWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間のBELL,CHIMEスケジュール開始
        /// </summary>
        public int ChimeWeeklyStart
        {
            get { return m_ChimeWeeklyStart; }
            set { m_ChimeWeeklyStart = value; }
        }
        private int m_ChimeWeeklyStart = 1;

        /// <summary>
        /// 週間のBELL,CHIMEスケジュール終了
        /// </summary>
        public int ChimeWeeklyEnd
        {
            get { return m_ChimeWeeklyEnd; }
            set { m_ChimeWeeklyEnd = value; }
        }
        private int m_ChimeWeeklyEnd = 3;

        /// <summary>
        /// 個別期間の個別開始スケジュール
        /// </summary>
        public int ChimeIndiStart
        {
            get { return m_ChimeIndiStart; }
            set { m_ChimeIndiStart = value; }
        }
        /// <summary>
        /// Individual chime start and end default to 1 and 3, and AllInitialize restores exactly
        /// these values.
        /// </summary>
        private int m_ChimeIndiStart = 1;

        /// <summary>
        /// 個別期間の個別終了スケジュール
        /// </summary>
        public int ChimeIndiEnd
        {
            get { return m_ChimeIndiEnd; }
            set { m_ChimeIndiEnd = value; }
        }
        private int m_ChimeIndiEnd = 3;

        /// <summary>
        /// 転送の週間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> TransWeekly
        {
            get { return m_TransWeekly; }
            set { m_TransWeekly = value; }
        }
        private Dictionary<int, bool> m_TransWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間の転送スケジュール開始
        /// </summary>
        public int TransWeeklyStart
        {
            get { return m_TransWeeklyStart; }
            set { m_TransWeeklyStart = value; }
        }
        private int m_TransWeeklyStart = 1;

        /// <summary>
        /// 週間の転送スケジュール終了
        /// </summary>
        public int TransWeeklyEnd
        {
            get { return m_TransWeeklyEnd; }
            set { m_TransWeeklyEnd = value; }
        }
        private int m_TransWeeklyEnd = 3;

        /// <summary>
        /// 個別期間の個別開始スケジュール
        /// </summary>
        public int TransIndiStart
        {
            get { return m_TransIndiStart; }
            set { m_TransIndiStart = value; }
        }
        private int m_TransIndiStart = 1;

        /// <summary>
        /// 個別期間の個別終了スケジュール
        /// </summary>
        public int TransIndiEnd
        {
            get { return m_TransIndiEnd; }
            set { m_TransIndiEnd = value; }
        }
        private int m_TransIndiEnd = 3;

        /// <summary>
        /// 通話制限使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> CallRestrictionWeekly
        {
            get { return m_CallRestrictionWeekly; }
            set { m_CallRestrictionWeekly = value; }
        }
        /// <summary>
        /// Call restriction, like recording, has only a weekly day set, start and end here; it has
        /// no individual pair.
        /// </summary>
        private Dictionary<int, bool> m_CallRestrictionWeekly = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間通話制限スケジュール開始
        /// </summary>
        public int CallRestrictionWeeklyStart
        {
            get { return m_CallRestrictionWeeklyStart; }
            set { m_CallRestrictionWeeklyStart = value; }
        }
        private int m_CallRestrictionWeeklyStart = 1;

        /// <summary>
        /// 週間通話制限スケジュール終了
        /// </summary>
        public int CallRestrictionWeeklyEnd
        {
            get { return m_CallRestrictionWeeklyEnd; }
            set { m_CallRestrictionWeeklyEnd = value; }
        }
        private int m_CallRestrictionWeeklyEnd = 3;

        /// <summary>
        /// カードアンロック周間スケジュール使用日
        /// 0:日 1:月 2:火 3:水 4:木 5:金 6:土
        /// </summary>
        public Dictionary<int, bool> CardUnlockWeekly { get; set; } = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };

        /// <summary>
        /// 週間カードアンロックスケジュール 使用開始日
        /// </summary>
        public int CardUnlockWeeklyStart { get; set; } = 1;

        /// <summary>
        /// 週間カードアンロックスケジュール 使用終了日
        /// </summary>
        public int CardUnlockWeeklyEnd { get; set; } = 3;

        /// <summary>
        /// カードアンロック個別スケジュール開始
        /// </summary>
        public int CardUnlockIndiStart { get; set; } = 1;

        /// <summary>
        /// カードアンロック個別スケジュール終了
        /// </summary>
        public int CardUnlockIndiEnd { get; set; } = 3;
        #endregion

        #region オペレーション
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void AllInitialize()
        {
            // Built once and used only as a template. Each property below gets new
            // Dictionary(workDispData), a separate copy, so the seven day sets never share an
            // instance and an edit to one does not reach another.
            var workDispData = new Dictionary<int, bool> { { 0, true }, { 1, true }, { 2, true }, { 3, true }, { 4, true }, { 5, true }, { 6, true } };
            // Replaces the dictionary instead of clearing it. A reference a caller obtained
            // earlier from OutputWeekly keeps its old contents and is no longer this instance's
            // state.
            OutputWeekly = new Dictionary<int, bool>(workDispData);
            // Start and end values go back to 1 and 3, the same numbers as the field initializers.
            OutputWeeklyStart = 1;
            OutputWeeklyEnd = 3;
            OutputIndiStart = 1;
            OutputIndiEnd = 3;
            CallSendWeekly = new Dictionary<int, bool>(workDispData);
            CallSendWeeklyStart = 1;
            CallSendWeeklyEnd = 3;
            CallSendIndiStart = 1;
            CallSendIndiEnd = 3;
            RecWeekly = new Dictionary<int, bool>(workDispData);
            RecWeeklyStart = 1;
            RecWeeklyEnd = 3;
            ChimeWeekly = new Dictionary<int, bool>(workDispData);
            ChimeWeeklyStart = 1;
            ChimeWeeklyEnd = 3;
            ChimeIndiStart = 1;
            ChimeIndiEnd = 3;
            TransWeekly = new Dictionary<int, bool>(workDispData);
            TransWeeklyStart = 1;
            TransWeeklyEnd = 3;
            TransIndiStart = 1;
            TransIndiEnd = 3;
            CallRestrictionWeekly = new Dictionary<int, bool>(workDispData);
            CallRestrictionWeeklyStart = 1;
            CallRestrictionWeeklyEnd = 3;
            // Card unlock uses auto-properties instead of backing fields but is reset the same
            // way, with its own copy of the seven-day template.
            CardUnlockWeekly = new Dictionary<int, bool>(workDispData);
            CardUnlockWeeklyStart = 1;
            CardUnlockWeeklyEnd = 3;
            CardUnlockIndiStart = 1;
            // After this call every property of the class holds its default, including all five
            // individual start and end pairs.
            CardUnlockIndiEnd = 3;
        }
        #endregion
    }
}
