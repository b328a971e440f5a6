/*
 * Defines the equipment types for four gear kinds (line, reel, rod, float), an Energy prop type,
 * and a stored Options record. Each gear type is a subclass of AttritorType<T>. It names its
 * instance class through GetInstanceType, counts as owned when that class's Repository holds an
 * item with its UID, and counts as equipped when the current player's item of that class carries
 * its UID. Three display slots run in parallel: GetPropN gives a label, IsShowDiffN says whether
 * slot N is compared, GetArrowNDirct gives the sign of this value minus the equipped one, and
 * GetDiffN gives the size of that gap as text. Options creates and saves a default record the
 * first time it is read.
 */
using UnityEngine;
using System.Linq;
using System;

/// <summary>
/// Line type, compared on both Distance and Tension. It is the only gear type here whose OneOff
/// returns true, and it reports a quantity (Num) where the other types report durability.
/// </summary>
public class LineType: AttritorType<LineType>
{
	/// <summary>
	/// The public field and the Distance property read and write the same value, so writing either
	/// one changes both.
	/// </summary>
	public float mDistance;
	public float mTension;
    
	public LineType()
	{
		
	}
    public float Distance {
        get { return mDistance; }
        set { mDistance = value; }
    }

    public float Tension {
        get { return mTension; }
        set { mTension = value; }
    }

    /// <summary>
    /// Default types show "Infinite" in place of the stored Num, because a default line is never
    /// used up.
    /// </summary>
    public override string GetDescription ()
    {
        if (IsDefault) { 
            return "Distance: " + Distance + "\nTension: " + Tension + "\nDuantity: " + "Infinite";
        } else {
            return "Distance: " + Distance + "\nTension: " + Tension + "\nDuantity: " + Num;

        }
    }

    /// <summary>
    /// Same text as the parameterless overload, but a non-default type shows the num passed in
    /// instead of its own Num.
    /// </summary>
    public override string GetDescription (int num)
    {
        if (IsDefault) { 
            return "Distance: " + Distance + "\nTension: " + Tension + "\nDuantity: " + "Infinite";
        } else {
            return "Distance: " + Distance + "\nTension: " + Tension + "\nDuantity: " + num;

        }
    }
    public override Type GetInstanceType ()
    {
        return typeof(Line);
    }

    public override bool OneOff ()
    {
        return true;
    }

    /// <summary>
    /// Returns true once at least one Line in Line.Repository has this type's UID. FirstOrDefault
    /// stops at the first match, and an empty repository gives false.
    /// </summary>
    public override bool Haved ()
    {
        var lines = from e in Line.Repository where e.TypeUID == UID select e;
        if (lines.FirstOrDefault () == null)
            return false;
        return true;
    }

    public override bool Equipped ()
    {
        // Expects the current player to have a current Line. The match is on TypeUID, so any line
        // of this type counts as equipped.
        return Player.CurrentPlayer ().GetCurrent<Line> ().TypeUID == UID;
    }

    public override string GetProp1 (int num = -1)
    {
        return "Distance: " + Distance;
    }

    /// <summary>
    /// A num below zero, such as the default -1, falls back to the type's own Num. Passing 0
    /// therefore shows "Quantity: 0", not Num.
    /// </summary>
    public override string GetProp3 (int num = -1)
    {
        if (IsDefault) {
            return "Quantity: Infinite";
        } else {
			if (num < 0)
			{
				return "Quantity: " + Num;
			}
			else
			{
				return "Quantity: " + num;
			}
        }
    }

    /// <summary>
    /// Tension is shown as its square root rounded to a whole number; for example, 400 shows as
    /// "Tension: 20". GetDiff2 uses the same scale, so the diff agrees with this label.
    /// </summary>
    public override string GetProp2 (int num = -1)
    {
        return "Tension: " + Mathf.Sqrt (Tension).ToString ("0");
    }

    public override bool IsShowDiff1 ()
    {
        return true;
    }

    public override bool IsShowDiff2 ()
    {
        return true;
    }

    public override bool IsShowDiff3 ()
    {
        return false;
    }

    /// <summary>
    /// Returns 0 when this is the equipped type (same ID) or the distances are equal, 1 when this
    /// one is longer, and -1 when it is shorter. For example, 30 against an equipped 25 gives 1.
    /// </summary>
    public override int GetArrow1Dirct ()
    {
        LineType current = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>();

        if (current.ID == this.ID) {
            return 0;
        } else if (this.Distance - current.Distance > 0) {
            return 1;
        } else if (this.Distance - current.Distance < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    public override int GetArrow2Dirct ()
    {
        LineType current = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>();
        
        if (current.ID == this.ID) {
        	return 0;
        } else if (this.Tension - current.Tension > 0) {
            return 1;
        } else if (this.Tension - current.Tension < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    public override int GetArrow3Dirct ()
    {
        return 0;
    }

    /// <summary>
    /// Both unequal branches return the same absolute gap, and the direction comes from
    /// GetArrow1Dirct. Plain ToString() is used, so 30 against 25.5 gives "4.5". The equipped type
    /// and equal values both give an empty string.
    /// </summary>
    public override string GetDiff1 ()
    {
        LineType current = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>();
        if (current.ID == this.ID) {
            return string.Empty;
        } else if (this.Distance - current.Distance > 0) {
            return Math.Abs(this.Distance - current.Distance).ToString();
        } else if (this.Distance - current.Distance < 0) {
            return Math.Abs(this.Distance - current.Distance).ToString();
        } else {
            return string.Empty;
        }
    }

    /// <summary>
    /// Takes the gap between square roots, not the square root of the gap. For example, 400 against
    /// 100 gives |20 − 10|, shown as "10". This keeps the diff on the same scale as GetProp2.
    /// </summary>
    public override string GetDiff2 ()
    {
        LineType current = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>();
        if (current.ID == this.ID) {
            return string.Empty;
        } else if (this.Tension - current.Tension > 0) {
            return Math.Abs(Mathf.Sqrt(this.Tension) - Mathf.Sqrt(current.Tension)).ToString("0");
        } else if (this.Tension - current.Tension < 0) {
            return Math.Abs(Mathf.Sqrt(this.Tension) - Mathf.Sqrt(current.Tension)).ToString("0");
        } else {
            return string.Empty;
        }
    }

    public override string GetDiff3 ()
    {
        return string.Empty;
    }
}

/// <summary>
/// Reel type, compared only on ReelSpeed. OneOff returns false, and it shows durability instead of
/// a quantity.
/// </summary>
public class ReelType: AttritorType<ReelType>
{
	public float mReelSpeed;

	public ReelType()
	{		
		
	}
	public float ReelSpeed {
		get { return mReelSpeed; }
		set { mReelSpeed = value; }
	}

	public override string GetDescription ()
	{
		if (IsDefault) { 
			return "Reel speed: " + ReelSpeed + "\nDurability: " + "Infinite";
		} else {
			return "Reel speed: " + ReelSpeed + "\nDurability: " + Durability;
			
		}
	}
	
	/// <summary>
	/// The num passed in is shown over the full Durability; for example, 3 and 10 give "3/10".
	/// Default types show "Infinite" whatever num is.
	/// </summary>
	public override string GetDescription (int num)
	{

		if (IsDefault) { 
			return "Reel speed: " + ReelSpeed + "\nDurability: " + "Infinite";
		} else {
			return "Reel speed: " + ReelSpeed + "\nDurability: " + num + "/" + Durability;
			
		}
	}
	public override Type GetInstanceType ()
	{
		return typeof(Reel);
	}
	
	public override bool OneOff ()
	{
		return false;
	}

	public override bool Haved ()
	{
		// Same ownership test as the other types: true if any Reel in Reel.Repository has this
		// UID.
		var reels = from e in Reel.Repository where e.TypeUID == UID select e;
		if (reels.FirstOrDefault () == null)
			return false;
		return true;
	}

	public override bool Equipped ()
	{
		return Player.CurrentPlayer ().GetCurrent<Reel> ().TypeUID == UID;
	}

	public override string GetProp1 (int num = -1)
	{
		return "Reel Speed: " + ReelSpeed;
	}

	/// <summary>
	/// A num below zero (the default) shows only the total Durability. Zero or more shows it as
	/// num/Durability.
	/// </summary>
	public override string GetProp2 (int num = -1)
	{
		if (IsDefault) {
			return "Durability: Infinite";
		} else {
			if (num < 0)
			{
				return "Durability: " + Durability;
			}
			else
			{
				return "Durability: " + num + "/" + Durability;
			}
		}
	}

	public override string GetProp3 (int num = -1)
	{
      return string.Empty;
	}

    public override bool IsShowDiff1 ()
    {
        return true;
    }

    public override bool IsShowDiff2 ()
    {
        return false;
    }

    public override bool IsShowDiff3 ()
    {
        return false;
    }

    /// <summary>
    /// Sign of this ReelSpeed minus the equipped reel's: 1, -1, or 0. It is 0 both for the equipped
    /// type itself and for equal speeds.
    /// </summary>
    public override int GetArrow1Dirct ()
    {
        ReelType current = Player.CurrentPlayer().GetCurrent<Reel>().GetAttritorType<ReelType>();
        if (current.ID == this.ID) {
            return 0;
        } else if (this.ReelSpeed - current.ReelSpeed > 0) {
            return 1;
        } else if (this.ReelSpeed - current.ReelSpeed < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    public override int GetArrow2Dirct ()
    {
        return 0;
    }

    public override int GetArrow3Dirct ()
    {
        return 0;
    }

    /// <summary>
    /// The gap is formatted with "0.0", so 1.5 against 1.2 shows as "0.3". A gap below 0.05 shows
    /// as "0.0" even though the arrow still points up or down.
    /// </summary>
    public override string GetDiff1 ()
    {
        ReelType current = Player.CurrentPlayer().GetCurrent<Reel>().GetAttritorType<ReelType>();
        if (current.ID == this.ID) {
            return string.Empty;
        } else if (this.ReelSpeed - current.ReelSpeed > 0) {
            return Math.Abs(this.ReelSpeed - current.ReelSpeed).ToString("0.0");
        } else if (this.ReelSpeed - current.ReelSpeed < 0) {
            return Math.Abs(this.ReelSpeed - current.ReelSpeed).ToString("0.0");
        } else {
            return string.Empty;
        }
    }

    public override string GetDiff2 ()
    {
        return string.Empty;
    }

    public override string GetDiff3 ()
    {
        return string.Empty;
    }
}

/// <summary>
/// Rod type, compared only on Strength. It follows the same pattern as ReelType but formats its
/// diff with plain ToString().
/// </summary>
public class RodType: AttritorType<RodType>
{
	public float mStrength;

	public RodType()
	{		
		
	}
    public float Strength {
        get { return mStrength; }
        set { mStrength = value; }
    }

    public override string GetDescription ()
    {
        if (IsDefault) { 
            return "Strength: " + Strength + "\nDurability: " + "Infinite";
        } else {
            return "Strength: " + Strength + "\nDurability: " + Durability;
            
        }
    }
	
    /// <summary>
    /// Non-default rods show the num passed in over the full Durability, in the same layout as
    /// ReelType.
    /// </summary>
    public override string GetDescription (int num)
    {
        if (IsDefault) { 
            return "Strength: " + Strength + "\nDurability: " + "Infinite";
        } else {
            return "Strength: " + Strength + "\nDurability: " + num + "/" + Durability;

        }
    }

    public override Type GetInstanceType ()
    {
        return typeof(Rod);
    }

    public override bool OneOff ()
    {
        return false;
    }

    public override bool Haved ()
    {
        // True if any Rod in Rod.Repository has this type's UID. An empty repository gives false.
        var rods = from e in Rod.Repository where e.TypeUID == UID select e;
        if (rods.FirstOrDefault () == null)
            return false;
        return true;
    }

    public override bool Equipped ()
    {
        return Player.CurrentPlayer ().GetCurrent<Rod> ().TypeUID == UID;
    }

    public override string GetProp1 (int num = -1)
    {
        return "Strength: " + Strength;
    }

    public override string GetProp2 (int num = -1)
    {
        if (IsDefault) {
            return "Durability: Infinite";
        } else {
            if (num < 0)
            {
                return "Durability: " + Durability;
            }
            else
            {
                return "Durability: " + num + "/" + Durability;
            }
        }
    }

    public override string GetProp3 (int num = -1)
    {
        return string.Empty;
    }

    public override bool IsShowDiff1 ()
    {
        return true;
    }

    public override bool IsShowDiff2 ()
    {
        return false;
    }

    public override bool IsShowDiff3 ()
    {
        return false;
    }

    /// <summary>
    /// Sign of this Strength minus the equipped rod's. It is 0 for the equipped type itself or for
    /// equal strength.
    /// </summary>
    public override int GetArrow1Dirct ()
    {
        RodType current = Player.CurrentPlayer().GetCurrent<Rod>().GetAttritorType<RodType>();
        if (current.ID == this.ID) {
            return 0;
        } else if (this.Strength - current.Strength > 0) {
            return 1;
        } else if (this.Strength - current.Strength < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    public override int GetArrow2Dirct ()
    {
        return 0;
    }

    public override int GetArrow3Dirct ()
    {
        return 0;
    }

    /// <summary>
    /// Unlike ReelType, the gap is not rounded, so every digit that float ToString() produces is
    /// shown.
    /// </summary>
    public override string GetDiff1 ()
    {
        RodType current = Player.CurrentPlayer().GetCurrent<Rod>().GetAttritorType<RodType>();
        if (current.ID == this.ID) {
            return string.Empty;
        } else if (this.Strength - current.Strength > 0) {
            return Math.Abs(this.Strength - current.Strength).ToString();
        } else if (this.Strength - current.Strength < 0) {
            return Math.Abs(this.Strength - current.Strength).ToString();
        } else {
            return string.Empty;
        }
    }

    public override string GetDiff2 ()
    {
        return string.Empty;
    }

    public override string GetDiff3 ()
    {
        return string.Empty;
    }
}

/// <summary>
/// Float type, compared only on Lucky. It has the same durability display and diff layout as
/// ReelType.
/// </summary>
public class FloatType: AttritorType<FloatType>
{
	public float mLucky;

	public FloatType()
	{		
		
	}
    public float Lucky {
        get { return mLucky; }
        set { mLucky = value; }
    }

    public override string GetDescription ()
    {
        if (IsDefault) { 
            return "Lucky: " + Lucky + "\nDurability: " + "Infinite";
        } else {
            return "Lucky: " + Lucky + "\nDurability: " + Durability;
            
        }
    }
	
    public override string GetDescription (int num)
    {
        if (IsDefault) { 
            return "Lucky: " + Lucky + "\nDurability: " + "Infinite";
        } else {
            return "Lucky: " + Lucky + "\nDurability: " + num + "/" + Durability;

        }
    }

    public override Type GetInstanceType ()
    {
        return typeof(Float);
    }

    public override bool OneOff ()
    {
        return false;
    }

    public override bool Haved ()
    {
        // global:: resolves Float from the global namespace. Float.Repository is scanned for an
        // item with this UID, and no match gives false.
        var floats = from e in global::Float.Repository where e.TypeUID == UID select e;
        if (floats.FirstOrDefault () == null)
            return false;
        return true;
    }

    public override bool Equipped ()
    {
        return Player.CurrentPlayer ().GetCurrent<Float> ().TypeUID == UID;
    }

    public override string GetProp1 (int num = -1)
    {
        return "Lucky: " + Lucky;
    }

    public override string GetProp2 (int num = -1)
    {
        if (IsDefault) {
            return "Durability: Infinite";
        } else {
            if (num < 0)
            {
                return "Durability: " + Durability;
            }
            else
            {
                return "Durability: " + num + "/" + Durability;
            }
        }
    }

    public override string GetProp3 (int num = -1)
    {
        return string.Empty;
    }

    public override bool IsShowDiff1 ()
    {
        return true;
    }

    public override bool IsShowDiff2 ()
    {
        return false;
    }

    public override bool IsShowDiff3 ()
    {
        return false;
    }

    /// <summary>
    /// Sign of this Lucky minus the equipped float's. It is 0 for the equipped type itself or for
    /// equal values.
    /// </summary>
    public override int GetArrow1Dirct ()
    {
        FloatType current = Player.CurrentPlayer().GetCurrent<global::Float>().GetAttritorType<FloatType>();
        if (current.ID == this.ID) {
            return 0;
        } else if (this.Lucky - current.Lucky > 0) {
            return 1;
        } else if (this.Lucky - current.Lucky < 0) {
            return -1;
        } else {
            return 0;
        }
    }

    public override int GetArrow2Dirct ()
    {
        return 0;
    }

    public override int GetArrow3Dirct ()
    {
        return 0;
    }

    /// <summary>
    /// Shown to one decimal place, the same format as ReelType's speed diff.
    /// </summary>
    public override string GetDiff1 ()
    {
        FloatType current = Player.CurrentPlayer().GetCurrent<global::Float>().GetAttritorType<FloatType>();
        if (current.ID == this.ID) {
            return string.Empty;
        } else if (this.Lucky - current.Lucky > 0) {
            return Math.Abs(this.Lucky - current.Lucky).ToString("0.0");
        } else if (this.Lucky - current.Lucky < 0) {
            return Math.Abs(this.Lucky - current.Lucky).ToString("0.0");
        } else {
            return string.Empty;
        }
    }

    public override string GetDiff2 ()
    {
        return string.Empty;
    }

    public override string GetDiff3 ()
    {
        return string.Empty;
    }
}

/// <summary>
/// Prop type whose repository is expected to hold at most one record.
/// </summary>
public class Energy : PropType<Energy>
{
    public Energy ()
    {
    }

    public static Energy Get ()
    {
        // Returns null when no Energy record exists. SingleOrDefault throws if the repository
        // holds more than one.
        return Repository.SingleOrDefault <Energy>();
    }
}

/// <summary>
/// Sound, notification, and shake settings kept as one model record. The property setters only
/// change fields, while the toggle methods below also call Save.
/// </summary>
public class Options:ActiveStore.ASModel<Options>
{
    bool mOpenMusic;
    bool mOpenSoundFX;
    bool mOpenNotification;
    bool mUseShake;
    
    public Options ()
    {
    }
    
    public bool OpenMusic {
        get { return mOpenMusic; }
        set { mOpenMusic = value; }
    }
    
    /// <summary>
    /// Besides storing the field, the setter writes 1 or 0 to the PlayerPrefs key
    /// "pref_bool_energy". That copy is written at once, even if Save is never called.
    /// </summary>
    public bool OpenNotification
    {
        get { return mOpenNotification; }
        set {
            PlayerPrefs.SetInt("pref_bool_energy", value == true ? 1 : 0);
            mOpenNotification = value; 
        }
    }
    
    public bool OpenSoundFX {
        get { return mOpenSoundFX; }
        set { mOpenSoundFX = value; }
    }
    
    public bool UseShake {
        get { return mUseShake; }
        set { mUseShake = value; }
    }
    
    /// <summary>
    /// Returns the first stored record, or builds and saves defaults if there is none. Callers
    /// therefore always get a record back.
    /// </summary>
    public static Options CurrentOptions ()
    {
        Options options = Options.Repository.FirstOrDefault ();
        if (options == null) {
            options = Init ();
        }
        return options;
    }
    
    /// <summary>
    /// Default settings are music and sound effects on, notifications and shake off. Saving here
    /// lets the next CurrentOptions call find this record instead of building another. Setting
    /// OpenNotification to false also writes 0 to its PlayerPrefs key.
    /// </summary>
    public static Options Init ()
    {
        Options options = new Options ();
        options.OpenMusic = true;
        options.OpenNotification = false;
        options.OpenSoundFX = true;
        options.UseShake = false;
        options.Save();
        return options;
    }
    
    /// <summary>
    /// Sets the flag and saves in one step, whereas writing OpenMusic directly leaves the stored
    /// record unchanged until Save is called.
    /// </summary>
    public void Music (bool open)
    {
        this.OpenMusic = open;
        Save ();
    }

    public void SoundFX (bool open)
    {
        this.OpenSoundFX = open;
        Save ();
    }

    /// <summary>
    /// Goes through the OpenNotification setter, so the PlayerPrefs key is updated before the
    /// record is saved.
    /// </summary>
    public void Notification (bool open)
    {
        this.OpenNotification = open;
        Save ();
    }

    /// <summary>
    /// Same set-then-save step as the other toggles, here for shake.
    /// </summary>
    public void Shake (bool use)
    {
        this.UseShake = use;
        Save ();
    }
}
