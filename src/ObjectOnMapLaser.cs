/*
 * Declares a map object type that adds no members to ObjectOnMapBuildGround.
 */
using Newtonsoft.Json.Linq;

using OnMapType = ObjectOnMapType;

public class ObjectOnMapLaser : ObjectOnMapBuildGround
{
}
