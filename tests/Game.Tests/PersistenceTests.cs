/*
 * Saves Aquarium rows to a temporary prefs file, then clears the repository and reloads it as a
 * restart would.
 */
using System.IO;
using ActiveStore;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class PersistenceTests
    {
        [Fact]
        public void SavedModelSurvivesReloadFromThePrefsFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid());
            PlayerPrefs.Folder = dir;
            ASModel<Aquarium>.Repository.Clear();
            ASRepository.Register<Aquarium>();
            new Aquarium { FishTypeUID = "Fish_1", Weight = 3 }.Save();
            var second = new Aquarium { FishTypeUID = "Fish_2", Weight = 5 };
            second.Save();
            second.Weight = 7;
            // Saving the same object a second time updates its row and does not add one, so two
            // rows come back and the second has weight 7.
            second.Save();
            PlayerPrefs.Save();

            PlayerPrefs.Folder = dir;      // drops what was read, as a restart does
            ASModel<Aquarium>.Repository.Clear();
            ASRepository.Update();

            var all = ASModel<Aquarium>.GetAll();
            Assert.Equal(2, all.Count);
            Assert.Equal("Fish_1", all[0].FishTypeUID);
            // Ids here count from 0, so id 1 is the second aquarium.
            Assert.Equal(7, ASModel<Aquarium>.FindById(1).Weight);
        }
    }
}
