using UnityEngine;

public partial class LineNodesData : MonoBehaviour {

}
