/*
 * Runs a caller callback over and over on background threads until it reports completion or Stop
 * is called, waiting the given interval between the end of one pass and the start of the next. Run
 * starts the first pass at once on the thread pool, and each unfinished pass restarts a one-shot
 * timer whose Elapsed runs the next pass. _Stop clears IsRunning and tells the stop handler
 * whether the end came from Stop or from the callback. Stop and a running pass use _stopRequest
 * and IsTaskRunning to settle which of them calls _Stop.
 */
using System;
using System.Threading.Tasks;
using System.Timers;

namespace DravoDex.Net.System.Threading
{
    /// <summary>
    /// 定期的に非同期タスクを開始するクラス
    /// </summary>
    public class RepeatAsyncTask
    {
        #region プロパティ

        /// <summary>
        /// 実行中かどうか（完全な監視ではない。が、Timerの状態とどうようなので、併用してどうぞ）
        /// </summary>
        public bool IsRunning { get; private set; }
        /// <summary>
        /// タスクが実行中かどうか
        /// </summary>
        public bool IsTaskRunning { get; private set; }

        #endregion

        #region メンバ変数

        /// <summary>停止リクエストフラグ</summary>
        private bool _stopRequest;
        /// <summary>マイタスク</summary>
        private OnRunAsyncTask _asyncTask;
        /// <summary>停止ハンドラ</summary>
        private OnStopHandler _stopHandler;
        /// <summary>次回実行用タイマー</summary>
        private Timer _timer = new Timer();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RepeatAsyncTask()
        {
            this.IsRunning = false;
            this.IsTaskRunning = false;
            this._stopRequest = false;
            this._asyncTask = null;
            // One-shot timer: it fires once per Start, so the interval is measured from the end of
            // each pass, and a new pass is scheduled only when the previous one finishes.
            this._timer.AutoReset = false;
            this._timer.Elapsed += (sender, e) => this._TaskRun();
            this._timer.Stop();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 定期実行クラスを起動
        /// </summary>
        /// <param name="asyncTask">タスクハンドラ</param>
        public void Run(OnRunAsyncTask asyncTask, double runIntervalMsec, OnStopHandler stopHandler)
        {
            // IsRunning stays true until _Stop, so a second Run before the stop handler has fired
            // throws. runIntervalMsec goes to Timer.Interval, which accepts only positive values.
            if (this.IsRunning)
                throw new InvalidOperationException("Already running");

            this.IsRunning = true;
            this.IsTaskRunning = false;
            this._stopRequest = false;
            this._asyncTask = asyncTask;
            this._stopHandler = stopHandler;
            this._timer.Interval = runIntervalMsec;
            this._timer.Stop();

            // 実行開始
            Task.Factory.StartNew(this._TaskRun);
        }

        /// <summary>
        /// 実行
        /// </summary>
        private void _TaskRun()
        {
            // 停止リクエストで停止（完了扱い）
            if (_stopRequest)
            {
                _Stop(stopByUser: true);
                return;
            }

            bool runCompleted = false;

            // 非同期処理
            try
            {
                this.IsTaskRunning = true;
                // Exceptions from the callback are swallowed and count as not finished, so a
                // throwing callback keeps being rescheduled; only true ends the cycle.
                runCompleted = this._asyncTask(this);
            }
            catch { }
            finally
            {
                this.IsTaskRunning = false;
            }

            // 処理が完了ならこの時点で完了通知
            if (runCompleted)
            {
                this._Stop(false); // 処理[完了]
                return;
            }

            // 停止リクエストで停止（完了扱い）
            if (_stopRequest)
            {
                // Stop was called while the callback ran and left _Stop to this pass, so it runs
                // here once the callback has returned.
                _Stop(stopByUser: true);
                return;
            }

            // 次の処理を設定
            this._timer.Start();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // TaskRun から確実に抜けてから終了を呼ぶ為に、先ずはフラグを立てタイマーを切る
            bool wasTimerEnabled = this._timer.Enabled;

            // The flag is set before the timer stops, so a pass the timer has already fired sees
            // it at its first check and ends itself.
            this._stopRequest = true;
            this._timer.Stop();

            // タスク実行中でなかったか、タスク実行中でありかつタイマーが有効だったら
            // ユーザーからの停止リクエストで停止
            if (!this.IsTaskRunning | wasTimerEnabled)
            {
                // Reached when no pass is running or one was waiting on the timer; a pass that is
                // mid-callback calls _Stop itself after it returns. With nothing running, even
                // before any Run, this still calls _Stop, and the handler is invoked if one was
                // set.
                _Stop(stopByUser: true);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        private void _Stop(bool stopByUser)
        {
            this.IsRunning = false;

            if (_stopHandler != null)
            {
                try
                {
                    // The handler runs on whichever thread reached _Stop; its exceptions are
                    // printed to the console and swallowed.
                    _stopHandler(this, stopByUser);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        #endregion

        #region デリゲート

        /// <summary>
        /// 実行メソッド
        /// </summary>
        /// <returns>trueで終了</returns>
        public delegate bool OnRunAsyncTask(object sender);

        /// <summary>
        /// 停止ハンドラ
        /// </summary>
        public delegate void OnStopHandler(object sender, bool stopByUser);

        #endregion
    }
}
