/*
 * Single timer: starts a callback on an interval, stops it, and reports IsRunning.
 */
using System;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface ITimerService
	{
		bool IsRunning { get; }

		void StartTimer(Action callback, TimeSpan timeInterval);

		void StopTimer();
	}
}
