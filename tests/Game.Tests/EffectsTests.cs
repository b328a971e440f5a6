/*
 * Boots the game, prepares the lake and shallow-sea water prefabs, then checks which material the
 * water gets for two places, day or night, and high or low quality. WaterMaterial has to run its
 * steps in order: InitCurrentPlace builds the water from the place, night flag and quality set
 * just before it, and the water only shows after a frame runs.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EffectsTests
    {
        /// <summary>The water prefab as the asset holds it: its WaterBase's type and a tile to draw.</summary>
        static void WaterPrefab(WaterType type)
        {
            // On a loaded asset, lookups create what they ask for (as the engine tests check), so
            // these calls give the prefab its WaterBase and a Tile child with a MeshRenderer.
            var prefab = (GameObject)Resources.Load(WaterManager.Path_Prefix + type);
            prefab.GetComponent<WaterBase>().waterType = type;
            prefab.transform.Find("Tile").GetComponent<MeshRenderer>();
        }

        static string WaterMaterial(string placeUID, bool night, WaterQuality quality)
        {
            Player.CurrentPlayer().SetCurrent(Place.FindByUID(placeUID));
            PlaceManager.Instance.IsNight = night;
            WaterBase.SetWaterQuality(quality);
            WaterManager.Instance.InitCurrentPlace();
            PlayerLoop.Frame();
            // The second underscore-separated part of the place's water type is the name the water
            // object is found by.
            string type = Player.CurrentPlayer().GetCurrentPlace().WaterType.Split('_')[1];
            return GameObject.Find(type).GetComponentInChildren<MeshRenderer>().sharedMaterial.name;
        }

        [Fact]
        public void WaterTakesTheMaterialOfItsPlaceTimeAndQuality()
        {
            Runner.Game.Boot(Path.Combine(Path.GetTempPath(), "effects-" + System.Guid.NewGuid()));
            WaterPrefab(WaterType.Lake);
            WaterPrefab(WaterType.ShallowSea);
            new GameObject("PlaceManager").AddComponent<PlaceManager>();

            Assert.Equal("water_Lake_High_Night", WaterMaterial("Scene_2", true, WaterQuality.High));
            Assert.Equal("water_ShallowSea_Low", WaterMaterial("Scene_1", false, WaterQuality.Low));
            // At low quality the shallow sea's planar reflection is left off.
            Assert.False(GameObject.Find("ShallowSea").GetComponent<PlanarReflection>().enabled);
        }
    }
}
