/*
 * A serializable pair of 2D corners, both starting at the origin.
 */
using System;

[Serializable]
public class Boundary
{
  public UnityEngine.Vector2 min = UnityEngine.Vector2.zero;
  public UnityEngine.Vector2 max = UnityEngine.Vector2.zero;

}
