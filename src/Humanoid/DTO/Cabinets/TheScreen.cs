/*
 * Holds one shared Screen, created when the type initializes, that any code can read or replace.
 */
namespace Humanoid.DTO
{
    public static class TheScreen
    {
        public static Screen Screen { get; set; } = new Screen();
    }
}
