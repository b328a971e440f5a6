/*
 * Defines the six owned tackle kinds. Each is an Attritor of itself, paired with its own catalog
 * type class. TackleDetailUIHolder finds these classes by name from its title string, so renaming
 * one breaks that lookup as well.
 */
using System;

// The owned tackle items. Their class names must match Player's Current<Name>ID properties.

public class Rod : Attritor<Rod>
{
	/// <summary>
	/// Gives the type class itself, whereas GetAttritorType gives the single record of that class
	/// whose UID is this item's TypeUID, found anew on each call.
	/// </summary>
	public override Type GetAttritorTypeType () { return typeof(RodType); }
	public override IAttritorType GetAttritorType () { return BaseType<RodType>.FindByUID (TypeUID); }
}

public class Reel : Attritor<Reel>
{
	public override Type GetAttritorTypeType () { return typeof(ReelType); }
	public override IAttritorType GetAttritorType () { return BaseType<ReelType>.FindByUID (TypeUID); }
}

public class Line : Attritor<Line>
{
	public override Type GetAttritorTypeType () { return typeof(LineType); }
	public override IAttritorType GetAttritorType () { return BaseType<LineType>.FindByUID (TypeUID); }
}

public class Float : Attritor<Float>
{
	public override Type GetAttritorTypeType () { return typeof(FloatType); }
	public override IAttritorType GetAttritorType () { return BaseType<FloatType>.FindByUID (TypeUID); }
}

public class Hook : Attritor<Hook>
{
	public override Type GetAttritorTypeType () { return typeof(HookType); }
	public override IAttritorType GetAttritorType () { return BaseType<HookType>.FindByUID (TypeUID); }
}

public class BaitLure : Attritor<BaitLure>
{
	public override Type GetAttritorTypeType () { return typeof(BaitLureType); }
	public override IAttritorType GetAttritorType () { return BaseType<BaitLureType>.FindByUID (TypeUID); }
}
