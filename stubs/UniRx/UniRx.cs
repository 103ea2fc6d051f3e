// Stand-in for the UniRx library (reactive extensions for the engine): only the bridge the scripts
// call, Observable.FromCoroutine(...).Subscribe(). Each subscription runs a fresh coroutine on the
// engine's frame loop, hosted by a kept "MainThreadDispatcher" object; it publishes one Unit and
// completes when the coroutine ends. Disposing the subscription stops the coroutine at its next step.
using System;
using System.Collections;
using UnityEngine;

namespace UniRx
{
	public struct Unit
	{
		public static readonly Unit Default = new Unit();
	}

	public static class Observable
	{
		public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
		{
			return new CoroutineObservable(coroutine, publishEveryYield);
		}
	}

	public static class ObservableExtensions
	{
		public static IDisposable Subscribe<T>(this IObservable<T> source)
		{
			return source.Subscribe(new IgnoringObserver<T>());
		}
	}

	internal class IgnoringObserver<T> : IObserver<T>
	{
		public void OnNext(T value) { }
		public void OnError(Exception error) { throw error; }
		public void OnCompleted() { }
	}

	internal class CoroutineObservable : IObservable<Unit>
	{
		private Func<IEnumerator> m_coroutine;
		private bool m_publishEveryYield;

		public CoroutineObservable(Func<IEnumerator> coroutine, bool publishEveryYield)
		{
			m_coroutine = coroutine;
			m_publishEveryYield = publishEveryYield;
		}

		public IDisposable Subscribe(IObserver<Unit> observer)
		{
			Subscription subscription = new Subscription();
			MainThreadDispatcher.Instance.StartCoroutine(Run(m_coroutine(), observer, subscription));
			return subscription;
		}

		private IEnumerator Run(IEnumerator routine, IObserver<Unit> observer, Subscription subscription)
		{
			while (!subscription.m_disposed && routine.MoveNext()) {
				if (m_publishEveryYield) observer.OnNext(Unit.Default);
				yield return routine.Current;
			}
			if (subscription.m_disposed) yield break;
			if (!m_publishEveryYield) observer.OnNext(Unit.Default);
			observer.OnCompleted();
		}
	}

	internal class Subscription : IDisposable
	{
		internal bool m_disposed;
		public void Dispose() { m_disposed = true; }
	}

	/// <summary>The kept object whose behaviour runs the observables' coroutines across scene loads.</summary>
	internal class MainThreadDispatcher : MonoBehaviour
	{
		private static MainThreadDispatcher g_instance;

		internal static MainThreadDispatcher Instance
		{
			get {
				if (g_instance == null) {
					GameObject go = new GameObject("MainThreadDispatcher");
					DontDestroyOnLoad(go);
					g_instance = go.AddComponent<MainThreadDispatcher>();
				}
				return g_instance;
			}
		}
	}
}
