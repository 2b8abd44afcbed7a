/*
 * Five weapon kinds; None is given Missile's value, so the two compare equal.
 */
namespace HostileHustle
{
    public enum WeaponType
    {
        Missile,
        MultiShot,
        BigBoomer,
        Laser,
        LightningStorm,
        None = Missile
    }
}
