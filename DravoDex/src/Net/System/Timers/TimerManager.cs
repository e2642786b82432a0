/*
 * Keeps System.Timers.Timer instances keyed by a caller id, so they can be stopped, restarted,
 * retimed and disposed by id. Each CreateAndAdd builds a stopped timer and records it in a
 * _TimerItem. The OnElapsedEventHandler overload routes Elapsed through _timer_OnElapsed, which
 * finds the item by timer reference and passes its id to the handler. The set holds _TimerItem
 * objects compared by reference, so adding the same id twice keeps both, and id lookups take
 * whichever match the set enumerates first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using DravoDex.Net.Application;
using DravoDex.Net.Models;

namespace DravoDex.Net.System.Timers
{
    /// <summary>
    /// タイマー（System.Timers.Timer）を管理するクラス
    /// </summary>
    public class TimerManager<T> : DisposableModel
    {
        #region メンバ変数

        /// <summary>ログ用プレフィックス</summary>
        private const string _LOG_PREFIX = "TimerMnager: ";
        /// <summary>タイマー一覧</summary>
        private HashSet<_TimerItem> _timerList = new HashSet<_TimerItem>();

        #endregion

        #region デリゲート

        /// <summary>
        /// イベントハンドラデリゲート
        /// </summary>
        public delegate void OnElapsedEventHandler(object sender, ElapsedEventArgs e, T id);

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TimerManager()
        {
        }

        /// <summary>
        /// 管理リソース開放
        /// </summary>
        protected override void _DisposeManagedResources()
        {
            // Every timer is stopped before DeleteAll disposes them and empties the set.
            StopAll();
            DeleteAll();
        }

        /// <summary>
        /// 非管理リソース開放
        /// </summary>
        protected override void _DisposeUnmanagedResources()
        {
            // なし。
        }

        #endregion

        #region メソッド

        /// <summary>
        /// タイマー作成、リストへの登録
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="intervalMsec">実行間隔</param>
        /// <param name="handler">動作ハンドラ</param>
        /// <param name="autoRestart">定期実行</param>
        /// <returns>追加したタイマー</returns>
        public Timer CreateAndAdd(T id, double intervalMsec, ElapsedEventHandler handler, bool autoRestart = false)
        {
            // 作成
            var timer = new Timer();
            // The handler is attached directly, so it gets no id, the stored item has no Handler,
            // and _timer_OnElapsed is not involved.
            timer.Elapsed += handler;
            timer.AutoReset = autoRestart;
            timer.Interval = intervalMsec;
            // Timers are returned stopped; nothing fires until the caller starts the returned
            // timer or calls Restart with its id.
            timer.Stop();

            // 登録
            _timerList.Add(new _TimerItem(id, timer, null));

            // 値を返す
            return timer;
        }

        /// <summary>
        /// タイマー作成、リストへの登録（OnElapsedEventHandler型）
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="intervalMsec">実行間隔</param>
        /// <param name="handler">動作ハンドラ</param>
        /// <param name="autoRestart">定期実行</param>
        /// <returns>追加したタイマー</returns>
        public Timer CreateAndAdd(T id, double intervalMsec, OnElapsedEventHandler handler, bool autoRestart = false)
        {
            // 作成
            var timer = new Timer();
            // Every timer from this overload shares the same Elapsed method, which maps the sender
            // back to its stored id and handler.
            timer.Elapsed += this._timer_OnElapsed;
            timer.AutoReset = autoRestart;
            timer.Interval = intervalMsec;
            timer.Stop();

            // 登録
            _timerList.Add(new _TimerItem(id, timer, handler));

            // 値を返す
            return timer;
        }

        /// <summary>
        /// タイマー内部動作：元動作を呼び出す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _timer_OnElapsed(object sender, ElapsedEventArgs e)
        {
            // 中身取得
            var timer = _timerList.FirstOrDefault(x => x.Timer == (Timer)sender);
            // Elapsed runs on a thread-pool thread and can still arrive after Delete or DeleteAll
            // has removed the item; in that case it is only traced.
            if (timer == null)
            {
                AppCommon.Logger.Trace("Timer was deleted.");
                return;
            }

            // ハンドラ実行
            if (timer.Handler != null)
            {
                timer.Handler(sender, e, timer.Id);
            }
        }

        /// <summary>
        /// タイマーを削除
        /// </summary>
        /// <param name="id">ID</param>
        public void Delete(T id)
        {
            // 検索
            var timer = _timerList.FirstOrDefault(x => x.Id.Equals(id));
            // Unknown ids are ignored here, unlike Restart and IntervalSet, which throw
            // InvalidOperationException from First. Lookups call Equals on each stored id, so
            // stored ids must be non-null, and only the first matching item is removed.
            if (timer == null)
                return;

            // 破棄
            _TimerDispose(timer.Timer);

            // 削除
            _timerList.Remove(timer);
        }

        /// <summary>
        /// 全タイマーを削除
        /// </summary>
        public void DeleteAll()
        {
            // 破棄
            foreach (var timer in _timerList)
            {
                // Timers are disposed while enumerating, but the set is cleared only after the
                // loop, because changing a HashSet during enumeration throws.
                _TimerDispose(timer.Timer);
            }

            // リスト破棄
            _timerList.Clear();
        }

        /// <summary>
        /// タイマー破棄
        /// </summary>
        /// <param name="timer"></param>
        private void _TimerDispose(Timer timer)
        {
            timer.Stop();
            timer.Close();
            timer.Dispose();
        }

        #region Start,Stop系

        /// <summary>
        /// 指定IDのタイマーを停止
        /// </summary>
        public void Stop(T id)
        {
            // 検索
            var timer = _timerList.FirstOrDefault(x => x.Id.Equals(id));
            // A missing id or an already stopped timer is left alone.
            if (timer == null || !timer.Timer.Enabled)
                return;

            // 停止
            timer.Timer.Stop();
        }

        /// <summary>
        /// 全てのタイマーを停止
        /// </summary>
        public void StopAll()
        {
            // 全て停止
            foreach (var timer in _timerList)
            {
                timer.Timer.Stop();
            }
        }

        /// <summary>
        /// タイマーを再始動する
        /// </summary>
        /// <param name="id">ID</param>
        public void Restart(T id)
        {
            // Stop followed by Start resets the countdown, so the next Elapsed comes a full
            // interval after this call.
            _timerList.First(x => x.Id.Equals(id)).Timer.Restart();
        }

        /// <summary>
        /// インターバルを指定する
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="interval"></param>
        public void IntervalSet(T id, double interval)
        {
            // If the timer is enabled, its countdown restarts with the new value; a value of zero
            // or less throws ArgumentException.
            _timerList.First(x => x.Id.Equals(id)).Timer.Interval = interval;
        }

        #endregion

        #endregion

        #region 内部クラス

        /// <summary>
        /// リストアイテムクラス
        /// </summary>
        private class _TimerItem
        {
            /// <summary>
            /// タイマーID
            /// </summary>
            public T Id { get; private set; }
            /// <summary>
            /// タイマー実行者
            /// </summary>
            public Timer Timer { get; private set; }
            /// <summary>
            /// タイマー動作ハンドラ
            /// </summary>
            public OnElapsedEventHandler Handler { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public _TimerItem(T id, Timer timer, OnElapsedEventHandler handler)
            {
                Id = id;
                Timer = timer;
                Handler = handler;
            }
        }

        #endregion
    }


    #region ExtensionMethod

    /// <summary>
    /// タイマー用拡張メソッド
    /// </summary>
    public static class TimerExtensions
    {
        /// <summary>
        /// タイマーの再始動
        /// </summary>
        /// <param name="timer"></param>
        public static void Restart(this Timer timer)
        {
            // Works on any Timer, enabled or not, and always leaves it enabled.
            timer.Stop();
            timer.Start();
        }
    }

    #endregion
}
