using System.Drawing;

namespace Tetris
{
	/// <summary>
	/// The grid of landed blocks, m_nX columns by m_nY rows; rows above the top (y &lt; 0) are
	/// inside and always empty, since every piece is created there.
	/// </summary>
	public static class Board
	{
		public static int m_nX = 10;
		public static int m_nY = 20;

		public static bool isInnerPos(int x, int y)
		{
			return x >= 0 && x < m_nX && y < m_nY;
		}

		public static bool isEmpty(int x, int y)
		{
			return y < 0 || m_Grid[x, y] == null;
		}

		/// <summary>
		/// Lands the chain from firstBlock, runs its blocks' actions, then deletes every full row.
		/// delNum gets the blocks deleted in all; false when a block stayed above the top.
		/// </summary>
		public static bool Keep(Block firstBlock, out int delNum)
		{
			bool inside = true;
			for (Block pCur = firstBlock; pCur != null; pCur = pCur.GetNextBlock())
			{
				Point pos = pCur.GetPosition();
				if (pos.Y < 0)
					inside = false;
				else
					m_Grid[pos.X, pos.Y] = pCur;
			}
			m_nDelNum = 0;
			firstBlock.Action();
			for (int y = m_nY - 1; y >= 0; y--)
			{
				int x = 0;
				while (x < m_nX && m_Grid[x, y] != null)
					x++;
				// A full row is deleted, and the row that moved down into y is checked again.
				if (x == m_nX)
					DelLine(y++);
			}
			delNum = m_nDelNum;
			return inside;
		}

		/// <summary>
		/// Deletes row y; every row above moves down one.
		/// </summary>
		public static void DelLine(int y)
		{
			if (y < 0 || y >= m_nY)
				return;
			for (int x = 0; x < m_nX; x++)
			{
				DelBlock(x, y);
				for (int row = y; row > 0; row--)
				{
					Block block = m_Grid[x, row - 1];
					m_Grid[x, row] = block;
					if (block != null)
						block.Init(x, row, block.GetNextBlock());
				}
				m_Grid[x, 0] = null;
			}
		}

		public static void DelBlock(int x, int y)
		{
			if (isInnerPos(x, y) && !isEmpty(x, y))
			{
				m_Grid[x, y] = null;
				m_nDelNum++;
			}
		}

		public static void Draw(Graphics g)
		{
			foreach (Block block in m_Grid)
			{
				if (block != null)
					block.Draw(g);
			}
		}

		public static void Clear()
		{
			m_Grid = new Block[m_nX, m_nY];
		}

		private static Block[,] m_Grid = new Block[m_nX, m_nY];
		private static int m_nDelNum;
	}
}
