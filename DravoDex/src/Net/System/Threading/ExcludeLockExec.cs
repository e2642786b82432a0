/*
 * A non-blocking, named ownership flag that one Thread holds at a time. LockGet claims it and
 * returns false at once when it is already held, and LockRelease frees it only for the same Thread
 * object. _lockObject guards _isLocked and _lockThread together, and every outcome is written to
 * the console with the Name. Nothing waits, so a caller that gets false has to retry or give up on
 * its own.
 */
using System;
using System.Threading;

namespace DravoDex.Net.System.Threading
{
    /// <summary>
    /// 相互排他ロック実行
    /// </summary>
    public class ExcludeLockExec
    {
        private bool _isLocked = false;
        private Thread _lockThread;

        public string Name { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExcludeLockExec(string name)
        {
            Name = name;
        }

        /// <summary>ロック用オブジェクト</summary>
        private object _lockObject = new object();

        /// <summary>
        /// ロック開始
        /// </summary>
        public bool LockGet(Thread thread)
        {
            lock (this._lockObject)
            {
                // Threads are not compared here, so the owner calling again also gets false: the
                // lock is not reentrant.
                if (_isLocked)
                {
                    _Logger("Locked by other(Thread:[{0}:{1}])", _lockThread.ManagedThreadId, _lockThread.Name);
                    return false;
                }
                else
                {
                    // thread is dereferenced here before any state changes, so a null thread
                    // throws and leaves the lock free.
                    _Logger("Locked(Thread:[{0}:{1}])", thread.ManagedThreadId, thread.Name);
                    _isLocked = true;
                    _lockThread = thread;
                    return _isLocked;
                }
            }
        }

        /// <summary>
        /// ロック解放
        /// </summary>
        public bool LockRelease(Thread thread)
        {
            lock (this._lockObject)
            {
                if (!_isLocked)
                {
                    return false;
                }

                // Thread does not override Equals, so this compares references with the Thread
                // object given to LockGet; a release attempt by any other thread leaves the lock
                // held.
                if (!_lockThread.Equals(thread))
                {
                    _Logger("Locked by other(Thread:[{0}:{1}])", _lockThread.ManagedThreadId, _lockThread.Name);
                    return false;
                }

                _Logger("Released");
                _isLocked = false;
                _lockThread = null;
                return true;
            }
        }

        /// <summary>
        /// ロックロガー
        /// </summary>
        private void _Logger(string msg, params object[] args)
        {
            Console.WriteLine("LockManager({0}]): {1}", Name, string.Format(msg, args));
        }
    }
}
