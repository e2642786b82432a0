/*
 * Runs an async body for every element, with at most maxParallel bodies running at once, and
 * completes when all have finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QuaviLin.Commons
{
    /// <summary>
    /// 非同期の列挙処理
    /// </summary>
    public static class EnumerableAsyncExtensions
    {
        /// <summary>
        /// 要素ごとの処理を同時に最大 maxParallel 件まで実行し、すべての終了を待ちます
        /// </summary>
        public static async Task ForEachAsync<T>(this IEnumerable<T> source, Func<T, Task> body, int maxParallel)
        {
            // maxParallel must be at least 1: zero would leave every element waiting, and a
            // negative value throws.
            using (var semaphore = new SemaphoreSlim(maxParallel))
            {
                // Select starts one task per element at once; each waits for a slot. WhenAll
                // rethrows after all finish.
                await Task.WhenAll(source.Select(async x =>
                {
                    await semaphore.WaitAsync();
                    try
                    {
                        await body(x);
                    }
                    finally
                    {
                        // Released in finally so a failing body still frees its slot.
                        semaphore.Release();
                    }
                }));
            }
        }
    }
}
