/// <summary>
/// Not_Init_Resolution is -1, the five resolutions run from 0 to 4, and End_Resolution is 5.
/// </summary>
public enum ScreenResolution
{
    Not_Init_Resolution = -1,
    Iphone3_Resolution,
    Iphone4_HD_Resolution,
    Iphone5_HD_Resolution,
    Ipad_HD_Resolution,
    Ipad2_ULTRA_HD_Resolution,
    End_Resolution
}
