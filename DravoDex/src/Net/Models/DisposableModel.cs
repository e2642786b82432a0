/*
 * Implements the dispose pattern. Dispose and the finalizer both go through Dispose(bool), which
 * runs the managed cleanup only when called from Dispose and the unmanaged cleanup in either case.
 * Exceptions from both cleanups are swallowed, so the object is still marked disposed, and any
 * later call returns at once.
 */
using System;

namespace DravoDex.Net.Models
{
    /// <summary>
    /// DISPOSABLE基底
    /// </summary>
    public abstract class DisposableModel : IDisposable
    {

        // 重複する呼び出しを検出する
        private bool _disposed = false;

        protected abstract void _DisposeManagedResources();
        protected abstract void _DisposeUnmanagedResources();

        /// <summary>
        /// ﾌｧｲﾅﾗｲｻﾞ
        /// </summary>
        ~DisposableModel()
        {
            Dispose(false);
        }

        /// <summary>
        /// 開放処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Called after cleanup has run, so the finalizer won't run it again later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 開放処理
        /// </summary>
        /// <param name="disposing"></param>
        protected void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                try
                {
                    _DisposeManagedResources();
                }
                catch (Exception)
                {
                    //なにもしない
                }
            }

            try
            {
                _DisposeUnmanagedResources();
            }
            catch (Exception)
            {
                //なにもしない
            }

            _disposed = true;
        }
    }
}
