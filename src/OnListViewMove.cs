/*
 * Snaps a horizontal NGUI scroll panel to whole cells, deciding only when the press is released. A
 * press stops the running spring and records the position. A release derives the cell index, then
 * springs back to it or calls Next or Prev. Next, Prev and To all report the index through
 * OnMoveFinish and spring to -index*cellWidth+offsetX. They rely on initPosition and offsetX,
 * which only Start sets, so they assume Start has run.
 */
using UnityEngine;

public class OnListViewMove : MonoBehaviour {
	UIPanel panel;
	UIWrapContent wrapContent;
	UIGrid grid;

	// Use this for initialization
	void Start () {
		panel = gameObject.UIPanel();
		wrapContent = gameObject.GetComponentInChildren<UIWrapContent>();
		grid = gameObject.GetComponentInChildren<UIGrid>();
		scrollView = gameObject.GetComponent<UIScrollView>();
		initPosition = nowPosition = transform.localPosition;
		spring = SpringPanel.Begin(gameObject, initPosition, 14);
		isLeft = false;
		// Cell width comes from the wrap content when present, otherwise from the grid.
		cellWidth = wrapContent == null?grid.cellWidth:wrapContent.cellWidth;
		offsetX = nowPosition.x;
		index = 0;
	}

	SpringPanel spring;
	Vector3 nowPosition;
	Vector3 initPosition;
	bool isLeft;
	Vector3 pressPosition;
	int index;
	public int Index{get{
		return index;
	}}
	bool running = false;
	float offsetX=0;
	UIScrollView scrollView;
	public int Num = 10;
	public float cellWidth=350;
	public delegate void OnMoveFinishDelegate(int index, int num);
	public OnMoveFinishDelegate OnMoveFinish;

	public void OnPress (bool pressed) {
		Vector3 position = transform.localPosition;
		// On release the position is compared with the press position to learn the drag direction.
		if (!pressed) {
			if (transform.localPosition.x <= pressPosition.x) {
				isLeft = false;
			}
			else {
				isLeft = true;
			}
			// With cellWidth 350, offsetX 0 and x at -400: scrolled 400, scrolledCells 1,
			// remainder 50. Since 50 is not above 350/7 = 50, a leftward drag springs back to
			// -350.
			int scrolled = (int)(-(position.x-offsetX));
			int remainder = scrolled%(int)cellWidth;
			int scrolledCells = scrolled/(int)cellWidth;
			if (scrolledCells>Num - 1) {
				scrolledCells = Num-1;
			}
			else if (scrolledCells<0) {
				scrolledCells = 0;
			}
			// A rightward drag aims one cell further, so Prev returns to scrolledCells unless the
			// remainder exceeds six sevenths of a cell, which restores that further cell.
			if (isLeft) {
				index = scrolledCells+1;
			}
			else {
				index = scrolledCells;
			}
			if (index>=Num - 1) {
				index = Num -1;
			}
			else if (index<=0) {
				index = 0;
			}
			_.Log("# remainder:"+remainder);
			_.Log("# index:"+index);
			_.Log("# isLeft:"+isLeft);
				if (!isLeft) {
					if (remainder > cellWidth/7) {
						Next();
						_.Log("!!!Next");
					}
					else {
						nowPosition = new Vector3(-index* cellWidth+offsetX, position.y, position.z);
						SpringPanel.Begin(gameObject, nowPosition, 14);
						_.Log("!!!right Restore:"+nowPosition);
					}
				}
				else{
					if (remainder > cellWidth/7*6) {
						nowPosition = new Vector3(-index* cellWidth+offsetX, position.y, position.z);
						SpringPanel.Begin(gameObject, nowPosition, 14);
						_.Log("!!!left Restore:"+nowPosition);
					}
					else {
						Prev();
						_.Log("!!!Prev");
					}
				}
		}
		else {
			// Stops the spring from Start or an earlier snap so it does not pull against the
			// finger.
			spring.enabled = false;
			pressPosition = transform.localPosition;
		}
	}

	public void OnDrag(Vector2 delta) {
	}
	public void OnScroll(float delta) {
	}
	/// <summary>
	/// Clamps to the last cell, reports the index, then springs to its position.
	/// </summary>
	public void Next() {
		index ++;
		if (index >= Num - 1) {
			index = Num-1;
		}
		_.Log("@@@@@@index:"+index);
		if (OnMoveFinish != null){
			OnMoveFinish(index, Num);
		}
		nowPosition = new Vector3(-index* cellWidth+offsetX, initPosition.y, initPosition.z);
		SpringPanel.Begin(gameObject, nowPosition, 14);
	}
	public void Prev() {
		index --;
		if (index <= 0) {
			index = 0;
		}
		_.Log("@@@@@@index:"+index);
		if (OnMoveFinish != null){
			OnMoveFinish(index, Num);
		}
		nowPosition = new Vector3(-index* cellWidth+offsetX, initPosition.y, initPosition.z);
		SpringPanel.Begin(gameObject, nowPosition, 14);
	}
	/// <summary>
	/// Tos the specified i.
	/// </summary>
	/// <param name="i">The index.</param>
	public void To(int i) {
		// Clamps to [0, Num-1]. Unlike the snapping path, it applies no limit for cells visible
		// per screen.
		index = i;
		if (index >= Num - 1) {
			index = Num-1;
		}
		else if (index <= 0) {
			index = 0;
		}
		_.Log("To$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$@@@@@@index:"+index);
		if (OnMoveFinish != null){
			OnMoveFinish(index, Num);
		}
		nowPosition = new Vector3(-index* cellWidth+offsetX, initPosition.y, initPosition.z);
		SpringPanel.Begin(gameObject, nowPosition, 14);
	}
}
