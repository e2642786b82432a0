/*
 * Calls a handler for each queued (sender, data) pair in arrival order on a single
 * BackgroundWorker, so handler calls never overlap. RaiseAsync enqueues the pair and asks
 * _StartWorker for a worker. The worker drains the queue and exits, and its completion clears _bg
 * and checks the queue again. The lock on _queue guards the items, and _bgLock guards whether a
 * worker exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DravoDex.Net.System.Threading
{
    /// <summary>
    /// イベントをバックグラウンドで順番に実行するクラス
    /// </summary>
    public class SequentialEventAsyncRaiser<S, D>
    {
        #region (Private members)

        private BackgroundWorker _bg;
        private object _bgLock = new object();
        private Action<S, D> _handler;
        private Queue<_QueueItem> _queue = new Queue<_QueueItem>();

        private class _QueueItem
        {
            public S sender { get; set; }
            public D data { get; set; }

            public _QueueItem(S sender, D data)
            {
                this.sender = sender;
                this.data = data;
            }
        }
        #endregion

        public SequentialEventAsyncRaiser(Action<S, D> handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// 非同期でイベントを実行します（ワーカー未起動ならスレッド作成）
        /// </summary>
        /// <param name="sender">イベント実行を呼び出したオブジェクト</param>
        /// <param name="data">イベントの引数</param>
        public void RaiseAsync(S sender, D data)
        {
            lock (_queue)
            {
                _queue.Enqueue(new _QueueItem(sender, data));
            }

            // If a worker already exists, this returns at once, and the item is picked up by that
            // worker's loop or by the restart in _bg_RunWorkerCompleted.
            _StartWorker();
        }

        /// <summary>
        /// バックグラウンドワーカーを開始する
        /// </summary>
        private void _StartWorker()
        {
            // 処理が空なら何もしない
            lock (_queue)
            {
                if (_queue.Count == 0)
                    return;
            }

            // ワーカー起動判定
            lock (_bgLock)
            {
                // ワーカー起動中なら何もしない
                if (_bg != null)
                    return;

                // ワーカー生成
                _bg = new BackgroundWorker();
                _bg.DoWork += _bg_DoWork;
                _bg.RunWorkerCompleted += _bg_RunWorkerCompleted;
                // Created and started under _bgLock, so at most one worker exists at a time.
                _bg.RunWorkerAsync();
            }
        }

        /// <summary>
        /// ワーカー内部処理
        /// </summary>
        private void _bg_DoWork(object sender, DoWorkEventArgs e)
        {
            for (; ; )
            {
                _QueueItem qItem;

                // キューから取り出す
                lock (_queue)
                {
                    // キューが空なら完了
                    if (_queue.Count == 0)
                        break;

                    // Dequeued under the lock but handled outside it, so RaiseAsync can keep
                    // enqueuing while the handler runs.
                    qItem = _queue.Dequeue();
                }

                // キューが存在するなら、イベント実行
                _handler(qItem.sender, qItem.data);
            }
        }

        /// <summary>
        /// ワーカー完了処理
        /// </summary>
        private void _bg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock (_bgLock)
            {
                _bg = null;
            }

            // The worker may have found the queue empty just before a RaiseAsync whose
            // _StartWorker still saw _bg set; checking again here starts a new worker for such
            // items. A handler exception ends DoWork and arrives here in e, which is not
            // inspected, and the rest of the queue continues on the new worker.
            _StartWorker();
        }
    }
}
