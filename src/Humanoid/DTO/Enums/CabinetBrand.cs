/*
 * Lists cabinet makers; Unknown, value 0, is what an unset Brand holds.
 */
namespace Humanoid.DTO
{
    public enum CabinetBrand
    {
        Unknown = 0,

        Retop = 1000,

        AuroLed = 1001
    }
}
