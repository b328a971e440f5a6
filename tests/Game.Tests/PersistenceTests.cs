using System.IO;
using ActiveStore;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class Catch : ASModel<Catch>
    {
        public string Name;
        public int Weight;
    }

    public class PersistenceTests
    {
        [Fact]
        public void SavedModelSurvivesReloadFromThePrefsFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid());
            PlayerPrefs.Folder = dir;
            ASRepository.Register<Catch>();
            new Catch { Name = "Bass", Weight = 3 }.Save();
            var second = new Catch { Name = "Pike", Weight = 5 };
            second.Save();
            second.Weight = 7;
            second.Save();
            PlayerPrefs.Save();

            PlayerPrefs.Folder = dir;      // drops what was read, as a restart does
            ASModel<Catch>.Repository.Clear();
            ASRepository.Update();

            var all = ASModel<Catch>.GetAll();
            Assert.Equal(2, all.Count);
            Assert.Equal("Bass", all[0].Name);
            Assert.Equal(7, ASModel<Catch>.FindById(1).Weight);
        }
    }
}
