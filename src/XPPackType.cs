/*
 * Purchasable XP pack type that declares no members of its own.
 */
using UnityEngine;
public class XPPackType : PropType<XPPackType>
{

}
