/*
 * Runs a list of actions one after another so that a failure in one never stops the rest; each
 * exception goes to the optional handler, and anything the handler itself throws is dropped.
 */
using System;

namespace DravoDex.Net.System.Exceptions
{
    public static class ExceptionUtils
    {
        public delegate void ExceptionHandler(Action action, Exception ex);
        public static void DoExceptionIgnoredActions(Action[] actions, ExceptionHandler handler = null)
        {
            foreach (var action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // The handler gets both the failing action and its exception; with a null
                    // handler a failing action is just skipped.
                    try
                    {
                        if (handler != null)
                        {
                            handler(action, ex);
                        }
                    }
                    // catch all
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
