/*
 * Runs one repeating System.Threading.Timer at a time and calls the given action on each tick
 * until the timer is stopped. Every start first stops any running timer, then tags the new one
 * with a fresh TimerState Id. Each tick locks _SyncRoot and runs the action only while its state
 * is still the current one, so a tick from a disposed timer that was already queued is dropped.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using System;
using System.Threading;

namespace MidaDex.Mobile.Droid.Services
{
    public class TimerService : ITimerService
    {
        private class TimerState
        {
            public Guid Id { get; }

            public Timer Timer { get; set; }

            public TimerState()
            {
                Id = Guid.NewGuid();
            }
        }

        private readonly object _SyncRoot = new object();
        private TimerState _TimerState;

        public bool IsRunning
        {
            get => _TimerState?.Timer != null;
        }

        public void StartTimer(Action callback, TimeSpan timeInterval)
        {
            StopTimer();

            lock (_SyncRoot)
            {
                _TimerState = new TimerState();
                var state = _TimerState;
                // The first tick comes after one full interval, not immediately.
                var timer = new Timer(s => Callback(s, callback), state, timeInterval, timeInterval);
                state.Timer = timer;
            }
        }

        /// <summary>
        /// NOTE: this is not triggered inside synchronization context. Don't call anything that uses 
        /// synchronization context from here!
        /// </summary>
        private void Callback(object state, Action externalCallback)
        {
            lock (_SyncRoot)
            {
                if (state is TimerState timerState && timerState.Id == _TimerState?.Id)
                {
                    // The action runs inside the lock, so StopTimer and StartTimer wait until it
                    // returns.
                    externalCallback();
                }
            }
        }

        public void StopTimer()
        {
            lock (_SyncRoot)
            {
                if (_TimerState == null)
                    return;

                _TimerState.Timer?.Dispose();
                _TimerState.Timer = null;
                _TimerState = null;
            }
        }
    }
}
