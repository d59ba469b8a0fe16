/*
 * Keeps three integers, each with an Included flag, and merges and compares them in the same way
 * as BendParameters. CopyEnabledFrom takes a value only where the source's flag is set.
 * MarkDifferencesFrom either sets all three flags (c true) or clears those whose values differ
 * from b.
 */
using App.Naming;
using System.Xml.Serialization;

namespace App.Fragments
{
    public class ValueSnapshot
    {
        private int level = 0;
        private bool levelIncluded = true;

        public int GetLevel() { return level; }
        public void SetLevel(int b) { this.level = b; }
        [XmlIgnore]
        public bool LevelIncluded { get => levelIncluded; set => levelIncluded = value; }


        private int rank = 0;
        private bool rankIncluded = true;

        public int GetRank() { return rank; }
        public void SetRank(int b) { this.rank = b; }
        [XmlIgnore]
        public bool RankIncluded { get => rankIncluded; set => rankIncluded = value; }


        private int score = 0;
        private bool scoreIncluded = true;

        public int GetScore() { return score; }
        public void SetScore(int b) { this.score = b; }
        [XmlIgnore]
        public bool ScoreIncluded { get => scoreIncluded; set => scoreIncluded = value; }


        public ValueSnapshot()
        {
            level = 0;
            rank = 0;
            score = 0;

            levelIncluded = true;
            rankIncluded = true;
            scoreIncluded = true;
        }

        public void CopyEnabledFrom(ValueSnapshot b)
        {
            // Only b's flags are read; this object's flags stay as they were.
            if (b.levelIncluded) level = b.level;
            if (b.rankIncluded) rank = b.rank;
            if (b.scoreIncluded) score = b.score;
        }

        public void MarkDifferencesFrom(ValueSnapshot b, bool c)
        {
            if (c == true)
            {
                levelIncluded = true;
                rankIncluded = true;
                scoreIncluded = true;
            }
            else
            {
                // Only clears flags: level 2 against 2 keeps levelIncluded, 2 against 3 clears it,
                // and a later equal comparison does not restore it.
                if (level != b.level) levelIncluded = false;
                if (rank != b.rank) rankIncluded = false;
                if (score != b.score) scoreIncluded = false;
            }
        }
    }

}
