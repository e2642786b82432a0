/*
 * Blocks until every listed terminal has answered a search, or until a timeout or cancellation
 * ends the wait. Search and SearchAsync store the expected terminals in Terms, reset the event,
 * start the shared search and wait on three handles. Each OnReceive reply is matched to a terminal
 * and checked against the expected command type. An accepted reply is stored in ReceivedCmd, and
 * the event is set once every terminal has one. The search is stopped after every wait, and a call
 * made while it is listening is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DravoDex.Net.System.Net;

#nullable disable
namespace QuaviLin.Network.TermSearch
{
    /// <summary>指定された端末情報リストの全端末を待ち受ける</summary>
    public sealed class TermSearchWait<TTermInfo> : IDisposable
    {
        private readonly TermSearchBase _termSearch;
        /// <summary>
        /// Manual reset, so once set it stays signaled until the next search resets it. Resetting
        /// before Start keeps an earlier finished search from ending the new one at once.
        /// </summary>
        private readonly ManualResetEvent _allReceivedResetEvent = new ManualResetEvent(false);

        /// <summary>待ち受け情報。</summary>
        /// <remarks>検索開始前にセットされ、結果は[ReceivedCmd]にセットされます。</remarks>
        public IReadOnlyCollection<TermSearchWaitInfo<TTermInfo>> Terms { get; private set; } = Array.Empty<TermSearchWaitInfo<TTermInfo>>();

        public TermSearchWait(TermSearchBase termSearch)
        {
            _termSearch = termSearch;

            _termSearch.OnReceive += _TermSearchOnOnReceive;
        }

        public void Dispose()
        {
            _allReceivedResetEvent.Dispose();
        }

        /// <summary>検索を開始、全端末が見つからない場合はExceptionが発生する。</summary>
        /// <param name="waitTerms"></param>
        /// <param name="waitTime">最大探査時間。</param>
        /// <param name="cancellationToken"></param>
        /// <exception cref="System.TimeoutException">最大探査時間内で端末が見つからない場合。</exception>
        /// <exception cref="System.OperationCanceledException">キャンセルされた場合</exception>
        public void Search(
                IEnumerable<TermSearchWaitInfo<TTermInfo>> waitTerms,
                TimeSpan waitTime,
                CancellationToken cancellationToken)
        {
            if (_termSearch.IsListening) throw new InvalidOperationException();

            // 値を更新
            Terms = waitTerms.ToArray();
            // An empty list is rejected: no reply could match, so the wait could only end by
            // timeout.
            if (!Terms.Any())
                throw new ArgumentOutOfRangeException(nameof(waitTerms), @"1つ以上の要素が必要です");
            _allReceivedResetEvent.Reset();

            // 検索を実行
            _termSearch.Start();

            try
            {
                // The timer is created after Start, so waitTime counts from when the request goes
                // out.
                using (var timeupTokenSource = new CancellationTokenSource(waitTime))
                {
                    // 全端末が見つかるか、時間切れになるまで待ち
                    var result = WaitHandle.WaitAny(new WaitHandle[]
                    {
                        _allReceivedResetEvent, timeupTokenSource.Token.WaitHandle, cancellationToken.WaitHandle
                    });
                    switch (result)
                    {
                        // 全端末発見
                        case 0:
                            return;

                        // タイムアウト
                        case 1:
                            throw new TimeoutException();

                        // キャンセル
                        case 2:
                            throw new OperationCanceledException();
                    }
                }
            }
            finally
            {
                // Stop runs on success, timeout and cancellation alike; the results gathered so
                // far stay in Terms.
                _termSearch.Stop();
            }
        }

        /// <summary>検索を開始、全端末が見つからない場合はExceptionが発生する非同期関数。</summary>
        /// <param name="waitTerms"></param>
        /// <param name="waitTime"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task SearchAsync(
                IEnumerable<TermSearchWaitInfo<TTermInfo>> waitTerms,
                TimeSpan waitTime,
                CancellationToken cancellationToken)
        {
            if (_termSearch.IsListening) throw new InvalidOperationException();

            // Everything after this runs asynchronously, so the caller gets its Task back before
            // the search starts.
            await Task.Yield();

            // 値を更新
            Terms = waitTerms.ToArray();
            if (!Terms.Any())
                throw new ArgumentOutOfRangeException(nameof(waitTerms), @"1つ以上の要素が必要です");
            _allReceivedResetEvent.Reset();

            // 検索を実行
            _termSearch.Start();

            try
            {
                // The blocking WaitAny is moved onto a pool thread so the awaiting caller is not
                // blocked. With ConfigureAwait(false), the switch and Stop continue on whichever
                // thread finishes the wait.
                var result = await Task.Run(() =>
                {
                    using (var timeupTokenSource = new CancellationTokenSource(waitTime))
                    {
                        // 全端末が見つかるか、時間切れになるまで待ち
                        return WaitHandle.WaitAny(
                            new WaitHandle[]
                            {
                                _allReceivedResetEvent, timeupTokenSource.Token.WaitHandle,
                                cancellationToken.WaitHandle
                            });
                    }
                }).ConfigureAwait(false);

                switch (result)
                {
                    // 全端末発見
                    case 0:
                        return;

                    // タイムアウト
                    case 1:
                        throw new TimeoutException();

                    // キャンセル
                    case 2:
                        throw new OperationCanceledException();
                }
            }
            finally
            {
                _termSearch.Stop();
            }
        }

        #region Implements
        /// <summary>
        /// Runs on the socket's receive callback. Only the first term whose IsMatchCmdResponse
        /// accepts the reply is considered.
        /// </summary>
        private void _TermSearchOnOnReceive(object sender, TermSearchReceiveEventArgs e)
        {
            var target = Terms.FirstOrDefault(x => x.IsMatchCmdResponse(e.ReceiveCmd));
            if (target == null) return;

            // 期待TypeもしくはSubctypeであるか
            if (e.ReceiveCmd.GetType() != target.WaitCmdType &&
                !e.ReceiveCmd.GetType().IsSubclassOf(target.WaitCmdType))
            {
                NetShared.Logger.Trace(
                    $"MacAddress[{e.ReceiveCmd.MacAddress}]: Invalid response command type(Expect[{target.WaitCmdType.Name}], Actual[{e.ReceiveCmd.GetType().Name}])");
                return;
            }

            // 結果を代入する
            target.ReceivedCmd = e.ReceiveCmd;

            // 全部見つかっているか
            if (Terms.All(x => x.ReceivedCmd != null))
            {
                _allReceivedResetEvent.Set();
            }
        }
        #endregion
    }
}
