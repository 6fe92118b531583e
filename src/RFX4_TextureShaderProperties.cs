/// <summary>
/// Eight texture property identifiers numbered 0 through 7; the name _Cutout also appears in
/// RFX4_ShaderProperties.
/// </summary>
public enum RFX4_TextureShaderProperties
{
    _MainTex,
    _DistortTex,
    _Mask,
    _Cutout,
    _CutoutTex,
    _Bump,
    _BumpTex,
    _EmissionTex
}
