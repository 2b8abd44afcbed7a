/*
 * Lists the ways a level can end, from advancing to beating a boss.
 */
namespace HostileHustle
{
    public enum LevelExitType
    {
        NextLevel,
        SaveAndExit,
        EndGame,
        RestartLevel,
        BackToPracticeMenu,
        BossBeaten
    }
}
