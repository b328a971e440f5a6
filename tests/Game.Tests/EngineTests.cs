/*
 * Checks the engine layer the game runs on: the order of lifecycle callbacks in the frame loop,
 * coroutines and scaled time, parent and child transforms and active flags, deferred destruction,
 * assets whose lookups create what they ask for, and level loads. Probe records each callback by
 * name in Log so the tests can compare call order. Each test begins with PlayerLoop.Reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class Probe : MonoBehaviour
    {
        /// <summary>
        /// Entries arrive in call order. Awake and OnEnable land as soon as AddComponent runs, and
        /// Start lands with the first frame after that.
        /// </summary>
        public readonly List<string> Log = new List<string>();
        void Awake() { Log.Add("Awake"); }
        void OnEnable() { Log.Add("OnEnable"); }
        /// <summary>
        /// The one-second wait starts here, during the first frame, so its end is counted from that
        /// frame.
        /// </summary>
        void Start() { Log.Add("Start"); StartCoroutine(Wait()); }
        void Update() { Log.Add("Update"); }
        void LateUpdate() { Log.Add("LateUpdate"); }
        void OnDisable() { Log.Add("OnDisable"); }
        void OnDestroy() { Log.Add("OnDestroy"); }

        IEnumerator Wait()
        {
            yield return new WaitForSeconds(1f);
            Log.Add("Waited");
        }
    }

    public class EngineTests
    {
        [Fact]
        public void FrameLoopRunsLifecycleCoroutinesAndScaledTime()
        {
            PlayerLoop.Reset();
            var probe = new GameObject("probe").AddComponent<Probe>();
            Assert.Equal(new[] { "Awake", "OnEnable" }, probe.Log);

            PlayerLoop.Frame();
            Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "LateUpdate" }, probe.Log);

            // Together with the first frame, these 29 frames still fall short of the one-second
            // wait; the next frame reaches it.
            PlayerLoop.Frames(29);
            Assert.DoesNotContain("Waited", probe.Log);
            PlayerLoop.Frame();
            Assert.Contains("Waited", probe.Log);

            float time = Time.time, real = Time.realtimeSinceStartup;
            // With timeScale at 0, Time.time and deltaTime stand still while realtimeSinceStartup
            // still moves on by the full second.
            Time.timeScale = 0;
            PlayerLoop.Seconds(1);
            Assert.Equal(time, Time.time);
            Assert.Equal(0f, Time.deltaTime);
            Assert.Equal(real + 1f, Time.realtimeSinceStartup, 3);
        }

        [Fact]
        public void HierarchyKeepsWorldPoseAndActiveFlagsAndDestroysAtFrameEnd()
        {
            PlayerLoop.Reset();
            var parent = new GameObject("parent");
            parent.transform.position = new Vector3(1, 0, 0);
            parent.transform.eulerAngles = new Vector3(0, 90, 0);
            var child = new GameObject("child");
            var probe = child.AddComponent<Probe>();
            // Parenting keeps the child's world pose. The child had no rotation, so under the
            // parent's 90° turn its local rotation becomes -90, read back as 270.
            child.transform.parent = parent.transform;
            child.transform.localPosition = new Vector3(1, 0, 0);
            // Worked: the parent's 90° turn about Y maps local (1,0,0) to (0,0,-1), and adding the
            // parent's position (1,0,0) gives (1,0,-1).
            Assert.Equal(new Vector3(1, 0, -1), child.transform.position);
            Assert.Equal(270f, child.transform.localEulerAngles.y, 3);

            // Deactivating the parent makes the child inactive too, hides it from GameObject.Find
            // and calls its OnDisable.
            parent.SetActive(false);
            Assert.False(child.active);
            Assert.Null(GameObject.Find("child"));
            Assert.Equal("OnDisable", probe.Log[probe.Log.Count - 1]);

            Object.Destroy(parent);
            // Destroy is deferred. The object still compares non-null until the frame ends, and
            // after that it and its components compare equal to null.
            Assert.True(parent != null);
            PlayerLoop.Frame();
            Assert.True(parent == null);
            Assert.True(probe == null);
        }

        [Fact]
        public void PlaceholderCreatesWhatLookupsAskForAndInstantiateClones()
        {
            PlayerLoop.Reset();
            var asset = (GameObject)Resources.Load("UI/Black_Mask_Item");
            Assert.Equal("Black_Mask_Item", asset.name);
            Assert.Null(GameObject.Find("Black_Mask_Item"));

            // Asking a loaded asset for a component or a child path creates it on the first ask
            // and returns the same one afterwards. FindExisting and plain new objects create
            // nothing.
            var cam = asset.GetComponent<Camera>();
            Assert.NotNull(cam);
            Assert.Same(cam, asset.GetComponent<Camera>());
            Assert.NotNull(asset.transform.Find("Icon/Num"));
            Assert.Null(asset.transform.FindExisting("Icon/Other"));
            Assert.Null(new GameObject("made").GetComponent<Camera>());

            cam.depth = 3;
            // The clone is named with "(Clone)" and can be found in the scene, unlike the asset.
            // It carries over the depth set above and the created child.
            var clone = (GameObject)Object.Instantiate(asset);
            Assert.Same(clone, GameObject.Find("Black_Mask_Item(Clone)"));
            Assert.Equal(3f, clone.GetComponent<Camera>().depth);
            Assert.NotNull(clone.transform.FindExisting("Icon/Num"));
        }

        [Fact]
        public void LevelLoadKeepsOnlyDontDestroyOnLoadObjects()
        {
            PlayerLoop.Reset();
            // BuildScene makes the level's content from its name. It is cleared right after the
            // load so later tests do not build with it.
            PlayerLoop.BuildScene = name => new GameObject("built-" + name);
            var kept = new GameObject("kept");
            Object.DontDestroyOnLoad(kept);
            var dropped = new GameObject("dropped").AddComponent<Probe>();

            // The load destroys every object not marked DontDestroyOnLoad and calls its OnDestroy.
            // The destroyed component then tests false.
            Application.LoadLevel("Fishing");
            PlayerLoop.BuildScene = null;

            Assert.Equal("Fishing", Application.loadedLevelName);
            Assert.True(kept);
            Assert.False(dropped);
            Assert.Contains("OnDestroy", dropped.Log);
            Assert.NotNull(GameObject.Find("built-Fishing"));
        }
    }
}
