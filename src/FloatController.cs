using UnityEngine;

/// <summary>
/// The float, holding the equipped float's model.
/// </summary>
public class FloatController : TackleModelController<FloatController>, IFloatController
{
	public void Refresh()
	{
		Load("Floats", Player.CurrentPlayer().GetCurrent<Float>().TypeUID);
	}

	public GameObject GetBottom()
	{
		return modelGo.transform.Find("Bottom").gameObject;
	}

	public GameObject GetFloatGo()
	{
		return modelGo;
	}
}
