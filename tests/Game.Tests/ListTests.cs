/*
 * Checks how two list components snap a scroll view whose wrap child has 350-wide cells. The
 * helpers build a fresh list, drag it with a press followed by a relative move, and then advance
 * the frame clock so the snap can finish.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The trophy list's ListViewMove and the spot carousel's OnListViewMove, on lists of 350-wide cells.</summary>
    public class ListTests
    {
        static GameObject List<T>() where T : Component
        {
            var list = new GameObject("ListView");
            list.AddComponent<UIPanel>();
            list.AddComponent<UIScrollView>();
            var wrap = new GameObject("UIWrap");
            wrap.transform.parent = list.transform;
            wrap.AddComponent<UIWrapContent>().cellWidth = 350;
            list.AddComponent<T>();
            // Runs one frame before returning, so the new components have had an update before any
            // drag or call reaches them.
            PlayerLoop.Frame();
            return list;
        }

        static void Drag(GameObject list, float dx)
        {
            list.SendMessage("OnPress", true);
            list.GetComponent<UIScrollView>().MoveRelative(new Vector3(dx, 0, 0));
            PlayerLoop.Seconds(1);
        }

        [Fact]
        public void ADragPastAQuarterCellSnapsToTheNeighbourItMovesTowardAndToJumpsToItsCell()
        {
            PlayerLoop.Reset();
            var list = List<ListViewMove>();
            // A 100 drag is more than a quarter of a 350 cell (87.5), so the list settles one
            // whole cell over at -350, on index 1.
            Drag(list, -100);
            Assert.Equal(-350f, list.transform.localPosition.x, 1);
            Assert.Equal(1, list.GetComponent<ListViewMove>().Index);
            Drag(list, 100);
            Assert.Equal(0f, list.transform.localPosition.x, 1);

            var spots = List<OnListViewMove>();
            spots.GetComponent<OnListViewMove>().To(2);
            PlayerLoop.Seconds(1);
            // To(2) puts cell 2 at the origin, so the list ends at -2 × 350 = -700.
            Assert.Equal(-700f, spots.transform.localPosition.x, 1);
        }
    }
}
