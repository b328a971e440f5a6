/*
 * Snaps an NGUI scroll panel so that whole cells line up at its starting position, horizontally or
 * vertically depending on IsLandscape. Start caches the panel, child wrap content or grid, and
 * scroll view, records the start position as the origin of cell 0, and subscribes OnMove to the
 * panel's clip moves. OnPress stores the position at press, and each clip move compares the
 * current position against it to choose a direction, derive a cell index, and either spring back
 * or call Next or Prev. To jumps instantly and reports the index through OnMoveFinish.
 */
using UnityEngine;

public class ListViewMove : MonoBehaviour {
	UIPanel panel;
	UIWrapContent wrapContent;
	UIGrid grid;

	// Use this for initialization
	void Start () {
		// Next, Prev and To call Start too, so this flag makes setup run once whichever call comes
		// first.
		if (started) {
			return;
		}
		started = true;
		panel = gameObject.UIPanel();
		wrapContent = gameObject.GetComponentInChildren<UIWrapContent>();
		grid = gameObject.GetComponentInChildren<UIGrid>();
		scrollView = gameObject.GetComponent<UIScrollView>();
		initPosition = nowPosition = transform.localPosition;
		spring = SpringPanel.Begin(gameObject, initPosition, springStrength);
		isLeftOrTop = false;
		if (IsLandscape) {
			// Cell size along the scroll axis, taken from the wrap content when one exists and
			// otherwise from the grid.
			cellOffset = wrapContent == null?grid.cellWidth:wrapContent.cellWidth;
			// Axis coordinate of cell 0; every target position is measured from it.
			offset = nowPosition.x;
		}
		else {
			cellOffset = wrapContent == null?grid.cellHeight:wrapContent.cellHeight;
			offset = nowPosition.y;
		}
		index = 0;
		// From here on every clip move, including those the springs cause, runs OnMove.
		panel.onClipMove += OnMove;
	}

	SpringPanel spring;
	Vector3 nowPosition;
	Vector3 initPosition;
	bool isLeftOrTop;
	Vector3 pressPosition;
	int index;
	public int Index{get{
		return index;
	}}
	bool running = false;
	float offset=0;
	public delegate void OnMoveFinishDelegate(int index, int num);
	public OnMoveFinishDelegate OnMoveFinish;
	UIScrollView scrollView;
	public int Num = 10;
	public bool IsLandscape = true;
	public int NumInScreen = 3;

	public float cellOffset=350;
	bool started=false;
	int springStrength=30;

	public void OnScroll (float delta) {
	}
	// The press position decides the direction of every move until the next press.
	public void OnPress (bool pressed) {
		if (pressed) {
			pressPosition = transform.localPosition;
		}
	}
	public void OnMove (UIPanel panel) {
		Vector3 position = transform.localPosition;
			if (IsLandscape) {
				if (transform.localPosition.x <= pressPosition.x) {
					isLeftOrTop = false;
				}
				else {
					isLeftOrTop = true;
				}
				// Content moving left means scrolled grows. With offset 0, cellOffset 350 and x at
				// -800: scrolled 800, scrolledCells 2, remainder 100.
				int scrolled = (int)(-(position.x-offset));
				int remainder = scrolled%(int)cellOffset;
				int scrolledCells = scrolled/(int)cellOffset;
				if (scrolledCells>Num - 1) {
					scrolledCells = Num-1;
				}
				else if (scrolledCells<0) {
					scrolledCells = 0;
				}
				// Moving back toward the start targets one cell further, so Prev below lands on
				// scrolledCells. With scrolled 800: index 3, remainder 100 is not above 262.5, so
				// Prev gives 2 at x -700.
				if (isLeftOrTop) {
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
				_.Log("# isLeft:"+isLeftOrTop);
				// Forward moves advance once past a quarter cell. Remainder 100 > 87.5 gives Next,
				// so index goes from 2 to 3 at x -1050.
				if (!isLeftOrTop) {
					if (remainder > cellOffset/4) {
						Next();
					}
					else {
						nowPosition = new Vector3(-index* cellOffset+offset, position.y, position.z);
						SpringPanel.Begin(gameObject, nowPosition, springStrength);
					}
				}
				else{
					if (remainder > cellOffset/4*3) {
						nowPosition = new Vector3(-index* cellOffset+offset, position.y, position.z);
						SpringPanel.Begin(gameObject, nowPosition, springStrength);
					}
					else {
						Prev();
					}
				}
			}
			else {
				// Vertically, positive y is scrolled distance, and the direction test uses a
				// strict comparison.
				if (transform.localPosition.y > pressPosition.y) {
					isLeftOrTop = false;
				}
				else {
					isLeftOrTop = true;
				}
				int scrolled = (int)(position.y-offset);
				int remainder = scrolled%(int)cellOffset;
				int scrolledCells = scrolled/(int)cellOffset;
				if (scrolledCells>Num - 1) {
					scrolledCells = Num-1;
				}
				else if (scrolledCells<0) {
					scrolledCells = 0;
				}
				if (isLeftOrTop) {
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
				_.Log("# isLeftOrTop:"+isLeftOrTop);
				_.Log("# cellOffset:"+cellOffset);
				// The vertical branch uses half-cell thresholds and starts no spring when the
				// threshold is not crossed.
				if (!isLeftOrTop) {
					if (remainder > cellOffset/2) {
						Next();
						_.Log("!!!Next");
					}
				}
				else{
					if (remainder <= cellOffset/2) {
						Prev();
						_.Log("!!!Prev");
					}
				}
			}
	}

	public void OnDrag(Vector2 delta) {
	}
	/// <summary>
	/// Clamps to the last cell.
	/// </summary>
	public void Next() {
		Start();
		index ++;
		if (index >= Num - 1) {
			index = Num-1;
		}
		springToIndex();
	}
	public void Prev() {
		Start();
		index --;
		if (index <= 0) {
			index = 0;
		}
		springToIndex();
	}
	private void springToIndex() {
		setIndexPosition();
		SpringPanel.Begin(gameObject, nowPosition, springStrength);
	}
	// The list's position with the index cell first.
	private void setIndexPosition() {
		if (IsLandscape) {
			nowPosition = new Vector3(-index* cellOffset+offset, initPosition.y, initPosition.z);
		}
		else {
			nowPosition = new Vector3(initPosition.x, index* cellOffset+offset, initPosition.z);
		}
	}

	[ContextMenu("To End")]
	void ToEnd() {
		To (Num-1);
	}
	/// <summary>
	/// Tos the specified i.
	/// </summary>
	/// <param name="i">The index.</param>
	public void To(int i) {
		// Clamps to [0, Num-1], then keeps the final screen full. With Num 10 and NumInScreen 3,
		// To(9) gives index 7. When Num < NumInScreen it returns without moving or calling back.
		Start();
		index = i;
		if (index >= Num - 1) {
			index = Num-1;
		}
		else if (index <= 0) {
			index = 0;
		}
		if(Num<NumInScreen) {
			return;
		}
		else if (index>Num-NumInScreen){
			index = Num-NumInScreen;
		}
		if (OnMoveFinish != null){
			OnMoveFinish(index, Num);
		}
		setIndexPosition();
		moveTo ();
	}
	/// <summary>
	/// Moves the transform at once instead of springing, and shifts clipOffset by the opposite
	/// amount so the clip region keeps covering the same area. It then calls MoveRelative with one
	/// unit on the cross axis.
	/// </summary>
	private void moveTo() {
		_.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^index:"+index);
		_.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^nowPosition:"+nowPosition);
		Vector3 previousPosition = transform.localPosition;
		transform.localPosition = nowPosition;
		Vector3 move = nowPosition - previousPosition;
		Vector2 clipOffset = panel.clipOffset;
		clipOffset.x-=move.x;
		clipOffset.y-=move.y;
		panel.clipOffset = clipOffset;
			if (IsLandscape) {
				scrollView.MoveRelative(new Vector3(0, 1, 0));
			}
			else {
				scrollView.MoveRelative(new Vector3(1, 0, 0));
			}
	}
}
