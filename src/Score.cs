/*
 * Tracks score and level for one game; each scoring call adds points, then checks once whether the
 * score has reached the next level threshold.
 */
namespace Tetris
{
    public class Score
    {
        public Score()
        {
            m_nLevel = 1;
            m_nScore = 0;
            m_nNextLevelScore = 1000;
        }

        public void Clear() 
        {
            // Resets only the score; the level and the next threshold stay as they were.
            m_nScore = 0;
        }

        public void SetLevel(int level) 
        {
            m_nLevel = level;
        }

        public int GetLevel() 
        {
            return m_nLevel;
        }

        public bool AddDelBlockScore(int num) 
        {
            // For example, four blocks at level 2 add 400 + 200 = 600.
            m_nScore = m_nScore + num * 100 + m_nLevel * 100;
            return isLevelUp();
        }

        public bool AddKeepScore() 
        {
            m_nScore = m_nScore + m_nLevel * 20;
            return isLevelUp();
        }

        public bool isLevelUp() 
        {
            if (m_nScore >= m_nNextLevelScore) 
            {
                m_nLevel++;
                // Level 1 rises to 2 at 1000 points and the next threshold becomes 1000 + 2 × 500
                // = 2000; at most one level is gained per call.
                m_nNextLevelScore = m_nNextLevelScore + m_nLevel * 500;
                return true;
            }
            return false;
        }

        public int GetScore() 
        {
            return m_nScore;
        }

        private int m_nScore;
        private int m_nLevel;
        private int m_nNextLevelScore;
	}
}
