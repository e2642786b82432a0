/*
 * Runs a table-driven state machine in which each state maps to an array of handlers. EventSet
 * passes an event and its data through a pre hook, then the handler picked for the current state
 * and event, then a post hook, and only then commits the new state. A one-slot semaphore
 * serializes calls. The post hook can request another pass, which reruns the same event from the
 * new state, so one event can drive a chain of transitions. The machine starts paused, and
 * StateInit only resets the state.
 */
using DravoDex.Net.Application;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DravoDex.Net.Models
{
    /// <summary>
    /// 状態遷移の汎用Base
    /// </summary>
    public abstract class StateTransitionBase<S, E, D>
        where S : IConvertible
        where E : IConvertible
    {
        /// <summary>
        /// ﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="newStatus">移行後状態</param>
        /// <param name="ev">ｲﾍﾞﾝﾄ</param>
        /// <param name="evData">ｲﾍﾞﾝﾄﾃﾞｰﾀ</param>
        public delegate void StateTransitionHandler(ref S newStatus, E ev, D evData);

        /// <summary>
        /// ﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="oldStatus">移行前状態</param>
        /// <param name="newStatus">移行後状態</param>
        public delegate void StateTransitionPostHandler(StateTransitionBase<S, E, D> sender, ref bool cont, S oldStatus, S newStatus, E ev, D evData);

        /// <summary>
        /// ﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="status">状態</param>
        public delegate void StateTransitionPreHandler(StateTransitionBase<S, E, D> sender, S status, E ev, D evData);

        /// <summary>
        /// This is a public delegate field rather than an event, so any caller can overwrite it
        /// with "="; it is invoked at the start of each pass with the current Status.
        /// </summary>
        public StateTransitionPreHandler OnStateTransitionPre;

        /// <summary>
        /// Receives the old and new status while Status still holds the old one. Setting cont to
        /// true runs another pass with the same event and data.
        /// </summary>
        public StateTransitionPostHandler OnStateTransitionPost;

        /// <summary>
        /// ｴﾗｰﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        public delegate void ErrorEventHandler(StateTransitionBase<S, E, D> sender, string msg, Exception ex);

        public event ErrorEventHandler OnError;

        /// <summary>
        /// ｴﾗｰを通知
        /// </summary>
        /// <param name="state"></param>
        /// <param name="ev"></param>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        private void _OnErrorRaise(S state, E ev, string msg, Exception ex)
        {
            // The state and event are appended to the message. An exception thrown by an OnError
            // subscriber is logged and not rethrown, so reporting an error can't abort a
            // transition.
            if (OnError != null)
            {
                try
                {
                    string m = msg + string.Format("(状態:{0}, ｲﾍﾞﾝﾄ:{1})", state, ev);
                    OnError(this, m, ex);
                }
                catch (Exception ex2)
                {
                    AppCommon.Logger.Error(ex2, _logPrefix + "_OnErrorRaise");
                }
            }
        }

        /// <summary>
        /// ﾛｸﾞPrefix
        /// </summary>
        private readonly string _logPrefix = "";

        /// <summary>
        /// ｲﾍﾞﾝﾄ排他用
        /// </summary>
        private Semaphore _semaphore = new Semaphore(1, 1);

        /// <summary>
        ///  状態
        /// </summary>
        public S Status { get; private set; }

        public bool VerboseLog { get; set; }

        /// <summary>
        /// ステートマシーン停止用
        /// </summary>
        public bool Pause { get; set; }

        /// <summary>
        /// Keyed by state. A one-element array serves every event in that state; otherwise the
        /// array is indexed by the event's numeric value.
        /// </summary>
        public Dictionary<S, StateTransitionHandler[]> Table { get; private set; }

        private S _initState;

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="logPrefix"></param>
        /// <param name="table"></param>
        /// <param name="initState"></param>
        public StateTransitionBase(string logPrefix, Dictionary<S, StateTransitionHandler[]> table, S initState)
        {
            VerboseLog = false;
            _logPrefix = logPrefix + this.GetType().Name + ": ";
            Table = table;
            _initState = initState;
            Status = initState;
            // New instances start paused, so EventSet does nothing until Pause is set to false.
            Pause = true;
        }

        /// <summary>
        /// 初期状態ｾｯﾄ
        /// </summary>
        public void StateInit()
        {
            Status = _initState;
        }

        /// <summary>
        /// ｲﾍﾞﾝﾄ発生
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="evData"></param>
        public void EventSet(E ev, D evData)
        {
            try
            {
                // A second caller blocks here until the current chain ends. Exceptions not caught
                // deeper, such as a state missing from Table or an event number past the end of
                // its array, end the chain and are discarded here without reaching OnError.
                _semaphore.WaitOne();
                _StateTransitionLoop(ev, evData);
            }
            catch
            {

            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// 状態遷移ﾛｼﾞｯｸ
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="evData"></param>
        private void _StateTransitionLoop(E ev, D evData)
        {
            if (VerboseLog)
            {
                AppCommon.Logger.Trace(_logPrefix + ">>>");
            }
            S newStatus;
            do
            {
                // Pause is checked on every pass, so setting it from a hook or handler stops a
                // chain before its next pass; the state already committed stays.
                if (Pause)
                {
                    if (VerboseLog)
                    {
                        AppCommon.Logger.Trace(_logPrefix + "Paused: Status:[{0}], Event:[{1}], EvData:[{2}]", Status, ev, evData);
                    }
                    return;
                }

                // newStatus starts as the current state, so a handler that doesn't assign it
                // leaves the machine where it is.
                newStatus = Status;

                _StateTransitionLoop_Pre(ev, evData);
                _StateTransitionLoop_Main(ref newStatus, ev, evData);
            }
            while (_StateTransitionLoop_Post(newStatus, ev, evData));
            if (VerboseLog)
            {
                AppCommon.Logger.Trace(_logPrefix + "<<<");
            }
        }

        /// <summary>
        /// 状態遷移ﾛｼﾞｯｸ - 前ﾌｪｰｽﾞ
        /// </summary>
        /// <param name="ev"></param>
        /// <param name="evData"></param>
        private void _StateTransitionLoop_Pre(E ev, D evData)
        {
            if (VerboseLog)
            {
                AppCommon.Logger.Trace(_logPrefix + "Pre: Status:[{0}], Event:[{1}], EvData:[{2}]", Status, ev, evData);
            }
            if (OnStateTransitionPre != null)
            {
                try
                {
                    OnStateTransitionPre(this, Status, ev, evData);
                }
                catch (Exception ex)
                {
                    _OnErrorRaise(Status, ev, "OnStateTransitionPre", ex);
                }
            }
        }

        /// <summary>
        /// 状態遷移ﾛｼﾞｯｸ - 本処理ﾌｪｰｽﾞ
        /// </summary>
        private void _StateTransitionLoop_Main(ref S newStatus, E ev, D evData)
        {
            StateTransitionHandler _handle;
            // For example, if Table[s] holds four handlers and the event's value is 2, entry [2]
            // runs; a negative value is clamped to index 0. A null entry skips the handler, but
            // the pre and post hooks still run.
            if (Table[Status].Length == 1)
            {
                _handle = Table[Status][0];
            }
            else
            {
                //Convert.ToInt16はIConvertibleなenumでもint型化できる
                var evNo = Convert.ToInt16(ev);
                if (evNo < 0)
                    evNo = 0;
                _handle = Table[Status][evNo];
            }
            if (_handle != null)
            {
                try
                {
                    // The handler writes the next state through the ref parameter. If it throws,
                    // whatever it assigned before the throw is still committed by the post phase.
                    _handle(ref newStatus, ev, evData);
                }
                catch (Exception ex)
                {
                    _OnErrorRaise(Status, ev, "StateTransitionFunc", ex);
                }
            }
        }

        /// <summary>
        /// 状態遷移ﾛｼﾞｯｸ - 後ﾌｪｰｽﾞ
        /// </summary>
        /// <param name="newStatus"></param>
        /// <param name="ev"></param>
        /// <param name="evData"></param>
        /// <returns>
        /// cont:次状態に遷移 true：する　false：しない
        /// </returns>
        private bool _StateTransitionLoop_Post(S newStatus, E ev, D evData)
        {
            var cont = false;
            if (VerboseLog)
            {
                AppCommon.Logger.Trace(_logPrefix + "Post: Status:[{0}→{1}]", Status, newStatus);
            }
            if (OnStateTransitionPost != null)
            {
                try
                {
                    OnStateTransitionPost(this, ref cont, Status, newStatus, ev, evData);
                }
                catch (Exception ex)
                {
                    _OnErrorRaise(Status, ev, "OnStateTransitionPost", ex);
                }
            }
            // The new state is committed here even when the handler or the post hook failed.
            Status = newStatus;
            return cont;
        }
    }
}
