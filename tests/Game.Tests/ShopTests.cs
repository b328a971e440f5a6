/*
 * Drives the shop and tackle screens through tap and drag commands on a fresh save with the
 * tutorial finished. Each test sets the player's coins or bucks to a fixed amount first, then
 * checks the balances and ownership that buying, repairing, equipping and selling leave behind.
 * The player is read through Player.CurrentPlayer each time.
 */
using System.IO;
using System.Linq;
using DalteRex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ShopTests
    {
        /// <summary>
        /// Silences the debug output, points the prefs at a new temporary folder and saves the
        /// finished tutorial, so that the boot opens on the lobby.
        /// </summary>
        static Runner.Game Start()
        {
            string saves = Path.Combine(Path.GetTempPath(), "shop-" + System.Guid.NewGuid());
            Debug.Out = TextWriter.Null;
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            return Runner.Game.Boot(saves);
        }

        // Taps each path in turn: a screen's uri, then the path below its panel.
        static void Tap(Runner.Game g, params string[] paths)
        {
            // The paths come in pairs, a screen uri and then a path under it, so an odd count
            // would read past the end. An empty reply means the tap was accepted.
            for (int i = 0; i < paths.Length; i += 2)
                Assert.Equal("", g.Command("tap " + paths[i] + "/" + paths[i + 1]));
        }

        static Player P { get { return Player.CurrentPlayer(); } }

        [Fact]
        public void BuyingARodTakesItsPriceOrOpensBuyCoins()
        {
            var g = Start();
            // Adds the difference, so the balance is exactly 1000 whatever it was before.
            P.ChangeCoins(1000 - P.Coins);
            Tap(g, App.FREE_FISHING_URI, "4_Shop", App.SHOP_URI, "Rod");
            Assert.Contains("ListView/UIWrap/0/PropName \"Basic Rod\"", g.Screen());
            Assert.Contains("ListView/UIWrap/0/Btn_PayCoins/PayCoinsText \"500\"", g.Screen());

            Tap(g, App.SHOP_DETAIL_URI, "ListView/UIWrap/0/Btn_PayCoins");
            // The Basic Rod costs 500, so 1000 - 500 = 500 is left.
            Assert.Equal(500, P.Coins);
            Assert.True(PropType<RodType>.FindByPropID("Rod_2").Haved());

            // Rod_4 costs 2640 coins
            Tap(g, App.SHOP_DETAIL_URI, "ListView/UIWrap/2/Btn_PayCoins");
            // With 500 coins the 2640 rod cannot be bought: the balance stays the same and the
            // buy-coins screen opens.
            Assert.Equal(500, P.Coins);
            Assert.False(PropType<RodType>.FindByPropID("Rod_4").Haved());
            Assert.Equal(App.BUY_COINS_URI, DMApp.GetCurrentUIHolder().Uri);
        }

        [Fact]
        public void DraggingTheListBringsItsLaterRowsToBeBought()
        {
            var g = Start();
            P.ChangeCoins(100000 - P.Coins);
            Tap(g, App.FREE_FISHING_URI, "4_Shop", App.SHOP_URI, "Rod");
            // The rod types without the default one, in list order; index 5 is the sixth row of
            // the shop.
            var rods = AttritorType.DirectGetAllWithoutDefault(typeof(RodType));
            var sixth = (RodType)rods[5];
            // Before the drag the sixth rod is not on screen.
            Assert.DoesNotContain("\"" + sixth.Name + "\"", g.Screen());

            // a finger drags a row up by two rows' height, then the list itself by two more
            int row = DMApp.GetUIHolder<ShopDetailUIHolder>().UIWrap.cellHeight;
            Assert.Equal("", g.Command("drag " + App.SHOP_DETAIL_URI + "/ListView/UIWrap/2 0 " + 2 * row));
            Assert.Equal("", g.Command("drag " + App.SHOP_DETAIL_URI + "/ListView 0 " + 2 * row));
            // Wrap rows are reused while the list scrolls, so the row index of the sixth rod is
            // not known in advance. It is found by the line that ends with its name. For example,
            // ".../ListView/UIWrap/3/PropName \"X\"" becomes ".../ListView/UIWrap/3".
            string line = g.Screen().Split('\n').Single(l => l.EndsWith("PropName \"" + sixth.Name + "\""));
            string rowPath = line.Trim().Substring(0, line.Trim().Length - ("/PropName \"" + sixth.Name + "\"").Length);
            Tap(g, rowPath, "Btn_PayCoins");
            Assert.True(sixth.Haved());
        }

        [Fact]
        public void EquipMakesTheRodTheCurrentOne()
        {
            var g = Start();
            P.Buy(PropType<RodType>.FindByPropID("Rod_2"));
            // Row 1 is the bought Rod_2.
            Tap(g, App.FREE_FISHING_URI, "3_Tackle", App.TACKLE_URI, "Rod", App.TACKLE_DETAIL_URI, "ListView/UIWrap/1/Equip");
            Assert.Equal("Rod_2", P.GetCurrent<Rod>().TypePropID);
            Tap(g, App.TACKLE_DETAIL_URI, "Back");
            Assert.Contains("RodText \"Basic Rod\"", g.Screen());
        }

        [Fact]
        public void TackleInformationRepairsAWornRodAndTopsUpABait()
        {
            var g = Start();
            P.ChangeCoins(1000 - P.Coins);
            var rod = (Rod)P.Buy(PropType<RodType>.FindByPropID("Rod_2"));
            rod.Durability = 5;
            rod.Save();
            Tap(g, App.FREE_FISHING_URI, "3_Tackle", App.TACKLE_URI, "Rod", App.TACKLE_DETAIL_URI, "ListView/UIWrap/1/AddMoreOrRepair");
            // The rod was worn down to 5 of 25, so repair brings it back to 25.
            Assert.Contains("\"5/25 -> 25/25\"", g.Screen());
            Tap(g, App.TACKLE_INFORMATION_URI, "Btn_PayCoins");
            Assert.Equal(25, rod.Durability);
            // Mending 20 points at 4 coins a point costs 80.
            Assert.Equal(1000 - 20 * 4, P.Coins);

            // the lugworm comes 20 a pack for 2 bucks
            var worm = (BaitLure)P.Buy(PropType<BaitLureType>.FindByPropID("BaitLure_1"));
            // Sets the bucks to exactly 10 before the top-up.
            P.ChangeBucks(10 - P.Bucks);
            Tap(g, App.TACKLE_DETAIL_URI, "Back", App.TACKLE_URI, "BaitLure", App.TACKLE_DETAIL_URI, "ListView/UIWrap/1/AddMoreOrRepair",
                App.TACKLE_INFORMATION_URI, "Btn_PayBucks");
            // 20 from the purchase plus a 20 pack gives 40, and the pack costs 2 bucks, so 10 - 2
            // = 8 are left.
            Assert.Equal(40, worm.Num);
            Assert.Equal(8, P.Bucks);
        }

        [Fact]
        public void SellPaysCoinsAndRemovesTheRod()
        {
            var g = Start();
            var rod = P.Buy(PropType<RodType>.FindByPropID("Rod_2"));
            // The expected total is worked out before the sale, from the rod's sell price.
            int coins = P.Coins + rod.GetSellPrice();
            Tap(g, App.FREE_FISHING_URI, "3_Tackle", App.TACKLE_URI, "Rod", App.TACKLE_DETAIL_URI, "ListView/UIWrap/1/Btn_Sell", App.TACKLE_SELL_URI, "Btn_Yes");
            Assert.Equal(coins, P.Coins);
            Assert.False(PropType<RodType>.FindByPropID("Rod_2").Haved());
            Assert.Equal(App.TACKLE_DETAIL_URI, DMApp.GetCurrentUIHolder().Uri);
        }

        [Fact]
        public void AKitAndABoosterAreBoughtForTheirPrice()
        {
            var g = Start();
            P.ChangeCoins(3000 - P.Coins);
            P.ChangeBucks(100 - P.Bucks);
            Tap(g, App.FREE_FISHING_URI, "4_Shop", App.SHOP_URI, "Package", App.SHOP_DETAIL_OF_PACKAGE_URI, "ListView/UIWrap/0");
            Assert.Contains("PackageName \"Basic Fishing Kit\"", g.Screen());
            Tap(g, App.SHOP_PACKAGE_DETAIL_URI, "Btn_BigPayCoins");
            // The kit costs 2220 coins, leaving 780, and it brings both Rod_2 and BaitLure_4.
            Assert.Equal(3000 - 2220, P.Coins);
            Assert.True(PropType<RodType>.FindByPropID("Rod_2").Haved() && PropType<BaitLureType>.FindByPropID("BaitLure_4").Haved());

            // the Coins Badge, second in the list, for 45 bucks
            Tap(g, App.SHOP_PACKAGE_DETAIL_URI, "Back", App.SHOP_DETAIL_OF_PACKAGE_URI, "Back", App.SHOP_URI, "Special",
                App.SHOP_DETAIL_OF_SPECIAL_URI, "ListView/UIWrap/1/Btn_PayBucks");
            Assert.Equal(100 - 45, P.Bucks);
            // The Coins Badge sets the player's coin multiplier to 1.5.
            Assert.Equal(1.5f, P.CoinsRune);
        }
    }
}
