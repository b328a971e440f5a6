using System.Collections.Generic;
using System.Linq;
using ActiveStore;
using UnityEngine;

/// <summary>
/// One tank. An empty tank has no FishTypeUID; a kept fish fills the first empty one. IsNew marks
/// a fish not yet seen in the aquarium.
/// </summary>
public class Aquarium : ASModel<Aquarium>
{
	public string FishTypeUID { get; set; }
	public float Weight { get; set; }
	public int NFeedEnergy { get; set; }
	public int NFeedBucks { get; set; }
	public bool IsNew { get; set; }

	public FishType GetFishType ()
	{
		return BaseType<FishType>.FindByUID (FishTypeUID);
	}

	/// <summary>
	/// Feeding adds a share of the species weight, up to FishIncMax times that weight.
	/// </summary>
	public void Feed (bool isUseBucks)
	{
		FishType ft = GetFishType ();
		if (isUseBucks) {
			Weight += ft.Weight * GlobalConfig.Data ().FishIncByBucks;
			NFeedBucks++;
		} else {
			Weight += ft.Weight * GlobalConfig.Data ().FishIncByEnergy;
			NFeedEnergy++;
		}
		Weight = Mathf.Min (Weight, ft.Weight * GlobalConfig.Data ().FishIncMax);
		Save ();
	}

	/// <summary>
	/// Empties the tank; the tank itself stays.
	/// </summary>
	public void Sell ()
	{
		FishTypeUID = null;
		IsNew = false;
		Save ();
	}

	#region static
	public static void AddAquarium (int num)
	{
		for (int i = 0; i < num; i++) {
			new Aquarium ().Save ();
		}
	}

	public static List<Aquarium> GetUsedAquarium ()
	{
		return Repository.Where (e => !string.IsNullOrEmpty (e.FishTypeUID)).ToList ();
	}

	public static bool HaveNewFish ()
	{
		return Repository.Any (e => e.IsNew);
	}

	/// <summary>
	/// Keeps the fish in the first empty tank; false when every tank is full.
	/// </summary>
	public static bool Pisciculture (FishType ft, float weight)
	{
		Aquarium a = GetAll ().FirstOrDefault (e => string.IsNullOrEmpty (e.FishTypeUID));
		if (a == null)
			return false;
		a.FishTypeUID = ft.UID;
		a.Weight = weight;
		a.NFeedEnergy = 0;
		a.NFeedBucks = 0;
		a.IsNew = true;
		a.Save ();
		Player.CurrentPlayer ().Pisciculture ();
		return true;
	}
	#endregion
}
