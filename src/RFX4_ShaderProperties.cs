/// <summary>
/// Eight shader property identifiers, numbered 0 through 7 in declaration order.
/// </summary>
public enum RFX4_ShaderProperties
{
    _TintColor,
    _Cutoff,
    _Color,
    _EmissionColor,
    _MaskPow,
    _Cutout,
    _Speed,
    _BumpAmt
}
