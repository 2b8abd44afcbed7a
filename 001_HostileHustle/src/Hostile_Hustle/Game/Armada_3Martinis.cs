/*
 * Builds fixed enemy formations, each an EnemyArmada subclass whose constructor passes every
 * argument unchanged to the base constructor and then feeds a grid of text rows to
 * processArmadaString. C# runs the base constructor before the body, so the rows are processed
 * only after the base has taken the position, camera, grid sizes, difficulty, random source and
 * tip number. Within each constructor the calls run in source order, top string first. The layouts
 * differ only in these strings, which are built from spaces and the letters p, P, d, s, z and h.
 */
using Microsoft.Xna.Framework;

namespace HostileHustle
{
    /// <summary>
    /// Five rows of 19 characters, mirror-symmetric, so column 0 matches column 18 in every row.
    /// Two-space gaps split each row into three five-column blocks (0–4, 7–11, 14–18), and the
    /// single 'p' of the fourth row sits at each block's centre column: 2, 9 and 16.
    /// </summary>
    public class Armada_3Martinis : EnemyArmada
    {
        public Armada_3Martinis(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("ppppp  ppppp  ppppp");
            processArmadaString(" ppp    ppp    ppp ");
            processArmadaString("z p s  s p s  s p z");
            processArmadaString("  p      p      p  ");
            processArmadaString("ppppp  ppppp  ppppp");
        }
    }

    /// <summary>
    /// Four 19-character rows with no mirror symmetry, mixing 'p' and 'P'. The only other
    /// characters are two 'z': one at column 5 of the first row and one at column 13 of the last.
    /// </summary>
    public class Armada_Wave : EnemyArmada
    {
        public Armada_Wave(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("Pp   z      Pppp   ");
            processArmadaString(" Ppp    PPpppppppp ");
            processArmadaString("  PPppppPPP     Ppp");
            processArmadaString("    pppp     z   PP");
        }
    }

    /// <summary>
    /// Mirror-symmetric, five 19-character rows. The outer five-column blocks keep
    /// Armada_3Martinis's outline with 'd' and 'P' in some places. The middle block (columns 7–11)
    /// forms a diamond of 'P' around a 'd' at column 9 of the third row.
    /// </summary>
    public class Armada_2MartinisDroppers : EnemyArmada
    {
        public Armada_2MartinisDroppers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("ppppp    P    ppppp");
            processArmadaString(" ppp    P P    ppp ");
            processArmadaString("d P d  P d P  d P d");
            processArmadaString("  P     P P     P  ");
            processArmadaString("PPPPP    P    PPPPP");
        }
    }

    /// <summary>
    /// Three five-column blocks separated by two-space gaps, with every row mirror-symmetric. The
    /// first row is all 'p', and the later rows hold 4, 10 and 3 'P' respectively.
    /// </summary>
    public class Armada_ArmoredFortress : EnemyArmada
    {
        public Armada_ArmoredFortress(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("ppppp  ppppp  ppppp");
            processArmadaString("Ppppp  PpppP  ppppP");
            processArmadaString("PPPpp  PPpPP  ppPPP");
            processArmadaString("pppPp  ppPpp  pPppp");
        }
    }

    /// <summary>
    /// Only 'p' appears, packed toward both edges. The centre columns 7–11 are blank in the first
    /// and third rows.
    /// </summary>
    public class Armada_OuterPatroller : EnemyArmada
    {
        public Armada_OuterPatroller(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("  ppp p     p ppp  ");
            processArmadaString(" p p ppp   ppp p p");
            processArmadaString("ppp p p     p p ppp");
            processArmadaString(" p ppp   p   ppp p");
        }
    }

    /// <summary>
    /// Only 'p', set in a checkerboard. The first row puts ten at the even columns 0–18, and the
    /// last row puts nine at the odd columns 1–17, giving 32 in total over the four rows.
    /// </summary>
    public class Armada_Patrollers : EnemyArmada
    {
        public Armada_Patrollers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("p p p p p p p p p p");
            processArmadaString(" p   p p p p p   p");
            processArmadaString("p     p p p p     p");
            processArmadaString(" p p p p p p p p p");
        }
    }

    /// <summary>
    /// Only 'p', and every one sits at column 8 or higher, so the left part of each row is blank.
    /// The second and third rows leave their middle columns open, making a hollow outline.
    /// </summary>
    public class Armada_RightPatrollers : EnemyArmada
    {
        public Armada_RightPatrollers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("        p p p p p p");
            processArmadaString("         p p   p p");
            processArmadaString("        p p     p p");
            processArmadaString("         p p p p p");
        }
    }

    /// <summary>
    /// The first two rows match Armada_Patrollers exactly. The third row adds two 'P', and the last
    /// row holds three groups of 'PPP' (nine in all).
    /// </summary>
    public class Armada_PatrollersArmorRow : EnemyArmada
    {
        public Armada_PatrollersArmorRow(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("p p p p p p p p p p");
            processArmadaString(" p   p p p p p   p");
            processArmadaString("p   p p P P p p   p");
            processArmadaString(" PPPp  pPPPp  pPPP ");
        }
    }

    /// <summary>
    /// All rows are 'p' and spaces except the third, where 'd' sits at columns 3, 7, 11 and 15,
    /// each one flanked by a 'p' on both sides.
    /// </summary>
    public class Armada_PatrollersDroppers : EnemyArmada
    {
        public Armada_PatrollersDroppers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString(" pp p p ppp p p pp");
            processArmadaString(" pp  p  ppp  p  pp");
            processArmadaString("p pdp pdp pdp pdp p");
            processArmadaString("pp pp   pp   pp  pp");
        }
    }

    /// <summary>
    /// The third row repeats the p-letter-p rhythm of Armada_PatrollersDroppers, with 'z' at
    /// columns 3, 7, 11 and 15. The outer columns 0–1 and 17–18 stay blank.
    /// </summary>
    public class Armada_PatrollersZigzagCenter : EnemyArmada
    {
        public Armada_PatrollersZigzagCenter(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("    p ppp ppp p    ");
            processArmadaString("   ppp p p p ppp  ");
            processArmadaString("  pzp pzp pzp pzp  ");
            processArmadaString("   p ppp p ppp p  ");
        }
    }

    /// <summary>
    /// The first, second and fourth rows are alternating 'p' checkerboard rows. The third row
    /// places 'z' at columns 3, 7, 11 and 15, each between two 'p'.
    /// </summary>
    public class Armada_PatrollersZigzags : EnemyArmada
    {
        public Armada_PatrollersZigzags(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("p p p p p p p p p p");
            processArmadaString(" p p p p p p p p p");
            processArmadaString("p pzp pzp pzp pzp p");
            processArmadaString(" p p p p p p p p p");
        }
    }

    /// <summary>
    /// Only 'p', 17 in all, kept inside columns 4–14. The layout is mirrored around column 9, e.g.
    /// the third row holds 'p' at 6, 9 and 12.
    /// </summary>
    public class Armada_SparseInCenter : EnemyArmada
    {
        public Armada_SparseInCenter(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("    p p p p p p    ");
            processArmadaString("     p   p   p     ");
            processArmadaString("      p  p  p      ");
            processArmadaString("     p p p p p     ");
        }
    }

    /// <summary>
    /// Three hollow 5×4 squares of 'p' in the blocks at columns 0–4, 7–11 and 14–18. Their centres
    /// in the third row hold 's' at columns 2 and 16 and 'z' at column 9.
    /// </summary>
    public class Armada_SquaresWithSwoopers : EnemyArmada
    {
        public Armada_SquaresWithSwoopers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("ppppp  ppppp  ppppp");
            processArmadaString("p   p  p   p  p   p");
            processArmadaString("p s p  p z p  p s p");
            processArmadaString("ppppp  ppppp  ppppp");
        }
    }

    /// <summary>
    /// Mirror-symmetric, five 19-character rows. 'z' sits in the top corners and 'd' in the bottom
    /// corners, paired 'd' and 's' sit at columns 8 and 10 of rows two and four, and the middle row
    /// leaves columns 4–14 empty.
    /// </summary>
    public class Armada_Oval : EnemyArmada
    {
        public Armada_Oval(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("z     ppppppp     z");
            processArmadaString("  ppppp d d ppppp  ");
            processArmadaString("PPpp           ppPP");
            processArmadaString("  PPPPp s s pPPPP  ");
            processArmadaString("d     PPPPPPP     d");
        }
    }

    /// <summary>
    /// Mirror-symmetric with no lowercase 'p'. 'P' appears only in the middle of the first two rows
    /// (nine, then three), while 'd' and 'z' fill the remaining cells.
    /// </summary>
    public class Armada_ZigZagsDroppers : EnemyArmada
    {
        public Armada_ZigZagsDroppers(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("d  d PPPPPPPPP d  d");
            processArmadaString(" d  z z PPP z z  d ");
            processArmadaString("  d  d   d   d  d  ");
            processArmadaString("z  zd z d d z dz  z");
        }
    }

    /// <summary>
    /// Eighteen columns wide. 'z' forms a bar at columns 6–11 in the first and last rows, joined by
    /// 'zz' pairs that step one column left per row (9–10, 8–9, 7–8).
    /// </summary>
    public class Armada_BigZ : EnemyArmada
    {
        public Armada_BigZ(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("      zzzzzz      ");
            processArmadaString("p p p    zz  p   p");
            processArmadaString(" s s    zz    s s ");
            processArmadaString("p p p  zz    p p p");
            processArmadaString("      zzzzzz      ");
        }
    }

    /// <summary>
    /// Eighteen columns wide and mirror-symmetric about the gap between columns 8 and 9. 'd' sits
    /// at columns 0, 3, 14 and 17 of the third row, and an 'ss' pair sits at columns 8–9 of the
    /// last row.
    /// </summary>
    public class Armada_PatrollerDropperCluster : EnemyArmada
    {
        public Armada_PatrollerDropperCluster(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("       p  p       ");
            processArmadaString("    ppp pp ppp    ");
            processArmadaString("d  d  p pp p  d  d");
            processArmadaString(" PP   p ss p   PP ");
        }
    }

    /// <summary>
    /// Only 'P', 34 in total over five 18-column rows. They are grouped into bands at columns 1–3,
    /// 6–10 and 13–16, with columns 0, 4–5, 11–12 and 17 blank in every row.
    /// </summary>
    public class Armada_LMG : EnemyArmada
    {
        public Armada_LMG(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString(" P    P   P  PPPP ");
            processArmadaString(" P    PP PP  P    ");
            processArmadaString(" P    P P P  P PP ");
            processArmadaString(" P    P   P  P  P ");
            processArmadaString(" PPP  P   P  PPPP ");
        }
    }

    /// <summary>
    /// Columns 8–9 hold 'PP' in every row, forming a vertical bar. The bar crosses the fourth row,
    /// which is a full 18-character line of seven 'p', four 'P' and seven 'p'.
    /// </summary>
    public class Armada_PatrollerDropperCluster2 : EnemyArmada
    {
        public Armada_PatrollerDropperCluster2(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("        PP        ");
            processArmadaString(" d d d  PP  d d d ");
            processArmadaString("  d d P PP P d d  ");
            processArmadaString("pppppppPPPPppppppp");
            processArmadaString("        PP        ");
        }
    }

    /// <summary>
    /// Hollow 'p' boxes fill columns 0–4 and 13–17, each with an 'h' in the middle row. Between
    /// them, z–P–PP–s–z steps inward and back out across the rows (columns 6/11, 7/10, 8–9, 7/10,
    /// 6/11), making two crossing diagonals.
    /// </summary>
    public class Armada_PatrollerHomerX : EnemyArmada
    {
        public Armada_PatrollerHomerX(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("ppppp z    z ppppp");
            processArmadaString("p   p  P  P  p   p");
            processArmadaString("p h p   PP   p h p");
            processArmadaString("p   p  s  s  p   p");
            processArmadaString("p   p z    z p   p");
        }
    }

    /// <summary>
    /// The first and last rows match, as do the second and fourth, so the layout is symmetric top
    /// to bottom as well as left to right. 'P' rings an 'hh' pair at columns 8–9 of the middle row.
    /// </summary>
    public class Armada_EverythingCluster : EnemyArmada
    {
        public Armada_EverythingCluster(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("        PP        ");
            processArmadaString("z p s  P  P  s p z");
            processArmadaString(" php  P hh P  php ");
            processArmadaString("z p s  P  P  s p z");
            processArmadaString("        PP        ");
        }
    }

    /// <summary>
    /// The first and third rows are identical 'dd' pairs at columns 2–3, 8–9 and 14–15. The last
    /// row's 'P' gaps fall at exactly those columns.
    /// </summary>
    public class Armada_PatrollerDropperCluster3 : EnemyArmada
    {
        public Armada_PatrollerDropperCluster3(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("  dd    dd    dd  ");
            processArmadaString(" pppp  pppp  pppp ");
            processArmadaString("  dd    dd    dd  ");
            processArmadaString("PP  PPPP  PPPP  PP");
        }
    }

    /// <summary>
    /// Six 'h' across the top row and twelve 'd' over rows two and three. A ten-'P' bar fills
    /// columns 4–13 of row four, and 'z' sits near the corners of the bottom two rows.
    /// </summary>
    public class Armada_SpaceInvader : EnemyArmada
    {
        public Armada_SpaceInvader(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight, 
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("     hh hh hh     ");
            processArmadaString("dd  d  d  d  d  dd");
            processArmadaString("  dd          dd  ");
            processArmadaString(" z  PPPPPPPPPP  z ");
            processArmadaString("z z            z z");
        }
    }

    /// <summary>
    /// Columns 4/13 ('p') and 5/12 ('z') run down from the second row, and six 'd' bridge columns
    /// 6–11 between them in the third row. 'h' pairs sit at the sides and 's' runs fill the bottom
    /// corners.
    /// </summary>
    public class Armada_SpaceInvader2 : EnemyArmada
    {
        public Armada_SpaceInvader2(BelvoMex.CalnoNorGame game, int x, int y, int spawnHeight,
            Vector2 cam, Vector2 gridSize, Vector2 shipGridSize, int diff, System.Random rn, int tipNum)
            : base(game, x, y, spawnHeight, cam, gridSize, shipGridSize, diff, rn, tipNum)
        {
            // Setup armada string
            processArmadaString("  PPPP      PPPP  ");
            processArmadaString(" hh pz      zp hh ");
            processArmadaString(" hh pzddddddzp hh ");
            processArmadaString("    pz      zp    ");
            processArmadaString("ssss z      z ssss");
        }
    }
}
