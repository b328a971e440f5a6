/*
 * Tests NGUI pieces by stepping frames: an alpha tween that must run while the game's time is
 * frozen, and a listener that turns sent messages into delegate calls.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NguiTests
    {
        [Fact]
        public void TweenRunsOnUnscaledTimeAndCallsOnFinished()
        {
            PlayerLoop.Reset();
            var go = new GameObject("dialog");
            var panel = go.AddComponent<UIPanel>();
            TweenAlpha tween = TweenAlpha.Begin(go, 0.3f, 0f);
            int finished = 0;
            tween.SetOnFinished(() => finished++);
            // With the time scale at zero the tween still moves, so it must be running on unscaled
            // time.
            Time.timeScale = 0f;

            PlayerLoop.Frames(5);
            Assert.Equal(0, finished);
            // After 5 frames the tween is only partway, and onFinished has not run yet.
            Assert.InRange(panel.alpha, 0.1f, 0.9f);
            PlayerLoop.Frames(10);
            Assert.Equal(1, finished);
            Assert.Equal(0f, panel.alpha);
            Assert.False(tween.enabled);

            // Playing in reverse calls onFinished again and brings the alpha back to 1.
            tween.PlayReverse();
            PlayerLoop.Frames(10);
            Assert.Equal(2, finished);
            Assert.Equal(1f, panel.alpha);
        }

        [Fact]
        public void EventListenerAnswersSentMessages()
        {
            PlayerLoop.Reset();
            var button = new GameObject("button");
            GameObject clicked = null;
            bool pressed = false;
            UIEventListener.Get(button).onClick = go => clicked = go;
            UIEventListener.Get(button).onPress = (go, state) => pressed = state;

            button.SendMessage("OnClick");
            button.SendMessage("OnPress", true);

            Assert.Same(button, clicked);
            Assert.True(pressed);
        }
    }
}
