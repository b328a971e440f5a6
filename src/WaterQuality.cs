/*
 * Enums of water rendering settings; most are switches with Open as 1 and Close as 0.
 */
using UnityEngine;

public enum WaterQuality
{
	/// <summary>
	/// High is 2 and Low is 0; no member has value 1.
	/// </summary>
	High = 2,
	Low = 0,

};

public enum WaterSpec
{
	Open = 1,
	Close = 0,
};
public enum WaterRefractionMainColor
{
	Open = 1,
	Close = 0,
};
public enum WaterReflectionMainColor
{
	Open = 1,
	Close = 0,
};
public enum WaterBlur
{
	Open = 1,
	Close = 0,
};
public enum WaterFresnel
{
	Open = 1,
	Close = 0,
};

public enum WaterType
{
	DeepSea = 0,
	ShallowSea = 1,
	Lake = 2,
};
