/*
 * Serializable pan and zoom limit pairs stored for one aspect ratio.
 */
using System;
using UnityEngine;

[Serializable]
public struct PanBounds
{
	public float aspectRatio;
	public Vector2 boundsX;
	public Vector2 boundsY;
	public Vector2 maxBoundsX;
	public Vector2 maxBoundsY;
	public Vector2 zoomBounds;
}
