/*
 * Names five power-up kinds as enum values.
 */
namespace HostileHustle
{
    public enum PowerUp
    {
        Multishot,
        Drone,
        Laser,
        BigBoomer,
        Shield
    }
}
