using System;
using System.Collections.Generic;
using System.IO;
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
            Assert.Empty(got);
            PlayerLoop.Frame();
            Assert.Equal(new[] { -1 }, got);

            new GameObject("sender").AddComponent<Sender>().Subject = subject;
            PlayerLoop.Frame();
            Assert.Equal(new[] { -1 }, got);
            PlayerLoop.Frame();
            Assert.Equal(new[] { -1, 1 }, got);
        }

        [Fact]
        public void ACoinPackIsUnpaidUnlessTheTestSwitchesBillingToPaid()
        {
            Debug.Out = TextWriter.Null;
            string saves = Path.Combine(Path.GetTempPath(), "billing-" + Guid.NewGuid());
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            var game = Runner.Game.Boot(saves);
            game.Command("tap FreeFishing/Btn_AddCoins");
            int coins = Player.CurrentPlayer().Coins;
            var paid = new List<SKU_ID>();
            Action<SKU_ID> onPaid = paid.Add;
            AndroidJavaManager.Purchased += onPaid;
            try
            {
                Assert.Equal("", game.Command("tap BuyCoins/4d99"));
                Assert.Empty(paid);
                Assert.Equal(coins, Player.CurrentPlayer().Coins);

                AndroidJavaManager.PayForTests = true;
                game.Command("tap BuyCoins/4d99");
                Assert.Equal(new[] { SKU_ID.coins4_99 }, paid);
                Assert.Equal(coins + 500, Player.CurrentPlayer().Coins);
            }
            finally
            {
                AndroidJavaManager.PayForTests = false;
                AndroidJavaManager.Purchased -= onPaid;
            }
        }
    }
}
