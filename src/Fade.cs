/*
 * Serializable two-value enum naming a fade direction, In or Out.
 */
using System;
using UnityEngine;

[Serializable]
public enum Fade
{
	In,
	Out
}
