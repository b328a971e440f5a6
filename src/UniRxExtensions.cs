/*
 * Turns a Unity AsyncOperation into an observable stream of eased progress. ToObservable runs
 * RunAsyncOperation as a UniRx coroutine, which emits one smoothed value per frame and completes
 * after the operation reports it is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;


public static class UniRxExtensions
    {
        public static IObservable<float> ToObservable(this AsyncOperation asyncOperation)
        {
            return Observable.FromCoroutine<float>((observer, cancellationToken) =>
            {
                return RunAsyncOperation(asyncOperation, observer, cancellationToken);
            });
        }

        static IEnumerator RunAsyncOperation(AsyncOperation asyncOperation, IObserver<float> observer, CancellationToken cancellationToken)
        {
            float currentRealProgress = 0;
            float progress = 0;

            float t = 0;
            // Loops until the eased value is within 0.01 of 1 or the subscription is cancelled;
            // while the operation stays unfinished below that, it keeps emitting every frame.
            while (Mathf.Abs(1 - progress) > 0.01f && !cancellationToken.IsCancellationRequested)
            {
                currentRealProgress = asyncOperation.progress;
                if (asyncOperation.isDone)
                {
                    t = 0;
                }
                // The lerp weight grows by progress^8/5 per frame, so it barely moves at low
                // progress (0.5 adds about 0.0008) and faster near 0.9 (about 0.086). Once isDone,
                // t is reset and always comes to 0.2, closing a fifth of the gap each frame, e.g.
                // 0.5, 0.6, 0.68.
                t += Mathf.Pow(currentRealProgress, 8) / 5;
                progress = Mathf.Lerp(progress, currentRealProgress, t);
                observer.OnNext(progress);
                yield return null;
            }

            // Completion is signalled only if the operation reports done; after cancellation
            // nothing more is emitted.
            if (!cancellationToken.IsCancellationRequested && asyncOperation.isDone)
            {
                observer.OnNext(asyncOperation.progress);
                observer.OnCompleted();
            }
        }
    }
