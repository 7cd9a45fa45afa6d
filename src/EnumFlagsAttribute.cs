/*
 * Marks bit-flag enums or fields, and derives from PropertyAttribute so an editor property drawer
 * can bind to it.
 */
using UnityEngine;

/************************************************************/
// ビットフラグな列挙型につけるattribute
/************************************************************/
[System.AttributeUsage(System.AttributeTargets.Enum | System.AttributeTargets.Field)]
public sealed class EnumFlagsAttribute : PropertyAttribute
{
	public EnumFlagsAttribute() : base()
	{
	}
}
