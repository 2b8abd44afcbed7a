/*
 * Per-score display state: the amount, its visibility, offset and alpha.
 */
namespace HostileHustle
{
    struct AddedScore
    {
        public int score;
        public bool visible;
        public float offset;
        public float alpha;
    }
}
