/// <summary>
/// Light shaft shadowmap update modes: dynamic or static, coded zero and one.
/// </summary>
public enum LightShaftsShadowmapMode
{
Dynamic = 0,
Static = 1,
}
