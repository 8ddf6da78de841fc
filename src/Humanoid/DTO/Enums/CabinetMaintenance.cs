/*
 * Says which side a cabinet is serviced from; FrontAndRear, value 3, equals Front plus Rear.
 */
namespace Humanoid.DTO
{
    public enum CabinetMaintenance
    {
        Unknown = 0,

        Front = 1,

        Rear = 2,

        FrontAndRear = 3
    }
}
