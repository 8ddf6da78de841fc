/*
 * Classes cabinets by placement; a Type that is never set stays Unknown, value 0.
 */
namespace Humanoid.DTO
{
    public enum CabinetType
    {
        Unknown = 0,

        Indoor = 1,

        Outdoor = 2,

        Indoor_Transparent = 10,
    }
}
