/*
 * Checks that ObserveOnMainThread delivers values on a later frame, whether they were pushed
 * directly or by a component's Update.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class OutsideCodeTests
    {
        class Sender : MonoBehaviour
        {
            public Subject<int> Subject;

            void Update() { Subject.OnNext(Time.frameCount); }
        }

        [Fact]
        public void ObserveOnMainThreadRunsOnTheNextFrameNotInsideOnNext()
        {
            PlayerLoop.Reset();
            var subject = new Subject<int>();
            var got = new List<int>();
            subject.ObserveOnMainThread().Subscribe(got.Add);

            subject.OnNext(-1);
            // Nothing arrives inside OnNext; the value is queued until the next frame.
            Assert.Empty(got);
            PlayerLoop.Frame();
            Assert.Equal(new[] { -1 }, got);

            new GameObject("sender").AddComponent<Sender>().Subject = subject;
            PlayerLoop.Frame();
            // The frame count pushed by the sender during its Update shows up only after a further
            // frame.
            Assert.Equal(new[] { -1 }, got);
            PlayerLoop.Frame();
            Assert.Equal(new[] { -1, 1 }, got);
        }
    }
}
