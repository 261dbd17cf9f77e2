/*
 * Shader property names used by the orb scripts, e.g. OrbFill's _Fill.
 */
using UnityEngine;

public class OrbVariable {

	public const string SURFACE_COLOR = "_SurfaceColor";
	public const string ACCENT_COLOR = "_Color";
	public const string BASE_COLOR = "_BaseColor";
	public const string FILL = "_Fill";
}
